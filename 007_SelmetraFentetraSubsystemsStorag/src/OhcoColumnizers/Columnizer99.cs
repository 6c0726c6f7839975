/*
 * Stores rows of table 99 column by column: each value of a row goes into its own array at a
 * shared index, so the k-th entry of every array belongs to the same row. Add takes a start time
 * and an OhcoTable99 row, claims the next index from the inherited RowCount counter, and scatters
 * each row member into the array of the same name. GetRow does the reverse, gathering one index
 * back into a new OhcoTable99 and handing the start time out separately through an out parameter.
 * The start time lives only in timestamp_start and travels beside the row rather than inside it,
 * while the end time is converted between OhcoTimestamp and DateTime on the way in and out. The
 * arrays are written and read but never allocated in this class, so they must already exist, with
 * room for every index used, before Add or GetRow runs.
 */
using Selmetra.Fentetra.Lib.Ohco;
using Selmetra.Fentetra.Lib.Ohco.Tables;
using Selmetra.Fentetra.Lib.Ohco.Types;
using System;
using System.Runtime.CompilerServices;
using Selmetra.Fentetra.Subsystems.Storage.Parquet.ParquetStream.OhcoColumnizers;
using OhcoTableAttribute = Selmetra.Fentetra.Subsystems.Storage.Parquet.ParquetStream.OhcoColumnizers.Table;
using OhcoColumn = Selmetra.Fentetra.Subsystems.Storage.Parquet.ParquetStream.OhcoColumnizers.Column;
// do not modify - Generated Columnizer class >>>>
namespace Selmetra.Fentetra.Subsystems.Storage.Parquet.ParquetStream.OhcoColumnizers
{
	/// <summary>
	/// Attribute lookup tries both OhcoTable and OhcoTableAttribute, and the alias above supplies
	/// the latter for the Table type of this namespace. Its first argument, 99, matches TableId and
	/// the OhcoTable99 row type, and the arguments are otherwise passed through as they stand.
	/// </summary>
	[OhcoTable(99, "Trend Energy PQ", 3)]
	public class Columnizer99 : Columnizer<OhcoTable99>
	{
		/// <summary>
		/// The only field here that carries a column attribute: OhcoColumn is the alias for the
		/// Column type, and it marks this array with Unit.Timestamp. The array holds the time
		/// passed to Add as a separate argument, and GetRow returns that value through its out
		/// parameter instead of putting it in the row object.
		/// </summary>
		[OhcoColumn(Unit.Timestamp)] public System.DateTime[] timestamp_start;
		/// <summary>
		/// Holds the end time of each row as a DateTime, while the row type holds an OhcoTimestamp.
		/// Add converts with AsDateTime and GetRow converts back with OhcoTimestamp.FromDateTime,
		/// so any precision either conversion drops is lost at this boundary.
		/// </summary>
		public System.DateTime[] timestamp_end;
		/// <summary>
		/// Stored as uint and copied without conversion in both directions, so its full 0 to
		/// 4294967295 range survives a round trip through Add and GetRow.
		/// </summary>
		public uint[] trend_period;
		/// <summary>
		/// From here on, most measurements come as min, max and avg triples of float arrays, one
		/// triple per quantity and per phase or pair. Each array still holds exactly one value per
		/// row, at the same index as timestamp_start.
		/// </summary>
		public float[] voltage_rms_an_min;
		public float[] voltage_rms_an_max;
		public float[] voltage_rms_an_avg;
		/// <summary>
		/// The bn and cn triples follow the an triple exactly. The three arrays of a triple are
		/// filled from three separate row members, so nothing here enforces min &lt;= avg &lt;=
		/// max.
		/// </summary>
		public float[] voltage_rms_bn_min;
		public float[] voltage_rms_bn_max;
		public float[] voltage_rms_bn_avg;
		public float[] voltage_rms_cn_min;
		public float[] voltage_rms_cn_max;
		public float[] voltage_rms_cn_avg;
		/// <summary>
		/// The pair voltages ab, bc and ca sit beside the an, bn and cn triples as arrays of their
		/// own. None is derived from another; each is copied from its own row member.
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
		/// Current triples for a, b and c. The n triple is declared separately near the end, after
		/// aux2, but it is filled and read the same way.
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
		/// Declaration order here matches the order in which Add writes and GetRow reads. Nothing
		/// in this class depends on that order, because every store is an independent assignment.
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
		/// <summary>
		/// The current_thd arrays cover a, b and c only, unlike current_thc, which adds n.
		/// </summary>
		public float[] current_thd_a_min;
		public float[] current_thd_a_max;
		public float[] current_thd_a_avg;
		public float[] current_thd_b_min;
		public float[] current_thd_b_max;
		public float[] current_thd_b_avg;
		public float[] current_thd_c_min;
		public float[] current_thd_c_max;
		public float[] current_thd_c_avg;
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
		/// <summary>
		/// The current_thc group alone has an n triple alongside a, b and c; voltage_thc stops at
		/// c.
		/// </summary>
		public float[] current_thc_n_min;
		public float[] current_thc_n_max;
		public float[] current_thc_n_avg;
		/// <summary>
		/// A phase-free triple: one value per row, with no a, b or c split.
		/// </summary>
		public float[] frequency_min;
		public float[] frequency_max;
		public float[] frequency_avg;
		/// <summary>
		/// The power groups repeat one layout: a, b, c and total, each as a min, max and avg
		/// triple. The total arrays are stored as passed in; nothing here derives them from the
		/// per-phase values.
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
		/// The apparent and nonactive groups below reuse the a, b, c and total layout of the active
		/// group, so each group is twelve arrays.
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
		/// The fund power groups mirror the rms groups name for name, giving another thirty-six
		/// arrays. Each is still filled from its own like-named row member.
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
		/// The powfac pf arrays follow the same a, b, c and total triple layout as the power
		/// groups.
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
		/// <summary>
		/// The dpf arrays repeat the twelve-array layout of pf.
		/// </summary>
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
		/// The energy columns break the triple pattern: each holds one float per row, with a, b, c
		/// and total for active, apparent and nonactive. After those come the consumed and supplied
		/// totals, which have no per-phase split.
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
		public float[] energy_consumed_total;
		public float[] energy_supplied_total;
		/// <summary>
		/// The aux1 and aux2 arrays return to the min, max and avg triple layout.
		/// </summary>
		public float[] aux1_min;
		public float[] aux1_max;
		public float[] aux1_avg;
		public float[] aux2_min;
		public float[] aux2_max;
		public float[] aux2_avg;
		/// <summary>
		/// current_rms_n is a triple like the a, b and c current triples near the top. It is
		/// declared, stored and read after aux2 in all three places.
		/// </summary>
		public float[] current_rms_n_min;
		public float[] current_rms_n_max;
		public float[] current_rms_n_avg;
		/// <summary>
		/// The float columns from here on are single values per row, with no min, max or avg split;
		/// the fund and flicker columns still vary by phase or pair.
		/// </summary>
		public float[] voltage_symm_comp_negative;
		public float[] voltage_symm_comp_positive;
		public float[] voltage_symm_comp_zero;
		public float[] voltage_effective;
		public float[] current_effective;
		/// <summary>
		/// The fund voltages come in six arrays, three against n and three between phase pairs,
		/// mirroring the voltage_rms names. The fund currents have only a, b and c.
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
		public float[] voltage_fund_effective;
		public float[] current_fund_effective;
		/// <summary>
		/// The current symm_comp arrays use the same negative, positive and zero order as the
		/// voltage ones.
		/// </summary>
		public float[] current_symm_comp_negative;
		public float[] current_symm_comp_positive;
		public float[] current_symm_comp_zero;
		/// <summary>
		/// The second uint column, copied as it stands like trend_period. No bit of it is tested
		/// anywhere in this class.
		/// </summary>
		public uint[] status_flagging;
		/// <summary>
		/// flicker_pst has only a, b and c arrays, with no min, max or avg split.
		/// </summary>
		public float[] flicker_pst_a;
		public float[] flicker_pst_b;
		/// <summary>
		/// A column added after this one needs a field here, a store in Add and a read in GetRow.
		/// Without the store, GetRow would return the array's default value of 0 for that member.
		/// </summary>
		public float[] flicker_pst_c;

		/// <summary>
		/// Passes the caller's row-group limits to the base Columnizer. Nothing else is set up
		/// here, so the column arrays are not created by this constructor.
		/// </summary>
		public Columnizer99(ParquetRowGroupLimits.Limits limits) : base(limits)
		{
		}

		/// <summary>
		/// A parameterless form that falls back to ParquetRowGroupLimits.Bigs; otherwise it does
		/// the same base setup as the other constructor.
		/// </summary>
		public Columnizer99() : base(ParquetRowGroupLimits.Bigs)
		{
		}

		/// <summary>
		/// Hard-coded to 99, which is kept equal to the first argument of the class attribute and
		/// to the OhcoTable99 row type. Changing one without the others would make them disagree.
		/// </summary>
		public override int TableId => 99;

		/// <summary>
		/// Stores one row at index RowCount and then bumps RowCount, so after each call the count
		/// equals the number of rows stored. For example, starting from RowCount 0, three calls
		/// write indices 0, 1 and 2 and leave RowCount at 3. AggressiveInlining is only a hint to
		/// the JIT; since Add is a virtual override, calls through the base type may still be
		/// dispatched normally.
		/// </summary>
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		protected override void Add(OhcoTimestamp time, OhcoTable99 row)
		{
			// add values
			int index = RowCount++;
			// index holds RowCount's value from before the increment, so this first write lands in
			// the slot just claimed. With RowCount at 4 on entry, every array below is written at
			// 4 and RowCount leaves as 5. The start time comes from the time argument, not from
			// the row.
			this.timestamp_start[index] = time.AsDateTime;
			// The row's end time is converted with AsDateTime; GetRow undoes this with
			// OhcoTimestamp.FromDateTime.
			this.timestamp_end[index] = row.timestamp_end.AsDateTime;
			// Every store below is a plain assignment at the same index, so no scaling, clamping
			// or validation happens here. A NaN or infinity in a float member is stored as given.
			this.trend_period[index] = row.trend_period;
			// A write throws IndexOutOfRangeException if index is not below that array's length.
			// Every array must therefore be sized to hold each row the caller adds.
			this.voltage_rms_an_min[index] = row.voltage_rms_an_min;
			this.voltage_rms_an_max[index] = row.voltage_rms_an_max;
			this.voltage_rms_an_avg[index] = row.voltage_rms_an_avg;
			this.voltage_rms_bn_min[index] = row.voltage_rms_bn_min;
			this.voltage_rms_bn_max[index] = row.voltage_rms_bn_max;
			this.voltage_rms_bn_avg[index] = row.voltage_rms_bn_avg;
			this.voltage_rms_cn_min[index] = row.voltage_rms_cn_min;
			this.voltage_rms_cn_max[index] = row.voltage_rms_cn_max;
			this.voltage_rms_cn_avg[index] = row.voltage_rms_cn_avg;
			this.voltage_rms_ab_min[index] = row.voltage_rms_ab_min;
			this.voltage_rms_ab_max[index] = row.voltage_rms_ab_max;
			this.voltage_rms_ab_avg[index] = row.voltage_rms_ab_avg;
			this.voltage_rms_bc_min[index] = row.voltage_rms_bc_min;
			this.voltage_rms_bc_max[index] = row.voltage_rms_bc_max;
			this.voltage_rms_bc_avg[index] = row.voltage_rms_bc_avg;
			this.voltage_rms_ca_min[index] = row.voltage_rms_ca_min;
			this.voltage_rms_ca_max[index] = row.voltage_rms_ca_max;
			this.voltage_rms_ca_avg[index] = row.voltage_rms_ca_avg;
			// Each store pairs a field with the row member of the same name. That name match is
			// the only link between them in this class.
			this.current_rms_a_min[index] = row.current_rms_a_min;
			this.current_rms_a_max[index] = row.current_rms_a_max;
			this.current_rms_a_avg[index] = row.current_rms_a_avg;
			this.current_rms_b_min[index] = row.current_rms_b_min;
			this.current_rms_b_max[index] = row.current_rms_b_max;
			this.current_rms_b_avg[index] = row.current_rms_b_avg;
			this.current_rms_c_min[index] = row.current_rms_c_min;
			this.current_rms_c_max[index] = row.current_rms_c_max;
			this.current_rms_c_avg[index] = row.current_rms_c_avg;
			this.voltage_thd_a_min[index] = row.voltage_thd_a_min;
			this.voltage_thd_a_max[index] = row.voltage_thd_a_max;
			this.voltage_thd_a_avg[index] = row.voltage_thd_a_avg;
			this.voltage_thd_b_min[index] = row.voltage_thd_b_min;
			this.voltage_thd_b_max[index] = row.voltage_thd_b_max;
			this.voltage_thd_b_avg[index] = row.voltage_thd_b_avg;
			this.voltage_thd_c_min[index] = row.voltage_thd_c_min;
			this.voltage_thd_c_max[index] = row.voltage_thd_c_max;
			this.voltage_thd_c_avg[index] = row.voltage_thd_c_avg;
			this.current_thd_a_min[index] = row.current_thd_a_min;
			this.current_thd_a_max[index] = row.current_thd_a_max;
			this.current_thd_a_avg[index] = row.current_thd_a_avg;
			this.current_thd_b_min[index] = row.current_thd_b_min;
			this.current_thd_b_max[index] = row.current_thd_b_max;
			this.current_thd_b_avg[index] = row.current_thd_b_avg;
			this.current_thd_c_min[index] = row.current_thd_c_min;
			this.current_thd_c_max[index] = row.current_thd_c_max;
			this.current_thd_c_avg[index] = row.current_thd_c_avg;
			this.voltage_thc_a_min[index] = row.voltage_thc_a_min;
			this.voltage_thc_a_max[index] = row.voltage_thc_a_max;
			this.voltage_thc_a_avg[index] = row.voltage_thc_a_avg;
			this.voltage_thc_b_min[index] = row.voltage_thc_b_min;
			this.voltage_thc_b_max[index] = row.voltage_thc_b_max;
			this.voltage_thc_b_avg[index] = row.voltage_thc_b_avg;
			this.voltage_thc_c_min[index] = row.voltage_thc_c_min;
			this.voltage_thc_c_max[index] = row.voltage_thc_c_max;
			this.voltage_thc_c_avg[index] = row.voltage_thc_c_avg;
			this.current_thc_a_min[index] = row.current_thc_a_min;
			this.current_thc_a_max[index] = row.current_thc_a_max;
			this.current_thc_a_avg[index] = row.current_thc_a_avg;
			this.current_thc_b_min[index] = row.current_thc_b_min;
			this.current_thc_b_max[index] = row.current_thc_b_max;
			this.current_thc_b_avg[index] = row.current_thc_b_avg;
			this.current_thc_c_min[index] = row.current_thc_c_min;
			this.current_thc_c_max[index] = row.current_thc_c_max;
			this.current_thc_c_avg[index] = row.current_thc_c_avg;
			this.current_thc_n_min[index] = row.current_thc_n_min;
			this.current_thc_n_max[index] = row.current_thc_n_max;
			this.current_thc_n_avg[index] = row.current_thc_n_avg;
			// frequency is a phase-free triple, stored like the others.
			this.frequency_min[index] = row.frequency_min;
			this.frequency_max[index] = row.frequency_max;
			this.frequency_avg[index] = row.frequency_avg;
			// The power stores run in the same group order as the field declarations: rms active,
			// apparent and nonactive, then fund in that same order.
			this.power_rms_active_a_min[index] = row.power_rms_active_a_min;
			this.power_rms_active_a_max[index] = row.power_rms_active_a_max;
			this.power_rms_active_a_avg[index] = row.power_rms_active_a_avg;
			this.power_rms_active_b_min[index] = row.power_rms_active_b_min;
			this.power_rms_active_b_max[index] = row.power_rms_active_b_max;
			this.power_rms_active_b_avg[index] = row.power_rms_active_b_avg;
			this.power_rms_active_c_min[index] = row.power_rms_active_c_min;
			this.power_rms_active_c_max[index] = row.power_rms_active_c_max;
			this.power_rms_active_c_avg[index] = row.power_rms_active_c_avg;
			this.power_rms_active_total_min[index] = row.power_rms_active_total_min;
			this.power_rms_active_total_max[index] = row.power_rms_active_total_max;
			this.power_rms_active_total_avg[index] = row.power_rms_active_total_avg;
			this.power_rms_apparent_a_min[index] = row.power_rms_apparent_a_min;
			this.power_rms_apparent_a_max[index] = row.power_rms_apparent_a_max;
			this.power_rms_apparent_a_avg[index] = row.power_rms_apparent_a_avg;
			this.power_rms_apparent_b_min[index] = row.power_rms_apparent_b_min;
			this.power_rms_apparent_b_max[index] = row.power_rms_apparent_b_max;
			this.power_rms_apparent_b_avg[index] = row.power_rms_apparent_b_avg;
			this.power_rms_apparent_c_min[index] = row.power_rms_apparent_c_min;
			this.power_rms_apparent_c_max[index] = row.power_rms_apparent_c_max;
			this.power_rms_apparent_c_avg[index] = row.power_rms_apparent_c_avg;
			this.power_rms_apparent_total_min[index] = row.power_rms_apparent_total_min;
			this.power_rms_apparent_total_max[index] = row.power_rms_apparent_total_max;
			this.power_rms_apparent_total_avg[index] = row.power_rms_apparent_total_avg;
			this.power_rms_nonactive_a_min[index] = row.power_rms_nonactive_a_min;
			this.power_rms_nonactive_a_max[index] = row.power_rms_nonactive_a_max;
			this.power_rms_nonactive_a_avg[index] = row.power_rms_nonactive_a_avg;
			this.power_rms_nonactive_b_min[index] = row.power_rms_nonactive_b_min;
			this.power_rms_nonactive_b_max[index] = row.power_rms_nonactive_b_max;
			this.power_rms_nonactive_b_avg[index] = row.power_rms_nonactive_b_avg;
			this.power_rms_nonactive_c_min[index] = row.power_rms_nonactive_c_min;
			this.power_rms_nonactive_c_max[index] = row.power_rms_nonactive_c_max;
			this.power_rms_nonactive_c_avg[index] = row.power_rms_nonactive_c_avg;
			this.power_rms_nonactive_total_min[index] = row.power_rms_nonactive_total_min;
			this.power_rms_nonactive_total_max[index] = row.power_rms_nonactive_total_max;
			this.power_rms_nonactive_total_avg[index] = row.power_rms_nonactive_total_avg;
			this.power_fund_active_a_min[index] = row.power_fund_active_a_min;
			this.power_fund_active_a_max[index] = row.power_fund_active_a_max;
			this.power_fund_active_a_avg[index] = row.power_fund_active_a_avg;
			this.power_fund_active_b_min[index] = row.power_fund_active_b_min;
			this.power_fund_active_b_max[index] = row.power_fund_active_b_max;
			this.power_fund_active_b_avg[index] = row.power_fund_active_b_avg;
			this.power_fund_active_c_min[index] = row.power_fund_active_c_min;
			this.power_fund_active_c_max[index] = row.power_fund_active_c_max;
			this.power_fund_active_c_avg[index] = row.power_fund_active_c_avg;
			this.power_fund_active_total_min[index] = row.power_fund_active_total_min;
			this.power_fund_active_total_max[index] = row.power_fund_active_total_max;
			this.power_fund_active_total_avg[index] = row.power_fund_active_total_avg;
			this.power_fund_apparent_a_min[index] = row.power_fund_apparent_a_min;
			this.power_fund_apparent_a_max[index] = row.power_fund_apparent_a_max;
			this.power_fund_apparent_a_avg[index] = row.power_fund_apparent_a_avg;
			this.power_fund_apparent_b_min[index] = row.power_fund_apparent_b_min;
			this.power_fund_apparent_b_max[index] = row.power_fund_apparent_b_max;
			this.power_fund_apparent_b_avg[index] = row.power_fund_apparent_b_avg;
			this.power_fund_apparent_c_min[index] = row.power_fund_apparent_c_min;
			this.power_fund_apparent_c_max[index] = row.power_fund_apparent_c_max;
			this.power_fund_apparent_c_avg[index] = row.power_fund_apparent_c_avg;
			this.power_fund_apparent_total_min[index] = row.power_fund_apparent_total_min;
			this.power_fund_apparent_total_max[index] = row.power_fund_apparent_total_max;
			this.power_fund_apparent_total_avg[index] = row.power_fund_apparent_total_avg;
			this.power_fund_nonactive_a_min[index] = row.power_fund_nonactive_a_min;
			this.power_fund_nonactive_a_max[index] = row.power_fund_nonactive_a_max;
			this.power_fund_nonactive_a_avg[index] = row.power_fund_nonactive_a_avg;
			this.power_fund_nonactive_b_min[index] = row.power_fund_nonactive_b_min;
			this.power_fund_nonactive_b_max[index] = row.power_fund_nonactive_b_max;
			this.power_fund_nonactive_b_avg[index] = row.power_fund_nonactive_b_avg;
			this.power_fund_nonactive_c_min[index] = row.power_fund_nonactive_c_min;
			this.power_fund_nonactive_c_max[index] = row.power_fund_nonactive_c_max;
			this.power_fund_nonactive_c_avg[index] = row.power_fund_nonactive_c_avg;
			this.power_fund_nonactive_total_min[index] = row.power_fund_nonactive_total_min;
			this.power_fund_nonactive_total_max[index] = row.power_fund_nonactive_total_max;
			this.power_fund_nonactive_total_avg[index] = row.power_fund_nonactive_total_avg;
			// powfac values are copied like any other float, with no range check here.
			this.powfac_pf_a_min[index] = row.powfac_pf_a_min;
			this.powfac_pf_a_max[index] = row.powfac_pf_a_max;
			this.powfac_pf_a_avg[index] = row.powfac_pf_a_avg;
			this.powfac_pf_b_min[index] = row.powfac_pf_b_min;
			this.powfac_pf_b_max[index] = row.powfac_pf_b_max;
			this.powfac_pf_b_avg[index] = row.powfac_pf_b_avg;
			this.powfac_pf_c_min[index] = row.powfac_pf_c_min;
			this.powfac_pf_c_max[index] = row.powfac_pf_c_max;
			this.powfac_pf_c_avg[index] = row.powfac_pf_c_avg;
			this.powfac_pf_total_min[index] = row.powfac_pf_total_min;
			this.powfac_pf_total_max[index] = row.powfac_pf_total_max;
			this.powfac_pf_total_avg[index] = row.powfac_pf_total_avg;
			this.powfac_dpf_a_min[index] = row.powfac_dpf_a_min;
			this.powfac_dpf_a_max[index] = row.powfac_dpf_a_max;
			this.powfac_dpf_a_avg[index] = row.powfac_dpf_a_avg;
			this.powfac_dpf_b_min[index] = row.powfac_dpf_b_min;
			this.powfac_dpf_b_max[index] = row.powfac_dpf_b_max;
			this.powfac_dpf_b_avg[index] = row.powfac_dpf_b_avg;
			this.powfac_dpf_c_min[index] = row.powfac_dpf_c_min;
			this.powfac_dpf_c_max[index] = row.powfac_dpf_c_max;
			this.powfac_dpf_c_avg[index] = row.powfac_dpf_c_avg;
			this.powfac_dpf_total_min[index] = row.powfac_dpf_total_min;
			this.powfac_dpf_total_max[index] = row.powfac_dpf_total_max;
			this.powfac_dpf_total_avg[index] = row.powfac_dpf_total_avg;
			// Each energy store writes a single value per row, with no min, max or avg split.
			this.energy_active_a[index] = row.energy_active_a;
			this.energy_active_b[index] = row.energy_active_b;
			this.energy_active_c[index] = row.energy_active_c;
			this.energy_active_total[index] = row.energy_active_total;
			this.energy_apparent_a[index] = row.energy_apparent_a;
			this.energy_apparent_b[index] = row.energy_apparent_b;
			this.energy_apparent_c[index] = row.energy_apparent_c;
			this.energy_apparent_total[index] = row.energy_apparent_total;
			this.energy_nonactive_a[index] = row.energy_nonactive_a;
			this.energy_nonactive_b[index] = row.energy_nonactive_b;
			this.energy_nonactive_c[index] = row.energy_nonactive_c;
			this.energy_nonactive_total[index] = row.energy_nonactive_total;
			this.energy_consumed_total[index] = row.energy_consumed_total;
			this.energy_supplied_total[index] = row.energy_supplied_total;
			// The aux stores come next, followed by the n current triple declared after them.
			this.aux1_min[index] = row.aux1_min;
			this.aux1_max[index] = row.aux1_max;
			this.aux1_avg[index] = row.aux1_avg;
			this.aux2_min[index] = row.aux2_min;
			this.aux2_max[index] = row.aux2_max;
			this.aux2_avg[index] = row.aux2_avg;
			this.current_rms_n_min[index] = row.current_rms_n_min;
			this.current_rms_n_max[index] = row.current_rms_n_max;
			this.current_rms_n_avg[index] = row.current_rms_n_avg;
			// From here on, each member is a single float or uint per row.
			this.voltage_symm_comp_negative[index] = row.voltage_symm_comp_negative;
			this.voltage_symm_comp_positive[index] = row.voltage_symm_comp_positive;
			this.voltage_symm_comp_zero[index] = row.voltage_symm_comp_zero;
			this.voltage_effective[index] = row.voltage_effective;
			this.current_effective[index] = row.current_effective;
			this.voltage_fund_an[index] = row.voltage_fund_an;
			this.voltage_fund_bn[index] = row.voltage_fund_bn;
			this.voltage_fund_cn[index] = row.voltage_fund_cn;
			this.voltage_fund_ab[index] = row.voltage_fund_ab;
			this.voltage_fund_bc[index] = row.voltage_fund_bc;
			this.voltage_fund_ca[index] = row.voltage_fund_ca;
			this.current_fund_a[index] = row.current_fund_a;
			this.current_fund_b[index] = row.current_fund_b;
			this.current_fund_c[index] = row.current_fund_c;
			this.voltage_fund_effective[index] = row.voltage_fund_effective;
			this.current_fund_effective[index] = row.current_fund_effective;
			this.current_symm_comp_negative[index] = row.current_symm_comp_negative;
			this.current_symm_comp_positive[index] = row.current_symm_comp_positive;
			this.current_symm_comp_zero[index] = row.current_symm_comp_zero;
			// status_flagging is copied as a uint, with no masking.
			this.status_flagging[index] = row.status_flagging;
			this.flicker_pst_a[index] = row.flicker_pst_a;
			this.flicker_pst_b[index] = row.flicker_pst_b;
			// This is the last store. Add returns nothing, so a caller learns the new row's index
			// only as RowCount minus one.
			this.flicker_pst_c[index] = row.flicker_pst_c;
		}

		/// <summary>
		/// Rebuilds the row at index as a new OhcoTable99 and returns its start time separately
		/// through timestamp. index is checked only against the array bounds, not against RowCount.
		/// An index past the last stored row but still inside the arrays therefore yields default
		/// values: 0 for numbers and DateTime.MinValue for the start time.
		/// </summary>
		public override OhcoTable99 GetRow(int index, out System.DateTime timestamp)
		{
			// The out value is assigned first, from the same index as the row. It is the DateTime
			// form of the time passed to Add, not an OhcoTimestamp. For example, after Add(t, r)
			// stored at index 2, GetRow(2, out var ts) gives ts equal to t.AsDateTime.
			timestamp = this.timestamp_start[index];
			// The object initializer sets only the members listed. Any OhcoTable99 member not
			// named here keeps whatever value the type gives it on construction, so a member
			// stored by Add but left out of this list would not round-trip.
			return new OhcoTable99
			{
				timestamp_end = OhcoTimestamp.FromDateTime(this.timestamp_end[index]),
				trend_period = this.trend_period[index],
				voltage_rms_an_min = this.voltage_rms_an_min[index],
				voltage_rms_an_max = this.voltage_rms_an_max[index],
				voltage_rms_an_avg = this.voltage_rms_an_avg[index],
				voltage_rms_bn_min = this.voltage_rms_bn_min[index],
				voltage_rms_bn_max = this.voltage_rms_bn_max[index],
				voltage_rms_bn_avg = this.voltage_rms_bn_avg[index],
				voltage_rms_cn_min = this.voltage_rms_cn_min[index],
				voltage_rms_cn_max = this.voltage_rms_cn_max[index],
				voltage_rms_cn_avg = this.voltage_rms_cn_avg[index],
				voltage_rms_ab_min = this.voltage_rms_ab_min[index],
				voltage_rms_ab_max = this.voltage_rms_ab_max[index],
				voltage_rms_ab_avg = this.voltage_rms_ab_avg[index],
				voltage_rms_bc_min = this.voltage_rms_bc_min[index],
				voltage_rms_bc_max = this.voltage_rms_bc_max[index],
				voltage_rms_bc_avg = this.voltage_rms_bc_avg[index],
				voltage_rms_ca_min = this.voltage_rms_ca_min[index],
				voltage_rms_ca_max = this.voltage_rms_ca_max[index],
				voltage_rms_ca_avg = this.voltage_rms_ca_avg[index],
				current_rms_a_min = this.current_rms_a_min[index],
				current_rms_a_max = this.current_rms_a_max[index],
				current_rms_a_avg = this.current_rms_a_avg[index],
				current_rms_b_min = this.current_rms_b_min[index],
				current_rms_b_max = this.current_rms_b_max[index],
				current_rms_b_avg = this.current_rms_b_avg[index],
				current_rms_c_min = this.current_rms_c_min[index],
				current_rms_c_max = this.current_rms_c_max[index],
				current_rms_c_avg = this.current_rms_c_avg[index],
				voltage_thd_a_min = this.voltage_thd_a_min[index],
				voltage_thd_a_max = this.voltage_thd_a_max[index],
				voltage_thd_a_avg = this.voltage_thd_a_avg[index],
				voltage_thd_b_min = this.voltage_thd_b_min[index],
				voltage_thd_b_max = this.voltage_thd_b_max[index],
				voltage_thd_b_avg = this.voltage_thd_b_avg[index],
				voltage_thd_c_min = this.voltage_thd_c_min[index],
				voltage_thd_c_max = this.voltage_thd_c_max[index],
				voltage_thd_c_avg = this.voltage_thd_c_avg[index],
				current_thd_a_min = this.current_thd_a_min[index],
				current_thd_a_max = this.current_thd_a_max[index],
				current_thd_a_avg = this.current_thd_a_avg[index],
				current_thd_b_min = this.current_thd_b_min[index],
				current_thd_b_max = this.current_thd_b_max[index],
				current_thd_b_avg = this.current_thd_b_avg[index],
				current_thd_c_min = this.current_thd_c_min[index],
				current_thd_c_max = this.current_thd_c_max[index],
				current_thd_c_avg = this.current_thd_c_avg[index],
				voltage_thc_a_min = this.voltage_thc_a_min[index],
				voltage_thc_a_max = this.voltage_thc_a_max[index],
				voltage_thc_a_avg = this.voltage_thc_a_avg[index],
				voltage_thc_b_min = this.voltage_thc_b_min[index],
				voltage_thc_b_max = this.voltage_thc_b_max[index],
				voltage_thc_b_avg = this.voltage_thc_b_avg[index],
				voltage_thc_c_min = this.voltage_thc_c_min[index],
				voltage_thc_c_max = this.voltage_thc_c_max[index],
				voltage_thc_c_avg = this.voltage_thc_c_avg[index],
				current_thc_a_min = this.current_thc_a_min[index],
				current_thc_a_max = this.current_thc_a_max[index],
				current_thc_a_avg = this.current_thc_a_avg[index],
				current_thc_b_min = this.current_thc_b_min[index],
				current_thc_b_max = this.current_thc_b_max[index],
				current_thc_b_avg = this.current_thc_b_avg[index],
				current_thc_c_min = this.current_thc_c_min[index],
				current_thc_c_max = this.current_thc_c_max[index],
				current_thc_c_avg = this.current_thc_c_avg[index],
				current_thc_n_min = this.current_thc_n_min[index],
				current_thc_n_max = this.current_thc_n_max[index],
				current_thc_n_avg = this.current_thc_n_avg[index],
				frequency_min = this.frequency_min[index],
				frequency_max = this.frequency_max[index],
				frequency_avg = this.frequency_avg[index],
				power_rms_active_a_min = this.power_rms_active_a_min[index],
				power_rms_active_a_max = this.power_rms_active_a_max[index],
				power_rms_active_a_avg = this.power_rms_active_a_avg[index],
				power_rms_active_b_min = this.power_rms_active_b_min[index],
				power_rms_active_b_max = this.power_rms_active_b_max[index],
				power_rms_active_b_avg = this.power_rms_active_b_avg[index],
				power_rms_active_c_min = this.power_rms_active_c_min[index],
				power_rms_active_c_max = this.power_rms_active_c_max[index],
				power_rms_active_c_avg = this.power_rms_active_c_avg[index],
				power_rms_active_total_min = this.power_rms_active_total_min[index],
				power_rms_active_total_max = this.power_rms_active_total_max[index],
				power_rms_active_total_avg = this.power_rms_active_total_avg[index],
				power_rms_apparent_a_min = this.power_rms_apparent_a_min[index],
				power_rms_apparent_a_max = this.power_rms_apparent_a_max[index],
				power_rms_apparent_a_avg = this.power_rms_apparent_a_avg[index],
				power_rms_apparent_b_min = this.power_rms_apparent_b_min[index],
				power_rms_apparent_b_max = this.power_rms_apparent_b_max[index],
				power_rms_apparent_b_avg = this.power_rms_apparent_b_avg[index],
				power_rms_apparent_c_min = this.power_rms_apparent_c_min[index],
				power_rms_apparent_c_max = this.power_rms_apparent_c_max[index],
				power_rms_apparent_c_avg = this.power_rms_apparent_c_avg[index],
				power_rms_apparent_total_min = this.power_rms_apparent_total_min[index],
				power_rms_apparent_total_max = this.power_rms_apparent_total_max[index],
				power_rms_apparent_total_avg = this.power_rms_apparent_total_avg[index],
				power_rms_nonactive_a_min = this.power_rms_nonactive_a_min[index],
				power_rms_nonactive_a_max = this.power_rms_nonactive_a_max[index],
				power_rms_nonactive_a_avg = this.power_rms_nonactive_a_avg[index],
				power_rms_nonactive_b_min = this.power_rms_nonactive_b_min[index],
				power_rms_nonactive_b_max = this.power_rms_nonactive_b_max[index],
				power_rms_nonactive_b_avg = this.power_rms_nonactive_b_avg[index],
				power_rms_nonactive_c_min = this.power_rms_nonactive_c_min[index],
				power_rms_nonactive_c_max = this.power_rms_nonactive_c_max[index],
				power_rms_nonactive_c_avg = this.power_rms_nonactive_c_avg[index],
				power_rms_nonactive_total_min = this.power_rms_nonactive_total_min[index],
				power_rms_nonactive_total_max = this.power_rms_nonactive_total_max[index],
				power_rms_nonactive_total_avg = this.power_rms_nonactive_total_avg[index],
				power_fund_active_a_min = this.power_fund_active_a_min[index],
				power_fund_active_a_max = this.power_fund_active_a_max[index],
				power_fund_active_a_avg = this.power_fund_active_a_avg[index],
				power_fund_active_b_min = this.power_fund_active_b_min[index],
				power_fund_active_b_max = this.power_fund_active_b_max[index],
				power_fund_active_b_avg = this.power_fund_active_b_avg[index],
				power_fund_active_c_min = this.power_fund_active_c_min[index],
				power_fund_active_c_max = this.power_fund_active_c_max[index],
				power_fund_active_c_avg = this.power_fund_active_c_avg[index],
				power_fund_active_total_min = this.power_fund_active_total_min[index],
				power_fund_active_total_max = this.power_fund_active_total_max[index],
				power_fund_active_total_avg = this.power_fund_active_total_avg[index],
				power_fund_apparent_a_min = this.power_fund_apparent_a_min[index],
				power_fund_apparent_a_max = this.power_fund_apparent_a_max[index],
				power_fund_apparent_a_avg = this.power_fund_apparent_a_avg[index],
				power_fund_apparent_b_min = this.power_fund_apparent_b_min[index],
				power_fund_apparent_b_max = this.power_fund_apparent_b_max[index],
				power_fund_apparent_b_avg = this.power_fund_apparent_b_avg[index],
				power_fund_apparent_c_min = this.power_fund_apparent_c_min[index],
				power_fund_apparent_c_max = this.power_fund_apparent_c_max[index],
				power_fund_apparent_c_avg = this.power_fund_apparent_c_avg[index],
				power_fund_apparent_total_min = this.power_fund_apparent_total_min[index],
				power_fund_apparent_total_max = this.power_fund_apparent_total_max[index],
				power_fund_apparent_total_avg = this.power_fund_apparent_total_avg[index],
				power_fund_nonactive_a_min = this.power_fund_nonactive_a_min[index],
				power_fund_nonactive_a_max = this.power_fund_nonactive_a_max[index],
				power_fund_nonactive_a_avg = this.power_fund_nonactive_a_avg[index],
				power_fund_nonactive_b_min = this.power_fund_nonactive_b_min[index],
				power_fund_nonactive_b_max = this.power_fund_nonactive_b_max[index],
				power_fund_nonactive_b_avg = this.power_fund_nonactive_b_avg[index],
				power_fund_nonactive_c_min = this.power_fund_nonactive_c_min[index],
				power_fund_nonactive_c_max = this.power_fund_nonactive_c_max[index],
				power_fund_nonactive_c_avg = this.power_fund_nonactive_c_avg[index],
				power_fund_nonactive_total_min = this.power_fund_nonactive_total_min[index],
				power_fund_nonactive_total_max = this.power_fund_nonactive_total_max[index],
				power_fund_nonactive_total_avg = this.power_fund_nonactive_total_avg[index],
				powfac_pf_a_min = this.powfac_pf_a_min[index],
				powfac_pf_a_max = this.powfac_pf_a_max[index],
				powfac_pf_a_avg = this.powfac_pf_a_avg[index],
				powfac_pf_b_min = this.powfac_pf_b_min[index],
				powfac_pf_b_max = this.powfac_pf_b_max[index],
				powfac_pf_b_avg = this.powfac_pf_b_avg[index],
				powfac_pf_c_min = this.powfac_pf_c_min[index],
				powfac_pf_c_max = this.powfac_pf_c_max[index],
				powfac_pf_c_avg = this.powfac_pf_c_avg[index],
				powfac_pf_total_min = this.powfac_pf_total_min[index],
				powfac_pf_total_max = this.powfac_pf_total_max[index],
				powfac_pf_total_avg = this.powfac_pf_total_avg[index],
				powfac_dpf_a_min = this.powfac_dpf_a_min[index],
				powfac_dpf_a_max = this.powfac_dpf_a_max[index],
				powfac_dpf_a_avg = this.powfac_dpf_a_avg[index],
				powfac_dpf_b_min = this.powfac_dpf_b_min[index],
				powfac_dpf_b_max = this.powfac_dpf_b_max[index],
				powfac_dpf_b_avg = this.powfac_dpf_b_avg[index],
				powfac_dpf_c_min = this.powfac_dpf_c_min[index],
				powfac_dpf_c_max = this.powfac_dpf_c_max[index],
				powfac_dpf_c_avg = this.powfac_dpf_c_avg[index],
				powfac_dpf_total_min = this.powfac_dpf_total_min[index],
				powfac_dpf_total_max = this.powfac_dpf_total_max[index],
				powfac_dpf_total_avg = this.powfac_dpf_total_avg[index],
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
				aux1_min = this.aux1_min[index],
				aux1_max = this.aux1_max[index],
				aux1_avg = this.aux1_avg[index],
				aux2_min = this.aux2_min[index],
				aux2_max = this.aux2_max[index],
				aux2_avg = this.aux2_avg[index],
				current_rms_n_min = this.current_rms_n_min[index],
				current_rms_n_max = this.current_rms_n_max[index],
				current_rms_n_avg = this.current_rms_n_avg[index],
				voltage_symm_comp_negative = this.voltage_symm_comp_negative[index],
				voltage_symm_comp_positive = this.voltage_symm_comp_positive[index],
				voltage_symm_comp_zero = this.voltage_symm_comp_zero[index],
				voltage_effective = this.voltage_effective[index],
				current_effective = this.current_effective[index],
				voltage_fund_an = this.voltage_fund_an[index],
				voltage_fund_bn = this.voltage_fund_bn[index],
				voltage_fund_cn = this.voltage_fund_cn[index],
				voltage_fund_ab = this.voltage_fund_ab[index],
				voltage_fund_bc = this.voltage_fund_bc[index],
				voltage_fund_ca = this.voltage_fund_ca[index],
				current_fund_a = this.current_fund_a[index],
				current_fund_b = this.current_fund_b[index],
				current_fund_c = this.current_fund_c[index],
				voltage_fund_effective = this.voltage_fund_effective[index],
				current_fund_effective = this.current_fund_effective[index],
				current_symm_comp_negative = this.current_symm_comp_negative[index],
				current_symm_comp_positive = this.current_symm_comp_positive[index],
				current_symm_comp_zero = this.current_symm_comp_zero[index],
				status_flagging = this.status_flagging[index],
				flicker_pst_a = this.flicker_pst_a[index],
				flicker_pst_b = this.flicker_pst_b[index],
				flicker_pst_c = this.flicker_pst_c[index]
			};
		}
	}
}
// do not modify - Generated Columnizer class <<<<
