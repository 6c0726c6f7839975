/*
 * Converts between per-row OhcoTable84 records and a column-per-field layout held in 210 public
 * arrays: two DateTime, one uint and 207 float. Add copies one record into slot RowCount of every
 * array and then leaves RowCount one higher. GetRow reads one slot from every array and builds a
 * new record from it. A slot index means the same row in all arrays, so the three places each
 * column appears (its field, its line in Add and its entry in GetRow) must stay in step. The start
 * time does not come from the record: Add takes it as a separate OhcoTimestamp, and GetRow returns
 * it through its out parameter.
 */
using System;
using System.Runtime.CompilerServices;
using Selmetra.Fentetra.Lib.Ohco;
using Selmetra.Fentetra.Lib.Ohco.Tables;
using Selmetra.Fentetra.Lib.Ohco.Types;
using Selmetra.Fentetra.Subsystems.Storage.Parquet.ParquetStream.Attributes;

namespace Selmetra.Fentetra.Subsystems.Storage.Parquet.ParquetStream.OhcoColumnizers
{
	/// <summary>
	/// Registers this columnizer under the number 84 with the name "Trend Energy PQ"; the last
	/// argument is passed as it stands. The same 84 is returned by TableId, and the generic
	/// argument OhcoTable84 names the matching record type. If the table number changes, the
	/// attribute, TableId and the record type must change together, or they will name different
	/// tables.
	/// </summary>
	[Table(84, "Trend Energy PQ", 2)]
	public class Columnizer84 : Columnizer<OhcoTable84>
	{
		#region columns
	
		/// <summary>
		/// The Column attribute with Unit.Timestamp is on timestamp_start only; no other field in
		/// this class has an attribute. timestamp_start is filled from Add's time argument, not
		/// from the record, and GetRow returns it through its out parameter instead of putting it
		/// in the rebuilt record.
		/// </summary>
		[Column(Unit.Timestamp)]
		public DateTime[] timestamp_start;
		/// <summary>
		/// Holds the record's own end time as a DateTime. Add converts it with AsDateTime and
		/// GetRow converts it back with OhcoTimestamp.FromDateTime, so the column is stored as
		/// DateTime while the record keeps its OhcoTimestamp type.
		/// </summary>
		public DateTime[] timestamp_end;
		/// <summary>
		/// The only uint column; every measurement column after it is float. Both Add and GetRow
		/// copy it without conversion, so it keeps the full uint range.
		/// </summary>
		public uint[] trend_period;
		/// <summary>
		/// From here most columns come in triples with the suffixes _min, _max and _avg, one triple
		/// per name stem. Each triple is declared, written in Add and read in GetRow in the same
		/// min, max, avg order. Nothing in this class checks that min is at most max or that avg
		/// lies between them; each value is stored exactly as the record holds it.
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
		/// The two-letter stems ab, bc and ca follow the an, bn and cn stems. Both sets use the
		/// triple layout, which gives voltage_rms six triples and 18 columns.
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
		/// current_rms has its a, b and c triples here. Its n triple is declared much further down,
		/// after aux2, and Add and GetRow handle it at that later position too.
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
		/// voltage_thd and current_thd each have three triples, with the suffixes a, b and c.
		/// Neither has an n triple, unlike current_thc below.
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
		/// voltage_thc has the a, b and c triples, nine columns. current_thc that follows adds a
		/// fourth triple with the suffix n, which gives it twelve columns.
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
		public float[] current_thc_n_min;
		public float[] current_thc_n_max;
		public float[] current_thc_n_avg;
		/// <summary>
		/// frequency is one triple with no suffix letter.
		/// </summary>
		public float[] frequency_min;
		public float[] frequency_max;
		public float[] frequency_avg;
		/// <summary>
		/// Each power group (rms or fund, combined with active, apparent or nonactive) has four
		/// triples: a, b, c and total. The total triple is its own column and is not derived from
		/// the a, b and c columns in this class; whatever the record carries is stored.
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
		/// <summary>
		/// Uses the same a, b, c, total layout as the active group above, twelve columns.
		/// </summary>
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
		/// <summary>
		/// The third rms power group, again twelve columns. This brings the rms power block to 36
		/// columns.
		/// </summary>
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
		/// The fund power groups repeat the rms power layout exactly: three groups of four triples,
		/// 36 columns. Add and GetRow match them name for name.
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
		/// powfac_pf and powfac_dpf that follows each use the a, b, c, total layout with triples,
		/// twelve columns apiece.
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
		/// The energy columns hold one value per row, with no min, max or avg suffix. Active,
		/// apparent and nonactive each have a, b, c and total, and two further totals follow, for
		/// 14 energy columns.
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
		/// energy_consumed_total and energy_supplied_total have no per-letter companions. Both are
		/// copied straight from the record, like the other energy columns.
		/// </summary>
		public float[] energy_consumed_total;
		public float[] energy_supplied_total;
		/// <summary>
		/// aux1 and aux2 are one triple each.
		/// </summary>
		public float[] aux1_min;
		public float[] aux1_max;
		public float[] aux1_avg;
		public float[] aux2_min;
		public float[] aux2_max;
		public float[] aux2_avg;
		/// <summary>
		/// This is the n triple of current_rms, declared apart from current_rms_a, _b and _c above.
		/// Its position here sets where Add writes it and where GetRow reads it.
		/// </summary>
		public float[] current_rms_n_min;
		public float[] current_rms_n_max;
		public float[] current_rms_n_avg;
		/// <summary>
		/// From here to current_symm_comp_zero, every column holds one value per row with no
		/// triple. voltage_symm_comp lists negative, positive and zero in that order, and
		/// current_symm_comp at the end uses the same order.
		/// </summary>
		public float[] voltage_symm_comp_negative;
		public float[] voltage_symm_comp_positive;
		public float[] voltage_symm_comp_zero;
		/// <summary>
		/// voltage_effective and current_effective sit between the voltage symm_comp columns and
		/// the fund columns, and Add and GetRow keep this order.
		/// </summary>
		public float[] voltage_effective;
		public float[] current_effective;
		/// <summary>
		/// voltage_fund uses both suffix sets (an, bn, cn and ab, bc, ca), six columns.
		/// current_fund below has only a, b and c.
		/// </summary>
		public float[] voltage_fund_an;
		public float[] voltage_fund_bn;
		public float[] voltage_fund_cn;
		public float[] voltage_fund_ab;
		public float[] voltage_fund_bc;
		public float[] voltage_fund_ca;
		public float[] current_fund_a;
		public float[] current_fund_b;
		public float[] current_fund_c;
		/// <summary>
		/// voltage_fund_effective and current_fund_effective are separate columns from
		/// voltage_effective and current_effective above, and each is copied on its own.
		/// </summary>
		public float[] voltage_fund_effective;
		public float[] current_fund_effective;
		/// <summary>
		/// This is the last declared column. A new column needs three matching edits: the field
		/// here, an assignment in Add and an initializer entry in GetRow. If it is missing from
		/// Add, its slot keeps whatever it held before. If it is missing from GetRow, its value is
		/// not copied into the rebuilt record.
		/// </summary>
		public float[] current_symm_comp_negative;
		public float[] current_symm_comp_positive;
		public float[] current_symm_comp_zero;
		#endregion

		/// <summary>
		/// Passes the given row-group limits unchanged to the Columnizer base and does no setup of
		/// its own. Use it when limits other than ParquetRowGroupLimits.Bigs are wanted.
		/// </summary>
		public Columnizer84(ParquetRowGroupLimits.Limits limits) : base(limits)
		{
		}
		/// <summary>
		/// Supplies ParquetRowGroupLimits.Bigs to the base instead of limits chosen by the caller.
		/// Otherwise it does the same as the other constructor, since neither has its own body.
		/// </summary>
		public Columnizer84() : base(ParquetRowGroupLimits.Bigs)
		{
			
		}
		
		/// <summary>
		/// Fixed at 84, the same number as the Table attribute. It does not depend on the instance
		/// or on the limits it was built with.
		/// </summary>
		public override int TableId => 84;

		/// <summary>
		/// Asks the JIT to inline Add. Add writes one record into slot RowCount of every column and
		/// leaves RowCount one higher. This method does not check capacity. If RowCount already
		/// equals an array's length, the first write to that array throws IndexOutOfRangeException.
		/// If the arrays have not been assigned, the first write throws NullReferenceException.
		/// </summary>
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		protected override void Add(OhcoTimestamp time, OhcoTable84 row)
		{
			// The post-increment gives i the count from before the increment. Starting from
			// RowCount 0, the first call writes slot 0 and leaves RowCount at 1, and the second
			// writes slot 1 and leaves 2. After n calls, slots 0 through n-1 are filled. The
			// increment runs before any array write, so if a later write throws, RowCount has
			// already advanced.
			int i = RowCount++;
			
			// The start time comes from the time parameter, not from the record; the record's
			// fields supply only timestamp_end and the columns after it. GetRow reverses this by
			// returning timestamp_start through its out parameter.
			timestamp_start[i] = time.AsDateTime;
			// The end time is converted from OhcoTimestamp to DateTime with AsDateTime, and GetRow
			// converts it back with OhcoTimestamp.FromDateTime. Any precision either conversion
			// keeps or drops applies to every stored end time.
			timestamp_end[i] = row.timestamp_end.AsDateTime;
			// Copied unchanged as a uint; every assignment from here on is a plain copy with no
			// conversion.
			trend_period[i] = row.trend_period;
			// Each remaining line copies one record field into the array of the same name at slot
			// i, in declaration order. Float values are stored as given, including NaN and
			// infinities, with no rounding or range check.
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
			current_rms_a_min[i] = row.current_rms_a_min;
			current_rms_a_max[i] = row.current_rms_a_max;
			current_rms_a_avg[i] = row.current_rms_a_avg;
			current_rms_b_min[i] = row.current_rms_b_min;
			current_rms_b_max[i] = row.current_rms_b_max;
			current_rms_b_avg[i] = row.current_rms_b_avg;
			current_rms_c_min[i] = row.current_rms_c_min;
			current_rms_c_max[i] = row.current_rms_c_max;
			current_rms_c_avg[i] = row.current_rms_c_avg;
			voltage_thd_a_min[i] = row.voltage_thd_a_min;
			voltage_thd_a_max[i] = row.voltage_thd_a_max;
			voltage_thd_a_avg[i] = row.voltage_thd_a_avg;
			voltage_thd_b_min[i] = row.voltage_thd_b_min;
			voltage_thd_b_max[i] = row.voltage_thd_b_max;
			voltage_thd_b_avg[i] = row.voltage_thd_b_avg;
			voltage_thd_c_min[i] = row.voltage_thd_c_min;
			voltage_thd_c_max[i] = row.voltage_thd_c_max;
			voltage_thd_c_avg[i] = row.voltage_thd_c_avg;
			current_thd_a_min[i] = row.current_thd_a_min;
			current_thd_a_max[i] = row.current_thd_a_max;
			current_thd_a_avg[i] = row.current_thd_a_avg;
			current_thd_b_min[i] = row.current_thd_b_min;
			current_thd_b_max[i] = row.current_thd_b_max;
			current_thd_b_avg[i] = row.current_thd_b_avg;
			current_thd_c_min[i] = row.current_thd_c_min;
			current_thd_c_max[i] = row.current_thd_c_max;
			current_thd_c_avg[i] = row.current_thd_c_avg;
			voltage_thc_a_min[i] = row.voltage_thc_a_min;
			voltage_thc_a_max[i] = row.voltage_thc_a_max;
			voltage_thc_a_avg[i] = row.voltage_thc_a_avg;
			voltage_thc_b_min[i] = row.voltage_thc_b_min;
			voltage_thc_b_max[i] = row.voltage_thc_b_max;
			voltage_thc_b_avg[i] = row.voltage_thc_b_avg;
			voltage_thc_c_min[i] = row.voltage_thc_c_min;
			voltage_thc_c_max[i] = row.voltage_thc_c_max;
			voltage_thc_c_avg[i] = row.voltage_thc_c_avg;
			current_thc_a_min[i] = row.current_thc_a_min;
			current_thc_a_max[i] = row.current_thc_a_max;
			current_thc_a_avg[i] = row.current_thc_a_avg;
			current_thc_b_min[i] = row.current_thc_b_min;
			current_thc_b_max[i] = row.current_thc_b_max;
			current_thc_b_avg[i] = row.current_thc_b_avg;
			current_thc_c_min[i] = row.current_thc_c_min;
			current_thc_c_max[i] = row.current_thc_c_max;
			current_thc_c_avg[i] = row.current_thc_c_avg;
			current_thc_n_min[i] = row.current_thc_n_min;
			current_thc_n_max[i] = row.current_thc_n_max;
			current_thc_n_avg[i] = row.current_thc_n_avg;
			// frequency has a single triple with no suffix letter, written in min, max, avg order
			// like the others.
			frequency_min[i] = row.frequency_min;
			frequency_max[i] = row.frequency_max;
			frequency_avg[i] = row.frequency_avg;
			// The rms and fund power blocks that follow make up 72 assignments, in the same a, b,
			// c, total order as the field declarations.
			power_rms_active_a_min[i] = row.power_rms_active_a_min;
			power_rms_active_a_max[i] = row.power_rms_active_a_max;
			power_rms_active_a_avg[i] = row.power_rms_active_a_avg;
			power_rms_active_b_min[i] = row.power_rms_active_b_min;
			power_rms_active_b_max[i] = row.power_rms_active_b_max;
			power_rms_active_b_avg[i] = row.power_rms_active_b_avg;
			power_rms_active_c_min[i] = row.power_rms_active_c_min;
			power_rms_active_c_max[i] = row.power_rms_active_c_max;
			power_rms_active_c_avg[i] = row.power_rms_active_c_avg;
			power_rms_active_total_min[i] = row.power_rms_active_total_min;
			power_rms_active_total_max[i] = row.power_rms_active_total_max;
			power_rms_active_total_avg[i] = row.power_rms_active_total_avg;
			power_rms_apparent_a_min[i] = row.power_rms_apparent_a_min;
			power_rms_apparent_a_max[i] = row.power_rms_apparent_a_max;
			power_rms_apparent_a_avg[i] = row.power_rms_apparent_a_avg;
			power_rms_apparent_b_min[i] = row.power_rms_apparent_b_min;
			power_rms_apparent_b_max[i] = row.power_rms_apparent_b_max;
			power_rms_apparent_b_avg[i] = row.power_rms_apparent_b_avg;
			power_rms_apparent_c_min[i] = row.power_rms_apparent_c_min;
			power_rms_apparent_c_max[i] = row.power_rms_apparent_c_max;
			power_rms_apparent_c_avg[i] = row.power_rms_apparent_c_avg;
			power_rms_apparent_total_min[i] = row.power_rms_apparent_total_min;
			power_rms_apparent_total_max[i] = row.power_rms_apparent_total_max;
			power_rms_apparent_total_avg[i] = row.power_rms_apparent_total_avg;
			power_rms_nonactive_a_min[i] = row.power_rms_nonactive_a_min;
			power_rms_nonactive_a_max[i] = row.power_rms_nonactive_a_max;
			power_rms_nonactive_a_avg[i] = row.power_rms_nonactive_a_avg;
			power_rms_nonactive_b_min[i] = row.power_rms_nonactive_b_min;
			power_rms_nonactive_b_max[i] = row.power_rms_nonactive_b_max;
			power_rms_nonactive_b_avg[i] = row.power_rms_nonactive_b_avg;
			power_rms_nonactive_c_min[i] = row.power_rms_nonactive_c_min;
			power_rms_nonactive_c_max[i] = row.power_rms_nonactive_c_max;
			power_rms_nonactive_c_avg[i] = row.power_rms_nonactive_c_avg;
			power_rms_nonactive_total_min[i] = row.power_rms_nonactive_total_min;
			power_rms_nonactive_total_max[i] = row.power_rms_nonactive_total_max;
			power_rms_nonactive_total_avg[i] = row.power_rms_nonactive_total_avg;
			// The fund power block starts here and mirrors the rms block above name for name. A
			// column renamed in one block needs the same change in the other only if both records
			// change.
			power_fund_active_a_min[i] = row.power_fund_active_a_min;
			power_fund_active_a_max[i] = row.power_fund_active_a_max;
			power_fund_active_a_avg[i] = row.power_fund_active_a_avg;
			power_fund_active_b_min[i] = row.power_fund_active_b_min;
			power_fund_active_b_max[i] = row.power_fund_active_b_max;
			power_fund_active_b_avg[i] = row.power_fund_active_b_avg;
			power_fund_active_c_min[i] = row.power_fund_active_c_min;
			power_fund_active_c_max[i] = row.power_fund_active_c_max;
			power_fund_active_c_avg[i] = row.power_fund_active_c_avg;
			power_fund_active_total_min[i] = row.power_fund_active_total_min;
			power_fund_active_total_max[i] = row.power_fund_active_total_max;
			power_fund_active_total_avg[i] = row.power_fund_active_total_avg;
			power_fund_apparent_a_min[i] = row.power_fund_apparent_a_min;
			power_fund_apparent_a_max[i] = row.power_fund_apparent_a_max;
			power_fund_apparent_a_avg[i] = row.power_fund_apparent_a_avg;
			power_fund_apparent_b_min[i] = row.power_fund_apparent_b_min;
			power_fund_apparent_b_max[i] = row.power_fund_apparent_b_max;
			power_fund_apparent_b_avg[i] = row.power_fund_apparent_b_avg;
			power_fund_apparent_c_min[i] = row.power_fund_apparent_c_min;
			power_fund_apparent_c_max[i] = row.power_fund_apparent_c_max;
			power_fund_apparent_c_avg[i] = row.power_fund_apparent_c_avg;
			power_fund_apparent_total_min[i] = row.power_fund_apparent_total_min;
			power_fund_apparent_total_max[i] = row.power_fund_apparent_total_max;
			power_fund_apparent_total_avg[i] = row.power_fund_apparent_total_avg;
			power_fund_nonactive_a_min[i] = row.power_fund_nonactive_a_min;
			power_fund_nonactive_a_max[i] = row.power_fund_nonactive_a_max;
			power_fund_nonactive_a_avg[i] = row.power_fund_nonactive_a_avg;
			power_fund_nonactive_b_min[i] = row.power_fund_nonactive_b_min;
			power_fund_nonactive_b_max[i] = row.power_fund_nonactive_b_max;
			power_fund_nonactive_b_avg[i] = row.power_fund_nonactive_b_avg;
			power_fund_nonactive_c_min[i] = row.power_fund_nonactive_c_min;
			power_fund_nonactive_c_max[i] = row.power_fund_nonactive_c_max;
			power_fund_nonactive_c_avg[i] = row.power_fund_nonactive_c_avg;
			power_fund_nonactive_total_min[i] = row.power_fund_nonactive_total_min;
			power_fund_nonactive_total_max[i] = row.power_fund_nonactive_total_max;
			power_fund_nonactive_total_avg[i] = row.power_fund_nonactive_total_avg;
			// The powfac_pf and powfac_dpf triples follow the a, b, c, total pattern, 24
			// assignments in all.
			powfac_pf_a_min[i] = row.powfac_pf_a_min;
			powfac_pf_a_max[i] = row.powfac_pf_a_max;
			powfac_pf_a_avg[i] = row.powfac_pf_a_avg;
			powfac_pf_b_min[i] = row.powfac_pf_b_min;
			powfac_pf_b_max[i] = row.powfac_pf_b_max;
			powfac_pf_b_avg[i] = row.powfac_pf_b_avg;
			powfac_pf_c_min[i] = row.powfac_pf_c_min;
			powfac_pf_c_max[i] = row.powfac_pf_c_max;
			powfac_pf_c_avg[i] = row.powfac_pf_c_avg;
			powfac_pf_total_min[i] = row.powfac_pf_total_min;
			powfac_pf_total_max[i] = row.powfac_pf_total_max;
			powfac_pf_total_avg[i] = row.powfac_pf_total_avg;
			powfac_dpf_a_min[i] = row.powfac_dpf_a_min;
			powfac_dpf_a_max[i] = row.powfac_dpf_a_max;
			powfac_dpf_a_avg[i] = row.powfac_dpf_a_avg;
			powfac_dpf_b_min[i] = row.powfac_dpf_b_min;
			powfac_dpf_b_max[i] = row.powfac_dpf_b_max;
			powfac_dpf_b_avg[i] = row.powfac_dpf_b_avg;
			powfac_dpf_c_min[i] = row.powfac_dpf_c_min;
			powfac_dpf_c_max[i] = row.powfac_dpf_c_max;
			powfac_dpf_c_avg[i] = row.powfac_dpf_c_avg;
			powfac_dpf_total_min[i] = row.powfac_dpf_total_min;
			powfac_dpf_total_max[i] = row.powfac_dpf_total_max;
			powfac_dpf_total_avg[i] = row.powfac_dpf_total_avg;
			// Energy columns have no triple, so each takes one assignment.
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
			aux1_min[i] = row.aux1_min;
			aux1_max[i] = row.aux1_max;
			aux1_avg[i] = row.aux1_avg;
			aux2_min[i] = row.aux2_min;
			aux2_max[i] = row.aux2_max;
			aux2_avg[i] = row.aux2_avg;
			// current_rms_n is written here, after aux2, to match where its fields are declared,
			// not next to current_rms_a to _c. Each assignment writes its own array, so the order
			// of these lines does not change the stored row.
			current_rms_n_min[i] = row.current_rms_n_min;
			current_rms_n_max[i] = row.current_rms_n_max;
			current_rms_n_avg[i] = row.current_rms_n_avg;
			// The single-value columns from here to the end are copied in the order declared:
			// symm_comp, effective, fund, fund_effective, then current symm_comp.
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
			current_fund_a[i] = row.current_fund_a;
			current_fund_b[i] = row.current_fund_b;
			current_fund_c[i] = row.current_fund_c;
			voltage_fund_effective[i] = row.voltage_fund_effective;
			current_fund_effective[i] = row.current_fund_effective;
			current_symm_comp_negative[i] = row.current_symm_comp_negative;
			current_symm_comp_positive[i] = row.current_symm_comp_positive;
			// This is the last write for the row. All 210 arrays now hold the record at slot i,
			// which is what GetRow reads when it is given the same index.
			current_symm_comp_zero[i] = row.current_symm_comp_zero;
		}

		/// <summary>
		/// Reverses Add for one slot. It reads index from every column and builds a new
		/// OhcoTable84, returning the start time separately. It does not compare index with
		/// RowCount. An index from 0 to an array's length minus one is read whether or not Add
		/// wrote that slot, and a negative index, or one at or past an array's length, throws
		/// IndexOutOfRangeException. Each call creates a new record, and its values are copies, so
		/// changing the returned object does not change the columns.
		/// </summary>
		public override OhcoTable84 GetRow(int index, out DateTime timestamp)
		{
			// The out parameter is set before the record is built. If index is out of range, the
			// exception comes from this line and timestamp is not assigned. For example, after
			// Add(t0, r0) and Add(t1, r1), GetRow(1, out ts) sets ts to t1.AsDateTime and returns
			// a record built from r1's stored values.
			timestamp = timestamp_start[index];

			// The object initializer sets each listed field from the array of the same name at
			// index. timestamp_end is the only field converted on the way, through
			// OhcoTimestamp.FromDateTime. Any OhcoTable84 field not named in the initializer keeps
			// the value the parameterless constructor gives it.
			return new OhcoTable84()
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
				voltage_thc_a_min = voltage_thc_a_min[index],
				voltage_thc_a_max = voltage_thc_a_max[index],
				voltage_thc_a_avg = voltage_thc_a_avg[index],
				voltage_thc_b_min = voltage_thc_b_min[index],
				voltage_thc_b_max = voltage_thc_b_max[index],
				voltage_thc_b_avg = voltage_thc_b_avg[index],
				voltage_thc_c_min = voltage_thc_c_min[index],
				voltage_thc_c_max = voltage_thc_c_max[index],
				voltage_thc_c_avg = voltage_thc_c_avg[index],
				current_thc_a_min = current_thc_a_min[index],
				current_thc_a_max = current_thc_a_max[index],
				current_thc_a_avg = current_thc_a_avg[index],
				current_thc_b_min = current_thc_b_min[index],
				current_thc_b_max = current_thc_b_max[index],
				current_thc_b_avg = current_thc_b_avg[index],
				current_thc_c_min = current_thc_c_min[index],
				current_thc_c_max = current_thc_c_max[index],
				current_thc_c_avg = current_thc_c_avg[index],
				current_thc_n_min = current_thc_n_min[index],
				current_thc_n_max = current_thc_n_max[index],
				current_thc_n_avg = current_thc_n_avg[index],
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
				voltage_fund_ab = voltage_fund_ab[index],
				voltage_fund_bc = voltage_fund_bc[index],
				voltage_fund_ca = voltage_fund_ca[index],
				current_fund_a = current_fund_a[index],
				current_fund_b = current_fund_b[index],
				current_fund_c = current_fund_c[index],
				voltage_fund_effective = voltage_fund_effective[index],
				current_fund_effective = current_fund_effective[index],
				current_symm_comp_negative = current_symm_comp_negative[index],
				current_symm_comp_positive = current_symm_comp_positive[index],
				current_symm_comp_zero = current_symm_comp_zero[index],
			};
		}

	}
}
