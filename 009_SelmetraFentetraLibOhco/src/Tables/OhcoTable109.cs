/*
 * Declares the fixed binary record for table 109 as a class whose public fields are laid out back
 * to back in declaration order with no padding, so the record can be moved between a byte buffer
 * and an object by the serializer it inherits. After a timestamp and a 32-bit status word come
 * 1112 single-precision floats: eight standalone fundamental values, then eight groups of 105
 * floats and eight groups of 33 floats, each group made of min, max and avg triples. Only the
 * order, types and count of the fields decide where every byte lands, and the Id property ties the
 * record to its table identifier.
 */
using System.Runtime.InteropServices;
using Selmetra.Fentetra.Lib.Ohco.Types;

// Defines data belonging to OHCO Table 109
// Session Supraharmonic PQ Data
namespace Selmetra.Fentetra.Lib.Ohco.Tables
{
	/// <summary>
	/// Sequential layout keeps the fields in the order written, and Pack = 1 removes every
	/// alignment gap, so each field starts at the byte right after the previous one. Without Pack =
	/// 1 the runtime could insert padding after timestamp_end if its size is not a multiple of
	/// four, shifting all 1113 fields after it. Inserting, removing, reordering or retyping any
	/// field moves the offset of everything after it, while renaming a field leaves the byte layout
	/// unchanged. Offsets in the comments below are counted from the first byte of status_flagging,
	/// written as S.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public class OhcoTable109 : DefaultTableSerializer, IOhcoTable
	{
		/// <summary>
		/// Occupies the first bytes of this class's fields, and its width comes from OhcoTimestamp,
		/// which is why later offsets are given relative to status_flagging rather than as absolute
		/// numbers. Because its type is a composite rather than a primitive, that type's own
		/// internal layout becomes part of this record's byte layout, so a change to OhcoTimestamp
		/// shifts every field declared here.
		/// </summary>
		public OhcoTimestamp timestamp_end;
		/// <summary>
		/// A 32-bit unsigned word at S+0 to S+3, stored and read as a whole; no meaning for
		/// individual bits is defined in this class, so interpreting them is left to the code that
		/// consumes the record. With Pack = 1 it begins immediately after timestamp_end whatever
		/// that type's size, and the fundamental values begin four bytes later at S+4.
		/// </summary>
		public uint status_flagging;

		/// <summary>
		/// The four voltage fundamentals sit at S+4, S+8, S+12 and S+16 in the suffix order a, b,
		/// c, n, one float each with no min, max or avg split, unlike every later group. The same
		/// suffix order a, b, c, n repeats for the current fundamentals and for each family of
		/// groups below, so code that walks these values by position meets the four suffixes in
		/// this order every time.
		/// </summary>
		public float voltage_fund_a;
		public float voltage_fund_b;
		public float voltage_fund_c;
		public float voltage_fund_n;
		/// <summary>
		/// The current fundamentals follow at S+20, S+24, S+28 and S+32, so the whole fundamental
		/// block spans 32 bytes and ends at S+35, leaving the first triple group to start at S+36.
		/// </summary>
		public float current_fund_a;
		public float current_fund_b;
		public float current_fund_c;
		public float current_fund_n;

		/// <summary>
		/// Begins the first of four voltage_low groups, one per suffix. Each group runs h0 through
		/// h34, that is 35 indices, each with min, max and avg in that order, giving 105 floats or
		/// 420 bytes. Within a group the field for index k and statistic s (min 0, max 1, avg 2)
		/// sits 12k + 4s bytes from the group start; for example h0_a_min is at S+36, h0_a_max at
		/// S+40 and h0_a_avg at S+44.
		/// </summary>
		public float voltage_low_supraharm_h0_a_min;
		public float voltage_low_supraharm_h0_a_max;
		/// <summary>
		/// Nothing in this class relates the three values of a triple: min, max and avg are stored
		/// exactly as given, with no check that min is at most avg or avg at most max, and any
		/// float bit pattern, including NaN or infinity, is accepted by these fields.
		/// </summary>
		public float voltage_low_supraharm_h0_a_avg;
		/// <summary>
		/// h1_a_min at S+48 shows the 12-byte stride per index: three 4-byte floats per triple with
		/// nothing between triples, since Pack = 1 leaves no gaps. Keeping each triple in min, max,
		/// avg order matters as much as keeping the indices in order, because swapping two lines
		/// inside a triple silently exchanges their values on every read and write.
		/// </summary>
		public float voltage_low_supraharm_h1_a_min;
		public float voltage_low_supraharm_h1_a_max;
		public float voltage_low_supraharm_h1_a_avg;
		public float voltage_low_supraharm_h2_a_min;
		public float voltage_low_supraharm_h2_a_max;
		public float voltage_low_supraharm_h2_a_avg;
		public float voltage_low_supraharm_h3_a_min;
		public float voltage_low_supraharm_h3_a_max;
		public float voltage_low_supraharm_h3_a_avg;
		public float voltage_low_supraharm_h4_a_min;
		public float voltage_low_supraharm_h4_a_max;
		public float voltage_low_supraharm_h4_a_avg;
		public float voltage_low_supraharm_h5_a_min;
		public float voltage_low_supraharm_h5_a_max;
		public float voltage_low_supraharm_h5_a_avg;
		public float voltage_low_supraharm_h6_a_min;
		public float voltage_low_supraharm_h6_a_max;
		public float voltage_low_supraharm_h6_a_avg;
		public float voltage_low_supraharm_h7_a_min;
		public float voltage_low_supraharm_h7_a_max;
		public float voltage_low_supraharm_h7_a_avg;
		public float voltage_low_supraharm_h8_a_min;
		public float voltage_low_supraharm_h8_a_max;
		public float voltage_low_supraharm_h8_a_avg;
		public float voltage_low_supraharm_h9_a_min;
		public float voltage_low_supraharm_h9_a_max;
		public float voltage_low_supraharm_h9_a_avg;
		/// <summary>
		/// Worked example of the formula: h10 gives 12 × 10 = 120, so h10_a_min is at S+36+120 =
		/// S+156, h10_a_max at S+160 and h10_a_avg at S+164. The voltage_high and current_high
		/// groups further down stop at exactly this index, h10, while every low group continues to
		/// h34.
		/// </summary>
		public float voltage_low_supraharm_h10_a_min;
		public float voltage_low_supraharm_h10_a_max;
		public float voltage_low_supraharm_h10_a_avg;
		public float voltage_low_supraharm_h11_a_min;
		public float voltage_low_supraharm_h11_a_max;
		public float voltage_low_supraharm_h11_a_avg;
		public float voltage_low_supraharm_h12_a_min;
		public float voltage_low_supraharm_h12_a_max;
		public float voltage_low_supraharm_h12_a_avg;
		public float voltage_low_supraharm_h13_a_min;
		public float voltage_low_supraharm_h13_a_max;
		public float voltage_low_supraharm_h13_a_avg;
		public float voltage_low_supraharm_h14_a_min;
		public float voltage_low_supraharm_h14_a_max;
		public float voltage_low_supraharm_h14_a_avg;
		public float voltage_low_supraharm_h15_a_min;
		public float voltage_low_supraharm_h15_a_max;
		public float voltage_low_supraharm_h15_a_avg;
		public float voltage_low_supraharm_h16_a_min;
		public float voltage_low_supraharm_h16_a_max;
		public float voltage_low_supraharm_h16_a_avg;
		public float voltage_low_supraharm_h17_a_min;
		public float voltage_low_supraharm_h17_a_max;
		public float voltage_low_supraharm_h17_a_avg;
		public float voltage_low_supraharm_h18_a_min;
		public float voltage_low_supraharm_h18_a_max;
		public float voltage_low_supraharm_h18_a_avg;
		public float voltage_low_supraharm_h19_a_min;
		public float voltage_low_supraharm_h19_a_max;
		public float voltage_low_supraharm_h19_a_avg;
		public float voltage_low_supraharm_h20_a_min;
		public float voltage_low_supraharm_h20_a_max;
		public float voltage_low_supraharm_h20_a_avg;
		public float voltage_low_supraharm_h21_a_min;
		public float voltage_low_supraharm_h21_a_max;
		public float voltage_low_supraharm_h21_a_avg;
		public float voltage_low_supraharm_h22_a_min;
		public float voltage_low_supraharm_h22_a_max;
		public float voltage_low_supraharm_h22_a_avg;
		public float voltage_low_supraharm_h23_a_min;
		public float voltage_low_supraharm_h23_a_max;
		public float voltage_low_supraharm_h23_a_avg;
		public float voltage_low_supraharm_h24_a_min;
		public float voltage_low_supraharm_h24_a_max;
		public float voltage_low_supraharm_h24_a_avg;
		/// <summary>
		/// Counting starts at h0, so each group has one more index than its highest number: h34
		/// gives 35 triples here and h10 gives 11 in the high groups. h25_a_min lands at S+36 + 12
		/// × 25 = S+336.
		/// </summary>
		public float voltage_low_supraharm_h25_a_min;
		public float voltage_low_supraharm_h25_a_max;
		public float voltage_low_supraharm_h25_a_avg;
		public float voltage_low_supraharm_h26_a_min;
		public float voltage_low_supraharm_h26_a_max;
		public float voltage_low_supraharm_h26_a_avg;
		public float voltage_low_supraharm_h27_a_min;
		public float voltage_low_supraharm_h27_a_max;
		public float voltage_low_supraharm_h27_a_avg;
		public float voltage_low_supraharm_h28_a_min;
		public float voltage_low_supraharm_h28_a_max;
		public float voltage_low_supraharm_h28_a_avg;
		public float voltage_low_supraharm_h29_a_min;
		public float voltage_low_supraharm_h29_a_max;
		public float voltage_low_supraharm_h29_a_avg;
		public float voltage_low_supraharm_h30_a_min;
		public float voltage_low_supraharm_h30_a_max;
		public float voltage_low_supraharm_h30_a_avg;
		public float voltage_low_supraharm_h31_a_min;
		public float voltage_low_supraharm_h31_a_max;
		public float voltage_low_supraharm_h31_a_avg;
		public float voltage_low_supraharm_h32_a_min;
		public float voltage_low_supraharm_h32_a_max;
		public float voltage_low_supraharm_h32_a_avg;
		public float voltage_low_supraharm_h33_a_min;
		public float voltage_low_supraharm_h33_a_max;
		public float voltage_low_supraharm_h33_a_avg;
		public float voltage_low_supraharm_h34_a_min;
		public float voltage_low_supraharm_h34_a_max;
		/// <summary>
		/// h34 is the last index of the group: 12 × 34 + 8 = 416, so h34_a_avg occupies bytes 416
		/// to 419 of the group, which is S+452 to S+455, and the group ends exactly 420 bytes after
		/// S+36. The next group therefore starts at S+456.
		/// </summary>
		public float voltage_low_supraharm_h34_a_avg;

		/// <summary>
		/// The b group repeats the a group's 105-field pattern and starts at S+456. Each
		/// voltage_low group start is S+36+420p, where p is 0, 1, 2 or 3 for a, b, c or n; here p =
		/// 1 gives 456, and h34_b_avg sits at S+456+416 = S+872.
		/// </summary>
		public float voltage_low_supraharm_h0_b_min;
		public float voltage_low_supraharm_h0_b_max;
		public float voltage_low_supraharm_h0_b_avg;
		public float voltage_low_supraharm_h1_b_min;
		public float voltage_low_supraharm_h1_b_max;
		public float voltage_low_supraharm_h1_b_avg;
		public float voltage_low_supraharm_h2_b_min;
		public float voltage_low_supraharm_h2_b_max;
		public float voltage_low_supraharm_h2_b_avg;
		public float voltage_low_supraharm_h3_b_min;
		public float voltage_low_supraharm_h3_b_max;
		public float voltage_low_supraharm_h3_b_avg;
		public float voltage_low_supraharm_h4_b_min;
		public float voltage_low_supraharm_h4_b_max;
		public float voltage_low_supraharm_h4_b_avg;
		public float voltage_low_supraharm_h5_b_min;
		public float voltage_low_supraharm_h5_b_max;
		public float voltage_low_supraharm_h5_b_avg;
		public float voltage_low_supraharm_h6_b_min;
		public float voltage_low_supraharm_h6_b_max;
		public float voltage_low_supraharm_h6_b_avg;
		public float voltage_low_supraharm_h7_b_min;
		public float voltage_low_supraharm_h7_b_max;
		public float voltage_low_supraharm_h7_b_avg;
		public float voltage_low_supraharm_h8_b_min;
		public float voltage_low_supraharm_h8_b_max;
		public float voltage_low_supraharm_h8_b_avg;
		public float voltage_low_supraharm_h9_b_min;
		public float voltage_low_supraharm_h9_b_max;
		public float voltage_low_supraharm_h9_b_avg;
		public float voltage_low_supraharm_h10_b_min;
		public float voltage_low_supraharm_h10_b_max;
		public float voltage_low_supraharm_h10_b_avg;
		public float voltage_low_supraharm_h11_b_min;
		public float voltage_low_supraharm_h11_b_max;
		public float voltage_low_supraharm_h11_b_avg;
		public float voltage_low_supraharm_h12_b_min;
		public float voltage_low_supraharm_h12_b_max;
		public float voltage_low_supraharm_h12_b_avg;
		public float voltage_low_supraharm_h13_b_min;
		public float voltage_low_supraharm_h13_b_max;
		/// <summary>
		/// h13_b_avg is at S+456 + 12 × 13 + 8 = S+620. A copied line left with an existing name
		/// fails to compile as a duplicate field, but a copied line renamed to an unused index
		/// compiles and silently adds four bytes, shifting everything after it.
		/// </summary>
		public float voltage_low_supraharm_h13_b_avg;
		public float voltage_low_supraharm_h14_b_min;
		public float voltage_low_supraharm_h14_b_max;
		public float voltage_low_supraharm_h14_b_avg;
		public float voltage_low_supraharm_h15_b_min;
		public float voltage_low_supraharm_h15_b_max;
		public float voltage_low_supraharm_h15_b_avg;
		public float voltage_low_supraharm_h16_b_min;
		public float voltage_low_supraharm_h16_b_max;
		public float voltage_low_supraharm_h16_b_avg;
		public float voltage_low_supraharm_h17_b_min;
		public float voltage_low_supraharm_h17_b_max;
		public float voltage_low_supraharm_h17_b_avg;
		public float voltage_low_supraharm_h18_b_min;
		public float voltage_low_supraharm_h18_b_max;
		public float voltage_low_supraharm_h18_b_avg;
		public float voltage_low_supraharm_h19_b_min;
		public float voltage_low_supraharm_h19_b_max;
		public float voltage_low_supraharm_h19_b_avg;
		public float voltage_low_supraharm_h20_b_min;
		public float voltage_low_supraharm_h20_b_max;
		public float voltage_low_supraharm_h20_b_avg;
		public float voltage_low_supraharm_h21_b_min;
		public float voltage_low_supraharm_h21_b_max;
		public float voltage_low_supraharm_h21_b_avg;
		public float voltage_low_supraharm_h22_b_min;
		public float voltage_low_supraharm_h22_b_max;
		public float voltage_low_supraharm_h22_b_avg;
		public float voltage_low_supraharm_h23_b_min;
		public float voltage_low_supraharm_h23_b_max;
		public float voltage_low_supraharm_h23_b_avg;
		public float voltage_low_supraharm_h24_b_min;
		public float voltage_low_supraharm_h24_b_max;
		public float voltage_low_supraharm_h24_b_avg;
		public float voltage_low_supraharm_h25_b_min;
		public float voltage_low_supraharm_h25_b_max;
		public float voltage_low_supraharm_h25_b_avg;
		public float voltage_low_supraharm_h26_b_min;
		public float voltage_low_supraharm_h26_b_max;
		public float voltage_low_supraharm_h26_b_avg;
		public float voltage_low_supraharm_h27_b_min;
		public float voltage_low_supraharm_h27_b_max;
		public float voltage_low_supraharm_h27_b_avg;
		public float voltage_low_supraharm_h28_b_min;
		public float voltage_low_supraharm_h28_b_max;
		public float voltage_low_supraharm_h28_b_avg;
		public float voltage_low_supraharm_h29_b_min;
		public float voltage_low_supraharm_h29_b_max;
		public float voltage_low_supraharm_h29_b_avg;
		public float voltage_low_supraharm_h30_b_min;
		public float voltage_low_supraharm_h30_b_max;
		public float voltage_low_supraharm_h30_b_avg;
		public float voltage_low_supraharm_h31_b_min;
		public float voltage_low_supraharm_h31_b_max;
		public float voltage_low_supraharm_h31_b_avg;
		public float voltage_low_supraharm_h32_b_min;
		public float voltage_low_supraharm_h32_b_max;
		public float voltage_low_supraharm_h32_b_avg;
		public float voltage_low_supraharm_h33_b_min;
		public float voltage_low_supraharm_h33_b_max;
		public float voltage_low_supraharm_h33_b_avg;
		public float voltage_low_supraharm_h34_b_min;
		public float voltage_low_supraharm_h34_b_max;
		public float voltage_low_supraharm_h34_b_avg;

		/// <summary>
		/// The c group, p = 2, starts at S+36+420 × 2 = S+876 and ends at S+1295. As a mid-group
		/// example, h17_c_max is at S+876 + 12 × 17 + 4 = S+1084.
		/// </summary>
		public float voltage_low_supraharm_h0_c_min;
		public float voltage_low_supraharm_h0_c_max;
		public float voltage_low_supraharm_h0_c_avg;
		public float voltage_low_supraharm_h1_c_min;
		public float voltage_low_supraharm_h1_c_max;
		public float voltage_low_supraharm_h1_c_avg;
		public float voltage_low_supraharm_h2_c_min;
		public float voltage_low_supraharm_h2_c_max;
		public float voltage_low_supraharm_h2_c_avg;
		public float voltage_low_supraharm_h3_c_min;
		public float voltage_low_supraharm_h3_c_max;
		public float voltage_low_supraharm_h3_c_avg;
		public float voltage_low_supraharm_h4_c_min;
		public float voltage_low_supraharm_h4_c_max;
		public float voltage_low_supraharm_h4_c_avg;
		public float voltage_low_supraharm_h5_c_min;
		public float voltage_low_supraharm_h5_c_max;
		public float voltage_low_supraharm_h5_c_avg;
		public float voltage_low_supraharm_h6_c_min;
		public float voltage_low_supraharm_h6_c_max;
		public float voltage_low_supraharm_h6_c_avg;
		public float voltage_low_supraharm_h7_c_min;
		public float voltage_low_supraharm_h7_c_max;
		public float voltage_low_supraharm_h7_c_avg;
		public float voltage_low_supraharm_h8_c_min;
		public float voltage_low_supraharm_h8_c_max;
		public float voltage_low_supraharm_h8_c_avg;
		public float voltage_low_supraharm_h9_c_min;
		public float voltage_low_supraharm_h9_c_max;
		public float voltage_low_supraharm_h9_c_avg;
		public float voltage_low_supraharm_h10_c_min;
		public float voltage_low_supraharm_h10_c_max;
		public float voltage_low_supraharm_h10_c_avg;
		public float voltage_low_supraharm_h11_c_min;
		public float voltage_low_supraharm_h11_c_max;
		public float voltage_low_supraharm_h11_c_avg;
		public float voltage_low_supraharm_h12_c_min;
		public float voltage_low_supraharm_h12_c_max;
		public float voltage_low_supraharm_h12_c_avg;
		public float voltage_low_supraharm_h13_c_min;
		public float voltage_low_supraharm_h13_c_max;
		public float voltage_low_supraharm_h13_c_avg;
		public float voltage_low_supraharm_h14_c_min;
		public float voltage_low_supraharm_h14_c_max;
		public float voltage_low_supraharm_h14_c_avg;
		public float voltage_low_supraharm_h15_c_min;
		public float voltage_low_supraharm_h15_c_max;
		public float voltage_low_supraharm_h15_c_avg;
		public float voltage_low_supraharm_h16_c_min;
		public float voltage_low_supraharm_h16_c_max;
		public float voltage_low_supraharm_h16_c_avg;
		public float voltage_low_supraharm_h17_c_min;
		public float voltage_low_supraharm_h17_c_max;
		public float voltage_low_supraharm_h17_c_avg;
		public float voltage_low_supraharm_h18_c_min;
		public float voltage_low_supraharm_h18_c_max;
		public float voltage_low_supraharm_h18_c_avg;
		public float voltage_low_supraharm_h19_c_min;
		public float voltage_low_supraharm_h19_c_max;
		public float voltage_low_supraharm_h19_c_avg;
		public float voltage_low_supraharm_h20_c_min;
		public float voltage_low_supraharm_h20_c_max;
		public float voltage_low_supraharm_h20_c_avg;
		public float voltage_low_supraharm_h21_c_min;
		public float voltage_low_supraharm_h21_c_max;
		public float voltage_low_supraharm_h21_c_avg;
		/// <summary>
		/// h22_c_min is at S+876 + 12 × 22 = S+1140; its max and avg follow at S+1144 and S+1148.
		/// </summary>
		public float voltage_low_supraharm_h22_c_min;
		public float voltage_low_supraharm_h22_c_max;
		public float voltage_low_supraharm_h22_c_avg;
		public float voltage_low_supraharm_h23_c_min;
		public float voltage_low_supraharm_h23_c_max;
		public float voltage_low_supraharm_h23_c_avg;
		public float voltage_low_supraharm_h24_c_min;
		public float voltage_low_supraharm_h24_c_max;
		public float voltage_low_supraharm_h24_c_avg;
		public float voltage_low_supraharm_h25_c_min;
		public float voltage_low_supraharm_h25_c_max;
		public float voltage_low_supraharm_h25_c_avg;
		public float voltage_low_supraharm_h26_c_min;
		public float voltage_low_supraharm_h26_c_max;
		public float voltage_low_supraharm_h26_c_avg;
		public float voltage_low_supraharm_h27_c_min;
		public float voltage_low_supraharm_h27_c_max;
		public float voltage_low_supraharm_h27_c_avg;
		public float voltage_low_supraharm_h28_c_min;
		public float voltage_low_supraharm_h28_c_max;
		public float voltage_low_supraharm_h28_c_avg;
		public float voltage_low_supraharm_h29_c_min;
		public float voltage_low_supraharm_h29_c_max;
		public float voltage_low_supraharm_h29_c_avg;
		public float voltage_low_supraharm_h30_c_min;
		public float voltage_low_supraharm_h30_c_max;
		public float voltage_low_supraharm_h30_c_avg;
		public float voltage_low_supraharm_h31_c_min;
		public float voltage_low_supraharm_h31_c_max;
		public float voltage_low_supraharm_h31_c_avg;
		public float voltage_low_supraharm_h32_c_min;
		public float voltage_low_supraharm_h32_c_max;
		public float voltage_low_supraharm_h32_c_avg;
		public float voltage_low_supraharm_h33_c_min;
		public float voltage_low_supraharm_h33_c_max;
		public float voltage_low_supraharm_h33_c_avg;
		public float voltage_low_supraharm_h34_c_min;
		public float voltage_low_supraharm_h34_c_max;
		public float voltage_low_supraharm_h34_c_avg;

		/// <summary>
		/// The n group, p = 3, starts at S+1296 and is the last voltage_low group, ending at
		/// S+1715. Together the four voltage_low groups hold 420 floats, 1680 bytes, spanning S+36
		/// to S+1715.
		/// </summary>
		public float voltage_low_supraharm_h0_n_min;
		public float voltage_low_supraharm_h0_n_max;
		public float voltage_low_supraharm_h0_n_avg;
		public float voltage_low_supraharm_h1_n_min;
		public float voltage_low_supraharm_h1_n_max;
		public float voltage_low_supraharm_h1_n_avg;
		public float voltage_low_supraharm_h2_n_min;
		public float voltage_low_supraharm_h2_n_max;
		public float voltage_low_supraharm_h2_n_avg;
		public float voltage_low_supraharm_h3_n_min;
		public float voltage_low_supraharm_h3_n_max;
		public float voltage_low_supraharm_h3_n_avg;
		public float voltage_low_supraharm_h4_n_min;
		public float voltage_low_supraharm_h4_n_max;
		public float voltage_low_supraharm_h4_n_avg;
		public float voltage_low_supraharm_h5_n_min;
		public float voltage_low_supraharm_h5_n_max;
		public float voltage_low_supraharm_h5_n_avg;
		public float voltage_low_supraharm_h6_n_min;
		public float voltage_low_supraharm_h6_n_max;
		public float voltage_low_supraharm_h6_n_avg;
		public float voltage_low_supraharm_h7_n_min;
		public float voltage_low_supraharm_h7_n_max;
		public float voltage_low_supraharm_h7_n_avg;
		public float voltage_low_supraharm_h8_n_min;
		public float voltage_low_supraharm_h8_n_max;
		public float voltage_low_supraharm_h8_n_avg;
		public float voltage_low_supraharm_h9_n_min;
		public float voltage_low_supraharm_h9_n_max;
		public float voltage_low_supraharm_h9_n_avg;
		public float voltage_low_supraharm_h10_n_min;
		public float voltage_low_supraharm_h10_n_max;
		public float voltage_low_supraharm_h10_n_avg;
		public float voltage_low_supraharm_h11_n_min;
		public float voltage_low_supraharm_h11_n_max;
		public float voltage_low_supraharm_h11_n_avg;
		public float voltage_low_supraharm_h12_n_min;
		public float voltage_low_supraharm_h12_n_max;
		public float voltage_low_supraharm_h12_n_avg;
		public float voltage_low_supraharm_h13_n_min;
		public float voltage_low_supraharm_h13_n_max;
		public float voltage_low_supraharm_h13_n_avg;
		public float voltage_low_supraharm_h14_n_min;
		public float voltage_low_supraharm_h14_n_max;
		public float voltage_low_supraharm_h14_n_avg;
		public float voltage_low_supraharm_h15_n_min;
		public float voltage_low_supraharm_h15_n_max;
		public float voltage_low_supraharm_h15_n_avg;
		public float voltage_low_supraharm_h16_n_min;
		public float voltage_low_supraharm_h16_n_max;
		public float voltage_low_supraharm_h16_n_avg;
		public float voltage_low_supraharm_h17_n_min;
		public float voltage_low_supraharm_h17_n_max;
		public float voltage_low_supraharm_h17_n_avg;
		public float voltage_low_supraharm_h18_n_min;
		public float voltage_low_supraharm_h18_n_max;
		public float voltage_low_supraharm_h18_n_avg;
		public float voltage_low_supraharm_h19_n_min;
		/// <summary>
		/// h19_n_max is at S+1296 + 12 × 19 + 4 = S+1528.
		/// </summary>
		public float voltage_low_supraharm_h19_n_max;
		public float voltage_low_supraharm_h19_n_avg;
		public float voltage_low_supraharm_h20_n_min;
		public float voltage_low_supraharm_h20_n_max;
		public float voltage_low_supraharm_h20_n_avg;
		public float voltage_low_supraharm_h21_n_min;
		public float voltage_low_supraharm_h21_n_max;
		public float voltage_low_supraharm_h21_n_avg;
		public float voltage_low_supraharm_h22_n_min;
		public float voltage_low_supraharm_h22_n_max;
		public float voltage_low_supraharm_h22_n_avg;
		public float voltage_low_supraharm_h23_n_min;
		public float voltage_low_supraharm_h23_n_max;
		public float voltage_low_supraharm_h23_n_avg;
		public float voltage_low_supraharm_h24_n_min;
		public float voltage_low_supraharm_h24_n_max;
		public float voltage_low_supraharm_h24_n_avg;
		public float voltage_low_supraharm_h25_n_min;
		public float voltage_low_supraharm_h25_n_max;
		public float voltage_low_supraharm_h25_n_avg;
		public float voltage_low_supraharm_h26_n_min;
		public float voltage_low_supraharm_h26_n_max;
		public float voltage_low_supraharm_h26_n_avg;
		public float voltage_low_supraharm_h27_n_min;
		public float voltage_low_supraharm_h27_n_max;
		public float voltage_low_supraharm_h27_n_avg;
		public float voltage_low_supraharm_h28_n_min;
		public float voltage_low_supraharm_h28_n_max;
		public float voltage_low_supraharm_h28_n_avg;
		public float voltage_low_supraharm_h29_n_min;
		public float voltage_low_supraharm_h29_n_max;
		public float voltage_low_supraharm_h29_n_avg;
		public float voltage_low_supraharm_h30_n_min;
		public float voltage_low_supraharm_h30_n_max;
		public float voltage_low_supraharm_h30_n_avg;
		public float voltage_low_supraharm_h31_n_min;
		public float voltage_low_supraharm_h31_n_max;
		public float voltage_low_supraharm_h31_n_avg;
		public float voltage_low_supraharm_h32_n_min;
		public float voltage_low_supraharm_h32_n_max;
		public float voltage_low_supraharm_h32_n_avg;
		public float voltage_low_supraharm_h33_n_min;
		public float voltage_low_supraharm_h33_n_max;
		public float voltage_low_supraharm_h33_n_avg;
		public float voltage_low_supraharm_h34_n_min;
		public float voltage_low_supraharm_h34_n_max;
		/// <summary>
		/// h34_n_avg, at S+1296+416 = S+1712, is the last voltage_low field; the current_low family
		/// begins at the very next byte, S+1716, with no separator or count field between families,
		/// so the only way to find a family boundary is to count the fields before it.
		/// </summary>
		public float voltage_low_supraharm_h34_n_avg;

		/// <summary>
		/// The current_low family mirrors voltage_low exactly: four groups of 35 indices, h0 to
		/// h34, with min, max, avg triples, in suffix order a, b, c, n. Its groups start at
		/// S+1716+420p, and any field lies at that start plus 12k + 4s as before. For example
		/// current_low_supraharm_h5_a_avg is at S+1716 + 60 + 8 = S+1784.
		/// </summary>
		public float current_low_supraharm_h0_a_min;
		public float current_low_supraharm_h0_a_max;
		public float current_low_supraharm_h0_a_avg;
		public float current_low_supraharm_h1_a_min;
		public float current_low_supraharm_h1_a_max;
		public float current_low_supraharm_h1_a_avg;
		public float current_low_supraharm_h2_a_min;
		public float current_low_supraharm_h2_a_max;
		public float current_low_supraharm_h2_a_avg;
		public float current_low_supraharm_h3_a_min;
		public float current_low_supraharm_h3_a_max;
		public float current_low_supraharm_h3_a_avg;
		public float current_low_supraharm_h4_a_min;
		public float current_low_supraharm_h4_a_max;
		public float current_low_supraharm_h4_a_avg;
		public float current_low_supraharm_h5_a_min;
		public float current_low_supraharm_h5_a_max;
		public float current_low_supraharm_h5_a_avg;
		public float current_low_supraharm_h6_a_min;
		public float current_low_supraharm_h6_a_max;
		public float current_low_supraharm_h6_a_avg;
		public float current_low_supraharm_h7_a_min;
		public float current_low_supraharm_h7_a_max;
		public float current_low_supraharm_h7_a_avg;
		public float current_low_supraharm_h8_a_min;
		public float current_low_supraharm_h8_a_max;
		public float current_low_supraharm_h8_a_avg;
		public float current_low_supraharm_h9_a_min;
		public float current_low_supraharm_h9_a_max;
		public float current_low_supraharm_h9_a_avg;
		public float current_low_supraharm_h10_a_min;
		public float current_low_supraharm_h10_a_max;
		public float current_low_supraharm_h10_a_avg;
		public float current_low_supraharm_h11_a_min;
		public float current_low_supraharm_h11_a_max;
		public float current_low_supraharm_h11_a_avg;
		public float current_low_supraharm_h12_a_min;
		public float current_low_supraharm_h12_a_max;
		public float current_low_supraharm_h12_a_avg;
		public float current_low_supraharm_h13_a_min;
		public float current_low_supraharm_h13_a_max;
		public float current_low_supraharm_h13_a_avg;
		public float current_low_supraharm_h14_a_min;
		public float current_low_supraharm_h14_a_max;
		public float current_low_supraharm_h14_a_avg;
		public float current_low_supraharm_h15_a_min;
		public float current_low_supraharm_h15_a_max;
		public float current_low_supraharm_h15_a_avg;
		public float current_low_supraharm_h16_a_min;
		public float current_low_supraharm_h16_a_max;
		public float current_low_supraharm_h16_a_avg;
		public float current_low_supraharm_h17_a_min;
		public float current_low_supraharm_h17_a_max;
		public float current_low_supraharm_h17_a_avg;
		public float current_low_supraharm_h18_a_min;
		public float current_low_supraharm_h18_a_max;
		public float current_low_supraharm_h18_a_avg;
		public float current_low_supraharm_h19_a_min;
		public float current_low_supraharm_h19_a_max;
		public float current_low_supraharm_h19_a_avg;
		public float current_low_supraharm_h20_a_min;
		public float current_low_supraharm_h20_a_max;
		public float current_low_supraharm_h20_a_avg;
		public float current_low_supraharm_h21_a_min;
		public float current_low_supraharm_h21_a_max;
		public float current_low_supraharm_h21_a_avg;
		public float current_low_supraharm_h22_a_min;
		public float current_low_supraharm_h22_a_max;
		public float current_low_supraharm_h22_a_avg;
		public float current_low_supraharm_h23_a_min;
		public float current_low_supraharm_h23_a_max;
		public float current_low_supraharm_h23_a_avg;
		public float current_low_supraharm_h24_a_min;
		public float current_low_supraharm_h24_a_max;
		public float current_low_supraharm_h24_a_avg;
		public float current_low_supraharm_h25_a_min;
		public float current_low_supraharm_h25_a_max;
		public float current_low_supraharm_h25_a_avg;
		public float current_low_supraharm_h26_a_min;
		public float current_low_supraharm_h26_a_max;
		public float current_low_supraharm_h26_a_avg;
		public float current_low_supraharm_h27_a_min;
		public float current_low_supraharm_h27_a_max;
		public float current_low_supraharm_h27_a_avg;
		public float current_low_supraharm_h28_a_min;
		public float current_low_supraharm_h28_a_max;
		public float current_low_supraharm_h28_a_avg;
		public float current_low_supraharm_h29_a_min;
		public float current_low_supraharm_h29_a_max;
		public float current_low_supraharm_h29_a_avg;
		public float current_low_supraharm_h30_a_min;
		public float current_low_supraharm_h30_a_max;
		public float current_low_supraharm_h30_a_avg;
		public float current_low_supraharm_h31_a_min;
		public float current_low_supraharm_h31_a_max;
		public float current_low_supraharm_h31_a_avg;
		public float current_low_supraharm_h32_a_min;
		public float current_low_supraharm_h32_a_max;
		public float current_low_supraharm_h32_a_avg;
		public float current_low_supraharm_h33_a_min;
		public float current_low_supraharm_h33_a_max;
		public float current_low_supraharm_h33_a_avg;
		public float current_low_supraharm_h34_a_min;
		public float current_low_supraharm_h34_a_max;
		public float current_low_supraharm_h34_a_avg;

		/// <summary>
		/// The b group starts at S+1716+420 = S+2136 and ends at S+2555. Because the voltage and
		/// current low families have identical shapes, matching fields are always 1680 bytes apart;
		/// for example h20_b_min is at S+456+240 = S+696 in voltage_low and at S+2136+240 = S+2376
		/// here.
		/// </summary>
		public float current_low_supraharm_h0_b_min;
		public float current_low_supraharm_h0_b_max;
		public float current_low_supraharm_h0_b_avg;
		public float current_low_supraharm_h1_b_min;
		public float current_low_supraharm_h1_b_max;
		public float current_low_supraharm_h1_b_avg;
		public float current_low_supraharm_h2_b_min;
		public float current_low_supraharm_h2_b_max;
		public float current_low_supraharm_h2_b_avg;
		public float current_low_supraharm_h3_b_min;
		public float current_low_supraharm_h3_b_max;
		public float current_low_supraharm_h3_b_avg;
		public float current_low_supraharm_h4_b_min;
		public float current_low_supraharm_h4_b_max;
		public float current_low_supraharm_h4_b_avg;
		public float current_low_supraharm_h5_b_min;
		public float current_low_supraharm_h5_b_max;
		public float current_low_supraharm_h5_b_avg;
		public float current_low_supraharm_h6_b_min;
		public float current_low_supraharm_h6_b_max;
		public float current_low_supraharm_h6_b_avg;
		public float current_low_supraharm_h7_b_min;
		public float current_low_supraharm_h7_b_max;
		public float current_low_supraharm_h7_b_avg;
		public float current_low_supraharm_h8_b_min;
		public float current_low_supraharm_h8_b_max;
		public float current_low_supraharm_h8_b_avg;
		public float current_low_supraharm_h9_b_min;
		public float current_low_supraharm_h9_b_max;
		public float current_low_supraharm_h9_b_avg;
		public float current_low_supraharm_h10_b_min;
		public float current_low_supraharm_h10_b_max;
		public float current_low_supraharm_h10_b_avg;
		public float current_low_supraharm_h11_b_min;
		public float current_low_supraharm_h11_b_max;
		public float current_low_supraharm_h11_b_avg;
		public float current_low_supraharm_h12_b_min;
		public float current_low_supraharm_h12_b_max;
		public float current_low_supraharm_h12_b_avg;
		public float current_low_supraharm_h13_b_min;
		public float current_low_supraharm_h13_b_max;
		public float current_low_supraharm_h13_b_avg;
		public float current_low_supraharm_h14_b_min;
		public float current_low_supraharm_h14_b_max;
		public float current_low_supraharm_h14_b_avg;
		public float current_low_supraharm_h15_b_min;
		/// <summary>
		/// h15_b_max is at S+2136 + 12 × 15 + 4 = S+2320.
		/// </summary>
		public float current_low_supraharm_h15_b_max;
		public float current_low_supraharm_h15_b_avg;
		public float current_low_supraharm_h16_b_min;
		public float current_low_supraharm_h16_b_max;
		public float current_low_supraharm_h16_b_avg;
		public float current_low_supraharm_h17_b_min;
		public float current_low_supraharm_h17_b_max;
		public float current_low_supraharm_h17_b_avg;
		public float current_low_supraharm_h18_b_min;
		public float current_low_supraharm_h18_b_max;
		public float current_low_supraharm_h18_b_avg;
		public float current_low_supraharm_h19_b_min;
		public float current_low_supraharm_h19_b_max;
		public float current_low_supraharm_h19_b_avg;
		public float current_low_supraharm_h20_b_min;
		public float current_low_supraharm_h20_b_max;
		public float current_low_supraharm_h20_b_avg;
		public float current_low_supraharm_h21_b_min;
		public float current_low_supraharm_h21_b_max;
		public float current_low_supraharm_h21_b_avg;
		public float current_low_supraharm_h22_b_min;
		public float current_low_supraharm_h22_b_max;
		public float current_low_supraharm_h22_b_avg;
		public float current_low_supraharm_h23_b_min;
		public float current_low_supraharm_h23_b_max;
		public float current_low_supraharm_h23_b_avg;
		public float current_low_supraharm_h24_b_min;
		public float current_low_supraharm_h24_b_max;
		public float current_low_supraharm_h24_b_avg;
		public float current_low_supraharm_h25_b_min;
		public float current_low_supraharm_h25_b_max;
		public float current_low_supraharm_h25_b_avg;
		public float current_low_supraharm_h26_b_min;
		public float current_low_supraharm_h26_b_max;
		public float current_low_supraharm_h26_b_avg;
		public float current_low_supraharm_h27_b_min;
		public float current_low_supraharm_h27_b_max;
		public float current_low_supraharm_h27_b_avg;
		public float current_low_supraharm_h28_b_min;
		public float current_low_supraharm_h28_b_max;
		public float current_low_supraharm_h28_b_avg;
		public float current_low_supraharm_h29_b_min;
		public float current_low_supraharm_h29_b_max;
		public float current_low_supraharm_h29_b_avg;
		public float current_low_supraharm_h30_b_min;
		public float current_low_supraharm_h30_b_max;
		public float current_low_supraharm_h30_b_avg;
		public float current_low_supraharm_h31_b_min;
		public float current_low_supraharm_h31_b_max;
		public float current_low_supraharm_h31_b_avg;
		public float current_low_supraharm_h32_b_min;
		public float current_low_supraharm_h32_b_max;
		public float current_low_supraharm_h32_b_avg;
		public float current_low_supraharm_h33_b_min;
		public float current_low_supraharm_h33_b_max;
		public float current_low_supraharm_h33_b_avg;
		public float current_low_supraharm_h34_b_min;
		public float current_low_supraharm_h34_b_max;
		public float current_low_supraharm_h34_b_avg;

		/// <summary>
		/// The c group starts at S+2556 and ends at S+2975; its h34_c_avg sits at S+2556+416 =
		/// S+2972, the last four bytes of the group.
		/// </summary>
		public float current_low_supraharm_h0_c_min;
		public float current_low_supraharm_h0_c_max;
		public float current_low_supraharm_h0_c_avg;
		public float current_low_supraharm_h1_c_min;
		public float current_low_supraharm_h1_c_max;
		public float current_low_supraharm_h1_c_avg;
		public float current_low_supraharm_h2_c_min;
		public float current_low_supraharm_h2_c_max;
		public float current_low_supraharm_h2_c_avg;
		public float current_low_supraharm_h3_c_min;
		public float current_low_supraharm_h3_c_max;
		public float current_low_supraharm_h3_c_avg;
		public float current_low_supraharm_h4_c_min;
		public float current_low_supraharm_h4_c_max;
		public float current_low_supraharm_h4_c_avg;
		public float current_low_supraharm_h5_c_min;
		public float current_low_supraharm_h5_c_max;
		public float current_low_supraharm_h5_c_avg;
		public float current_low_supraharm_h6_c_min;
		public float current_low_supraharm_h6_c_max;
		public float current_low_supraharm_h6_c_avg;
		public float current_low_supraharm_h7_c_min;
		public float current_low_supraharm_h7_c_max;
		public float current_low_supraharm_h7_c_avg;
		public float current_low_supraharm_h8_c_min;
		public float current_low_supraharm_h8_c_max;
		public float current_low_supraharm_h8_c_avg;
		public float current_low_supraharm_h9_c_min;
		public float current_low_supraharm_h9_c_max;
		public float current_low_supraharm_h9_c_avg;
		public float current_low_supraharm_h10_c_min;
		public float current_low_supraharm_h10_c_max;
		public float current_low_supraharm_h10_c_avg;
		public float current_low_supraharm_h11_c_min;
		public float current_low_supraharm_h11_c_max;
		public float current_low_supraharm_h11_c_avg;
		public float current_low_supraharm_h12_c_min;
		public float current_low_supraharm_h12_c_max;
		public float current_low_supraharm_h12_c_avg;
		public float current_low_supraharm_h13_c_min;
		/// <summary>
		/// h13_c_max is at S+2556 + 12 × 13 + 4 = S+2716, with h13_c_min four bytes earlier at
		/// S+2712.
		/// </summary>
		public float current_low_supraharm_h13_c_max;
		public float current_low_supraharm_h13_c_avg;
		public float current_low_supraharm_h14_c_min;
		public float current_low_supraharm_h14_c_max;
		public float current_low_supraharm_h14_c_avg;
		public float current_low_supraharm_h15_c_min;
		public float current_low_supraharm_h15_c_max;
		public float current_low_supraharm_h15_c_avg;
		public float current_low_supraharm_h16_c_min;
		public float current_low_supraharm_h16_c_max;
		public float current_low_supraharm_h16_c_avg;
		public float current_low_supraharm_h17_c_min;
		public float current_low_supraharm_h17_c_max;
		public float current_low_supraharm_h17_c_avg;
		public float current_low_supraharm_h18_c_min;
		public float current_low_supraharm_h18_c_max;
		public float current_low_supraharm_h18_c_avg;
		public float current_low_supraharm_h19_c_min;
		public float current_low_supraharm_h19_c_max;
		public float current_low_supraharm_h19_c_avg;
		public float current_low_supraharm_h20_c_min;
		public float current_low_supraharm_h20_c_max;
		public float current_low_supraharm_h20_c_avg;
		public float current_low_supraharm_h21_c_min;
		public float current_low_supraharm_h21_c_max;
		public float current_low_supraharm_h21_c_avg;
		public float current_low_supraharm_h22_c_min;
		public float current_low_supraharm_h22_c_max;
		public float current_low_supraharm_h22_c_avg;
		public float current_low_supraharm_h23_c_min;
		public float current_low_supraharm_h23_c_max;
		public float current_low_supraharm_h23_c_avg;
		public float current_low_supraharm_h24_c_min;
		public float current_low_supraharm_h24_c_max;
		public float current_low_supraharm_h24_c_avg;
		public float current_low_supraharm_h25_c_min;
		public float current_low_supraharm_h25_c_max;
		public float current_low_supraharm_h25_c_avg;
		public float current_low_supraharm_h26_c_min;
		public float current_low_supraharm_h26_c_max;
		public float current_low_supraharm_h26_c_avg;
		public float current_low_supraharm_h27_c_min;
		public float current_low_supraharm_h27_c_max;
		public float current_low_supraharm_h27_c_avg;
		public float current_low_supraharm_h28_c_min;
		public float current_low_supraharm_h28_c_max;
		public float current_low_supraharm_h28_c_avg;
		public float current_low_supraharm_h29_c_min;
		public float current_low_supraharm_h29_c_max;
		public float current_low_supraharm_h29_c_avg;
		public float current_low_supraharm_h30_c_min;
		public float current_low_supraharm_h30_c_max;
		public float current_low_supraharm_h30_c_avg;
		public float current_low_supraharm_h31_c_min;
		public float current_low_supraharm_h31_c_max;
		public float current_low_supraharm_h31_c_avg;
		public float current_low_supraharm_h32_c_min;
		public float current_low_supraharm_h32_c_max;
		public float current_low_supraharm_h32_c_avg;
		public float current_low_supraharm_h33_c_min;
		public float current_low_supraharm_h33_c_max;
		public float current_low_supraharm_h33_c_avg;
		public float current_low_supraharm_h34_c_min;
		public float current_low_supraharm_h34_c_max;
		public float current_low_supraharm_h34_c_avg;

		/// <summary>
		/// The n group starts at S+2976 and ends at S+3395, closing the current_low family. Across
		/// both low families there are 8 groups × 105 = 840 floats, 3360 bytes, running from S+36
		/// to S+3395.
		/// </summary>
		public float current_low_supraharm_h0_n_min;
		public float current_low_supraharm_h0_n_max;
		public float current_low_supraharm_h0_n_avg;
		public float current_low_supraharm_h1_n_min;
		public float current_low_supraharm_h1_n_max;
		public float current_low_supraharm_h1_n_avg;
		public float current_low_supraharm_h2_n_min;
		public float current_low_supraharm_h2_n_max;
		public float current_low_supraharm_h2_n_avg;
		public float current_low_supraharm_h3_n_min;
		public float current_low_supraharm_h3_n_max;
		public float current_low_supraharm_h3_n_avg;
		public float current_low_supraharm_h4_n_min;
		public float current_low_supraharm_h4_n_max;
		public float current_low_supraharm_h4_n_avg;
		public float current_low_supraharm_h5_n_min;
		public float current_low_supraharm_h5_n_max;
		public float current_low_supraharm_h5_n_avg;
		public float current_low_supraharm_h6_n_min;
		public float current_low_supraharm_h6_n_max;
		public float current_low_supraharm_h6_n_avg;
		public float current_low_supraharm_h7_n_min;
		public float current_low_supraharm_h7_n_max;
		public float current_low_supraharm_h7_n_avg;
		public float current_low_supraharm_h8_n_min;
		public float current_low_supraharm_h8_n_max;
		public float current_low_supraharm_h8_n_avg;
		public float current_low_supraharm_h9_n_min;
		public float current_low_supraharm_h9_n_max;
		public float current_low_supraharm_h9_n_avg;
		public float current_low_supraharm_h10_n_min;
		public float current_low_supraharm_h10_n_max;
		public float current_low_supraharm_h10_n_avg;
		public float current_low_supraharm_h11_n_min;
		public float current_low_supraharm_h11_n_max;
		public float current_low_supraharm_h11_n_avg;
		public float current_low_supraharm_h12_n_min;
		public float current_low_supraharm_h12_n_max;
		public float current_low_supraharm_h12_n_avg;
		public float current_low_supraharm_h13_n_min;
		public float current_low_supraharm_h13_n_max;
		public float current_low_supraharm_h13_n_avg;
		public float current_low_supraharm_h14_n_min;
		public float current_low_supraharm_h14_n_max;
		public float current_low_supraharm_h14_n_avg;
		public float current_low_supraharm_h15_n_min;
		public float current_low_supraharm_h15_n_max;
		public float current_low_supraharm_h15_n_avg;
		public float current_low_supraharm_h16_n_min;
		public float current_low_supraharm_h16_n_max;
		public float current_low_supraharm_h16_n_avg;
		public float current_low_supraharm_h17_n_min;
		public float current_low_supraharm_h17_n_max;
		public float current_low_supraharm_h17_n_avg;
		/// <summary>
		/// h18_n_min is at S+2976 + 12 × 18 = S+3192.
		/// </summary>
		public float current_low_supraharm_h18_n_min;
		public float current_low_supraharm_h18_n_max;
		public float current_low_supraharm_h18_n_avg;
		public float current_low_supraharm_h19_n_min;
		public float current_low_supraharm_h19_n_max;
		public float current_low_supraharm_h19_n_avg;
		public float current_low_supraharm_h20_n_min;
		public float current_low_supraharm_h20_n_max;
		public float current_low_supraharm_h20_n_avg;
		public float current_low_supraharm_h21_n_min;
		public float current_low_supraharm_h21_n_max;
		public float current_low_supraharm_h21_n_avg;
		public float current_low_supraharm_h22_n_min;
		public float current_low_supraharm_h22_n_max;
		public float current_low_supraharm_h22_n_avg;
		public float current_low_supraharm_h23_n_min;
		public float current_low_supraharm_h23_n_max;
		public float current_low_supraharm_h23_n_avg;
		public float current_low_supraharm_h24_n_min;
		public float current_low_supraharm_h24_n_max;
		public float current_low_supraharm_h24_n_avg;
		public float current_low_supraharm_h25_n_min;
		public float current_low_supraharm_h25_n_max;
		public float current_low_supraharm_h25_n_avg;
		public float current_low_supraharm_h26_n_min;
		public float current_low_supraharm_h26_n_max;
		public float current_low_supraharm_h26_n_avg;
		public float current_low_supraharm_h27_n_min;
		public float current_low_supraharm_h27_n_max;
		public float current_low_supraharm_h27_n_avg;
		public float current_low_supraharm_h28_n_min;
		public float current_low_supraharm_h28_n_max;
		public float current_low_supraharm_h28_n_avg;
		public float current_low_supraharm_h29_n_min;
		public float current_low_supraharm_h29_n_max;
		public float current_low_supraharm_h29_n_avg;
		public float current_low_supraharm_h30_n_min;
		public float current_low_supraharm_h30_n_max;
		public float current_low_supraharm_h30_n_avg;
		public float current_low_supraharm_h31_n_min;
		public float current_low_supraharm_h31_n_max;
		public float current_low_supraharm_h31_n_avg;
		public float current_low_supraharm_h32_n_min;
		public float current_low_supraharm_h32_n_max;
		public float current_low_supraharm_h32_n_avg;
		public float current_low_supraharm_h33_n_min;
		public float current_low_supraharm_h33_n_max;
		public float current_low_supraharm_h33_n_avg;
		public float current_low_supraharm_h34_n_min;
		public float current_low_supraharm_h34_n_max;
		/// <summary>
		/// After h34_n_avg at S+3392 the record switches to the shorter high groups; any change to
		/// the number of low indices would shift all 264 high fields, since their positions are
		/// implied only by the count of fields above them.
		/// </summary>
		public float current_low_supraharm_h34_n_avg;

		/// <summary>
		/// Starts the voltage_high family, whose groups are shorter: indices h0 to h10, 11 in all,
		/// each with min, max, avg, giving 33 floats or 132 bytes per group. The 12k + 4s rule
		/// still holds inside a group, but group starts now step by 132: voltage_high groups start
		/// at S+3396+132p. For example h0_a_min is at S+3396 and h3_a_max at S+3396 + 36 + 4 =
		/// S+3436.
		/// </summary>
		public float voltage_high_supraharm_h0_a_min;
		public float voltage_high_supraharm_h0_a_max;
		public float voltage_high_supraharm_h0_a_avg;
		public float voltage_high_supraharm_h1_a_min;
		public float voltage_high_supraharm_h1_a_max;
		public float voltage_high_supraharm_h1_a_avg;
		public float voltage_high_supraharm_h2_a_min;
		public float voltage_high_supraharm_h2_a_max;
		public float voltage_high_supraharm_h2_a_avg;
		public float voltage_high_supraharm_h3_a_min;
		public float voltage_high_supraharm_h3_a_max;
		public float voltage_high_supraharm_h3_a_avg;
		public float voltage_high_supraharm_h4_a_min;
		public float voltage_high_supraharm_h4_a_max;
		public float voltage_high_supraharm_h4_a_avg;
		public float voltage_high_supraharm_h5_a_min;
		public float voltage_high_supraharm_h5_a_max;
		public float voltage_high_supraharm_h5_a_avg;
		public float voltage_high_supraharm_h6_a_min;
		public float voltage_high_supraharm_h6_a_max;
		public float voltage_high_supraharm_h6_a_avg;
		public float voltage_high_supraharm_h7_a_min;
		public float voltage_high_supraharm_h7_a_max;
		public float voltage_high_supraharm_h7_a_avg;
		public float voltage_high_supraharm_h8_a_min;
		public float voltage_high_supraharm_h8_a_max;
		public float voltage_high_supraharm_h8_a_avg;
		public float voltage_high_supraharm_h9_a_min;
		public float voltage_high_supraharm_h9_a_max;
		public float voltage_high_supraharm_h9_a_avg;
		public float voltage_high_supraharm_h10_a_min;
		public float voltage_high_supraharm_h10_a_max;
		/// <summary>
		/// h10_a_avg is the last field of this group, at S+3396 + 12 × 10 + 8 = S+3524, so the
		/// group ends at S+3527 and the b group begins at S+3528.
		/// </summary>
		public float voltage_high_supraharm_h10_a_avg;

		/// <summary>
		/// The b group, p = 1, spans S+3528 to S+3659. A field here differs from its low-family
		/// namesake only in the low/high part of the name and in position:
		/// voltage_high_supraharm_h2_b_min is at S+3552, while voltage_low_supraharm_h2_b_min is at
		/// S+480.
		/// </summary>
		public float voltage_high_supraharm_h0_b_min;
		public float voltage_high_supraharm_h0_b_max;
		public float voltage_high_supraharm_h0_b_avg;
		public float voltage_high_supraharm_h1_b_min;
		public float voltage_high_supraharm_h1_b_max;
		public float voltage_high_supraharm_h1_b_avg;
		public float voltage_high_supraharm_h2_b_min;
		public float voltage_high_supraharm_h2_b_max;
		public float voltage_high_supraharm_h2_b_avg;
		public float voltage_high_supraharm_h3_b_min;
		public float voltage_high_supraharm_h3_b_max;
		public float voltage_high_supraharm_h3_b_avg;
		public float voltage_high_supraharm_h4_b_min;
		public float voltage_high_supraharm_h4_b_max;
		public float voltage_high_supraharm_h4_b_avg;
		public float voltage_high_supraharm_h5_b_min;
		public float voltage_high_supraharm_h5_b_max;
		public float voltage_high_supraharm_h5_b_avg;
		public float voltage_high_supraharm_h6_b_min;
		public float voltage_high_supraharm_h6_b_max;
		public float voltage_high_supraharm_h6_b_avg;
		public float voltage_high_supraharm_h7_b_min;
		public float voltage_high_supraharm_h7_b_max;
		public float voltage_high_supraharm_h7_b_avg;
		public float voltage_high_supraharm_h8_b_min;
		public float voltage_high_supraharm_h8_b_max;
		public float voltage_high_supraharm_h8_b_avg;
		public float voltage_high_supraharm_h9_b_min;
		public float voltage_high_supraharm_h9_b_max;
		public float voltage_high_supraharm_h9_b_avg;
		public float voltage_high_supraharm_h10_b_min;
		public float voltage_high_supraharm_h10_b_max;
		public float voltage_high_supraharm_h10_b_avg;

		/// <summary>
		/// The c group, p = 2, spans S+3660 to S+3791; its h7_c_avg lies at S+3660 + 84 + 8 =
		/// S+3752.
		/// </summary>
		public float voltage_high_supraharm_h0_c_min;
		public float voltage_high_supraharm_h0_c_max;
		public float voltage_high_supraharm_h0_c_avg;
		public float voltage_high_supraharm_h1_c_min;
		public float voltage_high_supraharm_h1_c_max;
		public float voltage_high_supraharm_h1_c_avg;
		public float voltage_high_supraharm_h2_c_min;
		public float voltage_high_supraharm_h2_c_max;
		public float voltage_high_supraharm_h2_c_avg;
		public float voltage_high_supraharm_h3_c_min;
		public float voltage_high_supraharm_h3_c_max;
		public float voltage_high_supraharm_h3_c_avg;
		public float voltage_high_supraharm_h4_c_min;
		public float voltage_high_supraharm_h4_c_max;
		public float voltage_high_supraharm_h4_c_avg;
		public float voltage_high_supraharm_h5_c_min;
		public float voltage_high_supraharm_h5_c_max;
		public float voltage_high_supraharm_h5_c_avg;
		public float voltage_high_supraharm_h6_c_min;
		public float voltage_high_supraharm_h6_c_max;
		public float voltage_high_supraharm_h6_c_avg;
		public float voltage_high_supraharm_h7_c_min;
		public float voltage_high_supraharm_h7_c_max;
		public float voltage_high_supraharm_h7_c_avg;
		public float voltage_high_supraharm_h8_c_min;
		public float voltage_high_supraharm_h8_c_max;
		public float voltage_high_supraharm_h8_c_avg;
		public float voltage_high_supraharm_h9_c_min;
		public float voltage_high_supraharm_h9_c_max;
		public float voltage_high_supraharm_h9_c_avg;
		public float voltage_high_supraharm_h10_c_min;
		public float voltage_high_supraharm_h10_c_max;
		public float voltage_high_supraharm_h10_c_avg;

		/// <summary>
		/// The n group, p = 3, spans S+3792 to S+3923 and closes the voltage_high family, whose
		/// four groups hold 132 floats, 528 bytes in total.
		/// </summary>
		public float voltage_high_supraharm_h0_n_min;
		public float voltage_high_supraharm_h0_n_max;
		public float voltage_high_supraharm_h0_n_avg;
		public float voltage_high_supraharm_h1_n_min;
		public float voltage_high_supraharm_h1_n_max;
		public float voltage_high_supraharm_h1_n_avg;
		public float voltage_high_supraharm_h2_n_min;
		public float voltage_high_supraharm_h2_n_max;
		public float voltage_high_supraharm_h2_n_avg;
		public float voltage_high_supraharm_h3_n_min;
		public float voltage_high_supraharm_h3_n_max;
		public float voltage_high_supraharm_h3_n_avg;
		public float voltage_high_supraharm_h4_n_min;
		public float voltage_high_supraharm_h4_n_max;
		public float voltage_high_supraharm_h4_n_avg;
		public float voltage_high_supraharm_h5_n_min;
		public float voltage_high_supraharm_h5_n_max;
		public float voltage_high_supraharm_h5_n_avg;
		public float voltage_high_supraharm_h6_n_min;
		public float voltage_high_supraharm_h6_n_max;
		public float voltage_high_supraharm_h6_n_avg;
		public float voltage_high_supraharm_h7_n_min;
		public float voltage_high_supraharm_h7_n_max;
		public float voltage_high_supraharm_h7_n_avg;
		public float voltage_high_supraharm_h8_n_min;
		public float voltage_high_supraharm_h8_n_max;
		/// <summary>
		/// h8_n_avg is at S+3792 + 12 × 8 + 8 = S+3896.
		/// </summary>
		public float voltage_high_supraharm_h8_n_avg;
		public float voltage_high_supraharm_h9_n_min;
		public float voltage_high_supraharm_h9_n_max;
		public float voltage_high_supraharm_h9_n_avg;
		public float voltage_high_supraharm_h10_n_min;
		public float voltage_high_supraharm_h10_n_max;
		public float voltage_high_supraharm_h10_n_avg;

		/// <summary>
		/// The current_high family has the same 11-index, 33-float group shape as voltage_high and
		/// starts right after it, so its groups begin at S+3924+132p. The matching voltage_high
		/// field is always 528 bytes earlier; for example current_high_supraharm_h0_a_min at S+3924
		/// pairs with voltage_high_supraharm_h0_a_min at S+3396.
		/// </summary>
		public float current_high_supraharm_h0_a_min;
		public float current_high_supraharm_h0_a_max;
		public float current_high_supraharm_h0_a_avg;
		public float current_high_supraharm_h1_a_min;
		public float current_high_supraharm_h1_a_max;
		public float current_high_supraharm_h1_a_avg;
		public float current_high_supraharm_h2_a_min;
		public float current_high_supraharm_h2_a_max;
		public float current_high_supraharm_h2_a_avg;
		public float current_high_supraharm_h3_a_min;
		public float current_high_supraharm_h3_a_max;
		public float current_high_supraharm_h3_a_avg;
		public float current_high_supraharm_h4_a_min;
		public float current_high_supraharm_h4_a_max;
		public float current_high_supraharm_h4_a_avg;
		public float current_high_supraharm_h5_a_min;
		public float current_high_supraharm_h5_a_max;
		public float current_high_supraharm_h5_a_avg;
		public float current_high_supraharm_h6_a_min;
		public float current_high_supraharm_h6_a_max;
		public float current_high_supraharm_h6_a_avg;
		public float current_high_supraharm_h7_a_min;
		public float current_high_supraharm_h7_a_max;
		public float current_high_supraharm_h7_a_avg;
		public float current_high_supraharm_h8_a_min;
		public float current_high_supraharm_h8_a_max;
		public float current_high_supraharm_h8_a_avg;
		public float current_high_supraharm_h9_a_min;
		public float current_high_supraharm_h9_a_max;
		public float current_high_supraharm_h9_a_avg;
		public float current_high_supraharm_h10_a_min;
		public float current_high_supraharm_h10_a_max;
		public float current_high_supraharm_h10_a_avg;

		/// <summary>
		/// The b group spans S+4056 to S+4187; its h10_b_avg is at S+4056 + 128 = S+4184.
		/// </summary>
		public float current_high_supraharm_h0_b_min;
		public float current_high_supraharm_h0_b_max;
		public float current_high_supraharm_h0_b_avg;
		public float current_high_supraharm_h1_b_min;
		public float current_high_supraharm_h1_b_max;
		public float current_high_supraharm_h1_b_avg;
		public float current_high_supraharm_h2_b_min;
		public float current_high_supraharm_h2_b_max;
		public float current_high_supraharm_h2_b_avg;
		public float current_high_supraharm_h3_b_min;
		public float current_high_supraharm_h3_b_max;
		public float current_high_supraharm_h3_b_avg;
		public float current_high_supraharm_h4_b_min;
		public float current_high_supraharm_h4_b_max;
		public float current_high_supraharm_h4_b_avg;
		public float current_high_supraharm_h5_b_min;
		public float current_high_supraharm_h5_b_max;
		public float current_high_supraharm_h5_b_avg;
		public float current_high_supraharm_h6_b_min;
		public float current_high_supraharm_h6_b_max;
		public float current_high_supraharm_h6_b_avg;
		public float current_high_supraharm_h7_b_min;
		public float current_high_supraharm_h7_b_max;
		public float current_high_supraharm_h7_b_avg;
		public float current_high_supraharm_h8_b_min;
		public float current_high_supraharm_h8_b_max;
		public float current_high_supraharm_h8_b_avg;
		public float current_high_supraharm_h9_b_min;
		public float current_high_supraharm_h9_b_max;
		public float current_high_supraharm_h9_b_avg;
		public float current_high_supraharm_h10_b_min;
		public float current_high_supraharm_h10_b_max;
		public float current_high_supraharm_h10_b_avg;

		/// <summary>
		/// The c group spans S+4188 to S+4319; its h4_c_min is at S+4188 + 48 = S+4236.
		/// </summary>
		public float current_high_supraharm_h0_c_min;
		public float current_high_supraharm_h0_c_max;
		public float current_high_supraharm_h0_c_avg;
		public float current_high_supraharm_h1_c_min;
		public float current_high_supraharm_h1_c_max;
		public float current_high_supraharm_h1_c_avg;
		public float current_high_supraharm_h2_c_min;
		public float current_high_supraharm_h2_c_max;
		public float current_high_supraharm_h2_c_avg;
		public float current_high_supraharm_h3_c_min;
		public float current_high_supraharm_h3_c_max;
		public float current_high_supraharm_h3_c_avg;
		public float current_high_supraharm_h4_c_min;
		public float current_high_supraharm_h4_c_max;
		public float current_high_supraharm_h4_c_avg;
		public float current_high_supraharm_h5_c_min;
		public float current_high_supraharm_h5_c_max;
		public float current_high_supraharm_h5_c_avg;
		public float current_high_supraharm_h6_c_min;
		public float current_high_supraharm_h6_c_max;
		public float current_high_supraharm_h6_c_avg;
		public float current_high_supraharm_h7_c_min;
		public float current_high_supraharm_h7_c_max;
		public float current_high_supraharm_h7_c_avg;
		/// <summary>
		/// h8_c_min is at S+4188 + 12 × 8 = S+4284.
		/// </summary>
		public float current_high_supraharm_h8_c_min;
		public float current_high_supraharm_h8_c_max;
		public float current_high_supraharm_h8_c_avg;
		public float current_high_supraharm_h9_c_min;
		public float current_high_supraharm_h9_c_max;
		public float current_high_supraharm_h9_c_avg;
		public float current_high_supraharm_h10_c_min;
		public float current_high_supraharm_h10_c_max;
		public float current_high_supraharm_h10_c_avg;

		/// <summary>
		/// The n group spans S+4320 to S+4451 and is the last data group. Adding up the blocks
		/// gives the whole float area: 8 fundamentals + 840 low-family floats + 264 high-family
		/// floats = 1112 floats, 4448 bytes, which with the 4-byte status_flagging makes 4452 bytes
		/// after timestamp_end.
		/// </summary>
		public float current_high_supraharm_h0_n_min;
		public float current_high_supraharm_h0_n_max;
		public float current_high_supraharm_h0_n_avg;
		public float current_high_supraharm_h1_n_min;
		public float current_high_supraharm_h1_n_max;
		public float current_high_supraharm_h1_n_avg;
		public float current_high_supraharm_h2_n_min;
		public float current_high_supraharm_h2_n_max;
		public float current_high_supraharm_h2_n_avg;
		public float current_high_supraharm_h3_n_min;
		public float current_high_supraharm_h3_n_max;
		public float current_high_supraharm_h3_n_avg;
		public float current_high_supraharm_h4_n_min;
		public float current_high_supraharm_h4_n_max;
		public float current_high_supraharm_h4_n_avg;
		public float current_high_supraharm_h5_n_min;
		public float current_high_supraharm_h5_n_max;
		public float current_high_supraharm_h5_n_avg;
		public float current_high_supraharm_h6_n_min;
		public float current_high_supraharm_h6_n_max;
		public float current_high_supraharm_h6_n_avg;
		public float current_high_supraharm_h7_n_min;
		public float current_high_supraharm_h7_n_max;
		public float current_high_supraharm_h7_n_avg;
		public float current_high_supraharm_h8_n_min;
		public float current_high_supraharm_h8_n_max;
		public float current_high_supraharm_h8_n_avg;
		public float current_high_supraharm_h9_n_min;
		public float current_high_supraharm_h9_n_max;
		public float current_high_supraharm_h9_n_avg;
		public float current_high_supraharm_h10_n_min;
		public float current_high_supraharm_h10_n_max;
		/// <summary>
		/// h10_n_avg at S+4320 + 128 = S+4448 is the final field, ending the laid-out record at
		/// S+4451. Nothing follows it in the layout, so the fields of this class span the size of
		/// OhcoTimestamp plus 4452 bytes from the first one.
		/// </summary>
		public float current_high_supraharm_h10_n_avg;

		/// <summary>
		/// Id is an expression-bodied property, not a field, so it adds no bytes to the sequential
		/// layout and returns OhcoTableId.SessionSupraharmPq for every instance, whatever the field
		/// contents. It is the member through which this class reports which table it is; pointing
		/// it at another enum value would label the record as a different table while keeping this
		/// byte layout.
		/// </summary>
		public OhcoTableId Id => OhcoTableId.SessionSupraharmPq;
	}
}
