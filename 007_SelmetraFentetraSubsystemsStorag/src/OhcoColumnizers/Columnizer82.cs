/*
 * Converts table 82 rows to column arrays and back, so each column field holds one value per row
 * at the same index. Add writes a row's timestamps, status flags and six voltage values into the
 * next free slot, and GetRow rebuilds a row from any slot.
 */
using System;
using Selmetra.Fentetra.Subsystems.Storage.Parquet.ParquetStream.Attributes;
using Selmetra.Fentetra.Subsystems.Storage.Parquet.ParquetStream;
using static Selmetra.Fentetra.Subsystems.Storage.Parquet.ParquetStream.ParquetRowGroupLimits;
using Parquet;
using Selmetra.Fentetra.Lib.Ohco.Types;

namespace Selmetra.Fentetra.Subsystems.Storage.Parquet.ParquetStream.OhcoColumnizers
{
    [Table(82, "Session 3sec Signaling Voltage Energy PQ", 1)]
    public class Columnizer82 : Columnizer<Selmetra.Fentetra.Lib.Ohco.Tables.OhcoTable82>
    {
        /// <summary>
        /// The only column filled from Add's time argument rather than from the row itself.
        /// </summary>
        [Column(Unit.Timestamp)] public DateTime[] timestamp_start;
        public DateTime[] timestamp_end;
        public uint[] status_flagging;
        public float[] voltage_signal_f1_a;
        public float[] voltage_signal_f1_b;
        public float[] voltage_signal_f1_c;
        public float[] voltage_signal_f2_a;
        public float[] voltage_signal_f2_b;
        public float[] voltage_signal_f2_c;

        public Columnizer82(Limits limits) : base(limits) { }
        /// <summary>
        /// With no limits given, the base class receives ParquetRowGroupLimits.Bigs.
        /// </summary>
        public Columnizer82() : base(ParquetRowGroupLimits.Bigs) { }
        public override int TableId => 82;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        protected override void Add(OhcoTimestamp time, Selmetra.Fentetra.Lib.Ohco.Tables.OhcoTable82 row)
        {
            // Post-increment claims the current count as the slot and then advances it, so with
            // RowCount 5 this row lands at index 5 and RowCount becomes 6; every array must
            // already have room for that index.
            int i = RowCount++;
            timestamp_start[i] = time.AsDateTime;
            // Stored as DateTime here; GetRow turns it back with OhcoTimestamp.FromDateTime.
            timestamp_end[i] = row.timestamp_end.AsDateTime;
            status_flagging[i] = row.status_flagging;
            voltage_signal_f1_a[i] = row.voltage_signal_f1_a;
            voltage_signal_f1_b[i] = row.voltage_signal_f1_b;
            voltage_signal_f1_c[i] = row.voltage_signal_f1_c;
            voltage_signal_f2_a[i] = row.voltage_signal_f2_a;
            voltage_signal_f2_b[i] = row.voltage_signal_f2_b;
            voltage_signal_f2_c[i] = row.voltage_signal_f2_c;
        }

        public override Selmetra.Fentetra.Lib.Ohco.Tables.OhcoTable82 GetRow(int index, out DateTime timestamp)
        {
            // The start time goes back through the out parameter rather than into the returned
            // row, matching how Add receives it separately.
            timestamp = timestamp_start[index];
            return new Selmetra.Fentetra.Lib.Ohco.Tables.OhcoTable82()
            {
                timestamp_end = OhcoTimestamp.FromDateTime(timestamp_end[index]),
                status_flagging = status_flagging[index],
                voltage_signal_f1_a = voltage_signal_f1_a[index],
                voltage_signal_f1_b = voltage_signal_f1_b[index],
                voltage_signal_f1_c = voltage_signal_f1_c[index],
                voltage_signal_f2_a = voltage_signal_f2_a[index],
                voltage_signal_f2_b = voltage_signal_f2_b[index],
                voltage_signal_f2_c = voltage_signal_f2_c[index]
            };
        }
    }
}
