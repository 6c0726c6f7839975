/*
 * Converts rows of table 107 to and from parallel column arrays, where slot i of every column
 * holds one field of row i. Add stores the row's start time and scalar fields at the current
 * RowCount and passes each grouped measurement, with that same index, to its column group's
 * ImportOhco. GetRow reads one slot back, rebuilds an OhcoTable107, and lets each group's
 * ExportOhco write its values into the new row. The start time is kept in its own column and
 * returned through an out parameter, not inside the row. The parameterless constructor uses the
 * ParquetRowGroupLimits.Bigs limits.
 */
using Selmetra.Fentetra.Lib.Ohco.Tables;
using Selmetra.Fentetra.Lib.Ohco.Types;
using Selmetra.Fentetra.Lib.Ohco.Types.Groups;
using Selmetra.Fentetra.Subsystems.Storage.Parquet.ParquetStream.Attributes;
using Selmetra.Fentetra.Subsystems.Storage.Parquet.ParquetStream.Groups;

using System;
using System.Runtime.CompilerServices;

namespace Selmetra.Fentetra.Subsystems.Storage.Parquet.ParquetStream.OhcoColumnizers
{
    [Table(107, "Session 3sec Energy PQ", 2)]
    public class Columnizer107 : Columnizer<OhcoTable107>
    {
        /// <summary>
        /// Filled from the time argument of Add, not from the row, and handed back only through
        /// GetRow's out parameter.
        /// </summary>
        [Column(Unit.Timestamp)]
        public DateTime[] timestamp_start;
        public DateTime[] timestamp_end;
        public uint[] status_flagging;
        public P4XColumns voltage_thc;
        public P4XColumns current_thc;
        public P3XColumns power_thc;
        public H50P4XColumns voltage_harm;
        public H50P4XColumns current_harm;
        public H50P3XColumns power_harm;
        public H11P4XColumns voltage_harm_phase_angle;
        public H11P4XColumns current_harm_phase_angle;

        public Columnizer107(ParquetRowGroupLimits.Limits limits) : base(limits)
        { }

        public Columnizer107(): this(ParquetRowGroupLimits.Bigs)
        {}

        public override int TableId => 107;

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        protected override void Add(OhcoTimestamp time, OhcoTable107 row)
        {
            // The post-increment takes the current count as this row's slot and then advances it.
            // With 3 rows stored, this row goes to slot 3 and RowCount becomes 4. Every column
            // below must be written at this same slot so the fields of one row stay aligned.
            var i = RowCount++;

            timestamp_start[i] = time.AsDateTime;
            timestamp_end[i] = row.timestamp_end.AsDateTime;
            status_flagging[i] = row.status_flagging;

            // The group columns keep the row's "_50_rms" field names, and GetRow writes back into
            // those same fields.
            voltage_thc.ImportOhco(row.voltage_thc_50_rms, i);
            current_thc.ImportOhco(row.current_thc_50_rms, i);
            power_thc.ImportOhco(row.power_thc, i);
            voltage_harm.ImportOhco(row.voltage_harm, i);
            current_harm.ImportOhco(row.current_harm, i);
            power_harm.ImportOhco(row.power_harm, i);
            voltage_harm_phase_angle.ImportOhco(row.voltage_harm_phase_angle, i);
            current_harm_phase_angle.ImportOhco(row.current_harm_phase_angle, i);
        } 

        public override OhcoTable107 GetRow(int index, out DateTime timestamp)
        {
            // Each column is read at the same index Add wrote, so index must be below RowCount.
            timestamp = timestamp_start[index];
            var result = new OhcoTable107
            {
                timestamp_end = OhcoTimestamp.FromDateTime(timestamp_end[index]),
                status_flagging = status_flagging[index],
                // ExportOhco fills the harmonic arrays in place, so they get the groups' sizes here.
                voltage_harm = new P4H50X { a = new X[voltage_harm.h.Length], b = new X[voltage_harm.h.Length], c = new X[voltage_harm.h.Length], n = new X[voltage_harm.h.Length] },
                current_harm = new P4H50X { a = new X[current_harm.h.Length], b = new X[current_harm.h.Length], c = new X[current_harm.h.Length], n = new X[current_harm.h.Length] },
                power_harm = new P3H50X { a = new X[power_harm.h.Length], b = new X[power_harm.h.Length], c = new X[power_harm.h.Length] },
                voltage_harm_phase_angle = new P4H11X { a = new X[voltage_harm_phase_angle.h.Length], b = new X[voltage_harm_phase_angle.h.Length], c = new X[voltage_harm_phase_angle.h.Length], n = new X[voltage_harm_phase_angle.h.Length] },
                current_harm_phase_angle = new P4H11X { a = new X[current_harm_phase_angle.h.Length], b = new X[current_harm_phase_angle.h.Length], c = new X[current_harm_phase_angle.h.Length], n = new X[current_harm_phase_angle.h.Length] },
            };

            // Each result field is passed by ref so the group can write into the row being built.
            // The harmonic fields already hold arrays sized in the initializer above.
            voltage_thc.ExportOhco(index, ref result.voltage_thc_50_rms);
            current_thc.ExportOhco(index, ref result.current_thc_50_rms);
            power_thc.ExportOhco(index, ref result.power_thc);
            voltage_harm.ExportOhco(index, ref result.voltage_harm);
            current_harm.ExportOhco(index, ref result.current_harm);
            power_harm.ExportOhco(index, ref result.power_harm);
            voltage_harm_phase_angle.ExportOhco(index, ref result.voltage_harm_phase_angle);
            current_harm_phase_angle.ExportOhco(index, ref result.current_harm_phase_angle);

            // The timestamp was set through the out parameter and is not part of the returned row.
            return result;
        } 
    }
}
