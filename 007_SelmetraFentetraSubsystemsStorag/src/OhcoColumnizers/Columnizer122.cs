/*
 * Holds table 122 records as parallel column arrays, one array per stored measurement, and
 * converts between those arrays and OhcoTable122 rows. Add writes one record across the arrays at
 * slot RowCount and then advances RowCount. GetRow reads one slot back into a new record. The
 * arrays are the only state the two paths share, and slot i of each array belongs to record i.
 * Values are copied one to one except the two timestamps, which go between OhcoTimestamp and
 * DateTime. Several column names differ from the record's field names, so each pairing in Add has
 * to be mirrored by hand in GetRow.
 */
using System;
using Selmetra.Fentetra.Lib.Ohco;
using Selmetra.Fentetra.Lib.Ohco.Tables;
using Selmetra.Fentetra.Lib.Ohco.Types;
using Selmetra.Fentetra.Subsystems.Storage.Parquet.ParquetStream.Attributes;
using Parquet;
using System.Runtime.CompilerServices;
namespace Selmetra.Fentetra.Subsystems.Storage.Parquet.ParquetStream.OhcoColumnizers
{
    /// <summary>
    /// The base class is closed over OhcoTable122, so Add takes that record type and GetRow returns
    /// it. The first argument of the Table attribute is 122, the same value TableId returns below.
    /// </summary>
    [Table(122,"Fast Trend Energy PQ",1)]
    public class Columnizer122 : Columnizer<OhcoTable122>
    {
        // Timestamps
        [Column(Unit.Timestamp)] public DateTime[] timestamp_start;
        /// <summary>
        /// Stored as DateTime like timestamp_start, but only timestamp_start carries the Column
        /// attribute with Unit.Timestamp. Both timestamp arrays are indexed by the same row number
        /// as the measurement columns.
        /// </summary>
        public DateTime[] timestamp_end;

        // Voltage
        public float[] voltage_rms_an_min;
        /// <summary>
        /// Each measurement is its own array holding one value per stored row, so reading index i
        /// across the arrays gives back record i.
        /// </summary>
        public float[] voltage_rms_an_max;
        public float[] voltage_rms_an_avg;

        /// <summary>
        /// Voltage groups run from phases a, b and c to neutral, then the line pairs ab, bc and ca,
        /// then neutral. Each group has min, max and avg columns.
        /// </summary>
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

        public float[] voltage_rms_n_min;
        public float[] voltage_rms_n_max;
        public float[] voltage_rms_n_avg;

        // Current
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
        /// Neutral current uses the n spelling on both the column and the record field, unlike
        /// neutral voltage, so no rename is needed for this group.
        /// </summary>
        public float[] current_rms_n_min;
        public float[] current_rms_n_max;
        public float[] current_rms_n_avg;

        // Harmonic phase angles
        public float[] voltage_fund_phase_angle_a;
        public float[] voltage_fund_phase_angle_b;
        public float[] voltage_fund_phase_angle_c;

        /// <summary>
        /// Current angles follow the same a, b, c layout as the voltage angles above them.
        /// </summary>
        public float[] current_fund_phase_angle_a;
        public float[] current_fund_phase_angle_b;
        public float[] current_fund_phase_angle_c;

        /// <summary>
        /// The neutral angles for voltage and current are declared together after all the phase
        /// angles, not inside their own voltage or current group.
        /// </summary>
        public float[] voltage_fund_phase_angle_n;
        public float[] current_fund_phase_angle_n;

        // Harmonic
        public float[] voltage_thd_a;
        public float[] voltage_thd_b;
        public float[] voltage_thd_c;
        public float[] current_thd_a;
        public float[] current_thd_b;
        public float[] current_thd_c;
        public float[] voltage_thd_n;
        public float[] current_thd_n;

        /// <summary>
        /// The thc columns repeat the thd layout exactly: voltage a to c, then current a to c, then
        /// neutral voltage and neutral current.
        /// </summary>
        public float[] voltage_thc_a;
        public float[] voltage_thc_b;
        public float[] voltage_thc_c;
        public float[] current_thc_a;
        public float[] current_thc_b;
        public float[] current_thc_c;
        public float[] voltage_thc_n;
        public float[] current_thc_n;

        // Frequency
        public float[] frequency;

        // Power
        public float[] power_rms_active_a;
        public float[] power_rms_active_b;
        public float[] power_rms_active_c;
        /// <summary>
        /// Each power group ends with a total column. That total is copied from the record's own
        /// total field and is not summed from the phase columns here.
        /// </summary>
        public float[] power_rms_active_total;

        public float[] power_rms_apparent_a;
        public float[] power_rms_apparent_b;
        public float[] power_rms_apparent_c;
        public float[] power_rms_apparent_total;

        public float[] power_rms_nonactive_a;
        public float[] power_rms_nonactive_b;
        public float[] power_rms_nonactive_c;
        public float[] power_rms_nonactive_total;

        public float[] power_fund_active_a;
        public float[] power_fund_active_b;
        public float[] power_fund_active_c;
        public float[] power_fund_active_total;

        public float[] power_fund_apparent_a;
        public float[] power_fund_apparent_b;
        public float[] power_fund_apparent_c;
        public float[] power_fund_apparent_total;

        public float[] power_fund_nonactive_a;
        public float[] power_fund_nonactive_b;
        public float[] power_fund_nonactive_c;
        public float[] power_fund_nonactive_total;

        /// <summary>
        /// The power factor groups pf, dpf and tan_phi use the same a, b, c, total layout as the
        /// power groups.
        /// </summary>
        public float[] powfac_pf_a;
        public float[] powfac_pf_b;
        public float[] powfac_pf_c;
        public float[] powfac_pf_total;

        public float[] powfac_dpf_a;
        public float[] powfac_dpf_b;
        public float[] powfac_dpf_c;
        public float[] powfac_dpf_total;

        public float[] powfac_tan_phi_a;
        public float[] powfac_tan_phi_b;
        public float[] powfac_tan_phi_c;
        public float[] powfac_tan_phi_total;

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
        /// These are two totals with no per-phase columns.
        /// </summary>
        public float[] energy_consumed_total;
        public float[] energy_supplied_total;

        /// <summary>
        /// Copied from the record fields of the same name with no scaling.
        /// </summary>
        public float[] aux1;
        public float[] aux2;

        public float[] voltage_symm_comp_negative;
        public float[] voltage_symm_comp_positive;
        public float[] voltage_symm_comp_zero;
        public float[] voltage_effective;
        public float[] current_effective;

        // Fundamental
        public float[] voltage_fund_an;
        public float[] voltage_fund_bn;
        public float[] voltage_fund_cn;
        public float[] voltage_fund_ab;
        public float[] voltage_fund_bc;
        public float[] voltage_fund_ca;
        public float[] voltage_fund_n;

        public float[] current_fund_a;
        public float[] current_fund_b;
        public float[] current_fund_c;
        public float[] current_fund_n;

        public float[] voltage_fund_effective;
        public float[] current_fund_effective;

        /// <summary>
        /// The current symmetric components mirror the three voltage symmetric components declared
        /// above them.
        /// </summary>
        public float[] current_symm_comp_negative;
        public float[] current_symm_comp_positive;
        public float[] current_symm_comp_zero;

        /// <summary>
        /// This is the only unsigned integer column. Every other column is float, apart from the
        /// two DateTime timestamps.
        /// </summary>
        public uint[] status_flagging;

        // Flicker
        public float[] flicker_pinst_a;
        /// <summary>
        /// Flicker has columns only for phases a to c, with no neutral column.
        /// </summary>
        public float[] flicker_pinst_b;
        public float[] flicker_pinst_c;

        // Transient
        public float[] voltage_peak_a;
        public float[] voltage_peak_b;
        public float[] voltage_peak_c;
        /// <summary>
        /// The peak, crest factor and direct groups each include a neutral column with the n
        /// suffix, and the record fields for these groups use the same spelling.
        /// </summary>
        public float[] voltage_peak_n;

        // current
        public float[] current_peak_a;
        public float[] current_peak_b;
        public float[] current_peak_c;
        public float[] current_peak_n;

        // voltage
        public float[] voltage_crest_factor_a;
        public float[] voltage_crest_factor_b;
        public float[] voltage_crest_factor_c;
        public float[] voltage_crest_factor_n;

        // current
        public float[] current_crest_factor_a;
        public float[] current_crest_factor_b;
        public float[] current_crest_factor_c;
        public float[] current_crest_factor_n;

        public float[] power_distortion_harmonic_a;
        public float[] power_distortion_harmonic_b;
        public float[] power_distortion_harmonic_c;
        public float[] power_distortion_harmonic_total;
        /// <summary>
        /// A single column stored beside the harmonic distortion group. It keeps the record's own
        /// name, unlike the power_distortion_harmonic columns.
        /// </summary>
        public float[] distortion_unbalance;

        // voltage
        public float[] voltage_direct_a;
        public float[] voltage_direct_b;
        public float[] voltage_direct_c;
        public float[] voltage_direct_n;

        // current
        public float[] current_direct_a;
        public float[] current_direct_b;
        public float[] current_direct_c;
        public float[] current_direct_n;

        // K-Factor
        public float[] k_factor_a;
        /// <summary>
        /// k_factor_* and factor_k_* are separate columns filled from separate record fields, so
        /// changing one pair does not touch the other.
        /// </summary>
        public float[] k_factor_b;
        public float[] k_factor_c;

        // Line/Voltage/Unbalance
        public float[] factor_k_a;
        public float[] factor_k_b;
        public float[] factor_k_c;
        /// <summary>
        /// One voltage unbalance column and one current unbalance column, each copied from the
        /// record field of the same name.
        /// </summary>
        public float[] voltage_unbalance;
        public float[] current_unbalance;

        /// <summary>
        /// Passes caller-chosen row group limits straight to the base constructor; this class does
        /// nothing more at construction.
        /// </summary>
        public Columnizer122(ParquetRowGroupLimits.Limits limits) : base(limits)
        {
        }

        /// <summary>
        /// With no argument, the ParquetRowGroupLimits.Bigs limits are passed to the base
        /// constructor instead.
        /// </summary>
        public Columnizer122() : base(ParquetRowGroupLimits.Bigs)
        {
        }

        /// <summary>
        /// Returns 122, the same number given first to the Table attribute on the class.
        /// </summary>
        public override int TableId => 122;

        #region Writing
        /// <summary>
        /// Copies one record into the arrays at slot RowCount and advances RowCount; within this
        /// class, only Add changes RowCount. It checks neither bounds nor nulls, so if an array has
        /// no slot i the write throws IndexOutOfRangeException after RowCount has already been
        /// advanced. The inlining attribute is only a hint to the JIT.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        protected override void Add(OhcoTimestamp time, OhcoTable122 row)
        {
            // The post-increment hands back the old count as the slot. For example, with RowCount
            // at 4, i becomes 4 and RowCount becomes 5, so the next call writes slot 5.
            int i = RowCount++;

            // The start time comes from the time argument, not from the record. GetRow therefore
            // hands it back through an out parameter instead of putting it on the record.
            timestamp_start[i] = time.AsDateTime;
            // The end time is the record's own timestamp_end, converted to DateTime so it can
            // share a column type with the start time.
            timestamp_end[i] = row.timestamp_end.AsDateTime;

            voltage_rms_an_min[i] = row.voltage_rms_an_min;
            voltage_rms_an_max[i] = row.voltage_rms_an_max;
            voltage_rms_an_avg[i] = row.voltage_rms_an_avg;

            voltage_rms_bn_min[i] = row.voltage_rms_bn_min;
            voltage_rms_bn_max[i] = row.voltage_rms_bn_max;
            voltage_rms_bn_avg[i] = row.voltage_rms_bn_avg;

            voltage_rms_cn_min[i] = row.voltage_rms_cn_min;
            voltage_rms_cn_max[i] = row.voltage_rms_cn_max;
            voltage_rms_cn_avg[i] = row.voltage_rms_cn_avg;

            voltage_rms_ab_min[i] = row.voltage_rms_ab_min;
            voltage_rms_ab_max[i] = row.voltage_rms_ab_max;
            voltage_rms_ab_avg[i] = row.voltage_rms_ab_avg;

            voltage_rms_bc_min[i] = row.voltage_rms_bc_min;
            voltage_rms_bc_max[i] = row.voltage_rms_bc_max;
            voltage_rms_bc_avg[i] = row.voltage_rms_bc_avg;

            voltage_rms_ca_min[i] = row.voltage_rms_ca_min;
            voltage_rms_ca_max[i] = row.voltage_rms_ca_max;
            voltage_rms_ca_avg[i] = row.voltage_rms_ca_avg;

            // The record spells neutral voltage ne while the columns use n. GetRow reverses this
            // exact pairing, so renaming either side means changing both methods.
            voltage_rms_n_min[i] = row.voltage_rms_ne_min;
            voltage_rms_n_max[i] = row.voltage_rms_ne_max;
            voltage_rms_n_avg[i] = row.voltage_rms_ne_avg;

            current_rms_a_min[i] = row.current_rms_a_min;
            current_rms_a_max[i] = row.current_rms_a_max;
            current_rms_a_avg[i] = row.current_rms_a_avg;

            current_rms_b_min[i] = row.current_rms_b_min;
            current_rms_b_max[i] = row.current_rms_b_max;
            current_rms_b_avg[i] = row.current_rms_b_avg;

            current_rms_c_min[i] = row.current_rms_c_min;
            current_rms_c_max[i] = row.current_rms_c_max;
            current_rms_c_avg[i] = row.current_rms_c_avg;

            current_rms_n_min[i] = row.current_rms_n_min;
            current_rms_n_max[i] = row.current_rms_n_max;
            current_rms_n_avg[i] = row.current_rms_n_avg;

            // The columns add fund_ to the record's names, so voltage_fund_phase_angle_a is filled
            // from voltage_phase_angle_a. This pairing must match GetRow.
            voltage_fund_phase_angle_a[i] = row.voltage_phase_angle_a;
            voltage_fund_phase_angle_b[i] = row.voltage_phase_angle_b;
            voltage_fund_phase_angle_c[i] = row.voltage_phase_angle_c;

            current_fund_phase_angle_a[i] = row.current_phase_angle_a;
            current_fund_phase_angle_b[i] = row.current_phase_angle_b;
            current_fund_phase_angle_c[i] = row.current_phase_angle_c;

            voltage_fund_phase_angle_n[i] = row.voltage_phase_angle_n;
            current_fund_phase_angle_n[i] = row.current_phase_angle_n;

            voltage_thd_a[i] = row.voltage_thd_a;
            voltage_thd_b[i] = row.voltage_thd_b;
            voltage_thd_c[i] = row.voltage_thd_c;


            current_thd_a[i] = row.current_thd_a;
            current_thd_b[i] = row.current_thd_b;
            current_thd_c[i] = row.current_thd_c;

            // The neutral THD values are written after both phase groups, matching the field
            // layout.
            voltage_thd_n[i] = row.voltage_thd_n;
            current_thd_n[i] = row.current_thd_n;

            voltage_thc_a[i] = row.voltage_thc_a;
            voltage_thc_b[i] = row.voltage_thc_b;
            voltage_thc_c[i] = row.voltage_thc_c;

            current_thc_a[i] = row.current_thc_a;
            current_thc_b[i] = row.current_thc_b;
            current_thc_c[i] = row.current_thc_c;

            voltage_thc_n[i] = row.voltage_thc_n;
            current_thc_n[i] = row.current_thc_n;

            frequency[i] = row.frequency;

            power_rms_active_a[i] = row.power_rms_active_a;
            power_rms_active_b[i] = row.power_rms_active_b;
            power_rms_active_c[i] = row.power_rms_active_c;
            // The total is taken as stored in the record. A mismatch with a + b + c would be kept
            // as it is.
            power_rms_active_total[i] = row.power_rms_active_total;

            power_rms_apparent_a[i] = row.power_rms_apparent_a;
            power_rms_apparent_b[i] = row.power_rms_apparent_b;
            power_rms_apparent_c[i] = row.power_rms_apparent_c;
            power_rms_apparent_total[i] = row.power_rms_apparent_total;

            power_rms_nonactive_a[i] = row.power_rms_nonactive_a;
            power_rms_nonactive_b[i] = row.power_rms_nonactive_b;
            power_rms_nonactive_c[i] = row.power_rms_nonactive_c;
            power_rms_nonactive_total[i] = row.power_rms_nonactive_total;

            power_fund_active_a[i] = row.power_fund_active_a;
            power_fund_active_b[i] = row.power_fund_active_b;
            power_fund_active_c[i] = row.power_fund_active_c;
            power_fund_active_total[i] = row.power_fund_active_total;

            power_fund_apparent_a[i] = row.power_fund_apparent_a;
            power_fund_apparent_b[i] = row.power_fund_apparent_b;
            power_fund_apparent_c[i] = row.power_fund_apparent_c;
            power_fund_apparent_total[i] = row.power_fund_apparent_total;

            power_fund_nonactive_a[i] = row.power_fund_nonactive_a;
            power_fund_nonactive_b[i] = row.power_fund_nonactive_b;
            power_fund_nonactive_c[i] = row.power_fund_nonactive_c;
            power_fund_nonactive_total[i] = row.power_fund_nonactive_total;

            powfac_pf_a[i] = row.powfac_pf_a;
            powfac_pf_b[i] = row.powfac_pf_b;
            powfac_pf_c[i] = row.powfac_pf_c;
            powfac_pf_total[i] = row.powfac_pf_total;

            powfac_dpf_a[i] = row.powfac_dpf_a;
            powfac_dpf_b[i] = row.powfac_dpf_b;
            powfac_dpf_c[i] = row.powfac_dpf_c;
            powfac_dpf_total[i] = row.powfac_dpf_total;

            powfac_tan_phi_a[i] = row.powfac_tan_phi_a;
            powfac_tan_phi_b[i] = row.powfac_tan_phi_b;
            powfac_tan_phi_c[i] = row.powfac_tan_phi_c;
            powfac_tan_phi_total[i] = row.powfac_tan_phi_total;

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

            // Copied with no change of name, type or scale.
            aux1[i] = row.aux1;
            aux2[i] = row.aux2;

            voltage_symm_comp_negative[i] = row.voltage_symm_comp_negative;
            voltage_symm_comp_positive[i] = row.voltage_symm_comp_positive;
            voltage_symm_comp_zero[i] = row.voltage_symm_comp_zero;
            voltage_effective[i] = row.voltage_effective;
            current_effective[i] = row.current_effective;

            voltage_fund_an[i] = row.voltage_fund_an;
            voltage_fund_bn[i] = row.voltage_fund_bn;
            voltage_fund_cn[i] = row.voltage_fund_cn;
            voltage_fund_ab[i] = row.voltage_fund_ab;
            voltage_fund_bc[i] = row.voltage_fund_bc;
            voltage_fund_ca[i] = row.voltage_fund_ca;
            // Neutral fundamental voltage is another n to ne rename, read back the same way in
            // GetRow.
            voltage_fund_n[i] = row.voltage_fund_ne;

            current_fund_a[i] = row.current_fund_a;
            current_fund_b[i] = row.current_fund_b;
            current_fund_c[i] = row.current_fund_c;
            current_fund_n[i] = row.current_fund_n;

            // The record names these fund_eff_voltage and fund_eff_current, reversing the word
            // order used by the columns.
            voltage_fund_effective[i] = row.fund_eff_voltage;
            current_fund_effective[i] = row.fund_eff_current;

            current_symm_comp_negative[i] = row.current_symm_comp_negative;
            current_symm_comp_positive[i] = row.current_symm_comp_positive;
            current_symm_comp_zero[i] = row.current_symm_comp_zero;

            // The record field flagging_status maps to the column status_flagging. Both are uint,
            // so no conversion happens.
            status_flagging[i] = row.flagging_status;

            flicker_pinst_a[i] = row.flicker_pinst_a;
            flicker_pinst_b[i] = row.flicker_pinst_b;
            flicker_pinst_c[i] = row.flicker_pinst_c;

            voltage_peak_a[i] = row.voltage_peak_a;
            voltage_peak_b[i] = row.voltage_peak_b;
            voltage_peak_c[i] = row.voltage_peak_c;
            voltage_peak_n[i] = row.voltage_peak_n;

            current_peak_a[i] = row.current_peak_a;
            current_peak_b[i] = row.current_peak_b;
            current_peak_c[i] = row.current_peak_c;
            current_peak_n[i] = row.current_peak_n;

            voltage_crest_factor_a[i] = row.voltage_crest_factor_a;
            voltage_crest_factor_b[i] = row.voltage_crest_factor_b;
            voltage_crest_factor_c[i] = row.voltage_crest_factor_c;
            voltage_crest_factor_n[i] = row.voltage_crest_factor_n;

            current_crest_factor_a[i] = row.current_crest_factor_a;
            current_crest_factor_b[i] = row.current_crest_factor_b;
            current_crest_factor_c[i] = row.current_crest_factor_c;
            current_crest_factor_n[i] = row.current_crest_factor_n;

            // The record's distortion_harmonic_* fields go into power_distortion_harmonic_*
            // columns. distortion_unbalance keeps one name on both sides.
            power_distortion_harmonic_a[i] = row.distortion_harmonic_a;
            power_distortion_harmonic_b[i] = row.distortion_harmonic_b;
            power_distortion_harmonic_c[i] = row.distortion_harmonic_c;
            power_distortion_harmonic_total[i] = row.distortion_harmonic_total;
            distortion_unbalance[i] = row.distortion_unbalance;

            voltage_direct_a[i] = row.voltage_direct_a;
            voltage_direct_b[i] = row.voltage_direct_b;
            voltage_direct_c[i] = row.voltage_direct_c;
            voltage_direct_n[i] = row.voltage_direct_n;

            current_direct_a[i] = row.current_direct_a;
            current_direct_b[i] = row.current_direct_b;
            current_direct_c[i] = row.current_direct_c;
            current_direct_n[i] = row.current_direct_n;

            k_factor_a[i] = row.k_factor_a;
            k_factor_b[i] = row.k_factor_b;
            k_factor_c[i] = row.k_factor_c;

            factor_k_a[i] = row.factor_k_a;
            factor_k_b[i] = row.factor_k_b;
            factor_k_c[i] = row.factor_k_c;
            voltage_unbalance[i] = row.voltage_unbalance;
            // This is the last column written. A new column must be added to the field list, to
            // Add, and to GetRow's initializer, or its slots stay at the array default.
            current_unbalance[i] = row.current_unbalance;
        }
        #endregion
        #region Reading
        /// <summary>
        /// Rebuilds record index from the arrays and returns a new OhcoTable122 on each call. The
        /// index must be within the filled slots: past the array length it throws, and within the
        /// array but past RowCount it yields default values.
        /// </summary>
        public override OhcoTable122 GetRow(int index, out DateTime timestamp)
        {
            // The start time is returned separately and never set on the record, mirroring Add,
            // which received it as a separate argument.
            timestamp = timestamp_start[index];
            // The initializer undoes Add's renames in reverse: the ne neutral voltage fields, the
            // phase angles without fund_, fund_eff_voltage and fund_eff_current, flagging_status,
            // and distortion_harmonic_*. timestamp_end goes back through
            // OhcoTimestamp.FromDateTime.
            return new OhcoTable122()
            {
                timestamp_end = OhcoTimestamp.FromDateTime(timestamp_end[index]),
                voltage_rms_an_min = voltage_rms_an_min[index], voltage_rms_an_max = voltage_rms_an_max[index], voltage_rms_an_avg = voltage_rms_an_avg[index],
                voltage_rms_bn_min = voltage_rms_bn_min[index], voltage_rms_bn_max = voltage_rms_bn_max[index], voltage_rms_bn_avg = voltage_rms_bn_avg[index],
                voltage_rms_cn_min = voltage_rms_cn_min[index], voltage_rms_cn_max = voltage_rms_cn_max[index], voltage_rms_cn_avg = voltage_rms_cn_avg[index],
                voltage_rms_ab_min = voltage_rms_ab_min[index], voltage_rms_ab_max = voltage_rms_ab_max[index], voltage_rms_ab_avg = voltage_rms_ab_avg[index],
                voltage_rms_bc_min = voltage_rms_bc_min[index], voltage_rms_bc_max = voltage_rms_bc_max[index], voltage_rms_bc_avg = voltage_rms_bc_avg[index],
                voltage_rms_ca_min = voltage_rms_ca_min[index], voltage_rms_ca_max = voltage_rms_ca_max[index], voltage_rms_ca_avg = voltage_rms_ca_avg[index],
                voltage_rms_ne_min = voltage_rms_n_min[index], voltage_rms_ne_max = voltage_rms_n_max[index], voltage_rms_ne_avg = voltage_rms_n_avg[index],
                current_rms_a_min = current_rms_a_min[index], current_rms_a_max = current_rms_a_max[index], current_rms_a_avg = current_rms_a_avg[index],
                current_rms_b_min = current_rms_b_min[index], current_rms_b_max = current_rms_b_max[index], current_rms_b_avg = current_rms_b_avg[index],
                current_rms_c_min = current_rms_c_min[index], current_rms_c_max = current_rms_c_max[index], current_rms_c_avg = current_rms_c_avg[index],
                current_rms_n_min = current_rms_n_min[index], current_rms_n_max = current_rms_n_max[index], current_rms_n_avg = current_rms_n_avg[index],
                voltage_phase_angle_a = voltage_fund_phase_angle_a[index], voltage_phase_angle_b = voltage_fund_phase_angle_b[index], voltage_phase_angle_c = voltage_fund_phase_angle_c[index],
                current_phase_angle_a = current_fund_phase_angle_a[index], current_phase_angle_b = current_fund_phase_angle_b[index], current_phase_angle_c = current_fund_phase_angle_c[index],
                voltage_phase_angle_n = voltage_fund_phase_angle_n[index], current_phase_angle_n = current_fund_phase_angle_n[index],
                voltage_thd_a = voltage_thd_a[index], voltage_thd_b = voltage_thd_b[index], voltage_thd_c = voltage_thd_c[index],
                current_thd_a = current_thd_a[index], current_thd_b = current_thd_b[index], current_thd_c = current_thd_c[index],
                voltage_thd_n = voltage_thd_n[index], current_thd_n = current_thd_n[index],
                voltage_thc_a = voltage_thc_a[index], voltage_thc_b = voltage_thc_b[index], voltage_thc_c = voltage_thc_c[index],
                current_thc_a = current_thc_a[index], current_thc_b = current_thc_b[index], current_thc_c = current_thc_c[index],
                voltage_thc_n = voltage_thc_n[index], current_thc_n = current_thc_n[index],
                frequency = frequency[index],
                power_rms_active_a = power_rms_active_a[index], power_rms_active_b = power_rms_active_b[index], power_rms_active_c = power_rms_active_c[index], power_rms_active_total = power_rms_active_total[index],
                power_rms_apparent_a = power_rms_apparent_a[index], power_rms_apparent_b = power_rms_apparent_b[index], power_rms_apparent_c = power_rms_apparent_c[index], power_rms_apparent_total = power_rms_apparent_total[index],
                power_rms_nonactive_a = power_rms_nonactive_a[index], power_rms_nonactive_b = power_rms_nonactive_b[index], power_rms_nonactive_c = power_rms_nonactive_c[index], power_rms_nonactive_total = power_rms_nonactive_total[index],
                power_fund_active_a = power_fund_active_a[index], power_fund_active_b = power_fund_active_b[index], power_fund_active_c = power_fund_active_c[index], power_fund_active_total = power_fund_active_total[index],
                power_fund_apparent_a = power_fund_apparent_a[index], power_fund_apparent_b = power_fund_apparent_b[index], power_fund_apparent_c = power_fund_apparent_c[index], power_fund_apparent_total = power_fund_apparent_total[index],
                power_fund_nonactive_a = power_fund_nonactive_a[index], power_fund_nonactive_b = power_fund_nonactive_b[index], power_fund_nonactive_c = power_fund_nonactive_c[index], power_fund_nonactive_total = power_fund_nonactive_total[index],
                powfac_pf_a = powfac_pf_a[index], powfac_pf_b = powfac_pf_b[index], powfac_pf_c = powfac_pf_c[index], powfac_pf_total = powfac_pf_total[index],
                powfac_dpf_a = powfac_dpf_a[index], powfac_dpf_b = powfac_dpf_b[index], powfac_dpf_c = powfac_dpf_c[index], powfac_dpf_total = powfac_dpf_total[index],
                powfac_tan_phi_a = powfac_tan_phi_a[index], powfac_tan_phi_b = powfac_tan_phi_b[index], powfac_tan_phi_c = powfac_tan_phi_c[index], powfac_tan_phi_total = powfac_tan_phi_total[index],
                energy_active_a = energy_active_a[index], energy_active_b = energy_active_b[index], energy_active_c = energy_active_c[index], energy_active_total = energy_active_total[index],
                energy_apparent_a = energy_apparent_a[index], energy_apparent_b = energy_apparent_b[index], energy_apparent_c = energy_apparent_c[index], energy_apparent_total = energy_apparent_total[index],
                energy_nonactive_a = energy_nonactive_a[index], energy_nonactive_b = energy_nonactive_b[index], energy_nonactive_c = energy_nonactive_c[index], energy_nonactive_total = energy_nonactive_total[index],
                energy_consumed_total = energy_consumed_total[index], energy_supplied_total = energy_supplied_total[index], aux1 = aux1[index], aux2 = aux2[index],
                voltage_symm_comp_negative = voltage_symm_comp_negative[index], voltage_symm_comp_positive = voltage_symm_comp_positive[index], voltage_symm_comp_zero = voltage_symm_comp_zero[index],
                voltage_effective = voltage_effective[index], current_effective = current_effective[index],
                voltage_fund_an = voltage_fund_an[index], voltage_fund_bn = voltage_fund_bn[index], voltage_fund_cn = voltage_fund_cn[index], voltage_fund_ab = voltage_fund_ab[index],
                voltage_fund_bc = voltage_fund_bc[index], voltage_fund_ca = voltage_fund_ca[index], voltage_fund_ne = voltage_fund_n[index],
                current_fund_a = current_fund_a[index], current_fund_b = current_fund_b[index], current_fund_c = current_fund_c[index], current_fund_n = current_fund_n[index],
                fund_eff_voltage = voltage_fund_effective[index], fund_eff_current = current_fund_effective[index],
                current_symm_comp_negative = current_symm_comp_negative[index], current_symm_comp_positive = current_symm_comp_positive[index], current_symm_comp_zero = current_symm_comp_zero[index],
                flagging_status = status_flagging[index],
                flicker_pinst_a = flicker_pinst_a[index], flicker_pinst_b = flicker_pinst_b[index], flicker_pinst_c = flicker_pinst_c[index],
                voltage_peak_a = voltage_peak_a[index], voltage_peak_b = voltage_peak_b[index], voltage_peak_c = voltage_peak_c[index], voltage_peak_n = voltage_peak_n[index],
                current_peak_a = current_peak_a[index], current_peak_b = current_peak_b[index], current_peak_c = current_peak_c[index], current_peak_n = current_peak_n[index],
                voltage_crest_factor_a = voltage_crest_factor_a[index], voltage_crest_factor_b = voltage_crest_factor_b[index], voltage_crest_factor_c = voltage_crest_factor_c[index], voltage_crest_factor_n = voltage_crest_factor_n[index],
                current_crest_factor_a = current_crest_factor_a[index], current_crest_factor_b = current_crest_factor_b[index], current_crest_factor_c = current_crest_factor_c[index], current_crest_factor_n = current_crest_factor_n[index],
                distortion_harmonic_a = power_distortion_harmonic_a[index], distortion_harmonic_b = power_distortion_harmonic_b[index], distortion_harmonic_c = power_distortion_harmonic_c[index],
                distortion_harmonic_total = power_distortion_harmonic_total[index], distortion_unbalance = distortion_unbalance[index],
                voltage_direct_a = voltage_direct_a[index], voltage_direct_b = voltage_direct_b[index], voltage_direct_c = voltage_direct_c[index], voltage_direct_n = voltage_direct_n[index],
                current_direct_a = current_direct_a[index], current_direct_b = current_direct_b[index], current_direct_c = current_direct_c[index], current_direct_n = current_direct_n[index],
                k_factor_a = k_factor_a[index], k_factor_b = k_factor_b[index], k_factor_c = k_factor_c[index],
                factor_k_a = factor_k_a[index], factor_k_b = factor_k_b[index], factor_k_c = factor_k_c[index],
                voltage_unbalance = voltage_unbalance[index], current_unbalance = current_unbalance[index],
            };
        }
        #endregion
    }
}
