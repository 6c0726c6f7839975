using System.Runtime.CompilerServices;
using Selmetra.Fentetra.Lib.Ohco.Tables;
using Selmetra.Fentetra.Lib.Ohco.Types;

namespace Selmetra.Fentetra.Subsystems.Storage.Parquet.ParquetStream.OhcoColumnizers
{
    /// <summary>
    /// The table id 65 here must match TableId below.
    /// </summary>
    [Table(65, "Demand Energy", 1)]
    public class Columnizer65 : Columnizer<OhcoTable65>
    {
        /// <summary>
        /// Every array below is one column, and position i in each of them belongs to the same
        /// record.
        /// </summary>
        public System.DateTime[] timestamp_start;           //start_timestamp
        public System.DateTime[] timestamp_end;         //end_timestamp
        public uint[] demand_period;            //demand period

        public float[] voltage_rms_a;     //rms voltage on phase AN
        public float[] voltage_rms_b;     //rms voltage on phase BN
        public float[] voltage_rms_c;      //rms voltage on phase CN
        public float[] current_rms_a;          //Demand rms current phase A
        public float[] current_rms_b;          //Demand rms current phase B
        public float[] current_rms_c;          //Demand rms current phase C
        public float[] energy_active_a;             //Demand active energy on phase A
        public float[] energy_active_b;             //Demand active energy on phase B
        public float[] energy_active_c;             //Demand active energy on phase C
        public float[] energy_active_total;           //Demand active energy total
        public float[] energy_apparent_a;              //Demand apparent energy on phase A
        public float[] energy_apparent_b;              //Demand apparent energy on phase B
        public float[] energy_apparent_c;             //Demand apparent energy on phase C
        public float[] energy_apparent_total;            //Demand apparent energy total
        public float[] energy_nonactive_a;             //Demand non-active energy on phase A
        public float[] energy_nonactive_b;             //Demand non-active energy on phase B
        public float[] energy_nonactive_c;             //Demand non-active energy on phase C
        public float[] energy_nonactive_total;           //Demand non-active energy total
        public float[] energy_consumed_total;            //Demand energy received in the kWh portion of the register summarized for the demand interval
        public float[] energy_supplied_total;            //Demand energy delivered in the kWh portion of the register summarized for the demand interval

        /// <inheritdoc />
        public Columnizer65(ParquetRowGroupLimits.Limits limits) : base(limits) { }

        /// <inheritdoc />
        public Columnizer65() : base(ParquetRowGroupLimits.Bigs) { }

        /// <inheritdoc />
        public override int TableId => 65;

        /// <inheritdoc />
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        protected override void Add(OhcoTimestamp time, OhcoTable65 row)
        {
            // Post-increment claims the next free slot and advances the count in one step, so the
            // first record lands in index 0 and RowCount ends equal to the number of filled rows.
            // Nothing here checks capacity; the arrays must already be sized by the base class for
            // the row-group limit, or this index throws when they are full.
            int i = RowCount++;
            // The start time comes from the record's timestamp argument, not from the row, so
            // GetRow hands it back through the out parameter instead of inside the rebuilt row.
            timestamp_start[i] = time.AsDateTime;
            timestamp_end[i] = row.timestamp_end.AsDateTime;
            demand_period[i] = row.demand_period;
            // Source fields end in "an", "bn" and "cn" while the columns drop the "n"; GetRow maps
            // the same pairs back, so both methods must change together when a field is renamed or
            // added.
            voltage_rms_a[i] = row.voltage_rms_an;
            voltage_rms_b[i] = row.voltage_rms_bn;
            voltage_rms_c[i] = row.voltage_rms_cn;
            current_rms_a[i] = row.current_rms_a;
            current_rms_b[i] = row.current_rms_b;
            current_rms_c[i] = row.current_rms_c;
            energy_active_a[i] = row.energy_active_a;
            energy_active_b[i] = row.energy_active_b;
            energy_active_c[i] = row.energy_active_c;
            energy_active_total[i] = row.energy_active_total;
            energy_apparent_a[i] = row.energy_apparent_a;
            energy_apparent_b[i] = row.energy_apparent_b;
            energy_apparent_c[i] = row.energy_apparent_c;
            energy_apparent_total[i] = row.energy_apparent_total;
            energy_nonactive_a[i] = row.energy_nonactive_a;
            energy_nonactive_b[i] = row.energy_nonactive_b;
            energy_nonactive_c[i] = row.energy_nonactive_c;
            energy_nonactive_total[i] = row.energy_nonactive_total;
            energy_consumed_total[i] = row.energy_consumed_total;
            energy_supplied_total[i] = row.energy_supplied_total;
        }

        /// <summary>
        /// Rebuilds one record from the same index in every column. Valid indexes run from 0 to
        /// RowCount - 1; the array bounds are the only check, so an index past the filled rows
        /// returns default values rather than throwing while it is still inside the arrays.
        /// </summary>
        public override OhcoTable65 GetRow(int index, out System.DateTime timestamp)
        {
            // The start time is returned separately because the row has no start field of its own,
            // mirroring Add, which takes it as a separate argument.
            timestamp = timestamp_start[index];
            return new OhcoTable65()
            {
                timestamp_end = OhcoTimestamp.FromDateTime(this.timestamp_end[index]),
                demand_period = this.demand_period[index],
                voltage_rms_an = this.voltage_rms_a[index],
                voltage_rms_bn = this.voltage_rms_b[index],
                voltage_rms_cn = this.voltage_rms_c[index],
                current_rms_a = this.current_rms_a[index],
                current_rms_b = this.current_rms_b[index],
                current_rms_c = this.current_rms_c[index],
                energy_active_a = this.energy_active_a[index],
                energy_active_b = this.energy_active_b[index],
                energy_active_c = this.energy_active_c[index],
                energy_active_total = this.energy_active_total[index],
                energy_apparent_a = this.energy_apparent_a[index],
                energy_apparent_b = this.energy_apparent_b[index],
                energy_apparent_c = this.energy_apparent_c[index],
                energy_apparent_total = this.energy_apparent_total[index],
                energy_nonactive_a = this.energy_nonactive_a[index],
                energy_nonactive_b = this.energy_nonactive_b[index],
                energy_nonactive_c = this.energy_nonactive_c[index],
                energy_nonactive_total = this.energy_nonactive_total[index],
                energy_consumed_total = this.energy_consumed_total[index],
                energy_supplied_total = this.energy_supplied_total[index],
            };
        }


    }
}
