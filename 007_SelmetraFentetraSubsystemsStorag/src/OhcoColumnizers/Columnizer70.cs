/*
 * Keeps rows of OhcoTable70 column by column: each row member has its own array, and slot i of
 * every array belongs to the same row. Add takes a timestamp and a row, claims the next slot by
 * post-incrementing RowCount, and copies each member into the array of the same name at that slot.
 * GetRow reads every array at one slot and rebuilds an OhcoTable70, handing the start timestamp
 * back through an out parameter. RowCount and the limits given to the constructors belong to the
 * Columnizer base class, and Add and GetRow are overrides that plug into it. Add writes into the
 * arrays without creating any of them, so each must already exist, with room at the slot being
 * written, before the first call.
 */
using Selmetra.Fentetra.Lib.Ohco.Tables;
using Selmetra.Fentetra.Subsystems.Storage.Parquet.ParquetStream.Attributes;
using Serilog;
using System;
using System.Runtime.CompilerServices;

namespace Selmetra.Fentetra.Subsystems.Storage.Parquet.ParquetStream.OhcoColumnizers
{
    /// <summary>
    /// Tags the class with table number 70 and the label shown. TableId below returns the same 70
    /// as a plain constant, so the attribute and the property are only kept equal by hand.
    /// </summary>
    [Table(70, "Trend Energy PQ", 1)]
    public class Columnizer70 : Columnizer<OhcoTable70>
    {
        /// <summary>
        /// Start time of each row. Add fills it from its separate time argument, not from the row,
        /// and GetRow returns it through its out parameter rather than inside the rebuilt
        /// OhcoTable70. In this class only this field carries a Column attribute, which marks it
        /// with Unit.Timestamp.
        /// </summary>
        [Column(Unit.Timestamp)]
        public DateTime[] timestamp_start;
        /// <summary>
        /// End time of each row. Add converts the row's OhcoTimestamp with AsDateTime and GetRow
        /// converts it back with OhcoTimestamp.FromDateTime. Whether a value comes back exactly as
        /// it went in depends on those two conversions.
        /// </summary>
        public DateTime[] timestamp_end;
        /// <summary>
        /// Trend period of each row, and the only unsigned integer column. Both Add and GetRow copy
        /// it without any conversion.
        /// </summary>
        public uint[] trend_period;

        /// <summary>
        /// From here most columns come as min, max and avg triplets. Each triplet is three separate
        /// arrays, and slot i in all three holds the figures of one row. The voltage rms triplets
        /// come first, for an, bn and cn and then for the pairs ab, bc and ca. That makes 6
        /// triplets, or 18 arrays.
        /// </summary>
        public float[] voltage_rms_an_min;
        public float[] voltage_rms_an_max;
        public float[] voltage_rms_an_avg;
        public float[] voltage_rms_bn_min;
        public float[] voltage_rms_bn_max;
        public float[] voltage_rms_bn_avg;
        public float[] voltage_rms_cn_min;
        public float[] voltage_rms_cn_max;
        public float[] voltage_rms_cn_avg;
        /// <summary>
        /// The pair-named voltage triplets use the same layout as the an, bn and cn ones above. Add
        /// and GetRow touch them in the same position, right after cn.
        /// </summary>
        public float[] voltage_rms_ab_min;
        public float[] voltage_rms_ab_max;
        public float[] voltage_rms_ab_avg;
        public float[] voltage_rms_bc_min;
        public float[] voltage_rms_bc_max;
        public float[] voltage_rms_bc_avg;
        public float[] voltage_rms_ca_min;
        public float[] voltage_rms_ca_max;
        public float[] voltage_rms_ca_avg;
        /// <summary>
        /// The current rms triplets cover phases a, b and c only. The n triplet is declared much
        /// further down, after the aux columns.
        /// </summary>
        public float[] current_rms_a_min;
        public float[] current_rms_a_max;
        public float[] current_rms_a_avg;
        public float[] current_rms_b_min;
        public float[] current_rms_b_max;
        public float[] current_rms_b_avg;
        public float[] current_rms_c_min;
        public float[] current_rms_c_max;
        public float[] current_rms_c_avg;
        /// <summary>
        /// The thd triplets follow the same per-phase a, b, c layout as the rms groups, voltage
        /// first and then current. That gives 6 triplets, or 18 arrays.
        /// </summary>
        public float[] voltage_thd_a_min;
        public float[] voltage_thd_a_max;
        public float[] voltage_thd_a_avg;
        public float[] voltage_thd_b_min;
        public float[] voltage_thd_b_max;
        public float[] voltage_thd_b_avg;
        public float[] voltage_thd_c_min;
        public float[] voltage_thd_c_max;
        public float[] voltage_thd_c_avg;
        public float[] current_thd_a_min;
        public float[] current_thd_a_max;
        public float[] current_thd_a_avg;
        public float[] current_thd_b_min;
        public float[] current_thd_b_max;
        public float[] current_thd_b_avg;
        public float[] current_thd_c_min;
        public float[] current_thd_c_max;
        public float[] current_thd_c_avg;
        /// <summary>
        /// Frequency has a single triplet with no phase split.
        /// </summary>
        public float[] frequency_min;
        public float[] frequency_max;
        public float[] frequency_avg;
        /// <summary>
        /// The power columns come in two sets, rms and fund. Each set has three kinds, active,
        /// apparent and nonactive, and each kind has phases a, b and c plus a total. That gives 2 ×
        /// 3 × 4 = 24 triplets, or 72 arrays.
        /// </summary>
        public float[] power_rms_active_a_min;
        public float[] power_rms_active_a_max;
        public float[] power_rms_active_a_avg;
        public float[] power_rms_active_b_min;
        public float[] power_rms_active_b_max;
        public float[] power_rms_active_b_avg;
        public float[] power_rms_active_c_min;
        public float[] power_rms_active_c_max;
        public float[] power_rms_active_c_avg;
        /// <summary>
        /// In each kind the total triplet is stored as its own column, and nothing here derives it
        /// from the a, b and c arrays. Whatever the row carries is kept.
        /// </summary>
        public float[] power_rms_active_total_min;
        public float[] power_rms_active_total_max;
        public float[] power_rms_active_total_avg;
        public float[] power_rms_apparent_a_min;
        public float[] power_rms_apparent_a_max;
        public float[] power_rms_apparent_a_avg;
        public float[] power_rms_apparent_b_min;
        public float[] power_rms_apparent_b_max;
        public float[] power_rms_apparent_b_avg;
        public float[] power_rms_apparent_c_min;
        public float[] power_rms_apparent_c_max;
        public float[] power_rms_apparent_c_avg;
        public float[] power_rms_apparent_total_min;
        public float[] power_rms_apparent_total_max;
        public float[] power_rms_apparent_total_avg;
        public float[] power_rms_nonactive_a_min;
        public float[] power_rms_nonactive_a_max;
        public float[] power_rms_nonactive_a_avg;
        public float[] power_rms_nonactive_b_min;
        public float[] power_rms_nonactive_b_max;
        public float[] power_rms_nonactive_b_avg;
        public float[] power_rms_nonactive_c_min;
        public float[] power_rms_nonactive_c_max;
        public float[] power_rms_nonactive_c_avg;
        public float[] power_rms_nonactive_total_min;
        public float[] power_rms_nonactive_total_max;
        public float[] power_rms_nonactive_total_avg;
        /// <summary>
        /// The fund set repeats the rms layout above member for member, so any change to one set's
        /// layout has to be made in the other set too, if both are to stay parallel.
        /// </summary>
        public float[] power_fund_active_a_min;
        public float[] power_fund_active_a_max;
        public float[] power_fund_active_a_avg;
        public float[] power_fund_active_b_min;
        public float[] power_fund_active_b_max;
        public float[] power_fund_active_b_avg;
        public float[] power_fund_active_c_min;
        public float[] power_fund_active_c_max;
        public float[] power_fund_active_c_avg;
        public float[] power_fund_active_total_min;
        public float[] power_fund_active_total_max;
        public float[] power_fund_active_total_avg;
        public float[] power_fund_apparent_a_min;
        public float[] power_fund_apparent_a_max;
        public float[] power_fund_apparent_a_avg;
        public float[] power_fund_apparent_b_min;
        public float[] power_fund_apparent_b_max;
        public float[] power_fund_apparent_b_avg;
        public float[] power_fund_apparent_c_min;
        public float[] power_fund_apparent_c_max;
        public float[] power_fund_apparent_c_avg;
        public float[] power_fund_apparent_total_min;
        public float[] power_fund_apparent_total_max;
        public float[] power_fund_apparent_total_avg;
        public float[] power_fund_nonactive_a_min;
        public float[] power_fund_nonactive_a_max;
        public float[] power_fund_nonactive_a_avg;
        public float[] power_fund_nonactive_b_min;
        public float[] power_fund_nonactive_b_max;
        public float[] power_fund_nonactive_b_avg;
        public float[] power_fund_nonactive_c_min;
        public float[] power_fund_nonactive_c_max;
        public float[] power_fund_nonactive_c_avg;
        public float[] power_fund_nonactive_total_min;
        public float[] power_fund_nonactive_total_max;
        public float[] power_fund_nonactive_total_avg;
        /// <summary>
        /// The powfac columns hold a pf set and a dpf set. Each set has phases a, b and c plus a
        /// total, all as triplets, which gives 2 × 4 × 3 = 24 arrays.
        /// </summary>
        public float[] powfac_pf_a_min;
        public float[] powfac_pf_a_max;
        public float[] powfac_pf_a_avg;
        public float[] powfac_pf_b_min;
        public float[] powfac_pf_b_max;
        public float[] powfac_pf_b_avg;
        public float[] powfac_pf_c_min;
        public float[] powfac_pf_c_max;
        public float[] powfac_pf_c_avg;
        public float[] powfac_pf_total_min;
        public float[] powfac_pf_total_max;
        public float[] powfac_pf_total_avg;
        public float[] powfac_dpf_a_min;
        public float[] powfac_dpf_a_max;
        public float[] powfac_dpf_a_avg;
        public float[] powfac_dpf_b_min;
        public float[] powfac_dpf_b_max;
        public float[] powfac_dpf_b_avg;
        public float[] powfac_dpf_c_min;
        public float[] powfac_dpf_c_max;
        public float[] powfac_dpf_c_avg;
        public float[] powfac_dpf_total_min;
        public float[] powfac_dpf_total_max;
        public float[] powfac_dpf_total_avg;

        /// <summary>
        /// The energy columns hold one value per row, with no min, max or avg split. They cover
        /// active, apparent and nonactive energy per phase plus a total, then consumed and supplied
        /// totals, 14 arrays in all.
        /// </summary>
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
        /// <summary>
        /// Consumed and supplied exist only as totals, with no per-phase arrays beside them.
        /// </summary>
        public float[] energy_consumed_total;
        public float[] energy_supplied_total;

        /// <summary>
        /// There are two aux channels, each stored as a triplet.
        /// </summary>
        public float[] aux1_min;
        public float[] aux1_max;
        public float[] aux1_avg;
        public float[] aux2_min;
        public float[] aux2_max;
        public float[] aux2_avg;

        /// <summary>
        /// The n current triplet sits here instead of beside the a, b and c current triplets. Add
        /// and GetRow follow this same declaration order.
        /// </summary>
        public float[] current_rms_n_min;
        public float[] current_rms_n_max;
        public float[] current_rms_n_avg;

        /// <summary>
        /// The three symm_comp values for voltage are single values per row, not triplets.
        /// </summary>
        public float[] voltage_symm_comp_negative;
        public float[] voltage_symm_comp_positive;
        public float[] voltage_symm_comp_zero;

        /// <summary>
        /// These are single per-row effective values for voltage and current, with no triplet
        /// split.
        /// </summary>
        public float[] voltage_effective;
        public float[] current_effective;

        /// <summary>
        /// The fund voltage and current values per phase are single values, separate from the fund
        /// power triplets above.
        /// </summary>
        public float[] voltage_fund_an;
        public float[] voltage_fund_bn;
        public float[] voltage_fund_cn;
        public float[] current_fund_a;
        public float[] current_fund_b;
        public float[] current_fund_c;

        /// <summary>
        /// This is the last column. Add and GetRow also end with this pair, so the field list and
        /// both methods can be compared side by side to spot a member that one of them misses.
        /// </summary>
        public float[] voltage_fund_effective;
        public float[] current_fund_effective;

        /// <summary>
        /// Passes the caller's limits to the base class unchanged. This class does nothing else
        /// with them.
        /// </summary>
        public Columnizer70(ParquetRowGroupLimits.Limits limits) : base(limits) { }
        /// <summary>
        /// The parameterless form uses ParquetRowGroupLimits.Bigs as the limits, so callers that
        /// create the columnizer without arguments get those limits.
        /// </summary>
        public Columnizer70() : base(ParquetRowGroupLimits.Bigs) { }

        /// <summary>
        /// Returns the constant 70, the same number given to the Table attribute on the class.
        /// </summary>
        public override int TableId => 70;

        /// <summary>
        /// Appends one row in a single slot across every array. AggressiveInlining only asks the
        /// JIT to inline the method; the JIT may ignore the request, and the request has no effect
        /// on what the method does. Calls on one instance must not overlap, because claiming a slot
        /// and then filling it are separate steps with no locking.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        protected override void Add(Lib.Ohco.Types.OhcoTimestamp time, OhcoTable70 row)
        {
            // The post-increment returns the old count as the slot and raises RowCount in the same
            // step. For example, with RowCount at 3, the row goes into slot 3 and RowCount becomes
            // 4. Because RowCount moves before any write, if a later write throws, for a missing
            // array or a slot past an array's end, RowCount already counts a row whose slots are
            // only partly filled.
            int idx = RowCount++;
            // The start time comes from the separate time argument, not from the row. GetRow hands
            // it back the same way, through its out parameter.
            timestamp_start[idx] = time.AsDateTime;
            // The row's own end timestamp is converted to DateTime so that it fits the DateTime
            // column.
            timestamp_end[idx] = row.timestamp_end.AsDateTime;
            // Copied without conversion, matching the uint column.
            trend_period[idx] = row.trend_period;

            // From here each line copies one member of row into the array of the same name at slot
            // idx, in declaration order. A member added to OhcoTable70 is only stored if a field,
            // a line here and a matching line in GetRow are all added.
            voltage_rms_an_min[idx] = row.voltage_rms_an_min;
            voltage_rms_an_max[idx] = row.voltage_rms_an_max;
            voltage_rms_an_avg[idx] = row.voltage_rms_an_avg;
            voltage_rms_bn_min[idx] = row.voltage_rms_bn_min;
            voltage_rms_bn_max[idx] = row.voltage_rms_bn_max;
            voltage_rms_bn_avg[idx] = row.voltage_rms_bn_avg;
            voltage_rms_cn_min[idx] = row.voltage_rms_cn_min;
            voltage_rms_cn_max[idx] = row.voltage_rms_cn_max;
            voltage_rms_cn_avg[idx] = row.voltage_rms_cn_avg;
            voltage_rms_ab_min[idx] = row.voltage_rms_ab_min;
            voltage_rms_ab_max[idx] = row.voltage_rms_ab_max;
            voltage_rms_ab_avg[idx] = row.voltage_rms_ab_avg;
            voltage_rms_bc_min[idx] = row.voltage_rms_bc_min;
            voltage_rms_bc_max[idx] = row.voltage_rms_bc_max;
            voltage_rms_bc_avg[idx] = row.voltage_rms_bc_avg;
            voltage_rms_ca_min[idx] = row.voltage_rms_ca_min;
            voltage_rms_ca_max[idx] = row.voltage_rms_ca_max;
            voltage_rms_ca_avg[idx] = row.voltage_rms_ca_avg;
            // The current rms triplets are copied after all six voltage triplets, in the same
            // order as the fields.
            current_rms_a_min[idx] = row.current_rms_a_min;
            current_rms_a_max[idx] = row.current_rms_a_max;
            current_rms_a_avg[idx] = row.current_rms_a_avg;
            current_rms_b_min[idx] = row.current_rms_b_min;
            current_rms_b_max[idx] = row.current_rms_b_max;
            current_rms_b_avg[idx] = row.current_rms_b_avg;
            current_rms_c_min[idx] = row.current_rms_c_min;
            current_rms_c_max[idx] = row.current_rms_c_max;
            current_rms_c_avg[idx] = row.current_rms_c_avg;
            // The thd triplets, voltage then current, are copied just like the rms ones.
            voltage_thd_a_min[idx] = row.voltage_thd_a_min;
            voltage_thd_a_max[idx] = row.voltage_thd_a_max;
            voltage_thd_a_avg[idx] = row.voltage_thd_a_avg;
            voltage_thd_b_min[idx] = row.voltage_thd_b_min;
            voltage_thd_b_max[idx] = row.voltage_thd_b_max;
            voltage_thd_b_avg[idx] = row.voltage_thd_b_avg;
            voltage_thd_c_min[idx] = row.voltage_thd_c_min;
            voltage_thd_c_max[idx] = row.voltage_thd_c_max;
            voltage_thd_c_avg[idx] = row.voltage_thd_c_avg;
            current_thd_a_min[idx] = row.current_thd_a_min;
            current_thd_a_max[idx] = row.current_thd_a_max;
            current_thd_a_avg[idx] = row.current_thd_a_avg;
            current_thd_b_min[idx] = row.current_thd_b_min;
            current_thd_b_max[idx] = row.current_thd_b_max;
            current_thd_b_avg[idx] = row.current_thd_b_avg;
            current_thd_c_min[idx] = row.current_thd_c_min;
            current_thd_c_max[idx] = row.current_thd_c_max;
            current_thd_c_avg[idx] = row.current_thd_c_avg;
            // The single frequency triplet sits between the thd and power groups, as it does in
            // the field list.
            frequency_min[idx] = row.frequency_min;
            frequency_max[idx] = row.frequency_max;
            frequency_avg[idx] = row.frequency_avg;
            // The 72 power arrays start here: first the rms set with active, apparent and
            // nonactive kinds, then the fund set in the same order.
            power_rms_active_a_min[idx] = row.power_rms_active_a_min;
            power_rms_active_a_max[idx] = row.power_rms_active_a_max;
            power_rms_active_a_avg[idx] = row.power_rms_active_a_avg;
            power_rms_active_b_min[idx] = row.power_rms_active_b_min;
            power_rms_active_b_max[idx] = row.power_rms_active_b_max;
            power_rms_active_b_avg[idx] = row.power_rms_active_b_avg;
            power_rms_active_c_min[idx] = row.power_rms_active_c_min;
            power_rms_active_c_max[idx] = row.power_rms_active_c_max;
            power_rms_active_c_avg[idx] = row.power_rms_active_c_avg;
            power_rms_active_total_min[idx] = row.power_rms_active_total_min;
            power_rms_active_total_max[idx] = row.power_rms_active_total_max;
            power_rms_active_total_avg[idx] = row.power_rms_active_total_avg;
            power_rms_apparent_a_min[idx] = row.power_rms_apparent_a_min;
            power_rms_apparent_a_max[idx] = row.power_rms_apparent_a_max;
            power_rms_apparent_a_avg[idx] = row.power_rms_apparent_a_avg;
            power_rms_apparent_b_min[idx] = row.power_rms_apparent_b_min;
            power_rms_apparent_b_max[idx] = row.power_rms_apparent_b_max;
            power_rms_apparent_b_avg[idx] = row.power_rms_apparent_b_avg;
            power_rms_apparent_c_min[idx] = row.power_rms_apparent_c_min;
            power_rms_apparent_c_max[idx] = row.power_rms_apparent_c_max;
            power_rms_apparent_c_avg[idx] = row.power_rms_apparent_c_avg;
            power_rms_apparent_total_min[idx] = row.power_rms_apparent_total_min;
            power_rms_apparent_total_max[idx] = row.power_rms_apparent_total_max;
            power_rms_apparent_total_avg[idx] = row.power_rms_apparent_total_avg;
            power_rms_nonactive_a_min[idx] = row.power_rms_nonactive_a_min;
            power_rms_nonactive_a_max[idx] = row.power_rms_nonactive_a_max;
            power_rms_nonactive_a_avg[idx] = row.power_rms_nonactive_a_avg;
            power_rms_nonactive_b_min[idx] = row.power_rms_nonactive_b_min;
            power_rms_nonactive_b_max[idx] = row.power_rms_nonactive_b_max;
            power_rms_nonactive_b_avg[idx] = row.power_rms_nonactive_b_avg;
            power_rms_nonactive_c_min[idx] = row.power_rms_nonactive_c_min;
            power_rms_nonactive_c_max[idx] = row.power_rms_nonactive_c_max;
            power_rms_nonactive_c_avg[idx] = row.power_rms_nonactive_c_avg;
            power_rms_nonactive_total_min[idx] = row.power_rms_nonactive_total_min;
            power_rms_nonactive_total_max[idx] = row.power_rms_nonactive_total_max;
            power_rms_nonactive_total_avg[idx] = row.power_rms_nonactive_total_avg;
            // The fund power set starts here and mirrors the rms lines above one for one.
            power_fund_active_a_min[idx] = row.power_fund_active_a_min;
            power_fund_active_a_max[idx] = row.power_fund_active_a_max;
            power_fund_active_a_avg[idx] = row.power_fund_active_a_avg;
            power_fund_active_b_min[idx] = row.power_fund_active_b_min;
            power_fund_active_b_max[idx] = row.power_fund_active_b_max;
            power_fund_active_b_avg[idx] = row.power_fund_active_b_avg;
            power_fund_active_c_min[idx] = row.power_fund_active_c_min;
            power_fund_active_c_max[idx] = row.power_fund_active_c_max;
            power_fund_active_c_avg[idx] = row.power_fund_active_c_avg;
            power_fund_active_total_min[idx] = row.power_fund_active_total_min;
            power_fund_active_total_max[idx] = row.power_fund_active_total_max;
            power_fund_active_total_avg[idx] = row.power_fund_active_total_avg;
            power_fund_apparent_a_min[idx] = row.power_fund_apparent_a_min;
            power_fund_apparent_a_max[idx] = row.power_fund_apparent_a_max;
            power_fund_apparent_a_avg[idx] = row.power_fund_apparent_a_avg;
            power_fund_apparent_b_min[idx] = row.power_fund_apparent_b_min;
            power_fund_apparent_b_max[idx] = row.power_fund_apparent_b_max;
            power_fund_apparent_b_avg[idx] = row.power_fund_apparent_b_avg;
            power_fund_apparent_c_min[idx] = row.power_fund_apparent_c_min;
            power_fund_apparent_c_max[idx] = row.power_fund_apparent_c_max;
            power_fund_apparent_c_avg[idx] = row.power_fund_apparent_c_avg;
            power_fund_apparent_total_min[idx] = row.power_fund_apparent_total_min;
            power_fund_apparent_total_max[idx] = row.power_fund_apparent_total_max;
            power_fund_apparent_total_avg[idx] = row.power_fund_apparent_total_avg;
            power_fund_nonactive_a_min[idx] = row.power_fund_nonactive_a_min;
            power_fund_nonactive_a_max[idx] = row.power_fund_nonactive_a_max;
            power_fund_nonactive_a_avg[idx] = row.power_fund_nonactive_a_avg;
            power_fund_nonactive_b_min[idx] = row.power_fund_nonactive_b_min;
            power_fund_nonactive_b_max[idx] = row.power_fund_nonactive_b_max;
            power_fund_nonactive_b_avg[idx] = row.power_fund_nonactive_b_avg;
            power_fund_nonactive_c_min[idx] = row.power_fund_nonactive_c_min;
            power_fund_nonactive_c_max[idx] = row.power_fund_nonactive_c_max;
            power_fund_nonactive_c_avg[idx] = row.power_fund_nonactive_c_avg;
            power_fund_nonactive_total_min[idx] = row.power_fund_nonactive_total_min;
            power_fund_nonactive_total_max[idx] = row.power_fund_nonactive_total_max;
            power_fund_nonactive_total_avg[idx] = row.power_fund_nonactive_total_avg;
            // The pf triplets are copied first, then the dpf triplets below, each with phases a, b
            // and c plus a total.
            powfac_pf_a_min[idx] = row.powfac_pf_a_min;
            powfac_pf_a_max[idx] = row.powfac_pf_a_max;
            powfac_pf_a_avg[idx] = row.powfac_pf_a_avg;
            powfac_pf_b_min[idx] = row.powfac_pf_b_min;
            powfac_pf_b_max[idx] = row.powfac_pf_b_max;
            powfac_pf_b_avg[idx] = row.powfac_pf_b_avg;
            powfac_pf_c_min[idx] = row.powfac_pf_c_min;
            powfac_pf_c_max[idx] = row.powfac_pf_c_max;
            powfac_pf_c_avg[idx] = row.powfac_pf_c_avg;
            powfac_pf_total_min[idx] = row.powfac_pf_total_min;
            powfac_pf_total_max[idx] = row.powfac_pf_total_max;
            powfac_pf_total_avg[idx] = row.powfac_pf_total_avg;
            powfac_dpf_a_min[idx] = row.powfac_dpf_a_min;
            powfac_dpf_a_max[idx] = row.powfac_dpf_a_max;
            powfac_dpf_a_avg[idx] = row.powfac_dpf_a_avg;
            powfac_dpf_b_min[idx] = row.powfac_dpf_b_min;
            powfac_dpf_b_max[idx] = row.powfac_dpf_b_max;
            powfac_dpf_b_avg[idx] = row.powfac_dpf_b_avg;
            powfac_dpf_c_min[idx] = row.powfac_dpf_c_min;
            powfac_dpf_c_max[idx] = row.powfac_dpf_c_max;
            powfac_dpf_c_avg[idx] = row.powfac_dpf_c_avg;
            powfac_dpf_total_min[idx] = row.powfac_dpf_total_min;
            powfac_dpf_total_max[idx] = row.powfac_dpf_total_max;
            powfac_dpf_total_avg[idx] = row.powfac_dpf_total_avg;

            // The energy values are single per-row numbers and are copied straight across, with no
            // triplet handling.
            energy_active_a[idx] = row.energy_active_a;
            energy_active_b[idx] = row.energy_active_b;
            energy_active_c[idx] = row.energy_active_c;
            energy_active_total[idx] = row.energy_active_total;
            energy_apparent_a[idx] = row.energy_apparent_a;
            energy_apparent_b[idx] = row.energy_apparent_b;
            energy_apparent_c[idx] = row.energy_apparent_c;
            energy_apparent_total[idx] = row.energy_apparent_total;
            energy_nonactive_a[idx] = row.energy_nonactive_a;
            energy_nonactive_b[idx] = row.energy_nonactive_b;
            energy_nonactive_c[idx] = row.energy_nonactive_c;
            energy_nonactive_total[idx] = row.energy_nonactive_total;
            energy_consumed_total[idx] = row.energy_consumed_total;
            energy_supplied_total[idx] = row.energy_supplied_total;

            // The aux triplets are copied between the energy and n current groups, matching the
            // field order.
            aux1_min[idx] = row.aux1_min;
            aux1_max[idx] = row.aux1_max;
            aux1_avg[idx] = row.aux1_avg;
            aux2_min[idx] = row.aux2_min;
            aux2_max[idx] = row.aux2_max;
            aux2_avg[idx] = row.aux2_avg;

            // The n current triplet is written here, after aux, not next to the a, b and c current
            // lines.
            current_rms_n_min[idx] = row.current_rms_n_min;
            current_rms_n_max[idx] = row.current_rms_n_max;
            current_rms_n_avg[idx] = row.current_rms_n_avg;

            // The three symm_comp values are copied one to one.
            voltage_symm_comp_negative[idx] = row.voltage_symm_comp_negative;
            voltage_symm_comp_positive[idx] = row.voltage_symm_comp_positive;
            voltage_symm_comp_zero[idx] = row.voltage_symm_comp_zero;

            voltage_effective[idx] = row.voltage_effective;
            current_effective[idx] = row.current_effective;

            // The per-phase fund voltage and current values follow the effective values.
            voltage_fund_an[idx] = row.voltage_fund_an;
            voltage_fund_bn[idx] = row.voltage_fund_bn;
            voltage_fund_cn[idx] = row.voltage_fund_cn;
            current_fund_a[idx] = row.current_fund_a;
            current_fund_b[idx] = row.current_fund_b;
            current_fund_c[idx] = row.current_fund_c;

            // This is the last pair of copies, and nothing else in the method updates RowCount,
            // because RowCount was already raised at the top.
            voltage_fund_effective[idx] = row.voltage_fund_effective;
            current_fund_effective[idx] = row.current_fund_effective;
        }

        /// <summary>
        /// Rebuilds one row from slot index of every array, reversing Add. The start timestamp goes
        /// out through timestamp rather than inside the returned object, matching Add, which takes
        /// it as a separate argument. Index is not checked against RowCount, so callers should keep
        /// it between 0 and RowCount − 1. A slot at or past RowCount that is still inside the
        /// arrays returns whatever those slots hold, and a slot past an array's end throws
        /// IndexOutOfRangeException.
        /// </summary>
        public override OhcoTable70 GetRow(int index, out DateTime timestamp)
        {
            // This is evaluated before the object is built, so an index past the end of
            // timestamp_start throws here before any other array is read.
            timestamp = timestamp_start[index];

            // In this initializer each left-hand name is a member of the new OhcoTable70, and each
            // right-hand name is this columnizer's array of the same name. Only timestamp_end is
            // qualified with this., and it is rebuilt with OhcoTimestamp.FromDateTime.
            // Trend_period and all the float members are read back exactly as stored.
            return new OhcoTable70()
            {
                timestamp_end = Lib.Ohco.Types.OhcoTimestamp.FromDateTime(this.timestamp_end[index]),
                trend_period = trend_period[index],

                voltage_rms_an_min = voltage_rms_an_min[index],
                voltage_rms_an_max = voltage_rms_an_max[index],
                voltage_rms_an_avg = voltage_rms_an_avg[index],
                voltage_rms_bn_min = voltage_rms_bn_min[index],
                voltage_rms_bn_max = voltage_rms_bn_max[index],
                voltage_rms_bn_avg = voltage_rms_bn_avg[index],
                voltage_rms_cn_min = voltage_rms_cn_min[index],
                voltage_rms_cn_max = voltage_rms_cn_max[index],
                voltage_rms_cn_avg = voltage_rms_cn_avg[index],
                voltage_rms_ab_min = voltage_rms_ab_min[index],
                voltage_rms_ab_max = voltage_rms_ab_max[index],
                voltage_rms_ab_avg = voltage_rms_ab_avg[index],
                voltage_rms_bc_min = voltage_rms_bc_min[index],
                voltage_rms_bc_max = voltage_rms_bc_max[index],
                voltage_rms_bc_avg = voltage_rms_bc_avg[index],
                voltage_rms_ca_min = voltage_rms_ca_min[index],
                voltage_rms_ca_max = voltage_rms_ca_max[index],
                voltage_rms_ca_avg = voltage_rms_ca_avg[index],
                current_rms_a_min = current_rms_a_min[index],
                current_rms_a_max = current_rms_a_max[index],
                current_rms_a_avg = current_rms_a_avg[index],
                current_rms_b_min = current_rms_b_min[index],
                current_rms_b_max = current_rms_b_max[index],
                current_rms_b_avg = current_rms_b_avg[index],
                current_rms_c_min = current_rms_c_min[index],
                current_rms_c_max = current_rms_c_max[index],
                current_rms_c_avg = current_rms_c_avg[index],
                voltage_thd_a_min = voltage_thd_a_min[index],
                voltage_thd_a_max = voltage_thd_a_max[index],
                voltage_thd_a_avg = voltage_thd_a_avg[index],
                voltage_thd_b_min = voltage_thd_b_min[index],
                voltage_thd_b_max = voltage_thd_b_max[index],
                voltage_thd_b_avg = voltage_thd_b_avg[index],
                voltage_thd_c_min = voltage_thd_c_min[index],
                voltage_thd_c_max = voltage_thd_c_max[index],
                voltage_thd_c_avg = voltage_thd_c_avg[index],
                current_thd_a_min = current_thd_a_min[index],
                current_thd_a_max = current_thd_a_max[index],
                current_thd_a_avg = current_thd_a_avg[index],
                current_thd_b_min = current_thd_b_min[index],
                current_thd_b_max = current_thd_b_max[index],
                current_thd_b_avg = current_thd_b_avg[index],
                current_thd_c_min = current_thd_c_min[index],
                current_thd_c_max = current_thd_c_max[index],
                current_thd_c_avg = current_thd_c_avg[index],
                frequency_min = frequency_min[index],
                frequency_max = frequency_max[index],
                frequency_avg = frequency_avg[index],
                power_rms_active_a_min = power_rms_active_a_min[index],
                power_rms_active_a_max = power_rms_active_a_max[index],
                power_rms_active_a_avg = power_rms_active_a_avg[index],
                power_rms_active_b_min = power_rms_active_b_min[index],
                power_rms_active_b_max = power_rms_active_b_max[index],
                power_rms_active_b_avg = power_rms_active_b_avg[index],
                power_rms_active_c_min = power_rms_active_c_min[index],
                power_rms_active_c_max = power_rms_active_c_max[index],
                power_rms_active_c_avg = power_rms_active_c_avg[index],
                power_rms_active_total_min = power_rms_active_total_min[index],
                power_rms_active_total_max = power_rms_active_total_max[index],
                power_rms_active_total_avg = power_rms_active_total_avg[index],
                power_rms_apparent_a_min = power_rms_apparent_a_min[index],
                power_rms_apparent_a_max = power_rms_apparent_a_max[index],
                power_rms_apparent_a_avg = power_rms_apparent_a_avg[index],
                power_rms_apparent_b_min = power_rms_apparent_b_min[index],
                power_rms_apparent_b_max = power_rms_apparent_b_max[index],
                power_rms_apparent_b_avg = power_rms_apparent_b_avg[index],
                power_rms_apparent_c_min = power_rms_apparent_c_min[index],
                power_rms_apparent_c_max = power_rms_apparent_c_max[index],
                power_rms_apparent_c_avg = power_rms_apparent_c_avg[index],
                power_rms_apparent_total_min = power_rms_apparent_total_min[index],
                power_rms_apparent_total_max = power_rms_apparent_total_max[index],
                power_rms_apparent_total_avg = power_rms_apparent_total_avg[index],
                power_rms_nonactive_a_min = power_rms_nonactive_a_min[index],
                power_rms_nonactive_a_max = power_rms_nonactive_a_max[index],
                power_rms_nonactive_a_avg = power_rms_nonactive_a_avg[index],
                power_rms_nonactive_b_min = power_rms_nonactive_b_min[index],
                power_rms_nonactive_b_max = power_rms_nonactive_b_max[index],
                power_rms_nonactive_b_avg = power_rms_nonactive_b_avg[index],
                power_rms_nonactive_c_min = power_rms_nonactive_c_min[index],
                power_rms_nonactive_c_max = power_rms_nonactive_c_max[index],
                power_rms_nonactive_c_avg = power_rms_nonactive_c_avg[index],
                power_rms_nonactive_total_min = power_rms_nonactive_total_min[index],
                power_rms_nonactive_total_max = power_rms_nonactive_total_max[index],
                power_rms_nonactive_total_avg = power_rms_nonactive_total_avg[index],
                power_fund_active_a_min = power_fund_active_a_min[index],
                power_fund_active_a_max = power_fund_active_a_max[index],
                power_fund_active_a_avg = power_fund_active_a_avg[index],
                power_fund_active_b_min = power_fund_active_b_min[index],
                power_fund_active_b_max = power_fund_active_b_max[index],
                power_fund_active_b_avg = power_fund_active_b_avg[index],
                power_fund_active_c_min = power_fund_active_c_min[index],
                power_fund_active_c_max = power_fund_active_c_max[index],
                power_fund_active_c_avg = power_fund_active_c_avg[index],
                power_fund_active_total_min = power_fund_active_total_min[index],
                power_fund_active_total_max = power_fund_active_total_max[index],
                power_fund_active_total_avg = power_fund_active_total_avg[index],
                power_fund_apparent_a_min = power_fund_apparent_a_min[index],
                power_fund_apparent_a_max = power_fund_apparent_a_max[index],
                power_fund_apparent_a_avg = power_fund_apparent_a_avg[index],
                power_fund_apparent_b_min = power_fund_apparent_b_min[index],
                power_fund_apparent_b_max = power_fund_apparent_b_max[index],
                power_fund_apparent_b_avg = power_fund_apparent_b_avg[index],
                power_fund_apparent_c_min = power_fund_apparent_c_min[index],
                power_fund_apparent_c_max = power_fund_apparent_c_max[index],
                power_fund_apparent_c_avg = power_fund_apparent_c_avg[index],
                power_fund_apparent_total_min = power_fund_apparent_total_min[index],
                power_fund_apparent_total_max = power_fund_apparent_total_max[index],
                power_fund_apparent_total_avg = power_fund_apparent_total_avg[index],
                power_fund_nonactive_a_min = power_fund_nonactive_a_min[index],
                power_fund_nonactive_a_max = power_fund_nonactive_a_max[index],
                power_fund_nonactive_a_avg = power_fund_nonactive_a_avg[index],
                power_fund_nonactive_b_min = power_fund_nonactive_b_min[index],
                power_fund_nonactive_b_max = power_fund_nonactive_b_max[index],
                power_fund_nonactive_b_avg = power_fund_nonactive_b_avg[index],
                power_fund_nonactive_c_min = power_fund_nonactive_c_min[index],
                power_fund_nonactive_c_max = power_fund_nonactive_c_max[index],
                power_fund_nonactive_c_avg = power_fund_nonactive_c_avg[index],
                power_fund_nonactive_total_min = power_fund_nonactive_total_min[index],
                power_fund_nonactive_total_max = power_fund_nonactive_total_max[index],
                power_fund_nonactive_total_avg = power_fund_nonactive_total_avg[index],
                powfac_pf_a_min = powfac_pf_a_min[index],
                powfac_pf_a_max = powfac_pf_a_max[index],
                powfac_pf_a_avg = powfac_pf_a_avg[index],
                powfac_pf_b_min = powfac_pf_b_min[index],
                powfac_pf_b_max = powfac_pf_b_max[index],
                powfac_pf_b_avg = powfac_pf_b_avg[index],
                powfac_pf_c_min = powfac_pf_c_min[index],
                powfac_pf_c_max = powfac_pf_c_max[index],
                powfac_pf_c_avg = powfac_pf_c_avg[index],
                powfac_pf_total_min = powfac_pf_total_min[index],
                powfac_pf_total_max = powfac_pf_total_max[index],
                powfac_pf_total_avg = powfac_pf_total_avg[index],
                powfac_dpf_a_min = powfac_dpf_a_min[index],
                powfac_dpf_a_max = powfac_dpf_a_max[index],
                powfac_dpf_a_avg = powfac_dpf_a_avg[index],
                powfac_dpf_b_min = powfac_dpf_b_min[index],
                powfac_dpf_b_max = powfac_dpf_b_max[index],
                powfac_dpf_b_avg = powfac_dpf_b_avg[index],
                powfac_dpf_c_min = powfac_dpf_c_min[index],
                powfac_dpf_c_max = powfac_dpf_c_max[index],
                powfac_dpf_c_avg = powfac_dpf_c_avg[index],
                powfac_dpf_total_min = powfac_dpf_total_min[index],
                powfac_dpf_total_max = powfac_dpf_total_max[index],
                powfac_dpf_total_avg = powfac_dpf_total_avg[index],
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
                aux1_min = aux1_min[index],
                aux1_max = aux1_max[index],
                aux1_avg = aux1_avg[index],
                aux2_min = aux2_min[index],
                aux2_max = aux2_max[index],
                aux2_avg = aux2_avg[index],
                current_rms_n_min = current_rms_n_min[index],
                current_rms_n_max = current_rms_n_max[index],
                current_rms_n_avg = current_rms_n_avg[index],
                voltage_symm_comp_negative = voltage_symm_comp_negative[index],
                voltage_symm_comp_positive = voltage_symm_comp_positive[index],
                voltage_symm_comp_zero = voltage_symm_comp_zero[index],
                voltage_effective = voltage_effective[index],
                current_effective = current_effective[index],
                voltage_fund_an = voltage_fund_an[index],
                voltage_fund_bn = voltage_fund_bn[index],
                voltage_fund_cn = voltage_fund_cn[index],
                current_fund_a = current_fund_a[index],
                current_fund_b = current_fund_b[index],
                current_fund_c = current_fund_c[index],
                voltage_fund_effective = voltage_fund_effective[index],
                current_fund_effective = current_fund_effective[index]
            };
        }
    }
}
