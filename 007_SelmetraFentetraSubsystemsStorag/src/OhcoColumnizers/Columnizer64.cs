// This file was automatically generated. Do not modify.
// Moves OHCO into a set of large column arrays, backed by C# able to be written to a PQ file.

using System;
using System.Runtime.CompilerServices;

using Selmetra.Fentetra.Lib.Ohco;
using Selmetra.Fentetra.Lib.Ohco.Types;
using Selmetra.Fentetra.Lib.Ohco.Tables;

namespace Selmetra.Fentetra.Subsystems.Storage.Parquet.ParquetStream.OhcoColumnizers
{
    /// <summary>
    /// Stores rows of OHCO table 64, labelled "Trend Energy", column by column: there is one array
    /// per field, and all arrays are indexed by the same row position. Add takes a timestamp and an
    /// OhcoTable64, claims the next position from the base class's RowCount, and copies the
    /// timestamp and every field of the row into that position of the matching array. GetRow does
    /// the reverse for one position: it returns the start timestamp through an out parameter and
    /// the other fields as a new OhcoTable64. Nothing in this class allocates the arrays, so they
    /// must be assigned, and long enough, before Add runs. The id 64 appears in the attribute, in
    /// TableId and in the row type's name.
    /// </summary>
    [Table(64, "Trend Energy", 1)]
    public class Columnizer64 : Columnizer<OhcoTable64>
    {
        /// <summary>
        /// Start time of each row. Add takes it from its time argument, not from the row. GetRow
        /// returns it through its out parameter instead of placing it in the rebuilt row, so a
        /// caller that keeps only the returned row loses it.
        /// </summary>
        public DateTime[] timestamp_start;
        /// <summary>
        /// End time of each row. Add converts it from the row's OhcoTimestamp to DateTime, and
        /// GetRow converts it back, so this column holds DateTime while the row type holds
        /// OhcoTimestamp.
        /// </summary>
        public DateTime[] timestamp_end;
        /// <summary>
        /// Copied unchanged in both directions. It is the only UInt32 column; every column after it
        /// in this class is Single.
        /// </summary>
        public UInt32[] trend_period;
        /// <summary>
        /// From here down to powfac_dpf_total_avg, the columns come in min, max and avg triples, 48
        /// triples in all. Each holds a Single copied exactly in both directions, with no scaling
        /// or rounding, because the source and target types match.
        /// </summary>
        public Single[] voltage_rms_an_min;
        public Single[] voltage_rms_an_max;
        public Single[] voltage_rms_an_avg;
        public Single[] voltage_rms_bn_min;
        public Single[] voltage_rms_bn_max;
        public Single[] voltage_rms_bn_avg;
        public Single[] voltage_rms_cn_min;
        public Single[] voltage_rms_cn_max;
        public Single[] voltage_rms_cn_avg;
        /// <summary>
        /// Declaration order here matches the order of the assignments in Add and of the
        /// initializer entries in GetRow. Keeping the three lists in the same order makes a missing
        /// or extra column easy to spot when comparing them.
        /// </summary>
        public Single[] voltage_rms_ab_min;
        public Single[] voltage_rms_ab_max;
        public Single[] voltage_rms_ab_avg;
        public Single[] voltage_rms_bc_min;
        public Single[] voltage_rms_bc_max;
        public Single[] voltage_rms_bc_avg;
        public Single[] voltage_rms_ca_min;
        public Single[] voltage_rms_ca_max;
        public Single[] voltage_rms_ca_avg;
        /// <summary>
        /// The current_rms columns have one triple each for a, b and c and no total triple, unlike
        /// the power and powfac groups further down, which add a total triple after c.
        /// </summary>
        public Single[] current_rms_a_min;
        public Single[] current_rms_a_max;
        public Single[] current_rms_a_avg;
        public Single[] current_rms_b_min;
        public Single[] current_rms_b_max;
        public Single[] current_rms_b_avg;
        public Single[] current_rms_c_min;
        public Single[] current_rms_c_max;
        public Single[] current_rms_c_avg;
        /// <summary>
        /// The voltage_thd and current_thd groups follow the same a, b, c layout as current_rms,
        /// and their names are identical on the row type, so Add and GetRow map them one to one.
        /// </summary>
        public Single[] voltage_thd_a_min;
        public Single[] voltage_thd_a_max;
        public Single[] voltage_thd_a_avg;
        public Single[] voltage_thd_b_min;
        public Single[] voltage_thd_b_max;
        public Single[] voltage_thd_b_avg;
        public Single[] voltage_thd_c_min;
        public Single[] voltage_thd_c_max;
        public Single[] voltage_thd_c_avg;
        /// <summary>
        /// These nine arrays, like the rest, are written only by Add at the position it claims.
        /// Their contents past RowCount are whatever those slots held before, which matters for
        /// GetRow because it does not check the index against RowCount.
        /// </summary>
        public Single[] current_thd_a_min;
        public Single[] current_thd_a_max;
        public Single[] current_thd_a_avg;
        public Single[] current_thd_b_min;
        public Single[] current_thd_b_max;
        public Single[] current_thd_b_avg;
        public Single[] current_thd_c_min;
        public Single[] current_thd_c_max;
        public Single[] current_thd_c_avg;
        /// <summary>
        /// frequency has a single triple with no a, b, c or total split.
        /// </summary>
        public Single[] frequency_min;
        public Single[] frequency_max;
        public Single[] frequency_avg;
        /// <summary>
        /// The power_rms columns form three groups (active, apparent, nonactive). Each group has a,
        /// b, c and total triples, so twelve arrays per group and 36 in all. Add and GetRow map
        /// every one of them to a row field with the same name.
        /// </summary>
        public Single[] power_rms_active_a_min;
        public Single[] power_rms_active_a_max;
        public Single[] power_rms_active_a_avg;
        public Single[] power_rms_active_b_min;
        public Single[] power_rms_active_b_max;
        public Single[] power_rms_active_b_avg;
        public Single[] power_rms_active_c_min;
        public Single[] power_rms_active_c_max;
        public Single[] power_rms_active_c_avg;
        public Single[] power_rms_active_total_min;
        public Single[] power_rms_active_total_max;
        public Single[] power_rms_active_total_avg;
        /// <summary>
        /// Apparent group of power_rms; same layout and same one-to-one naming as the active group
        /// just above.
        /// </summary>
        public Single[] power_rms_apparent_a_min;
        public Single[] power_rms_apparent_a_max;
        public Single[] power_rms_apparent_a_avg;
        public Single[] power_rms_apparent_b_min;
        public Single[] power_rms_apparent_b_max;
        public Single[] power_rms_apparent_b_avg;
        public Single[] power_rms_apparent_c_min;
        public Single[] power_rms_apparent_c_max;
        public Single[] power_rms_apparent_c_avg;
        public Single[] power_rms_apparent_total_min;
        public Single[] power_rms_apparent_total_max;
        public Single[] power_rms_apparent_total_avg;
        /// <summary>
        /// Nonactive group of power_rms; it ends the power_rms block before the power_fund columns,
        /// which do not share names with the row type.
        /// </summary>
        public Single[] power_rms_nonactive_a_min;
        public Single[] power_rms_nonactive_a_max;
        public Single[] power_rms_nonactive_a_avg;
        public Single[] power_rms_nonactive_b_min;
        public Single[] power_rms_nonactive_b_max;
        public Single[] power_rms_nonactive_b_avg;
        public Single[] power_rms_nonactive_c_min;
        public Single[] power_rms_nonactive_c_max;
        public Single[] power_rms_nonactive_c_avg;
        public Single[] power_rms_nonactive_total_min;
        public Single[] power_rms_nonactive_total_max;
        public Single[] power_rms_nonactive_total_avg;
        /// <summary>
        /// The power_fund_active columns take their values from row fields whose names lack the
        /// active part, for example power_fund_a_min. Add and GetRow apply that mapping in opposite
        /// directions, so renaming either side means changing both methods.
        /// </summary>
        public Single[] power_fund_active_a_min;
        public Single[] power_fund_active_a_max;
        public Single[] power_fund_active_a_avg;
        public Single[] power_fund_active_b_min;
        public Single[] power_fund_active_b_max;
        public Single[] power_fund_active_b_avg;
        public Single[] power_fund_active_c_min;
        public Single[] power_fund_active_c_max;
        public Single[] power_fund_active_c_avg;
        public Single[] power_fund_active_total_min;
        public Single[] power_fund_active_total_max;
        public Single[] power_fund_active_total_avg;
        /// <summary>
        /// The power_fund_apparent columns map to row fields that put the statistic before the
        /// letter: power_fund_apparentmn_a feeds the a minimum, with mx for max and av for average.
        /// </summary>
        public Single[] power_fund_apparent_a_min;
        public Single[] power_fund_apparent_a_max;
        public Single[] power_fund_apparent_a_avg;
        public Single[] power_fund_apparent_b_min;
        public Single[] power_fund_apparent_b_max;
        public Single[] power_fund_apparent_b_avg;
        public Single[] power_fund_apparent_c_min;
        public Single[] power_fund_apparent_c_max;
        public Single[] power_fund_apparent_c_avg;
        public Single[] power_fund_apparent_total_min;
        public Single[] power_fund_apparent_total_max;
        public Single[] power_fund_apparent_total_avg;
        /// <summary>
        /// The power_fund_nonactive columns use the same names here and on the row type, unlike the
        /// two power_fund groups above.
        /// </summary>
        public Single[] power_fund_nonactive_a_min;
        public Single[] power_fund_nonactive_a_max;
        public Single[] power_fund_nonactive_a_avg;
        public Single[] power_fund_nonactive_b_min;
        public Single[] power_fund_nonactive_b_max;
        public Single[] power_fund_nonactive_b_avg;
        public Single[] power_fund_nonactive_c_min;
        public Single[] power_fund_nonactive_c_max;
        public Single[] power_fund_nonactive_c_avg;
        public Single[] power_fund_nonactive_total_min;
        public Single[] power_fund_nonactive_total_max;
        public Single[] power_fund_nonactive_total_avg;
        /// <summary>
        /// The powfac_pf columns have a, b, c and total triples, mapped by identical names in both
        /// methods.
        /// </summary>
        public Single[] powfac_pf_a_min;
        public Single[] powfac_pf_a_max;
        public Single[] powfac_pf_a_avg;
        public Single[] powfac_pf_b_min;
        public Single[] powfac_pf_b_max;
        public Single[] powfac_pf_b_avg;
        public Single[] powfac_pf_c_min;
        public Single[] powfac_pf_c_max;
        public Single[] powfac_pf_c_avg;
        public Single[] powfac_pf_total_min;
        public Single[] powfac_pf_total_max;
        public Single[] powfac_pf_total_avg;
        /// <summary>
        /// The powfac_dpf triples close the min, max and avg run; the last of them is
        /// powfac_dpf_total_avg.
        /// </summary>
        public Single[] powfac_dpf_a_min;
        public Single[] powfac_dpf_a_max;
        public Single[] powfac_dpf_a_avg;
        public Single[] powfac_dpf_b_min;
        public Single[] powfac_dpf_b_max;
        public Single[] powfac_dpf_b_avg;
        public Single[] powfac_dpf_c_min;
        public Single[] powfac_dpf_c_max;
        public Single[] powfac_dpf_c_avg;
        public Single[] powfac_dpf_total_min;
        public Single[] powfac_dpf_total_max;
        public Single[] powfac_dpf_total_avg;
        /// <summary>
        /// Each energy column holds one value per row instead of a triple. There are a, b, c and
        /// total columns for each of active, apparent and nonactive.
        /// </summary>
        public Single[] energy_active_a;
        public Single[] energy_active_b;
        public Single[] energy_active_c;
        public Single[] energy_active_total;
        public Single[] energy_apparent_a;
        public Single[] energy_apparent_b;
        public Single[] energy_apparent_c;
        public Single[] energy_apparent_total;
        public Single[] energy_nonactive_a;
        public Single[] energy_nonactive_b;
        public Single[] energy_nonactive_c;
        public Single[] energy_nonactive_total;
        /// <summary>
        /// consumed and supplied have only a total column, with no per-letter split.
        /// </summary>
        public Single[] energy_consumed_total;
        public Single[] energy_supplied_total;
        /// <summary>
        /// aux1 and aux2 return to the triple pattern and end the column list. aux2_avg is the last
        /// write in Add and the last initializer entry in GetRow.
        /// </summary>
        public Single[] aux1_min;
        public Single[] aux1_max;
        public Single[] aux1_avg;
        public Single[] aux2_min;
        public Single[] aux2_max;
        public Single[] aux2_avg;

        /// <summary>
        /// Hands the limits straight to the base constructor; this class stores nothing from them
        /// itself.
        /// </summary>
        public Columnizer64(ParquetRowGroupLimits.Limits limits)
            : base(limits) { }
        /// <summary>
        /// The parameterless constructor chains to the one above with ParquetRowGroupLimits.Bigs,
        /// so a default-constructed instance behaves exactly as if it had been given those limits.
        /// </summary>
        public Columnizer64()
            : this(ParquetRowGroupLimits.Bigs) { }

        /// <summary>
        /// Returns the same 64 that the Table attribute on the class takes as its first argument.
        /// </summary>
        public override int TableId => 64;

        /// <summary>
        /// Appends one row. The inlining attribute is only a hint to the JIT, and calls made
        /// through the base type are virtual, so it can take effect only where the call resolves to
        /// this class. Every array must be non-null and longer than the current RowCount, or the
        /// first write that fails throws.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        protected override void Add(OhcoTimestamp time, OhcoTable64 row)
        {
            // Post-increment: at receives the count before this row, and RowCount grows by one.
            // With RowCount at 0, the row lands in slot 0 and RowCount becomes 1; the third call
            // writes slot 2. The count advances before any write, so if a write throws, for
            // example IndexOutOfRangeException once at equals an array's length, RowCount already
            // includes this row.
            var at = RowCount++;
            // The start time comes from the time parameter, not from the row, so two rows with
            // equal fields can still be stored with different start times.
            timestamp_start[at] = time.AsDateTime;
            // Uses AsDateTime, the same conversion applied to the start time just above, so both
            // timestamp columns hold DateTime.
            timestamp_end[at] = row.timestamp_end.AsDateTime;
            // The only UInt32 copy; all later writes in this method store Single values.
            trend_period[at] = row.trend_period;
            // The remaining writes are plain field-to-column copies at the same index, so once Add
            // returns, every array holds this row at position at.
            voltage_rms_an_min[at] = row.voltage_rms_an_min;
            voltage_rms_an_max[at] = row.voltage_rms_an_max;
            voltage_rms_an_avg[at] = row.voltage_rms_an_avg;
            voltage_rms_bn_min[at] = row.voltage_rms_bn_min;
            voltage_rms_bn_max[at] = row.voltage_rms_bn_max;
            voltage_rms_bn_avg[at] = row.voltage_rms_bn_avg;
            voltage_rms_cn_min[at] = row.voltage_rms_cn_min;
            voltage_rms_cn_max[at] = row.voltage_rms_cn_max;
            voltage_rms_cn_avg[at] = row.voltage_rms_cn_avg;
            voltage_rms_ab_min[at] = row.voltage_rms_ab_min;
            voltage_rms_ab_max[at] = row.voltage_rms_ab_max;
            voltage_rms_ab_avg[at] = row.voltage_rms_ab_avg;
            voltage_rms_bc_min[at] = row.voltage_rms_bc_min;
            voltage_rms_bc_max[at] = row.voltage_rms_bc_max;
            voltage_rms_bc_avg[at] = row.voltage_rms_bc_avg;
            voltage_rms_ca_min[at] = row.voltage_rms_ca_min;
            voltage_rms_ca_max[at] = row.voltage_rms_ca_max;
            voltage_rms_ca_avg[at] = row.voltage_rms_ca_avg;
            // The current_rms, voltage_thd and current_thd writes use identical names on both
            // sides.
            current_rms_a_min[at] = row.current_rms_a_min;
            current_rms_a_max[at] = row.current_rms_a_max;
            current_rms_a_avg[at] = row.current_rms_a_avg;
            current_rms_b_min[at] = row.current_rms_b_min;
            current_rms_b_max[at] = row.current_rms_b_max;
            current_rms_b_avg[at] = row.current_rms_b_avg;
            current_rms_c_min[at] = row.current_rms_c_min;
            current_rms_c_max[at] = row.current_rms_c_max;
            current_rms_c_avg[at] = row.current_rms_c_avg;
            voltage_thd_a_min[at] = row.voltage_thd_a_min;
            voltage_thd_a_max[at] = row.voltage_thd_a_max;
            voltage_thd_a_avg[at] = row.voltage_thd_a_avg;
            voltage_thd_b_min[at] = row.voltage_thd_b_min;
            voltage_thd_b_max[at] = row.voltage_thd_b_max;
            voltage_thd_b_avg[at] = row.voltage_thd_b_avg;
            voltage_thd_c_min[at] = row.voltage_thd_c_min;
            voltage_thd_c_max[at] = row.voltage_thd_c_max;
            voltage_thd_c_avg[at] = row.voltage_thd_c_avg;
            current_thd_a_min[at] = row.current_thd_a_min;
            current_thd_a_max[at] = row.current_thd_a_max;
            current_thd_a_avg[at] = row.current_thd_a_avg;
            current_thd_b_min[at] = row.current_thd_b_min;
            current_thd_b_max[at] = row.current_thd_b_max;
            current_thd_b_avg[at] = row.current_thd_b_avg;
            current_thd_c_min[at] = row.current_thd_c_min;
            current_thd_c_max[at] = row.current_thd_c_max;
            current_thd_c_avg[at] = row.current_thd_c_avg;
            // frequency is a single triple, written in min, max, avg order like every other
            // triple.
            frequency_min[at] = row.frequency_min;
            frequency_max[at] = row.frequency_max;
            frequency_avg[at] = row.frequency_avg;
            power_rms_active_a_min[at] = row.power_rms_active_a_min;
            power_rms_active_a_max[at] = row.power_rms_active_a_max;
            power_rms_active_a_avg[at] = row.power_rms_active_a_avg;
            power_rms_active_b_min[at] = row.power_rms_active_b_min;
            power_rms_active_b_max[at] = row.power_rms_active_b_max;
            power_rms_active_b_avg[at] = row.power_rms_active_b_avg;
            power_rms_active_c_min[at] = row.power_rms_active_c_min;
            power_rms_active_c_max[at] = row.power_rms_active_c_max;
            power_rms_active_c_avg[at] = row.power_rms_active_c_avg;
            power_rms_active_total_min[at] = row.power_rms_active_total_min;
            power_rms_active_total_max[at] = row.power_rms_active_total_max;
            power_rms_active_total_avg[at] = row.power_rms_active_total_avg;
            power_rms_apparent_a_min[at] = row.power_rms_apparent_a_min;
            power_rms_apparent_a_max[at] = row.power_rms_apparent_a_max;
            power_rms_apparent_a_avg[at] = row.power_rms_apparent_a_avg;
            power_rms_apparent_b_min[at] = row.power_rms_apparent_b_min;
            power_rms_apparent_b_max[at] = row.power_rms_apparent_b_max;
            power_rms_apparent_b_avg[at] = row.power_rms_apparent_b_avg;
            power_rms_apparent_c_min[at] = row.power_rms_apparent_c_min;
            power_rms_apparent_c_max[at] = row.power_rms_apparent_c_max;
            power_rms_apparent_c_avg[at] = row.power_rms_apparent_c_avg;
            power_rms_apparent_total_min[at] = row.power_rms_apparent_total_min;
            power_rms_apparent_total_max[at] = row.power_rms_apparent_total_max;
            power_rms_apparent_total_avg[at] = row.power_rms_apparent_total_avg;
            power_rms_nonactive_a_min[at] = row.power_rms_nonactive_a_min;
            power_rms_nonactive_a_max[at] = row.power_rms_nonactive_a_max;
            power_rms_nonactive_a_avg[at] = row.power_rms_nonactive_a_avg;
            power_rms_nonactive_b_min[at] = row.power_rms_nonactive_b_min;
            power_rms_nonactive_b_max[at] = row.power_rms_nonactive_b_max;
            power_rms_nonactive_b_avg[at] = row.power_rms_nonactive_b_avg;
            power_rms_nonactive_c_min[at] = row.power_rms_nonactive_c_min;
            power_rms_nonactive_c_max[at] = row.power_rms_nonactive_c_max;
            power_rms_nonactive_c_avg[at] = row.power_rms_nonactive_c_avg;
            power_rms_nonactive_total_min[at] = row.power_rms_nonactive_total_min;
            power_rms_nonactive_total_max[at] = row.power_rms_nonactive_total_max;
            power_rms_nonactive_total_avg[at] = row.power_rms_nonactive_total_avg;
            // Row names drop active here: power_fund_a_min feeds power_fund_active_a_min, and the
            // same pattern holds for b, c and total. GetRow reverses this mapping exactly.
            power_fund_active_a_min[at] = row.power_fund_a_min;
            power_fund_active_a_max[at] = row.power_fund_a_max;
            power_fund_active_a_avg[at] = row.power_fund_a_avg;
            power_fund_active_b_min[at] = row.power_fund_b_min;
            power_fund_active_b_max[at] = row.power_fund_b_max;
            power_fund_active_b_avg[at] = row.power_fund_b_avg;
            power_fund_active_c_min[at] = row.power_fund_c_min;
            power_fund_active_c_max[at] = row.power_fund_c_max;
            power_fund_active_c_avg[at] = row.power_fund_c_avg;
            power_fund_active_total_min[at] = row.power_fund_total_min;
            power_fund_active_total_max[at] = row.power_fund_total_max;
            power_fund_active_total_avg[at] = row.power_fund_total_avg;
            // Row names here put the statistic before the letter, and mn, mx and av map to _min,
            // _max and _avg. For example, power_fund_apparentmx_c goes to
            // power_fund_apparent_c_max.
            power_fund_apparent_a_min[at] = row.power_fund_apparentmn_a;
            power_fund_apparent_a_max[at] = row.power_fund_apparentmx_a;
            power_fund_apparent_a_avg[at] = row.power_fund_apparentav_a;
            power_fund_apparent_b_min[at] = row.power_fund_apparentmn_b;
            power_fund_apparent_b_max[at] = row.power_fund_apparentmx_b;
            power_fund_apparent_b_avg[at] = row.power_fund_apparentav_b;
            power_fund_apparent_c_min[at] = row.power_fund_apparentmn_c;
            power_fund_apparent_c_max[at] = row.power_fund_apparentmx_c;
            power_fund_apparent_c_avg[at] = row.power_fund_apparentav_c;
            power_fund_apparent_total_min[at] = row.power_fund_apparentmn_total;
            power_fund_apparent_total_max[at] = row.power_fund_apparentmx_total;
            power_fund_apparent_total_avg[at] = row.power_fund_apparentav_total;
            // Names match on both sides again from here to the end of the method.
            power_fund_nonactive_a_min[at] = row.power_fund_nonactive_a_min;
            power_fund_nonactive_a_max[at] = row.power_fund_nonactive_a_max;
            power_fund_nonactive_a_avg[at] = row.power_fund_nonactive_a_avg;
            power_fund_nonactive_b_min[at] = row.power_fund_nonactive_b_min;
            power_fund_nonactive_b_max[at] = row.power_fund_nonactive_b_max;
            power_fund_nonactive_b_avg[at] = row.power_fund_nonactive_b_avg;
            power_fund_nonactive_c_min[at] = row.power_fund_nonactive_c_min;
            power_fund_nonactive_c_max[at] = row.power_fund_nonactive_c_max;
            power_fund_nonactive_c_avg[at] = row.power_fund_nonactive_c_avg;
            power_fund_nonactive_total_min[at] = row.power_fund_nonactive_total_min;
            power_fund_nonactive_total_max[at] = row.power_fund_nonactive_total_max;
            power_fund_nonactive_total_avg[at] = row.power_fund_nonactive_total_avg;
            // The powfac_pf and powfac_dpf writes follow the a, b, c, total order of the power
            // groups.
            powfac_pf_a_min[at] = row.powfac_pf_a_min;
            powfac_pf_a_max[at] = row.powfac_pf_a_max;
            powfac_pf_a_avg[at] = row.powfac_pf_a_avg;
            powfac_pf_b_min[at] = row.powfac_pf_b_min;
            powfac_pf_b_max[at] = row.powfac_pf_b_max;
            powfac_pf_b_avg[at] = row.powfac_pf_b_avg;
            powfac_pf_c_min[at] = row.powfac_pf_c_min;
            powfac_pf_c_max[at] = row.powfac_pf_c_max;
            powfac_pf_c_avg[at] = row.powfac_pf_c_avg;
            powfac_pf_total_min[at] = row.powfac_pf_total_min;
            powfac_pf_total_max[at] = row.powfac_pf_total_max;
            powfac_pf_total_avg[at] = row.powfac_pf_total_avg;
            powfac_dpf_a_min[at] = row.powfac_dpf_a_min;
            powfac_dpf_a_max[at] = row.powfac_dpf_a_max;
            powfac_dpf_a_avg[at] = row.powfac_dpf_a_avg;
            powfac_dpf_b_min[at] = row.powfac_dpf_b_min;
            powfac_dpf_b_max[at] = row.powfac_dpf_b_max;
            powfac_dpf_b_avg[at] = row.powfac_dpf_b_avg;
            powfac_dpf_c_min[at] = row.powfac_dpf_c_min;
            powfac_dpf_c_max[at] = row.powfac_dpf_c_max;
            powfac_dpf_c_avg[at] = row.powfac_dpf_c_avg;
            powfac_dpf_total_min[at] = row.powfac_dpf_total_min;
            powfac_dpf_total_max[at] = row.powfac_dpf_total_max;
            powfac_dpf_total_avg[at] = row.powfac_dpf_total_avg;
            // Energy values have no min, max or avg split; each quantity writes one column.
            energy_active_a[at] = row.energy_active_a;
            energy_active_b[at] = row.energy_active_b;
            energy_active_c[at] = row.energy_active_c;
            energy_active_total[at] = row.energy_active_total;
            energy_apparent_a[at] = row.energy_apparent_a;
            energy_apparent_b[at] = row.energy_apparent_b;
            energy_apparent_c[at] = row.energy_apparent_c;
            energy_apparent_total[at] = row.energy_apparent_total;
            energy_nonactive_a[at] = row.energy_nonactive_a;
            energy_nonactive_b[at] = row.energy_nonactive_b;
            energy_nonactive_c[at] = row.energy_nonactive_c;
            energy_nonactive_total[at] = row.energy_nonactive_total;
            // consumed and supplied are totals only, with no a, b or c columns.
            energy_consumed_total[at] = row.energy_consumed_total;
            energy_supplied_total[at] = row.energy_supplied_total;
            aux1_min[at] = row.aux1_min;
            aux1_max[at] = row.aux1_max;
            aux1_avg[at] = row.aux1_avg;
            aux2_min[at] = row.aux2_min;
            aux2_max[at] = row.aux2_max;
            // Final write. A column added to the class needs its own line here and in GetRow,
            // because nothing checks that every array was filled.
            aux2_avg[at] = row.aux2_avg;
        }

        /// <summary>
        /// Rebuilds the row at index from the columns. index is checked only by array bounds, not
        /// against RowCount: a value at or past RowCount but inside the arrays returns whatever
        /// those slots hold, and a value outside them throws IndexOutOfRangeException.
        /// </summary>
        public override OhcoTable64 GetRow(int index, out DateTime timestamp)
        {
            // The start time is returned as the stored DateTime, with no conversion back to
            // OhcoTimestamp. This mirrors Add, where it arrives as its own parameter rather than
            // as a row field.
            timestamp = timestamp_start[index];
            // Each call builds a new OhcoTable64. timestamp_end goes back through
            // OhcoTimestamp.FromDateTime; the power_fund_active and power_fund_apparent columns
            // return to their differently named row fields; every other column returns to the
            // field of the same name.
            return new OhcoTable64()
            {
                timestamp_end = OhcoTimestamp.FromDateTime(timestamp_end[index]),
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
                power_fund_a_min = power_fund_active_a_min[index],
                power_fund_a_max = power_fund_active_a_max[index],
                power_fund_a_avg = power_fund_active_a_avg[index],
                power_fund_b_min = power_fund_active_b_min[index],
                power_fund_b_max = power_fund_active_b_max[index],
                power_fund_b_avg = power_fund_active_b_avg[index],
                power_fund_c_min = power_fund_active_c_min[index],
                power_fund_c_max = power_fund_active_c_max[index],
                power_fund_c_avg = power_fund_active_c_avg[index],
                power_fund_total_min = power_fund_active_total_min[index],
                power_fund_total_max = power_fund_active_total_max[index],
                power_fund_total_avg = power_fund_active_total_avg[index],
                power_fund_apparentmn_a = power_fund_apparent_a_min[index],
                power_fund_apparentmx_a = power_fund_apparent_a_max[index],
                power_fund_apparentav_a = power_fund_apparent_a_avg[index],
                power_fund_apparentmn_b = power_fund_apparent_b_min[index],
                power_fund_apparentmx_b = power_fund_apparent_b_max[index],
                power_fund_apparentav_b = power_fund_apparent_b_avg[index],
                power_fund_apparentmn_c = power_fund_apparent_c_min[index],
                power_fund_apparentmx_c = power_fund_apparent_c_max[index],
                power_fund_apparentav_c = power_fund_apparent_c_avg[index],
                power_fund_apparentmn_total = power_fund_apparent_total_min[index],
                power_fund_apparentmx_total = power_fund_apparent_total_max[index],
                power_fund_apparentav_total = power_fund_apparent_total_avg[index],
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
                aux2_avg = aux2_avg[index]
            };
        }
    }
}
