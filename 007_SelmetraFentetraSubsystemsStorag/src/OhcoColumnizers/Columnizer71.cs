/*
 * Converts table-71 rows into column arrays, with one public array per output column, and converts
 * them back. Add stores a row's fields at slot RowCount and then advances RowCount. GetRow reads
 * the same slot from every array to rebuild the row, so one row always sits at one index across
 * all arrays. The start time travels outside the row: it comes in as the time argument and goes
 * back out as the out timestamp. The three voltage columns carry an extra "n" in their names
 * compared with the row fields they hold.
 */
using Selmetra.Fentetra.Lib.Ohco.Tables;
using Selmetra.Fentetra.Lib.Ohco.Types;
using Selmetra.Fentetra.Subsystems.Storage.Parquet.ParquetStream.Attributes;
using System;
using System.Runtime.CompilerServices;

namespace Selmetra.Fentetra.Subsystems.Storage.Parquet.ParquetStream.OhcoColumnizers
{
    /// <summary>
    /// The table number in this attribute and TableId both read 71, so keep them equal when
    /// changing either.
    /// </summary>
    [Table(71, "Demand Energy PQ", 1)]
    public class Columnizer71 : Columnizer<OhcoTable71>
    {
        /// <summary>
        /// Only timestamp_start carries a Column attribute giving its unit, and it holds the time
        /// passed to Add rather than a field of the row.
        /// </summary>
        [Column(Unit.Timestamp)]
        public DateTime[] timestamp_start;
        public DateTime[] timestamp_end;
        /// <summary>
        /// Copied as uint in both directions, with no conversion.
        /// </summary>
        public uint[] demand_period;
        public float[] voltage_rms_an;
        public float[] voltage_rms_bn;
        public float[] voltage_rms_cn;
        public float[] current_rms_a;
        public float[] current_rms_b;
        public float[] current_rms_c;
        public float[] energy_active_a;
        public float[] energy_active_b;
        public float[] energy_active_c;
        public float[] energy_active_total;
        public float[] energy_apparent_a;
        public float[] energy_apparent_b;
        public float[] energy_apparent_c;
        public float[] energy_apparent_total;
        public float[] energy_nonactive_a;
        public float[] energy_nonactive_b;
        public float[] energy_nonactive_c;
        public float[] energy_nonactive_total;
        public float[] energy_consumed_total;
        public float[] energy_supplied_total;

        /// <summary>
        /// Passes the caller's row-group limits to the base class.
        /// </summary>
        public Columnizer71(ParquetRowGroupLimits.Limits limits) : base(limits)
        {
        }

        /// <summary>
        /// With no arguments, the base class gets ParquetRowGroupLimits.Bigs.
        /// </summary>
        public Columnizer71() : base(ParquetRowGroupLimits.Bigs)
        {
        }

        public override int TableId => 71;

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        protected override void Add(OhcoTimestamp time, OhcoTable71 row)
        {
            // The post-increment uses the current count as this row's slot; with RowCount 5, the
            // row goes to index 5 and RowCount becomes 6. An index past an array's end throws
            // IndexOutOfRangeException after RowCount has already moved.
            int index = RowCount++;
            timestamp_start[index] = time.AsDateTime;
            // The ending time is stored as a DateTime, and GetRow turns it back into an
            // OhcoTimestamp with FromDateTime.
            timestamp_end[index] = row.timestamp_end.AsDateTime;
            demand_period[index] = row.demand_period;
            // Row field voltage_rms_a goes into column voltage_rms_an, and GetRow maps it back the
            // same way; the b and c phases follow the same pattern.
            voltage_rms_an[index] = row.voltage_rms_a;
            voltage_rms_bn[index] = row.voltage_rms_b;
            voltage_rms_cn[index] = row.voltage_rms_c;
            current_rms_a[index] = row.current_rms_a;
            current_rms_b[index] = row.current_rms_b;
            current_rms_c[index] = row.current_rms_c;
            energy_active_a[index] = row.energy_active_a;
            energy_active_b[index] = row.energy_active_b;
            energy_active_c[index] = row.energy_active_c;
            energy_active_total[index] = row.energy_active_total;
            energy_apparent_a[index] = row.energy_apparent_a;
            energy_apparent_b[index] = row.energy_apparent_b;
            energy_apparent_c[index] = row.energy_apparent_c;
            energy_apparent_total[index] = row.energy_apparent_total;
            energy_nonactive_a[index] = row.energy_nonactive_a;
            energy_nonactive_b[index] = row.energy_nonactive_b;
            energy_nonactive_c[index] = row.energy_nonactive_c;
            energy_nonactive_total[index] = row.energy_nonactive_total;
            energy_consumed_total[index] = row.energy_consumed_total;
            energy_supplied_total[index] = row.energy_supplied_total;
        }

        /// <summary>
        /// Reads index from every array without comparing it to RowCount, so callers must pass an
        /// index below RowCount to get a stored row.
        /// </summary>
        public override OhcoTable71 GetRow(int index, out DateTime timestamp)
        {
            // The start time returns through the out parameter rather than inside the row,
            // matching how Add received it.
            timestamp = timestamp_start[index];
            var row = new OhcoTable71()
            {
                timestamp_end = OhcoTimestamp.FromDateTime(timestamp_end[index]),
                demand_period = demand_period[index],
                voltage_rms_a = voltage_rms_an[index],
                voltage_rms_b = voltage_rms_bn[index],
                voltage_rms_c = voltage_rms_cn[index],
                current_rms_a = current_rms_a[index],
                current_rms_b = current_rms_b[index],
                current_rms_c = current_rms_c[index],
                energy_active_a = energy_active_a[index],
                energy_active_b = energy_active_b[index],
                energy_active_c = energy_active_c[index],
                energy_active_total = energy_active_total[index],
                energy_apparent_a = energy_apparent_a[index],
                energy_apparent_b = energy_apparent_b[index],
                energy_apparent_c = energy_apparent_c[index],
                energy_apparent_total = energy_apparent_total[index],
                energy_nonactive_a = energy_nonactive_a[index],
                energy_nonactive_b = energy_nonactive_b[index],
                energy_nonactive_c = energy_nonactive_c[index],
                energy_nonactive_total = energy_nonactive_total[index],
                energy_consumed_total = energy_consumed_total[index],
                energy_supplied_total = energy_supplied_total[index],
            };
            return row;
        }
    }
}
