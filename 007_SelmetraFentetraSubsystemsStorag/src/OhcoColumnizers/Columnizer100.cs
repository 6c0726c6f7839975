/*
 * Buffers rows of OhcoTable100 column by column and turns them back into rows. Each of the 365
 * public arrays holds one field, and position i in every array belongs to the same row, so the
 * arrays act as a set of parallel columns. Add writes one incoming row at the slot given by the
 * inherited RowCount and then advances the count. GetRow reads the same slot from every array and
 * rebuilds the row. The start time never lives inside the row value: Add takes it as a separate
 * argument and GetRow hands it back through an out parameter. No array is allocated in this class,
 * so the arrays must exist and be long enough before the first Add.
 */
using System;
using System.Runtime.CompilerServices;
using Selmetra.Fentetra.Lib.Ohco.Tables;
using Selmetra.Fentetra.Lib.Ohco.Types;
using Selmetra.Fentetra.Subsystems.Storage.Parquet.ParquetStream.Attributes;
using Serilog;

namespace Selmetra.Fentetra.Subsystems.Storage.Parquet.ParquetStream.OhcoColumnizers
{
    /// <summary>
    /// Registers the columnizer under table number 100 with the label "Trend Energy PQ" and a third
    /// argument of 4, whose meaning is not visible here. The first argument repeats the value
    /// returned by TableId, and nothing in this class compares the two, so changing one without the
    /// other leaves them disagreeing. The generic argument ties Add and GetRow to OhcoTable100.
    /// Every field added to that row type therefore needs an array here, a store in Add and a load
    /// in GetRow.
    /// </summary>
    [Table( 100, "Trend Energy PQ", 4 )]
    public class Columnizer100 : Columnizer<OhcoTable100>
    {
        /// <summary>
        /// Only timestamp_start carries a Column attribute in this class, tagged with
        /// Unit.Timestamp; the other arrays carry no attribute. Unlike every other column,
        /// timestamp_start is not copied from the row. Add fills it from its separate time
        /// argument, converted with AsDateTime. GetRow returns it through its out parameter instead
        /// of setting it on the rebuilt row.
        /// </summary>
        [Column( Unit.Timestamp )]
        public DateTime[] timestamp_start;
		/// <summary>
		/// Holds the end of each row's span as a DateTime. Add converts it from the row's
		/// OhcoTimestamp with AsDateTime, and GetRow converts it back with
		/// OhcoTimestamp.FromDateTime. Whether that round trip keeps every tick depends on those
		/// two conversions, which this class uses unchanged. Changing either conversion changes
		/// what GetRow returns for rows already stored.
		/// </summary>
		public DateTime[] timestamp_end;
		/// <summary>
		/// One of only two unsigned-integer columns, the other being status_flagging. It is copied
		/// from row.trend_period without conversion in both directions, so it holds the full uint
		/// range, 0 to 4,294,967,295.
		/// </summary>
		public uint[] trend_period;
		/// <summary>
		/// Seven voltage channels follow in the order an, bn, cn, ab, bc, ca, n, each with a min,
		/// max and avg array, 21 arrays in all. The three values are separate columns and are
		/// copied verbatim. Nothing here checks that min is not above avg or avg above max, so a
		/// row with min 231.0 and max 229.5 is stored and returned exactly as given.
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
		/// These n arrays are filled from the row fields voltage_rms_ne_min, voltage_rms_ne_max and
		/// voltage_rms_ne_avg, not from voltage_rms_n_*. The column name and the row field name
		/// therefore differ here, while the other six channels match one to one.
		/// </summary>
		public float[] voltage_rms_n_min;
		public float[] voltage_rms_n_max;
		public float[] voltage_rms_n_avg;
		/// <summary>
		/// Current uses four channels, a, b, c and n, for 12 arrays. Unlike the voltage n channel
		/// above, the current n arrays map to row fields of the same name, such as
		/// current_rms_n_min.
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
		public float[] current_rms_n_min;
		public float[] current_rms_n_max;
		public float[] current_rms_n_avg;
		/// <summary>
		/// The column names carry an extra "fund" that the row fields lack:
		/// voltage_fund_phase_angle_a_min is filled from row.voltage_phase_angle_a_min, and the
		/// same holds for b and c. Searching for the row field name will not find these arrays.
		/// When renaming, trace the pairing through the explicit assignments in Add and GetRow
		/// rather than by matching names.
		/// </summary>
		public float[] voltage_fund_phase_angle_a_min;
		public float[] voltage_fund_phase_angle_a_max;
		public float[] voltage_fund_phase_angle_a_avg;
		public float[] voltage_fund_phase_angle_b_min;
		public float[] voltage_fund_phase_angle_b_max;
		public float[] voltage_fund_phase_angle_b_avg;
		public float[] voltage_fund_phase_angle_c_min;
		public float[] voltage_fund_phase_angle_c_max;
		public float[] voltage_fund_phase_angle_c_avg;
		/// <summary>
		/// Current phase angles use the same renaming as the voltage ones:
		/// current_fund_phase_angle_x_* is filled from row.current_phase_angle_x_*. This block sits
		/// between the voltage a to c block and the separate n blocks below.
		/// </summary>
		public float[] current_fund_phase_angle_a_min;
		public float[] current_fund_phase_angle_a_max;
		public float[] current_fund_phase_angle_a_avg;
		public float[] current_fund_phase_angle_b_min;
		public float[] current_fund_phase_angle_b_max;
		public float[] current_fund_phase_angle_b_avg;
		public float[] current_fund_phase_angle_c_min;
		public float[] current_fund_phase_angle_c_max;
		public float[] current_fund_phase_angle_c_avg;
		/// <summary>
		/// The n phase angles for voltage and then current are declared after both a to c blocks
		/// rather than next to them. Add and GetRow visit them in this same order. Since each array
		/// is addressed by name, the order only affects how the code reads.
		/// </summary>
		public float[] voltage_fund_phase_angle_n_min;
		public float[] voltage_fund_phase_angle_n_max;
		public float[] voltage_fund_phase_angle_n_avg;
		public float[] current_fund_phase_angle_n_min;
		public float[] current_fund_phase_angle_n_max;
		public float[] current_fund_phase_angle_n_avg;
		/// <summary>
		/// The thd block mirrors the phase angle layout: voltage a to c, current a to c, then
		/// voltage n and current n. That is three arrays each, 24 in total, all mapped to row
		/// fields with identical names.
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
		public float[] voltage_thd_n_min;
		public float[] voltage_thd_n_max;
		public float[] voltage_thd_n_avg;
		public float[] current_thd_n_min;
		public float[] current_thd_n_max;
		public float[] current_thd_n_avg;
		/// <summary>
		/// The thc block repeats the thd layout exactly, 24 arrays. Column names and row field
		/// names are identical, so a plain copy is the whole mapping.
		/// </summary>
		public float[] voltage_thc_a_min;
		public float[] voltage_thc_a_max;
		public float[] voltage_thc_a_avg;
		public float[] voltage_thc_b_min;
		public float[] voltage_thc_b_max;
		public float[] voltage_thc_b_avg;
		public float[] voltage_thc_c_min;
		public float[] voltage_thc_c_max;
		public float[] voltage_thc_c_avg;
		public float[] current_thc_a_min;
		public float[] current_thc_a_max;
		public float[] current_thc_a_avg;
		public float[] current_thc_b_min;
		public float[] current_thc_b_max;
		public float[] current_thc_b_avg;
		public float[] current_thc_c_min;
		public float[] current_thc_c_max;
		public float[] current_thc_c_avg;
		public float[] voltage_thc_n_min;
		public float[] voltage_thc_n_max;
		public float[] voltage_thc_n_avg;
		public float[] current_thc_n_min;
		public float[] current_thc_n_max;
		public float[] current_thc_n_avg;
		/// <summary>
		/// Frequency is stored as a single min, max and avg triplet without a channel suffix. It
		/// maps to row fields of the same names.
		/// </summary>
		public float[] frequency_min;
		public float[] frequency_max;
		public float[] frequency_avg;
		/// <summary>
		/// Each power kind, active, apparent and nonactive, has channels a, b, c and total, each
		/// with min, max and avg. That gives 3 × 4 × 3 = 36 arrays through
		/// power_rms_nonactive_total_avg. The total columns are copied from the row's own total
		/// fields, not computed from a, b and c. A total that differs from the sum of its phases is
		/// kept as it arrives.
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
		/// The fund power block has the same 36-array shape as the rms one. Every column again
		/// takes the row field with the identical name.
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
		/// Three kinds, pf, dpf and tan_phi, each with channels a, b, c and total and a min, max
		/// and avg array, make another 36 columns. As with the power totals, the total columns are
		/// copied as stored values rather than derived here.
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
		public float[] powfac_tan_phi_a_min;
		public float[] powfac_tan_phi_a_max;
		public float[] powfac_tan_phi_a_avg;
		public float[] powfac_tan_phi_b_min;
		public float[] powfac_tan_phi_b_max;
		public float[] powfac_tan_phi_b_avg;
		public float[] powfac_tan_phi_c_min;
		public float[] powfac_tan_phi_c_max;
		public float[] powfac_tan_phi_c_avg;
		public float[] powfac_tan_phi_total_min;
		public float[] powfac_tan_phi_total_max;
		public float[] powfac_tan_phi_total_avg;
		/// <summary>
		/// Energy values use one column per channel with no min, max or avg split. Active, apparent
		/// and nonactive each have a, b, c and total, 12 arrays, followed by two totals-only
		/// columns, 14 in all.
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
		/// energy_consumed_total and energy_supplied_total have no per-channel counterparts. They
		/// are copied straight from the row fields of the same names.
		/// </summary>
		public float[] energy_consumed_total;
		public float[] energy_supplied_total;
		/// <summary>
		/// aux1 and aux2 are two independent min, max and avg triplets with no channel suffix. The
		/// code attaches no unit or meaning to them and copies them as plain floats.
		/// </summary>
		public float[] aux1_min;
		public float[] aux1_max;
		public float[] aux1_avg;
		public float[] aux2_min;
		public float[] aux2_max;
		public float[] aux2_avg;
		/// <summary>
		/// Three voltage symm_comp arrays, negative, positive and zero, each hold one value per
		/// row. The matching current arrays are declared further down, after the fund blocks, not
		/// here.
		/// </summary>
		public float[] voltage_symm_comp_negative;
		public float[] voltage_symm_comp_positive;
		public float[] voltage_symm_comp_zero;
		/// <summary>
		/// voltage_effective and current_effective hold one value per row and map to row fields
		/// with identical names. The fund effective pair further down maps to differently named row
		/// fields.
		/// </summary>
		public float[] voltage_effective;
		public float[] current_effective;
		/// <summary>
		/// The fund voltage block has the same seven channels as the rms one, an through ca and
		/// then n, 21 arrays.
		/// </summary>
		public float[] voltage_fund_an_min;
		public float[] voltage_fund_an_max;
		public float[] voltage_fund_an_avg;
		public float[] voltage_fund_bn_min;
		public float[] voltage_fund_bn_max;
		public float[] voltage_fund_bn_avg;
		public float[] voltage_fund_cn_min;
		public float[] voltage_fund_cn_max;
		public float[] voltage_fund_cn_avg;
		public float[] voltage_fund_ab_min;
		public float[] voltage_fund_ab_max;
		public float[] voltage_fund_ab_avg;
		public float[] voltage_fund_bc_min;
		public float[] voltage_fund_bc_max;
		public float[] voltage_fund_bc_avg;
		public float[] voltage_fund_ca_min;
		public float[] voltage_fund_ca_max;
		public float[] voltage_fund_ca_avg;
		/// <summary>
		/// As with the rms n channel, these three arrays come from row fields ending in _ne_min,
		/// _ne_max and _ne_avg. For example, voltage_fund_n_min is filled from
		/// row.voltage_fund_ne_min.
		/// </summary>
		public float[] voltage_fund_n_min;
		public float[] voltage_fund_n_max;
		public float[] voltage_fund_n_avg;
		/// <summary>
		/// The fund current block has channels a, b, c and n, 12 arrays. Its n channel keeps the
		/// same name in the row, as in current_fund_n_min.
		/// </summary>
		public float[] current_fund_a_min;
		public float[] current_fund_a_max;
		public float[] current_fund_a_avg;
		public float[] current_fund_b_min;
		public float[] current_fund_b_max;
		public float[] current_fund_b_avg;
		public float[] current_fund_c_min;
		public float[] current_fund_c_max;
		public float[] current_fund_c_avg;
		public float[] current_fund_n_min;
		public float[] current_fund_n_max;
		public float[] current_fund_n_avg;
		/// <summary>
		/// These two columns reverse the word order of their row fields. voltage_fund_effective is
		/// filled from row.fund_eff_voltage, and current_fund_effective from row.fund_eff_current.
		/// </summary>
		public float[] voltage_fund_effective;
		public float[] current_fund_effective;
		/// <summary>
		/// The current symm_comp trio sits here, apart from the voltage trio. It maps one to one to
		/// row fields with the same names.
		/// </summary>
		public float[] current_symm_comp_negative;
		public float[] current_symm_comp_positive;
		public float[] current_symm_comp_zero;
		/// <summary>
		/// The second uint column, filled from row.flagging_status with the two words swapped. It
		/// is copied bit for bit in both directions, so no flag is interpreted, masked or dropped
		/// here.
		/// </summary>
		public uint[] status_flagging;
		/// <summary>
		/// Only channels a, b and c exist for flicker_pst. There is no n or total array for it.
		/// </summary>
		public float[] flicker_pst_a;
		public float[] flicker_pst_b;
		public float[] flicker_pst_c;
		/// <summary>
		/// Peak values use one array per channel, a, b, c and n for voltage and for current, eight
		/// arrays. There is no min, max or avg split.
		/// </summary>
		public float[] voltage_peak_a;
		public float[] voltage_peak_b;
		public float[] voltage_peak_c;
		public float[] voltage_peak_n;
		public float[] current_peak_a;
		public float[] current_peak_b;
		public float[] current_peak_c;
		public float[] current_peak_n;
		/// <summary>
		/// Crest factor uses the same eight-array layout as the peaks above, with identical row
		/// field names.
		/// </summary>
		public float[] voltage_crest_factor_a;
		public float[] voltage_crest_factor_b;
		public float[] voltage_crest_factor_c;
		public float[] voltage_crest_factor_n;
		public float[] current_crest_factor_a;
		public float[] current_crest_factor_b;
		public float[] current_crest_factor_c;
		public float[] current_crest_factor_n;
		/// <summary>
		/// The column names add a "power_" prefix that the row fields lack:
		/// power_distortion_harmonic_a_min is filled from row.distortion_harmonic_a_min. The block
		/// covers a, b, c and total with min, max and avg, 12 arrays.
		/// </summary>
		public float[] power_distortion_harmonic_a_min;
		public float[] power_distortion_harmonic_a_max;
		public float[] power_distortion_harmonic_a_avg;
		public float[] power_distortion_harmonic_b_min;
		public float[] power_distortion_harmonic_b_max;
		public float[] power_distortion_harmonic_b_avg;
		public float[] power_distortion_harmonic_c_min;
		public float[] power_distortion_harmonic_c_max;
		public float[] power_distortion_harmonic_c_avg;
		public float[] power_distortion_harmonic_total_min;
		public float[] power_distortion_harmonic_total_max;
		public float[] power_distortion_harmonic_total_avg;
		/// <summary>
		/// distortion_unbalance has no channel suffix and no prefix change. It maps to the row
		/// fields with the same names.
		/// </summary>
		public float[] distortion_unbalance_min;
		public float[] distortion_unbalance_max;
		public float[] distortion_unbalance_avg;
		/// <summary>
		/// The direct block has voltage a, b, c, n and then current a, b, c, n, each with min, max
		/// and avg, 24 arrays. All of them have matching row field names.
		/// </summary>
		public float[] voltage_direct_a_min;
		public float[] voltage_direct_a_max;
		public float[] voltage_direct_a_avg;
		public float[] voltage_direct_b_min;
		public float[] voltage_direct_b_max;
		public float[] voltage_direct_b_avg;
		public float[] voltage_direct_c_min;
		public float[] voltage_direct_c_max;
		public float[] voltage_direct_c_avg;
		public float[] voltage_direct_n_min;
		public float[] voltage_direct_n_max;
		public float[] voltage_direct_n_avg;
		public float[] current_direct_a_min;
		public float[] current_direct_a_max;
		public float[] current_direct_a_avg;
		public float[] current_direct_b_min;
		public float[] current_direct_b_max;
		public float[] current_direct_b_avg;
		public float[] current_direct_c_min;
		public float[] current_direct_c_max;
		public float[] current_direct_c_avg;
		public float[] current_direct_n_min;
		public float[] current_direct_n_max;
		public float[] current_direct_n_avg;
		/// <summary>
		/// Two separate sets, k_factor_* and factor_k_*, each cover channels a, b and c with min,
		/// max and avg. They are distinct row fields and distinct columns, and neither is derived
		/// from the other here.
		/// </summary>
		public float[] k_factor_a_min;
		public float[] k_factor_a_max;
		public float[] k_factor_a_avg;
		public float[] k_factor_b_min;
		public float[] k_factor_b_max;
		public float[] k_factor_b_avg;
		public float[] k_factor_c_min;
		public float[] k_factor_c_max;
		public float[] k_factor_c_avg;
		/// <summary>
		/// factor_k_* is filled only from row.factor_k_*, never from row.k_factor_*. The two sets
		/// therefore stay separate through a store and a rebuild.
		/// </summary>
		public float[] factor_k_a_min;
		public float[] factor_k_a_max;
		public float[] factor_k_a_avg;
		public float[] factor_k_b_min;
		public float[] factor_k_b_max;
		public float[] factor_k_b_avg;
		public float[] factor_k_c_min;
		public float[] factor_k_c_max;
		public float[] factor_k_c_avg;
		/// <summary>
		/// These are the last columns, voltage_unbalance and current_unbalance triplets without a
		/// channel suffix. Any array added after them needs a matching store in Add and a load in
		/// GetRow; otherwise nothing is ever written to it or read back from it.
		/// </summary>
		public float[] voltage_unbalance_min;
		public float[] voltage_unbalance_max;
		public float[] voltage_unbalance_avg;
		public float[] current_unbalance_min;
		public float[] current_unbalance_max;
		public float[] current_unbalance_avg;

        /// <summary>
        /// Passes the caller's ParquetRowGroupLimits.Limits to the base constructor unchanged.
        /// Nothing in this class reads the limits itself.
        /// </summary>
        public Columnizer100( ParquetRowGroupLimits.Limits limits ) : base( limits ) { }

        /// <summary>
        /// The parameterless form supplies ParquetRowGroupLimits.Bigs to the base. The two
        /// constructors differ only in which limits value the base receives.
        /// </summary>
        public Columnizer100() : base( ParquetRowGroupLimits.Bigs ) { }

        /// <summary>
        /// Returns the constant 100, the same number given to the Table attribute on the class. No
        /// code here checks that the two stay equal, so they must be kept in step by hand.
        /// </summary>
        public override int TableId => 100;

        /// <summary>
        /// AggressiveInlining is only a hint to the JIT compiler and does not change what Add
        /// stores. Removing it leaves the results the same.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        protected override void Add( OhcoTimestamp time, OhcoTable100 row )
        {
            // RowCount++ is a post-increment, so idx takes the count before this row and the count
            // then grows by one. With RowCount at 0, the row lands in slot 0 and RowCount becomes
            // 1; at 41, it lands in slot 41 and RowCount becomes 42. The count is raised before
            // any store. If a store throws, such as IndexOutOfRangeException when idx reaches an
            // array's length, RowCount already includes the unstored row, and the arrays written
            // earlier in this call hold part of it.
            int idx = RowCount++;
            // The start time comes from the time argument, not from the row, and is converted to
            // DateTime here. It is the only column whose value is not read from row.
            timestamp_start[ idx ] = time.AsDateTime;
// The end time is a field of the row and goes through the same AsDateTime conversion as the start,
// so both timestamp columns hold DateTime values. GetRow converts only this one back into an
// OhcoTimestamp.
timestamp_end[ idx ] = row.timestamp_end.AsDateTime;
// Copied as a uint into the uint[] column. This line and every float copy below apply no
// arithmetic, scaling or rounding of their own.
trend_period[ idx ] = row.trend_period;
voltage_rms_an_min[ idx ] = row.voltage_rms_an_min;
voltage_rms_an_max[ idx ] = row.voltage_rms_an_max;
voltage_rms_an_avg[ idx ] = row.voltage_rms_an_avg;
voltage_rms_bn_min[ idx ] = row.voltage_rms_bn_min;
voltage_rms_bn_max[ idx ] = row.voltage_rms_bn_max;
voltage_rms_bn_avg[ idx ] = row.voltage_rms_bn_avg;
voltage_rms_cn_min[ idx ] = row.voltage_rms_cn_min;
voltage_rms_cn_max[ idx ] = row.voltage_rms_cn_max;
voltage_rms_cn_avg[ idx ] = row.voltage_rms_cn_avg;
voltage_rms_ab_min[ idx ] = row.voltage_rms_ab_min;
voltage_rms_ab_max[ idx ] = row.voltage_rms_ab_max;
voltage_rms_ab_avg[ idx ] = row.voltage_rms_ab_avg;
voltage_rms_bc_min[ idx ] = row.voltage_rms_bc_min;
voltage_rms_bc_max[ idx ] = row.voltage_rms_bc_max;
voltage_rms_bc_avg[ idx ] = row.voltage_rms_bc_avg;
voltage_rms_ca_min[ idx ] = row.voltage_rms_ca_min;
voltage_rms_ca_max[ idx ] = row.voltage_rms_ca_max;
voltage_rms_ca_avg[ idx ] = row.voltage_rms_ca_avg;
// The right-hand side switches to the row's _ne_ names for the voltage n channel. When a row field
// is renamed, this line and its counterpart in GetRow must change together or the code will not
// compile.
voltage_rms_n_min[ idx ] = row.voltage_rms_ne_min;
voltage_rms_n_max[ idx ] = row.voltage_rms_ne_max;
voltage_rms_n_avg[ idx ] = row.voltage_rms_ne_avg;
current_rms_a_min[ idx ] = row.current_rms_a_min;
current_rms_a_max[ idx ] = row.current_rms_a_max;
current_rms_a_avg[ idx ] = row.current_rms_a_avg;
current_rms_b_min[ idx ] = row.current_rms_b_min;
current_rms_b_max[ idx ] = row.current_rms_b_max;
current_rms_b_avg[ idx ] = row.current_rms_b_avg;
current_rms_c_min[ idx ] = row.current_rms_c_min;
current_rms_c_max[ idx ] = row.current_rms_c_max;
current_rms_c_avg[ idx ] = row.current_rms_c_avg;
current_rms_n_min[ idx ] = row.current_rms_n_min;
current_rms_n_max[ idx ] = row.current_rms_n_max;
current_rms_n_avg[ idx ] = row.current_rms_n_avg;
// From here through the current n block, every column name has "fund" inserted where the row field
// name does not, as in voltage_fund_phase_angle_a_min from row.voltage_phase_angle_a_min. The
// pairing exists only in these explicit assignments.
voltage_fund_phase_angle_a_min[ idx ] = row.voltage_phase_angle_a_min;
voltage_fund_phase_angle_a_max[ idx ] = row.voltage_phase_angle_a_max;
voltage_fund_phase_angle_a_avg[ idx ] = row.voltage_phase_angle_a_avg;
voltage_fund_phase_angle_b_min[ idx ] = row.voltage_phase_angle_b_min;
voltage_fund_phase_angle_b_max[ idx ] = row.voltage_phase_angle_b_max;
voltage_fund_phase_angle_b_avg[ idx ] = row.voltage_phase_angle_b_avg;
voltage_fund_phase_angle_c_min[ idx ] = row.voltage_phase_angle_c_min;
voltage_fund_phase_angle_c_max[ idx ] = row.voltage_phase_angle_c_max;
voltage_fund_phase_angle_c_avg[ idx ] = row.voltage_phase_angle_c_avg;
// The same renaming applies to current: current_fund_phase_angle_b_avg, for example, is filled
// from row.current_phase_angle_b_avg.
current_fund_phase_angle_a_min[ idx ] = row.current_phase_angle_a_min;
current_fund_phase_angle_a_max[ idx ] = row.current_phase_angle_a_max;
current_fund_phase_angle_a_avg[ idx ] = row.current_phase_angle_a_avg;
current_fund_phase_angle_b_min[ idx ] = row.current_phase_angle_b_min;
current_fund_phase_angle_b_max[ idx ] = row.current_phase_angle_b_max;
current_fund_phase_angle_b_avg[ idx ] = row.current_phase_angle_b_avg;
current_fund_phase_angle_c_min[ idx ] = row.current_phase_angle_c_min;
current_fund_phase_angle_c_max[ idx ] = row.current_phase_angle_c_max;
current_fund_phase_angle_c_avg[ idx ] = row.current_phase_angle_c_avg;
// The n channels for voltage and then current are stored after the a to c blocks, in the same
// order as the declarations. The "fund" is still inserted only on the column side.
voltage_fund_phase_angle_n_min[ idx ] = row.voltage_phase_angle_n_min;
voltage_fund_phase_angle_n_max[ idx ] = row.voltage_phase_angle_n_max;
voltage_fund_phase_angle_n_avg[ idx ] = row.voltage_phase_angle_n_avg;
current_fund_phase_angle_n_min[ idx ] = row.current_phase_angle_n_min;
current_fund_phase_angle_n_max[ idx ] = row.current_phase_angle_n_max;
current_fund_phase_angle_n_avg[ idx ] = row.current_phase_angle_n_avg;
voltage_thd_a_min[ idx ] = row.voltage_thd_a_min;
voltage_thd_a_max[ idx ] = row.voltage_thd_a_max;
voltage_thd_a_avg[ idx ] = row.voltage_thd_a_avg;
voltage_thd_b_min[ idx ] = row.voltage_thd_b_min;
voltage_thd_b_max[ idx ] = row.voltage_thd_b_max;
voltage_thd_b_avg[ idx ] = row.voltage_thd_b_avg;
voltage_thd_c_min[ idx ] = row.voltage_thd_c_min;
voltage_thd_c_max[ idx ] = row.voltage_thd_c_max;
voltage_thd_c_avg[ idx ] = row.voltage_thd_c_avg;
current_thd_a_min[ idx ] = row.current_thd_a_min;
current_thd_a_max[ idx ] = row.current_thd_a_max;
current_thd_a_avg[ idx ] = row.current_thd_a_avg;
current_thd_b_min[ idx ] = row.current_thd_b_min;
current_thd_b_max[ idx ] = row.current_thd_b_max;
current_thd_b_avg[ idx ] = row.current_thd_b_avg;
current_thd_c_min[ idx ] = row.current_thd_c_min;
current_thd_c_max[ idx ] = row.current_thd_c_max;
current_thd_c_avg[ idx ] = row.current_thd_c_avg;
voltage_thd_n_min[ idx ] = row.voltage_thd_n_min;
voltage_thd_n_max[ idx ] = row.voltage_thd_n_max;
voltage_thd_n_avg[ idx ] = row.voltage_thd_n_avg;
current_thd_n_min[ idx ] = row.current_thd_n_min;
current_thd_n_max[ idx ] = row.current_thd_n_max;
current_thd_n_avg[ idx ] = row.current_thd_n_avg;
voltage_thc_a_min[ idx ] = row.voltage_thc_a_min;
voltage_thc_a_max[ idx ] = row.voltage_thc_a_max;
voltage_thc_a_avg[ idx ] = row.voltage_thc_a_avg;
voltage_thc_b_min[ idx ] = row.voltage_thc_b_min;
voltage_thc_b_max[ idx ] = row.voltage_thc_b_max;
voltage_thc_b_avg[ idx ] = row.voltage_thc_b_avg;
voltage_thc_c_min[ idx ] = row.voltage_thc_c_min;
voltage_thc_c_max[ idx ] = row.voltage_thc_c_max;
voltage_thc_c_avg[ idx ] = row.voltage_thc_c_avg;
current_thc_a_min[ idx ] = row.current_thc_a_min;
current_thc_a_max[ idx ] = row.current_thc_a_max;
current_thc_a_avg[ idx ] = row.current_thc_a_avg;
current_thc_b_min[ idx ] = row.current_thc_b_min;
current_thc_b_max[ idx ] = row.current_thc_b_max;
current_thc_b_avg[ idx ] = row.current_thc_b_avg;
current_thc_c_min[ idx ] = row.current_thc_c_min;
current_thc_c_max[ idx ] = row.current_thc_c_max;
current_thc_c_avg[ idx ] = row.current_thc_c_avg;
voltage_thc_n_min[ idx ] = row.voltage_thc_n_min;
voltage_thc_n_max[ idx ] = row.voltage_thc_n_max;
voltage_thc_n_avg[ idx ] = row.voltage_thc_n_avg;
current_thc_n_min[ idx ] = row.current_thc_n_min;
current_thc_n_max[ idx ] = row.current_thc_n_max;
current_thc_n_avg[ idx ] = row.current_thc_n_avg;
// From frequency through the energy, aux and first symm_comp columns, each assignment pairs
// identical names on both sides. Nothing is renamed between column and row in this stretch.
frequency_min[ idx ] = row.frequency_min;
frequency_max[ idx ] = row.frequency_max;
frequency_avg[ idx ] = row.frequency_avg;
power_rms_active_a_min[ idx ] = row.power_rms_active_a_min;
power_rms_active_a_max[ idx ] = row.power_rms_active_a_max;
power_rms_active_a_avg[ idx ] = row.power_rms_active_a_avg;
power_rms_active_b_min[ idx ] = row.power_rms_active_b_min;
power_rms_active_b_max[ idx ] = row.power_rms_active_b_max;
power_rms_active_b_avg[ idx ] = row.power_rms_active_b_avg;
power_rms_active_c_min[ idx ] = row.power_rms_active_c_min;
power_rms_active_c_max[ idx ] = row.power_rms_active_c_max;
power_rms_active_c_avg[ idx ] = row.power_rms_active_c_avg;
power_rms_active_total_min[ idx ] = row.power_rms_active_total_min;
power_rms_active_total_max[ idx ] = row.power_rms_active_total_max;
power_rms_active_total_avg[ idx ] = row.power_rms_active_total_avg;
power_rms_apparent_a_min[ idx ] = row.power_rms_apparent_a_min;
power_rms_apparent_a_max[ idx ] = row.power_rms_apparent_a_max;
power_rms_apparent_a_avg[ idx ] = row.power_rms_apparent_a_avg;
power_rms_apparent_b_min[ idx ] = row.power_rms_apparent_b_min;
power_rms_apparent_b_max[ idx ] = row.power_rms_apparent_b_max;
power_rms_apparent_b_avg[ idx ] = row.power_rms_apparent_b_avg;
power_rms_apparent_c_min[ idx ] = row.power_rms_apparent_c_min;
power_rms_apparent_c_max[ idx ] = row.power_rms_apparent_c_max;
power_rms_apparent_c_avg[ idx ] = row.power_rms_apparent_c_avg;
power_rms_apparent_total_min[ idx ] = row.power_rms_apparent_total_min;
power_rms_apparent_total_max[ idx ] = row.power_rms_apparent_total_max;
power_rms_apparent_total_avg[ idx ] = row.power_rms_apparent_total_avg;
power_rms_nonactive_a_min[ idx ] = row.power_rms_nonactive_a_min;
power_rms_nonactive_a_max[ idx ] = row.power_rms_nonactive_a_max;
power_rms_nonactive_a_avg[ idx ] = row.power_rms_nonactive_a_avg;
power_rms_nonactive_b_min[ idx ] = row.power_rms_nonactive_b_min;
power_rms_nonactive_b_max[ idx ] = row.power_rms_nonactive_b_max;
power_rms_nonactive_b_avg[ idx ] = row.power_rms_nonactive_b_avg;
power_rms_nonactive_c_min[ idx ] = row.power_rms_nonactive_c_min;
power_rms_nonactive_c_max[ idx ] = row.power_rms_nonactive_c_max;
power_rms_nonactive_c_avg[ idx ] = row.power_rms_nonactive_c_avg;
power_rms_nonactive_total_min[ idx ] = row.power_rms_nonactive_total_min;
power_rms_nonactive_total_max[ idx ] = row.power_rms_nonactive_total_max;
power_rms_nonactive_total_avg[ idx ] = row.power_rms_nonactive_total_avg;
power_fund_active_a_min[ idx ] = row.power_fund_active_a_min;
power_fund_active_a_max[ idx ] = row.power_fund_active_a_max;
power_fund_active_a_avg[ idx ] = row.power_fund_active_a_avg;
power_fund_active_b_min[ idx ] = row.power_fund_active_b_min;
power_fund_active_b_max[ idx ] = row.power_fund_active_b_max;
power_fund_active_b_avg[ idx ] = row.power_fund_active_b_avg;
power_fund_active_c_min[ idx ] = row.power_fund_active_c_min;
power_fund_active_c_max[ idx ] = row.power_fund_active_c_max;
power_fund_active_c_avg[ idx ] = row.power_fund_active_c_avg;
power_fund_active_total_min[ idx ] = row.power_fund_active_total_min;
power_fund_active_total_max[ idx ] = row.power_fund_active_total_max;
power_fund_active_total_avg[ idx ] = row.power_fund_active_total_avg;
power_fund_apparent_a_min[ idx ] = row.power_fund_apparent_a_min;
power_fund_apparent_a_max[ idx ] = row.power_fund_apparent_a_max;
power_fund_apparent_a_avg[ idx ] = row.power_fund_apparent_a_avg;
power_fund_apparent_b_min[ idx ] = row.power_fund_apparent_b_min;
power_fund_apparent_b_max[ idx ] = row.power_fund_apparent_b_max;
power_fund_apparent_b_avg[ idx ] = row.power_fund_apparent_b_avg;
power_fund_apparent_c_min[ idx ] = row.power_fund_apparent_c_min;
power_fund_apparent_c_max[ idx ] = row.power_fund_apparent_c_max;
power_fund_apparent_c_avg[ idx ] = row.power_fund_apparent_c_avg;
power_fund_apparent_total_min[ idx ] = row.power_fund_apparent_total_min;
power_fund_apparent_total_max[ idx ] = row.power_fund_apparent_total_max;
power_fund_apparent_total_avg[ idx ] = row.power_fund_apparent_total_avg;
power_fund_nonactive_a_min[ idx ] = row.power_fund_nonactive_a_min;
power_fund_nonactive_a_max[ idx ] = row.power_fund_nonactive_a_max;
power_fund_nonactive_a_avg[ idx ] = row.power_fund_nonactive_a_avg;
power_fund_nonactive_b_min[ idx ] = row.power_fund_nonactive_b_min;
power_fund_nonactive_b_max[ idx ] = row.power_fund_nonactive_b_max;
power_fund_nonactive_b_avg[ idx ] = row.power_fund_nonactive_b_avg;
power_fund_nonactive_c_min[ idx ] = row.power_fund_nonactive_c_min;
power_fund_nonactive_c_max[ idx ] = row.power_fund_nonactive_c_max;
power_fund_nonactive_c_avg[ idx ] = row.power_fund_nonactive_c_avg;
power_fund_nonactive_total_min[ idx ] = row.power_fund_nonactive_total_min;
power_fund_nonactive_total_max[ idx ] = row.power_fund_nonactive_total_max;
power_fund_nonactive_total_avg[ idx ] = row.power_fund_nonactive_total_avg;
powfac_pf_a_min[ idx ] = row.powfac_pf_a_min;
powfac_pf_a_max[ idx ] = row.powfac_pf_a_max;
powfac_pf_a_avg[ idx ] = row.powfac_pf_a_avg;
powfac_pf_b_min[ idx ] = row.powfac_pf_b_min;
powfac_pf_b_max[ idx ] = row.powfac_pf_b_max;
powfac_pf_b_avg[ idx ] = row.powfac_pf_b_avg;
powfac_pf_c_min[ idx ] = row.powfac_pf_c_min;
powfac_pf_c_max[ idx ] = row.powfac_pf_c_max;
powfac_pf_c_avg[ idx ] = row.powfac_pf_c_avg;
powfac_pf_total_min[ idx ] = row.powfac_pf_total_min;
powfac_pf_total_max[ idx ] = row.powfac_pf_total_max;
powfac_pf_total_avg[ idx ] = row.powfac_pf_total_avg;
powfac_dpf_a_min[ idx ] = row.powfac_dpf_a_min;
powfac_dpf_a_max[ idx ] = row.powfac_dpf_a_max;
powfac_dpf_a_avg[ idx ] = row.powfac_dpf_a_avg;
powfac_dpf_b_min[ idx ] = row.powfac_dpf_b_min;
powfac_dpf_b_max[ idx ] = row.powfac_dpf_b_max;
powfac_dpf_b_avg[ idx ] = row.powfac_dpf_b_avg;
powfac_dpf_c_min[ idx ] = row.powfac_dpf_c_min;
powfac_dpf_c_max[ idx ] = row.powfac_dpf_c_max;
powfac_dpf_c_avg[ idx ] = row.powfac_dpf_c_avg;
powfac_dpf_total_min[ idx ] = row.powfac_dpf_total_min;
powfac_dpf_total_max[ idx ] = row.powfac_dpf_total_max;
powfac_dpf_total_avg[ idx ] = row.powfac_dpf_total_avg;
powfac_tan_phi_a_min[ idx ] = row.powfac_tan_phi_a_min;
powfac_tan_phi_a_max[ idx ] = row.powfac_tan_phi_a_max;
powfac_tan_phi_a_avg[ idx ] = row.powfac_tan_phi_a_avg;
powfac_tan_phi_b_min[ idx ] = row.powfac_tan_phi_b_min;
powfac_tan_phi_b_max[ idx ] = row.powfac_tan_phi_b_max;
powfac_tan_phi_b_avg[ idx ] = row.powfac_tan_phi_b_avg;
powfac_tan_phi_c_min[ idx ] = row.powfac_tan_phi_c_min;
powfac_tan_phi_c_max[ idx ] = row.powfac_tan_phi_c_max;
powfac_tan_phi_c_avg[ idx ] = row.powfac_tan_phi_c_avg;
powfac_tan_phi_total_min[ idx ] = row.powfac_tan_phi_total_min;
powfac_tan_phi_total_max[ idx ] = row.powfac_tan_phi_total_max;
powfac_tan_phi_total_avg[ idx ] = row.powfac_tan_phi_total_avg;
// Energy columns are copied one value per row. No min, max or avg is taken here and no running sum
// is kept across rows, so each slot holds exactly what that row carried.
energy_active_a[ idx ] = row.energy_active_a;
energy_active_b[ idx ] = row.energy_active_b;
energy_active_c[ idx ] = row.energy_active_c;
energy_active_total[ idx ] = row.energy_active_total;
energy_apparent_a[ idx ] = row.energy_apparent_a;
energy_apparent_b[ idx ] = row.energy_apparent_b;
energy_apparent_c[ idx ] = row.energy_apparent_c;
energy_apparent_total[ idx ] = row.energy_apparent_total;
energy_nonactive_a[ idx ] = row.energy_nonactive_a;
energy_nonactive_b[ idx ] = row.energy_nonactive_b;
energy_nonactive_c[ idx ] = row.energy_nonactive_c;
energy_nonactive_total[ idx ] = row.energy_nonactive_total;
energy_consumed_total[ idx ] = row.energy_consumed_total;
energy_supplied_total[ idx ] = row.energy_supplied_total;
aux1_min[ idx ] = row.aux1_min;
aux1_max[ idx ] = row.aux1_max;
aux1_avg[ idx ] = row.aux1_avg;
aux2_min[ idx ] = row.aux2_min;
aux2_max[ idx ] = row.aux2_max;
aux2_avg[ idx ] = row.aux2_avg;
voltage_symm_comp_negative[ idx ] = row.voltage_symm_comp_negative;
voltage_symm_comp_positive[ idx ] = row.voltage_symm_comp_positive;
voltage_symm_comp_zero[ idx ] = row.voltage_symm_comp_zero;
voltage_effective[ idx ] = row.voltage_effective;
current_effective[ idx ] = row.current_effective;
voltage_fund_an_min[ idx ] = row.voltage_fund_an_min;
voltage_fund_an_max[ idx ] = row.voltage_fund_an_max;
voltage_fund_an_avg[ idx ] = row.voltage_fund_an_avg;
voltage_fund_bn_min[ idx ] = row.voltage_fund_bn_min;
voltage_fund_bn_max[ idx ] = row.voltage_fund_bn_max;
voltage_fund_bn_avg[ idx ] = row.voltage_fund_bn_avg;
voltage_fund_cn_min[ idx ] = row.voltage_fund_cn_min;
voltage_fund_cn_max[ idx ] = row.voltage_fund_cn_max;
voltage_fund_cn_avg[ idx ] = row.voltage_fund_cn_avg;
voltage_fund_ab_min[ idx ] = row.voltage_fund_ab_min;
voltage_fund_ab_max[ idx ] = row.voltage_fund_ab_max;
voltage_fund_ab_avg[ idx ] = row.voltage_fund_ab_avg;
voltage_fund_bc_min[ idx ] = row.voltage_fund_bc_min;
voltage_fund_bc_max[ idx ] = row.voltage_fund_bc_max;
voltage_fund_bc_avg[ idx ] = row.voltage_fund_bc_avg;
voltage_fund_ca_min[ idx ] = row.voltage_fund_ca_min;
voltage_fund_ca_max[ idx ] = row.voltage_fund_ca_max;
voltage_fund_ca_avg[ idx ] = row.voltage_fund_ca_avg;
// This is the second place where the row uses _ne_: voltage_fund_n_* reads row.voltage_fund_ne_*.
// The current_fund_n_* lines just below read row.current_fund_n_* without the e.
voltage_fund_n_min[ idx ] = row.voltage_fund_ne_min;
voltage_fund_n_max[ idx ] = row.voltage_fund_ne_max;
voltage_fund_n_avg[ idx ] = row.voltage_fund_ne_avg;
current_fund_a_min[ idx ] = row.current_fund_a_min;
current_fund_a_max[ idx ] = row.current_fund_a_max;
current_fund_a_avg[ idx ] = row.current_fund_a_avg;
current_fund_b_min[ idx ] = row.current_fund_b_min;
current_fund_b_max[ idx ] = row.current_fund_b_max;
current_fund_b_avg[ idx ] = row.current_fund_b_avg;
current_fund_c_min[ idx ] = row.current_fund_c_min;
current_fund_c_max[ idx ] = row.current_fund_c_max;
current_fund_c_avg[ idx ] = row.current_fund_c_avg;
current_fund_n_min[ idx ] = row.current_fund_n_min;
current_fund_n_max[ idx ] = row.current_fund_n_max;
current_fund_n_avg[ idx ] = row.current_fund_n_avg;
// Word order differs between the two sides: voltage_fund_effective takes row.fund_eff_voltage, and
// current_fund_effective takes row.fund_eff_current. Swapping these two lines would still compile,
// so the pairing has to be checked by eye.
voltage_fund_effective[ idx ] = row.fund_eff_voltage;
current_fund_effective[ idx ] = row.fund_eff_current;
current_symm_comp_negative[ idx ] = row.current_symm_comp_negative;
current_symm_comp_positive[ idx ] = row.current_symm_comp_positive;
current_symm_comp_zero[ idx ] = row.current_symm_comp_zero;
// The flags value moves as an unsigned integer from row.flagging_status to status_flagging with no
// masking. Every bit reaches the column unchanged.
status_flagging[ idx ] = row.flagging_status;
flicker_pst_a[ idx ] = row.flicker_pst_a;
flicker_pst_b[ idx ] = row.flicker_pst_b;
flicker_pst_c[ idx ] = row.flicker_pst_c;
voltage_peak_a[ idx ] = row.voltage_peak_a;
voltage_peak_b[ idx ] = row.voltage_peak_b;
voltage_peak_c[ idx ] = row.voltage_peak_c;
voltage_peak_n[ idx ] = row.voltage_peak_n;
current_peak_a[ idx ] = row.current_peak_a;
current_peak_b[ idx ] = row.current_peak_b;
current_peak_c[ idx ] = row.current_peak_c;
current_peak_n[ idx ] = row.current_peak_n;
voltage_crest_factor_a[ idx ] = row.voltage_crest_factor_a;
voltage_crest_factor_b[ idx ] = row.voltage_crest_factor_b;
voltage_crest_factor_c[ idx ] = row.voltage_crest_factor_c;
voltage_crest_factor_n[ idx ] = row.voltage_crest_factor_n;
current_crest_factor_a[ idx ] = row.current_crest_factor_a;
current_crest_factor_b[ idx ] = row.current_crest_factor_b;
current_crest_factor_c[ idx ] = row.current_crest_factor_c;
current_crest_factor_n[ idx ] = row.current_crest_factor_n;
// Row fields named distortion_harmonic_* land in columns with the power_ prefix. The twelve lines
// from here through the total avg all follow that pattern.
power_distortion_harmonic_a_min[ idx ] = row.distortion_harmonic_a_min;
power_distortion_harmonic_a_max[ idx ] = row.distortion_harmonic_a_max;
power_distortion_harmonic_a_avg[ idx ] = row.distortion_harmonic_a_avg;
power_distortion_harmonic_b_min[ idx ] = row.distortion_harmonic_b_min;
power_distortion_harmonic_b_max[ idx ] = row.distortion_harmonic_b_max;
power_distortion_harmonic_b_avg[ idx ] = row.distortion_harmonic_b_avg;
power_distortion_harmonic_c_min[ idx ] = row.distortion_harmonic_c_min;
power_distortion_harmonic_c_max[ idx ] = row.distortion_harmonic_c_max;
power_distortion_harmonic_c_avg[ idx ] = row.distortion_harmonic_c_avg;
power_distortion_harmonic_total_min[ idx ] = row.distortion_harmonic_total_min;
power_distortion_harmonic_total_max[ idx ] = row.distortion_harmonic_total_max;
power_distortion_harmonic_total_avg[ idx ] = row.distortion_harmonic_total_avg;
distortion_unbalance_min[ idx ] = row.distortion_unbalance_min;
distortion_unbalance_max[ idx ] = row.distortion_unbalance_max;
distortion_unbalance_avg[ idx ] = row.distortion_unbalance_avg;
voltage_direct_a_min[ idx ] = row.voltage_direct_a_min;
voltage_direct_a_max[ idx ] = row.voltage_direct_a_max;
voltage_direct_a_avg[ idx ] = row.voltage_direct_a_avg;
voltage_direct_b_min[ idx ] = row.voltage_direct_b_min;
voltage_direct_b_max[ idx ] = row.voltage_direct_b_max;
voltage_direct_b_avg[ idx ] = row.voltage_direct_b_avg;
voltage_direct_c_min[ idx ] = row.voltage_direct_c_min;
voltage_direct_c_max[ idx ] = row.voltage_direct_c_max;
voltage_direct_c_avg[ idx ] = row.voltage_direct_c_avg;
voltage_direct_n_min[ idx ] = row.voltage_direct_n_min;
voltage_direct_n_max[ idx ] = row.voltage_direct_n_max;
voltage_direct_n_avg[ idx ] = row.voltage_direct_n_avg;
current_direct_a_min[ idx ] = row.current_direct_a_min;
current_direct_a_max[ idx ] = row.current_direct_a_max;
current_direct_a_avg[ idx ] = row.current_direct_a_avg;
current_direct_b_min[ idx ] = row.current_direct_b_min;
current_direct_b_max[ idx ] = row.current_direct_b_max;
current_direct_b_avg[ idx ] = row.current_direct_b_avg;
current_direct_c_min[ idx ] = row.current_direct_c_min;
current_direct_c_max[ idx ] = row.current_direct_c_max;
current_direct_c_avg[ idx ] = row.current_direct_c_avg;
current_direct_n_min[ idx ] = row.current_direct_n_min;
current_direct_n_max[ idx ] = row.current_direct_n_max;
current_direct_n_avg[ idx ] = row.current_direct_n_avg;
k_factor_a_min[ idx ] = row.k_factor_a_min;
k_factor_a_max[ idx ] = row.k_factor_a_max;
k_factor_a_avg[ idx ] = row.k_factor_a_avg;
k_factor_b_min[ idx ] = row.k_factor_b_min;
k_factor_b_max[ idx ] = row.k_factor_b_max;
k_factor_b_avg[ idx ] = row.k_factor_b_avg;
k_factor_c_min[ idx ] = row.k_factor_c_min;
k_factor_c_max[ idx ] = row.k_factor_c_max;
k_factor_c_avg[ idx ] = row.k_factor_c_avg;
// The factor_k columns take only row.factor_k_* values, while the k_factor lines just above read
// row.k_factor_*. The two sets never cross.
factor_k_a_min[ idx ] = row.factor_k_a_min;
factor_k_a_max[ idx ] = row.factor_k_a_max;
factor_k_a_avg[ idx ] = row.factor_k_a_avg;
factor_k_b_min[ idx ] = row.factor_k_b_min;
factor_k_b_max[ idx ] = row.factor_k_b_max;
factor_k_b_avg[ idx ] = row.factor_k_b_avg;
factor_k_c_min[ idx ] = row.factor_k_c_min;
factor_k_c_max[ idx ] = row.factor_k_c_max;
factor_k_c_avg[ idx ] = row.factor_k_c_avg;
voltage_unbalance_min[ idx ] = row.voltage_unbalance_min;
voltage_unbalance_max[ idx ] = row.voltage_unbalance_max;
voltage_unbalance_avg[ idx ] = row.voltage_unbalance_avg;
current_unbalance_min[ idx ] = row.current_unbalance_min;
current_unbalance_max[ idx ] = row.current_unbalance_max;
// This is the last store; after it, every array holds this row at idx. Any new field added to
// OhcoTable100 needs its own store here. Otherwise its column keeps whatever the slot held before,
// and GetRow would return that value as if it belonged to this row.
current_unbalance_avg[ idx ] = row.current_unbalance_avg;
        }

        /// <summary>
        /// Rebuilds one row from slot index of every array and returns the start time separately
        /// through timestamp. The method does not compare index with RowCount. Any index below the
        /// arrays' length returns values, including slots Add never filled, and an index at or past
        /// the length throws IndexOutOfRangeException on the first read. Only indices 0 to RowCount
        /// − 1 return rows that Add wrote; with RowCount 3, those are 0, 1 and 2.
        /// </summary>
        public override OhcoTable100 GetRow( int index, out DateTime timestamp ) 
        {
            // The out parameter is assigned before the row is built. Because out passes the
            // caller's variable by reference, it has already changed if a later array read throws.
            timestamp = timestamp_start[ index ];
            // The initializer reverses every renaming done in Add. It fills voltage_rms_ne_* from
            // the n columns, voltage_phase_angle_* and current_phase_angle_* from the
            // fund_phase_angle columns, and voltage_fund_ne_* from voltage_fund_n_*. It also fills
            // fund_eff_voltage and fund_eff_current from the fund effective columns,
            // flagging_status from status_flagging, and distortion_harmonic_* from the
            // power_distortion_harmonic columns. timestamp_end is turned back into an
            // OhcoTimestamp with FromDateTime. The start time is not set on the returned row,
            // because it travels through the out parameter.
            return new OhcoTable100()
            {
                timestamp_end = OhcoTimestamp.FromDateTime( timestamp_end[ index ] ),
trend_period = trend_period[ index ],
voltage_rms_an_min = voltage_rms_an_min[ index ],
voltage_rms_an_max = voltage_rms_an_max[ index ],
voltage_rms_an_avg = voltage_rms_an_avg[ index ],
voltage_rms_bn_min = voltage_rms_bn_min[ index ],
voltage_rms_bn_max = voltage_rms_bn_max[ index ],
voltage_rms_bn_avg = voltage_rms_bn_avg[ index ],
voltage_rms_cn_min = voltage_rms_cn_min[ index ],
voltage_rms_cn_max = voltage_rms_cn_max[ index ],
voltage_rms_cn_avg = voltage_rms_cn_avg[ index ],
voltage_rms_ab_min = voltage_rms_ab_min[ index ],
voltage_rms_ab_max = voltage_rms_ab_max[ index ],
voltage_rms_ab_avg = voltage_rms_ab_avg[ index ],
voltage_rms_bc_min = voltage_rms_bc_min[ index ],
voltage_rms_bc_max = voltage_rms_bc_max[ index ],
voltage_rms_bc_avg = voltage_rms_bc_avg[ index ],
voltage_rms_ca_min = voltage_rms_ca_min[ index ],
voltage_rms_ca_max = voltage_rms_ca_max[ index ],
voltage_rms_ca_avg = voltage_rms_ca_avg[ index ],
voltage_rms_ne_min = voltage_rms_n_min[ index ],
voltage_rms_ne_max = voltage_rms_n_max[ index ],
voltage_rms_ne_avg = voltage_rms_n_avg[ index ],
current_rms_a_min = current_rms_a_min[ index ],
current_rms_a_max = current_rms_a_max[ index ],
current_rms_a_avg = current_rms_a_avg[ index ],
current_rms_b_min = current_rms_b_min[ index ],
current_rms_b_max = current_rms_b_max[ index ],
current_rms_b_avg = current_rms_b_avg[ index ],
current_rms_c_min = current_rms_c_min[ index ],
current_rms_c_max = current_rms_c_max[ index ],
current_rms_c_avg = current_rms_c_avg[ index ],
current_rms_n_min = current_rms_n_min[ index ],
current_rms_n_max = current_rms_n_max[ index ],
current_rms_n_avg = current_rms_n_avg[ index ],
voltage_phase_angle_a_min = voltage_fund_phase_angle_a_min[ index ],
voltage_phase_angle_a_max = voltage_fund_phase_angle_a_max[ index ],
voltage_phase_angle_a_avg = voltage_fund_phase_angle_a_avg[ index ],
voltage_phase_angle_b_min = voltage_fund_phase_angle_b_min[ index ],
voltage_phase_angle_b_max = voltage_fund_phase_angle_b_max[ index ],
voltage_phase_angle_b_avg = voltage_fund_phase_angle_b_avg[ index ],
voltage_phase_angle_c_min = voltage_fund_phase_angle_c_min[ index ],
voltage_phase_angle_c_max = voltage_fund_phase_angle_c_max[ index ],
voltage_phase_angle_c_avg = voltage_fund_phase_angle_c_avg[ index ],
current_phase_angle_a_min = current_fund_phase_angle_a_min[ index ],
current_phase_angle_a_max = current_fund_phase_angle_a_max[ index ],
current_phase_angle_a_avg = current_fund_phase_angle_a_avg[ index ],
current_phase_angle_b_min = current_fund_phase_angle_b_min[ index ],
current_phase_angle_b_max = current_fund_phase_angle_b_max[ index ],
current_phase_angle_b_avg = current_fund_phase_angle_b_avg[ index ],
current_phase_angle_c_min = current_fund_phase_angle_c_min[ index ],
current_phase_angle_c_max = current_fund_phase_angle_c_max[ index ],
current_phase_angle_c_avg = current_fund_phase_angle_c_avg[ index ],
voltage_phase_angle_n_min = voltage_fund_phase_angle_n_min[ index ],
voltage_phase_angle_n_max = voltage_fund_phase_angle_n_max[ index ],
voltage_phase_angle_n_avg = voltage_fund_phase_angle_n_avg[ index ],
current_phase_angle_n_min = current_fund_phase_angle_n_min[ index ],
current_phase_angle_n_max = current_fund_phase_angle_n_max[ index ],
current_phase_angle_n_avg = current_fund_phase_angle_n_avg[ index ],
voltage_thd_a_min = voltage_thd_a_min[ index ],
voltage_thd_a_max = voltage_thd_a_max[ index ],
voltage_thd_a_avg = voltage_thd_a_avg[ index ],
voltage_thd_b_min = voltage_thd_b_min[ index ],
voltage_thd_b_max = voltage_thd_b_max[ index ],
voltage_thd_b_avg = voltage_thd_b_avg[ index ],
voltage_thd_c_min = voltage_thd_c_min[ index ],
voltage_thd_c_max = voltage_thd_c_max[ index ],
voltage_thd_c_avg = voltage_thd_c_avg[ index ],
current_thd_a_min = current_thd_a_min[ index ],
current_thd_a_max = current_thd_a_max[ index ],
current_thd_a_avg = current_thd_a_avg[ index ],
current_thd_b_min = current_thd_b_min[ index ],
current_thd_b_max = current_thd_b_max[ index ],
current_thd_b_avg = current_thd_b_avg[ index ],
current_thd_c_min = current_thd_c_min[ index ],
current_thd_c_max = current_thd_c_max[ index ],
current_thd_c_avg = current_thd_c_avg[ index ],
voltage_thd_n_min = voltage_thd_n_min[ index ],
voltage_thd_n_max = voltage_thd_n_max[ index ],
voltage_thd_n_avg = voltage_thd_n_avg[ index ],
current_thd_n_min = current_thd_n_min[ index ],
current_thd_n_max = current_thd_n_max[ index ],
current_thd_n_avg = current_thd_n_avg[ index ],
voltage_thc_a_min = voltage_thc_a_min[ index ],
voltage_thc_a_max = voltage_thc_a_max[ index ],
voltage_thc_a_avg = voltage_thc_a_avg[ index ],
voltage_thc_b_min = voltage_thc_b_min[ index ],
voltage_thc_b_max = voltage_thc_b_max[ index ],
voltage_thc_b_avg = voltage_thc_b_avg[ index ],
voltage_thc_c_min = voltage_thc_c_min[ index ],
voltage_thc_c_max = voltage_thc_c_max[ index ],
voltage_thc_c_avg = voltage_thc_c_avg[ index ],
current_thc_a_min = current_thc_a_min[ index ],
current_thc_a_max = current_thc_a_max[ index ],
current_thc_a_avg = current_thc_a_avg[ index ],
current_thc_b_min = current_thc_b_min[ index ],
current_thc_b_max = current_thc_b_max[ index ],
current_thc_b_avg = current_thc_b_avg[ index ],
current_thc_c_min = current_thc_c_min[ index ],
current_thc_c_max = current_thc_c_max[ index ],
current_thc_c_avg = current_thc_c_avg[ index ],
voltage_thc_n_min = voltage_thc_n_min[ index ],
voltage_thc_n_max = voltage_thc_n_max[ index ],
voltage_thc_n_avg = voltage_thc_n_avg[ index ],
current_thc_n_min = current_thc_n_min[ index ],
current_thc_n_max = current_thc_n_max[ index ],
current_thc_n_avg = current_thc_n_avg[ index ],
frequency_min = frequency_min[ index ],
frequency_max = frequency_max[ index ],
frequency_avg = frequency_avg[ index ],
power_rms_active_a_min = power_rms_active_a_min[ index ],
power_rms_active_a_max = power_rms_active_a_max[ index ],
power_rms_active_a_avg = power_rms_active_a_avg[ index ],
power_rms_active_b_min = power_rms_active_b_min[ index ],
power_rms_active_b_max = power_rms_active_b_max[ index ],
power_rms_active_b_avg = power_rms_active_b_avg[ index ],
power_rms_active_c_min = power_rms_active_c_min[ index ],
power_rms_active_c_max = power_rms_active_c_max[ index ],
power_rms_active_c_avg = power_rms_active_c_avg[ index ],
power_rms_active_total_min = power_rms_active_total_min[ index ],
power_rms_active_total_max = power_rms_active_total_max[ index ],
power_rms_active_total_avg = power_rms_active_total_avg[ index ],
power_rms_apparent_a_min = power_rms_apparent_a_min[ index ],
power_rms_apparent_a_max = power_rms_apparent_a_max[ index ],
power_rms_apparent_a_avg = power_rms_apparent_a_avg[ index ],
power_rms_apparent_b_min = power_rms_apparent_b_min[ index ],
power_rms_apparent_b_max = power_rms_apparent_b_max[ index ],
power_rms_apparent_b_avg = power_rms_apparent_b_avg[ index ],
power_rms_apparent_c_min = power_rms_apparent_c_min[ index ],
power_rms_apparent_c_max = power_rms_apparent_c_max[ index ],
power_rms_apparent_c_avg = power_rms_apparent_c_avg[ index ],
power_rms_apparent_total_min = power_rms_apparent_total_min[ index ],
power_rms_apparent_total_max = power_rms_apparent_total_max[ index ],
power_rms_apparent_total_avg = power_rms_apparent_total_avg[ index ],
power_rms_nonactive_a_min = power_rms_nonactive_a_min[ index ],
power_rms_nonactive_a_max = power_rms_nonactive_a_max[ index ],
power_rms_nonactive_a_avg = power_rms_nonactive_a_avg[ index ],
power_rms_nonactive_b_min = power_rms_nonactive_b_min[ index ],
power_rms_nonactive_b_max = power_rms_nonactive_b_max[ index ],
power_rms_nonactive_b_avg = power_rms_nonactive_b_avg[ index ],
power_rms_nonactive_c_min = power_rms_nonactive_c_min[ index ],
power_rms_nonactive_c_max = power_rms_nonactive_c_max[ index ],
power_rms_nonactive_c_avg = power_rms_nonactive_c_avg[ index ],
power_rms_nonactive_total_min = power_rms_nonactive_total_min[ index ],
power_rms_nonactive_total_max = power_rms_nonactive_total_max[ index ],
power_rms_nonactive_total_avg = power_rms_nonactive_total_avg[ index ],
power_fund_active_a_min = power_fund_active_a_min[ index ],
power_fund_active_a_max = power_fund_active_a_max[ index ],
power_fund_active_a_avg = power_fund_active_a_avg[ index ],
power_fund_active_b_min = power_fund_active_b_min[ index ],
power_fund_active_b_max = power_fund_active_b_max[ index ],
power_fund_active_b_avg = power_fund_active_b_avg[ index ],
power_fund_active_c_min = power_fund_active_c_min[ index ],
power_fund_active_c_max = power_fund_active_c_max[ index ],
power_fund_active_c_avg = power_fund_active_c_avg[ index ],
power_fund_active_total_min = power_fund_active_total_min[ index ],
power_fund_active_total_max = power_fund_active_total_max[ index ],
power_fund_active_total_avg = power_fund_active_total_avg[ index ],
power_fund_apparent_a_min = power_fund_apparent_a_min[ index ],
power_fund_apparent_a_max = power_fund_apparent_a_max[ index ],
power_fund_apparent_a_avg = power_fund_apparent_a_avg[ index ],
power_fund_apparent_b_min = power_fund_apparent_b_min[ index ],
power_fund_apparent_b_max = power_fund_apparent_b_max[ index ],
power_fund_apparent_b_avg = power_fund_apparent_b_avg[ index ],
power_fund_apparent_c_min = power_fund_apparent_c_min[ index ],
power_fund_apparent_c_max = power_fund_apparent_c_max[ index ],
power_fund_apparent_c_avg = power_fund_apparent_c_avg[ index ],
power_fund_apparent_total_min = power_fund_apparent_total_min[ index ],
power_fund_apparent_total_max = power_fund_apparent_total_max[ index ],
power_fund_apparent_total_avg = power_fund_apparent_total_avg[ index ],
power_fund_nonactive_a_min = power_fund_nonactive_a_min[ index ],
power_fund_nonactive_a_max = power_fund_nonactive_a_max[ index ],
power_fund_nonactive_a_avg = power_fund_nonactive_a_avg[ index ],
power_fund_nonactive_b_min = power_fund_nonactive_b_min[ index ],
power_fund_nonactive_b_max = power_fund_nonactive_b_max[ index ],
power_fund_nonactive_b_avg = power_fund_nonactive_b_avg[ index ],
power_fund_nonactive_c_min = power_fund_nonactive_c_min[ index ],
power_fund_nonactive_c_max = power_fund_nonactive_c_max[ index ],
power_fund_nonactive_c_avg = power_fund_nonactive_c_avg[ index ],
power_fund_nonactive_total_min = power_fund_nonactive_total_min[ index ],
power_fund_nonactive_total_max = power_fund_nonactive_total_max[ index ],
power_fund_nonactive_total_avg = power_fund_nonactive_total_avg[ index ],
powfac_pf_a_min = powfac_pf_a_min[ index ],
powfac_pf_a_max = powfac_pf_a_max[ index ],
powfac_pf_a_avg = powfac_pf_a_avg[ index ],
powfac_pf_b_min = powfac_pf_b_min[ index ],
powfac_pf_b_max = powfac_pf_b_max[ index ],
powfac_pf_b_avg = powfac_pf_b_avg[ index ],
powfac_pf_c_min = powfac_pf_c_min[ index ],
powfac_pf_c_max = powfac_pf_c_max[ index ],
powfac_pf_c_avg = powfac_pf_c_avg[ index ],
powfac_pf_total_min = powfac_pf_total_min[ index ],
powfac_pf_total_max = powfac_pf_total_max[ index ],
powfac_pf_total_avg = powfac_pf_total_avg[ index ],
powfac_dpf_a_min = powfac_dpf_a_min[ index ],
powfac_dpf_a_max = powfac_dpf_a_max[ index ],
powfac_dpf_a_avg = powfac_dpf_a_avg[ index ],
powfac_dpf_b_min = powfac_dpf_b_min[ index ],
powfac_dpf_b_max = powfac_dpf_b_max[ index ],
powfac_dpf_b_avg = powfac_dpf_b_avg[ index ],
powfac_dpf_c_min = powfac_dpf_c_min[ index ],
powfac_dpf_c_max = powfac_dpf_c_max[ index ],
powfac_dpf_c_avg = powfac_dpf_c_avg[ index ],
powfac_dpf_total_min = powfac_dpf_total_min[ index ],
powfac_dpf_total_max = powfac_dpf_total_max[ index ],
powfac_dpf_total_avg = powfac_dpf_total_avg[ index ],
powfac_tan_phi_a_min = powfac_tan_phi_a_min[ index ],
powfac_tan_phi_a_max = powfac_tan_phi_a_max[ index ],
powfac_tan_phi_a_avg = powfac_tan_phi_a_avg[ index ],
powfac_tan_phi_b_min = powfac_tan_phi_b_min[ index ],
powfac_tan_phi_b_max = powfac_tan_phi_b_max[ index ],
powfac_tan_phi_b_avg = powfac_tan_phi_b_avg[ index ],
powfac_tan_phi_c_min = powfac_tan_phi_c_min[ index ],
powfac_tan_phi_c_max = powfac_tan_phi_c_max[ index ],
powfac_tan_phi_c_avg = powfac_tan_phi_c_avg[ index ],
powfac_tan_phi_total_min = powfac_tan_phi_total_min[ index ],
powfac_tan_phi_total_max = powfac_tan_phi_total_max[ index ],
powfac_tan_phi_total_avg = powfac_tan_phi_total_avg[ index ],
energy_active_a = energy_active_a[ index ],
energy_active_b = energy_active_b[ index ],
energy_active_c = energy_active_c[ index ],
energy_active_total = energy_active_total[ index ],
energy_apparent_a = energy_apparent_a[ index ],
energy_apparent_b = energy_apparent_b[ index ],
energy_apparent_c = energy_apparent_c[ index ],
energy_apparent_total = energy_apparent_total[ index ],
energy_nonactive_a = energy_nonactive_a[ index ],
energy_nonactive_b = energy_nonactive_b[ index ],
energy_nonactive_c = energy_nonactive_c[ index ],
energy_nonactive_total = energy_nonactive_total[ index ],
energy_consumed_total = energy_consumed_total[ index ],
energy_supplied_total = energy_supplied_total[ index ],
aux1_min = aux1_min[ index ],
aux1_max = aux1_max[ index ],
aux1_avg = aux1_avg[ index ],
aux2_min = aux2_min[ index ],
aux2_max = aux2_max[ index ],
aux2_avg = aux2_avg[ index ],
voltage_symm_comp_negative = voltage_symm_comp_negative[ index ],
voltage_symm_comp_positive = voltage_symm_comp_positive[ index ],
voltage_symm_comp_zero = voltage_symm_comp_zero[ index ],
voltage_effective = voltage_effective[ index ],
current_effective = current_effective[ index ],
voltage_fund_an_min = voltage_fund_an_min[ index ],
voltage_fund_an_max = voltage_fund_an_max[ index ],
voltage_fund_an_avg = voltage_fund_an_avg[ index ],
voltage_fund_bn_min = voltage_fund_bn_min[ index ],
voltage_fund_bn_max = voltage_fund_bn_max[ index ],
voltage_fund_bn_avg = voltage_fund_bn_avg[ index ],
voltage_fund_cn_min = voltage_fund_cn_min[ index ],
voltage_fund_cn_max = voltage_fund_cn_max[ index ],
voltage_fund_cn_avg = voltage_fund_cn_avg[ index ],
voltage_fund_ab_min = voltage_fund_ab_min[ index ],
voltage_fund_ab_max = voltage_fund_ab_max[ index ],
voltage_fund_ab_avg = voltage_fund_ab_avg[ index ],
voltage_fund_bc_min = voltage_fund_bc_min[ index ],
voltage_fund_bc_max = voltage_fund_bc_max[ index ],
voltage_fund_bc_avg = voltage_fund_bc_avg[ index ],
voltage_fund_ca_min = voltage_fund_ca_min[ index ],
voltage_fund_ca_max = voltage_fund_ca_max[ index ],
voltage_fund_ca_avg = voltage_fund_ca_avg[ index ],
voltage_fund_ne_min = voltage_fund_n_min[ index ],
voltage_fund_ne_max = voltage_fund_n_max[ index ],
voltage_fund_ne_avg = voltage_fund_n_avg[ index ],
current_fund_a_min = current_fund_a_min[ index ],
current_fund_a_max = current_fund_a_max[ index ],
current_fund_a_avg = current_fund_a_avg[ index ],
current_fund_b_min = current_fund_b_min[ index ],
current_fund_b_max = current_fund_b_max[ index ],
current_fund_b_avg = current_fund_b_avg[ index ],
current_fund_c_min = current_fund_c_min[ index ],
current_fund_c_max = current_fund_c_max[ index ],
current_fund_c_avg = current_fund_c_avg[ index ],
current_fund_n_min = current_fund_n_min[ index ],
current_fund_n_max = current_fund_n_max[ index ],
current_fund_n_avg = current_fund_n_avg[ index ],
fund_eff_voltage = voltage_fund_effective[ index ],
fund_eff_current = current_fund_effective[ index ],
current_symm_comp_negative = current_symm_comp_negative[ index ],
current_symm_comp_positive = current_symm_comp_positive[ index ],
current_symm_comp_zero = current_symm_comp_zero[ index ],
flagging_status = status_flagging[ index ],
flicker_pst_a = flicker_pst_a[ index ],
flicker_pst_b = flicker_pst_b[ index ],
flicker_pst_c = flicker_pst_c[ index ],
voltage_peak_a = voltage_peak_a[ index ],
voltage_peak_b = voltage_peak_b[ index ],
voltage_peak_c = voltage_peak_c[ index ],
voltage_peak_n = voltage_peak_n[ index ],
current_peak_a = current_peak_a[ index ],
current_peak_b = current_peak_b[ index ],
current_peak_c = current_peak_c[ index ],
current_peak_n = current_peak_n[ index ],
voltage_crest_factor_a = voltage_crest_factor_a[ index ],
voltage_crest_factor_b = voltage_crest_factor_b[ index ],
voltage_crest_factor_c = voltage_crest_factor_c[ index ],
voltage_crest_factor_n = voltage_crest_factor_n[ index ],
current_crest_factor_a = current_crest_factor_a[ index ],
current_crest_factor_b = current_crest_factor_b[ index ],
current_crest_factor_c = current_crest_factor_c[ index ],
current_crest_factor_n = current_crest_factor_n[ index ],
distortion_harmonic_a_min = power_distortion_harmonic_a_min[ index ],
distortion_harmonic_a_max = power_distortion_harmonic_a_max[ index ],
distortion_harmonic_a_avg = power_distortion_harmonic_a_avg[ index ],
distortion_harmonic_b_min = power_distortion_harmonic_b_min[ index ],
distortion_harmonic_b_max = power_distortion_harmonic_b_max[ index ],
distortion_harmonic_b_avg = power_distortion_harmonic_b_avg[ index ],
distortion_harmonic_c_min = power_distortion_harmonic_c_min[ index ],
distortion_harmonic_c_max = power_distortion_harmonic_c_max[ index ],
distortion_harmonic_c_avg = power_distortion_harmonic_c_avg[ index ],
distortion_harmonic_total_min = power_distortion_harmonic_total_min[ index ],
distortion_harmonic_total_max = power_distortion_harmonic_total_max[ index ],
distortion_harmonic_total_avg = power_distortion_harmonic_total_avg[ index ],
distortion_unbalance_min = distortion_unbalance_min[ index ],
distortion_unbalance_max = distortion_unbalance_max[ index ],
distortion_unbalance_avg = distortion_unbalance_avg[ index ],
voltage_direct_a_min = voltage_direct_a_min[ index ],
voltage_direct_a_max = voltage_direct_a_max[ index ],
voltage_direct_a_avg = voltage_direct_a_avg[ index ],
voltage_direct_b_min = voltage_direct_b_min[ index ],
voltage_direct_b_max = voltage_direct_b_max[ index ],
voltage_direct_b_avg = voltage_direct_b_avg[ index ],
voltage_direct_c_min = voltage_direct_c_min[ index ],
voltage_direct_c_max = voltage_direct_c_max[ index ],
voltage_direct_c_avg = voltage_direct_c_avg[ index ],
voltage_direct_n_min = voltage_direct_n_min[ index ],
voltage_direct_n_max = voltage_direct_n_max[ index ],
voltage_direct_n_avg = voltage_direct_n_avg[ index ],
current_direct_a_min = current_direct_a_min[ index ],
current_direct_a_max = current_direct_a_max[ index ],
current_direct_a_avg = current_direct_a_avg[ index ],
current_direct_b_min = current_direct_b_min[ index ],
current_direct_b_max = current_direct_b_max[ index ],
current_direct_b_avg = current_direct_b_avg[ index ],
current_direct_c_min = current_direct_c_min[ index ],
current_direct_c_max = current_direct_c_max[ index ],
current_direct_c_avg = current_direct_c_avg[ index ],
current_direct_n_min = current_direct_n_min[ index ],
current_direct_n_max = current_direct_n_max[ index ],
current_direct_n_avg = current_direct_n_avg[ index ],
k_factor_a_min = k_factor_a_min[ index ],
k_factor_a_max = k_factor_a_max[ index ],
k_factor_a_avg = k_factor_a_avg[ index ],
k_factor_b_min = k_factor_b_min[ index ],
k_factor_b_max = k_factor_b_max[ index ],
k_factor_b_avg = k_factor_b_avg[ index ],
k_factor_c_min = k_factor_c_min[ index ],
k_factor_c_max = k_factor_c_max[ index ],
k_factor_c_avg = k_factor_c_avg[ index ],
factor_k_a_min = factor_k_a_min[ index ],
factor_k_a_max = factor_k_a_max[ index ],
factor_k_a_avg = factor_k_a_avg[ index ],
factor_k_b_min = factor_k_b_min[ index ],
factor_k_b_max = factor_k_b_max[ index ],
factor_k_b_avg = factor_k_b_avg[ index ],
factor_k_c_min = factor_k_c_min[ index ],
factor_k_c_max = factor_k_c_max[ index ],
factor_k_c_avg = factor_k_c_avg[ index ],
voltage_unbalance_min = voltage_unbalance_min[ index ],
voltage_unbalance_max = voltage_unbalance_max[ index ],
voltage_unbalance_avg = voltage_unbalance_avg[ index ],
current_unbalance_min = current_unbalance_min[ index ],
current_unbalance_max = current_unbalance_max[ index ],
current_unbalance_avg = current_unbalance_avg[ index ],
            }
            // A new OhcoTable100 is built on every call. Changing a float or uint field of the
            // returned row does not alter the arrays, since those values are copied out. Any row
            // field missing from the initializer keeps whatever value the parameterless
            // construction gave it.
            ;
        }
    }
}
