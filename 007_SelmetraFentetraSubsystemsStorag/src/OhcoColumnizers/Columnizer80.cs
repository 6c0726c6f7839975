/*
 * Holds a batch of OhcoTable80 rows column by column: each row member has its own array field, and
 * the row added i-th sits at index i of every array. Add is the write path: it takes the next slot
 * from RowCount, copies the separate time argument into timestamp_start and every other row member
 * into the matching array, converting timestamp_end from OhcoTimestamp to DateTime. GetRow is the
 * read path: for one index it hands timestamp_start back through its out parameter and builds a
 * new OhcoTable80 from the remaining arrays, converting timestamp_end back with
 * OhcoTimestamp.FromDateTime. No array is allocated in this class, so each must exist with room
 * for the next index before Add runs. TableId reports 80, the number the Table attribute also
 * carries, and the constructors pass their limits, or ParquetRowGroupLimits.Bigs, to the base
 * unchanged.
 */
using System;
using Selmetra.Fentetra.Lib.Ohco.Tables;
using Selmetra.Fentetra.Lib.Ohco.Types;
using Selmetra.Fentetra.Subsystems.Storage.Parquet.ParquetStream.Attributes;

namespace Selmetra.Fentetra.Subsystems.Storage.Parquet.ParquetStream.OhcoColumnizers
{
//autogen--->
//cat "Selmetra.Fentetra.Lib.Ohco\Tables\OhcoTable80.cs" | perl -ne 'my $prefix = "    "; while (<>) { if (/^\s+\[Column/) { $line = $_ =~ /Unit.(\w+\])/; print "$prefix$&$1\n"; } elsif (/\s+(?:\w+\.)*(?:public|internal)(?: \w+[] ]*)+ (\w+)(?=(,|;|\s+=))/) { print "$prefix$1[],\n" } }'
    [Table(80, "Session Interharm Energy PQ", 1)]
    public class Columnizer80 : Columnizer<OhcoTable80>
    {
        /// <summary>
        /// Only timestamp_start carries a Column attribute, tagged Unit.Timestamp; none of the
        /// other 373 array fields has one. Every field from here to current_interharm_h50_n is a
        /// parallel array. The values at index i in all of them belong to the same row: one Add
        /// call writes them together and one GetRow call reads them together. Each array's element
        /// type is the type Add stores into it. That is DateTime for the two timestamps, uint for
        /// status_flagging and float for every measurement column.
        /// </summary>
        [Column(Unit.Timestamp)]
        public DateTime[] timestamp_start;
        /// <summary>
        /// Holds each row's end time as DateTime, while OhcoTable80 carries it as an OhcoTimestamp.
        /// Add converts it with AsDateTime on the way in, and GetRow converts it back with
        /// OhcoTimestamp.FromDateTime on the way out. A value read back matches the original only
        /// as far as that pair of conversions preserves it. Unlike timestamp_start, this column
        /// comes from the row itself and not from Add's separate time argument.
        /// </summary>
        public DateTime[] timestamp_end;
        /// <summary>
        /// Stores the row's uint exactly as given; neither Add nor GetRow masks, shifts or tests
        /// any bit. Whatever the flags mean is decided outside this class, and the value survives
        /// the round trip unchanged. It is the only integer column. A change of its type in
        /// OhcoTable80 has to be matched in three places: this declaration, the copy in Add and the
        /// member set in GetRow.
        /// </summary>
        public uint[] status_flagging;
        /// <summary>
        /// The voltage columns here use only the suffixes _a, _b and _c. The current columns below
        /// add a fourth, _n. So every voltage group in this class has three arrays, and every
        /// current group has four. Each float is copied by value. Later changes to the row object
        /// passed to Add therefore do not reach what is stored in these arrays.
        /// </summary>
        public float[] voltage_fund_a;
        public float[] voltage_fund_b;
        public float[] voltage_fund_c;
        /// <summary>
        /// These are the current counterparts of the three voltage columns above, in the same a, b,
        /// c order, with current_fund_n following. Add and GetRow list these columns in the same
        /// order as these declarations. That keeps the three lists easy to compare line by line
        /// when a column is added or removed.
        /// </summary>
        public float[] current_fund_a;
        public float[] current_fund_b;
        public float[] current_fund_c;
        /// <summary>
        /// The _n column appears only on the current side, here and in the _tihc and h-numbered
        /// current groups below. A voltage array with an _n suffix would have no matching row
        /// member in the Add or GetRow lists as they stand.
        /// </summary>
        public float[] current_fund_n;
        /// <summary>
        /// The _tihc group has the same shape as the _fund group: three voltage arrays followed by
        /// four current arrays, ending in _n. Together with the two timestamps and status_flagging,
        /// the seven _fund and seven _tihc columns make up the 17 columns declared before the
        /// h-numbered groups.
        /// </summary>
        public float[] voltage_tihc_a;
        public float[] voltage_tihc_b;
        public float[] voltage_tihc_c;
        public float[] current_tihc_a;
        public float[] current_tihc_b;
        public float[] current_tihc_c;
        /// <summary>
        /// Closes the 17 leading columns (2 timestamps, status_flagging, 7 _fund, 7 _tihc). Every
        /// field after this one belongs to one of the seven h-numbered groups.
        /// </summary>
        public float[] current_tihc_n;
        /// <summary>
        /// First of the seven h-numbered groups. Each group runs from h0 to h50 inclusive, which is
        /// 51 arrays, because numbering starts at 0. The groups come in this order: voltage _a, _b,
        /// _c, then current _a, _b, _c, _n. That gives 3 × 51 = 153 voltage arrays and 4 × 51 = 204
        /// current arrays, 357 in all. Adding the 17 leading columns makes 374 arrays in the class.
        /// </summary>
        public float[] voltage_interharm_h0_a;
        public float[] voltage_interharm_h1_a;
        public float[] voltage_interharm_h2_a;
        public float[] voltage_interharm_h3_a;
        public float[] voltage_interharm_h4_a;
        public float[] voltage_interharm_h5_a;
        public float[] voltage_interharm_h6_a;
        public float[] voltage_interharm_h7_a;
        public float[] voltage_interharm_h8_a;
        public float[] voltage_interharm_h9_a;
        public float[] voltage_interharm_h10_a;
        public float[] voltage_interharm_h11_a;
        public float[] voltage_interharm_h12_a;
        public float[] voltage_interharm_h13_a;
        public float[] voltage_interharm_h14_a;
        public float[] voltage_interharm_h15_a;
        public float[] voltage_interharm_h16_a;
        public float[] voltage_interharm_h17_a;
        public float[] voltage_interharm_h18_a;
        public float[] voltage_interharm_h19_a;
        public float[] voltage_interharm_h20_a;
        public float[] voltage_interharm_h21_a;
        public float[] voltage_interharm_h22_a;
        public float[] voltage_interharm_h23_a;
        public float[] voltage_interharm_h24_a;
        public float[] voltage_interharm_h25_a;
        public float[] voltage_interharm_h26_a;
        public float[] voltage_interharm_h27_a;
        public float[] voltage_interharm_h28_a;
        public float[] voltage_interharm_h29_a;
        public float[] voltage_interharm_h30_a;
        public float[] voltage_interharm_h31_a;
        public float[] voltage_interharm_h32_a;
        public float[] voltage_interharm_h33_a;
        public float[] voltage_interharm_h34_a;
        public float[] voltage_interharm_h35_a;
        public float[] voltage_interharm_h36_a;
        public float[] voltage_interharm_h37_a;
        public float[] voltage_interharm_h38_a;
        public float[] voltage_interharm_h39_a;
        public float[] voltage_interharm_h40_a;
        public float[] voltage_interharm_h41_a;
        public float[] voltage_interharm_h42_a;
        public float[] voltage_interharm_h43_a;
        public float[] voltage_interharm_h44_a;
        public float[] voltage_interharm_h45_a;
        public float[] voltage_interharm_h46_a;
        public float[] voltage_interharm_h47_a;
        public float[] voltage_interharm_h48_a;
        public float[] voltage_interharm_h49_a;
        /// <summary>
        /// Last array of the voltage _a group; the next field starts the _b group again at h0. Only
        /// the suffix tells the groups apart, not their position. Adding another h number while
        /// keeping all groups the same length therefore means one new field in each of the seven
        /// groups, seven new lines in Add and seven new members in GetRow.
        /// </summary>
        public float[] voltage_interharm_h50_a;
        /// <summary>
        /// Voltage group for suffix _b, again h0 through h50, 51 float arrays. It sits between the
        /// _a and _c groups, in the same place Add and GetRow handle it.
        /// </summary>
        public float[] voltage_interharm_h0_b;
        public float[] voltage_interharm_h1_b;
        public float[] voltage_interharm_h2_b;
        public float[] voltage_interharm_h3_b;
        public float[] voltage_interharm_h4_b;
        public float[] voltage_interharm_h5_b;
        public float[] voltage_interharm_h6_b;
        public float[] voltage_interharm_h7_b;
        public float[] voltage_interharm_h8_b;
        public float[] voltage_interharm_h9_b;
        public float[] voltage_interharm_h10_b;
        public float[] voltage_interharm_h11_b;
        public float[] voltage_interharm_h12_b;
        public float[] voltage_interharm_h13_b;
        public float[] voltage_interharm_h14_b;
        public float[] voltage_interharm_h15_b;
        public float[] voltage_interharm_h16_b;
        public float[] voltage_interharm_h17_b;
        public float[] voltage_interharm_h18_b;
        public float[] voltage_interharm_h19_b;
        public float[] voltage_interharm_h20_b;
        public float[] voltage_interharm_h21_b;
        public float[] voltage_interharm_h22_b;
        public float[] voltage_interharm_h23_b;
        public float[] voltage_interharm_h24_b;
        public float[] voltage_interharm_h25_b;
        public float[] voltage_interharm_h26_b;
        public float[] voltage_interharm_h27_b;
        public float[] voltage_interharm_h28_b;
        public float[] voltage_interharm_h29_b;
        public float[] voltage_interharm_h30_b;
        public float[] voltage_interharm_h31_b;
        public float[] voltage_interharm_h32_b;
        public float[] voltage_interharm_h33_b;
        public float[] voltage_interharm_h34_b;
        public float[] voltage_interharm_h35_b;
        public float[] voltage_interharm_h36_b;
        public float[] voltage_interharm_h37_b;
        public float[] voltage_interharm_h38_b;
        public float[] voltage_interharm_h39_b;
        public float[] voltage_interharm_h40_b;
        public float[] voltage_interharm_h41_b;
        public float[] voltage_interharm_h42_b;
        public float[] voltage_interharm_h43_b;
        public float[] voltage_interharm_h44_b;
        public float[] voltage_interharm_h45_b;
        public float[] voltage_interharm_h46_b;
        public float[] voltage_interharm_h47_b;
        public float[] voltage_interharm_h48_b;
        public float[] voltage_interharm_h49_b;
        public float[] voltage_interharm_h50_b;
        /// <summary>
        /// Voltage group for suffix _c, h0 through h50. It is the last voltage group. There is no
        /// voltage _n group, so the voltage side of the class ends at voltage_interharm_h50_c.
        /// </summary>
        public float[] voltage_interharm_h0_c;
        public float[] voltage_interharm_h1_c;
        public float[] voltage_interharm_h2_c;
        public float[] voltage_interharm_h3_c;
        public float[] voltage_interharm_h4_c;
        public float[] voltage_interharm_h5_c;
        public float[] voltage_interharm_h6_c;
        public float[] voltage_interharm_h7_c;
        public float[] voltage_interharm_h8_c;
        public float[] voltage_interharm_h9_c;
        public float[] voltage_interharm_h10_c;
        public float[] voltage_interharm_h11_c;
        public float[] voltage_interharm_h12_c;
        public float[] voltage_interharm_h13_c;
        public float[] voltage_interharm_h14_c;
        public float[] voltage_interharm_h15_c;
        public float[] voltage_interharm_h16_c;
        public float[] voltage_interharm_h17_c;
        public float[] voltage_interharm_h18_c;
        public float[] voltage_interharm_h19_c;
        public float[] voltage_interharm_h20_c;
        public float[] voltage_interharm_h21_c;
        public float[] voltage_interharm_h22_c;
        public float[] voltage_interharm_h23_c;
        public float[] voltage_interharm_h24_c;
        public float[] voltage_interharm_h25_c;
        public float[] voltage_interharm_h26_c;
        public float[] voltage_interharm_h27_c;
        public float[] voltage_interharm_h28_c;
        public float[] voltage_interharm_h29_c;
        public float[] voltage_interharm_h30_c;
        public float[] voltage_interharm_h31_c;
        public float[] voltage_interharm_h32_c;
        public float[] voltage_interharm_h33_c;
        public float[] voltage_interharm_h34_c;
        public float[] voltage_interharm_h35_c;
        public float[] voltage_interharm_h36_c;
        public float[] voltage_interharm_h37_c;
        public float[] voltage_interharm_h38_c;
        public float[] voltage_interharm_h39_c;
        public float[] voltage_interharm_h40_c;
        public float[] voltage_interharm_h41_c;
        public float[] voltage_interharm_h42_c;
        public float[] voltage_interharm_h43_c;
        public float[] voltage_interharm_h44_c;
        public float[] voltage_interharm_h45_c;
        public float[] voltage_interharm_h46_c;
        public float[] voltage_interharm_h47_c;
        public float[] voltage_interharm_h48_c;
        public float[] voltage_interharm_h49_c;
        /// <summary>
        /// Last voltage array. Each of the seven h-numbered groups takes 51 floats × 4 bytes = 204
        /// bytes per stored row, and the three voltage groups together take 612 bytes per row.
        /// </summary>
        public float[] voltage_interharm_h50_c;
        /// <summary>
        /// Current group for suffix _a, the first of four current groups. Element type and length
        /// match the voltage groups: float, 51 arrays numbered h0 to h50.
        /// </summary>
        public float[] current_interharm_h0_a;
        public float[] current_interharm_h1_a;
        public float[] current_interharm_h2_a;
        public float[] current_interharm_h3_a;
        public float[] current_interharm_h4_a;
        public float[] current_interharm_h5_a;
        public float[] current_interharm_h6_a;
        public float[] current_interharm_h7_a;
        public float[] current_interharm_h8_a;
        public float[] current_interharm_h9_a;
        public float[] current_interharm_h10_a;
        public float[] current_interharm_h11_a;
        public float[] current_interharm_h12_a;
        public float[] current_interharm_h13_a;
        public float[] current_interharm_h14_a;
        public float[] current_interharm_h15_a;
        public float[] current_interharm_h16_a;
        public float[] current_interharm_h17_a;
        public float[] current_interharm_h18_a;
        public float[] current_interharm_h19_a;
        public float[] current_interharm_h20_a;
        public float[] current_interharm_h21_a;
        public float[] current_interharm_h22_a;
        public float[] current_interharm_h23_a;
        public float[] current_interharm_h24_a;
        public float[] current_interharm_h25_a;
        public float[] current_interharm_h26_a;
        public float[] current_interharm_h27_a;
        public float[] current_interharm_h28_a;
        public float[] current_interharm_h29_a;
        public float[] current_interharm_h30_a;
        public float[] current_interharm_h31_a;
        public float[] current_interharm_h32_a;
        public float[] current_interharm_h33_a;
        public float[] current_interharm_h34_a;
        public float[] current_interharm_h35_a;
        public float[] current_interharm_h36_a;
        public float[] current_interharm_h37_a;
        public float[] current_interharm_h38_a;
        public float[] current_interharm_h39_a;
        public float[] current_interharm_h40_a;
        public float[] current_interharm_h41_a;
        public float[] current_interharm_h42_a;
        public float[] current_interharm_h43_a;
        public float[] current_interharm_h44_a;
        public float[] current_interharm_h45_a;
        public float[] current_interharm_h46_a;
        public float[] current_interharm_h47_a;
        public float[] current_interharm_h48_a;
        public float[] current_interharm_h49_a;
        public float[] current_interharm_h50_a;
        /// <summary>
        /// Current group for suffix _b, h0 through h50, between the _a and _c current groups.
        /// </summary>
        public float[] current_interharm_h0_b;
        public float[] current_interharm_h1_b;
        public float[] current_interharm_h2_b;
        public float[] current_interharm_h3_b;
        public float[] current_interharm_h4_b;
        public float[] current_interharm_h5_b;
        public float[] current_interharm_h6_b;
        public float[] current_interharm_h7_b;
        public float[] current_interharm_h8_b;
        public float[] current_interharm_h9_b;
        public float[] current_interharm_h10_b;
        public float[] current_interharm_h11_b;
        public float[] current_interharm_h12_b;
        public float[] current_interharm_h13_b;
        public float[] current_interharm_h14_b;
        public float[] current_interharm_h15_b;
        public float[] current_interharm_h16_b;
        public float[] current_interharm_h17_b;
        public float[] current_interharm_h18_b;
        public float[] current_interharm_h19_b;
        public float[] current_interharm_h20_b;
        public float[] current_interharm_h21_b;
        public float[] current_interharm_h22_b;
        public float[] current_interharm_h23_b;
        public float[] current_interharm_h24_b;
        public float[] current_interharm_h25_b;
        public float[] current_interharm_h26_b;
        public float[] current_interharm_h27_b;
        public float[] current_interharm_h28_b;
        public float[] current_interharm_h29_b;
        public float[] current_interharm_h30_b;
        public float[] current_interharm_h31_b;
        public float[] current_interharm_h32_b;
        public float[] current_interharm_h33_b;
        public float[] current_interharm_h34_b;
        public float[] current_interharm_h35_b;
        public float[] current_interharm_h36_b;
        public float[] current_interharm_h37_b;
        public float[] current_interharm_h38_b;
        public float[] current_interharm_h39_b;
        public float[] current_interharm_h40_b;
        public float[] current_interharm_h41_b;
        public float[] current_interharm_h42_b;
        public float[] current_interharm_h43_b;
        public float[] current_interharm_h44_b;
        public float[] current_interharm_h45_b;
        public float[] current_interharm_h46_b;
        public float[] current_interharm_h47_b;
        public float[] current_interharm_h48_b;
        public float[] current_interharm_h49_b;
        public float[] current_interharm_h50_b;
        /// <summary>
        /// Current group for suffix _c, h0 through h50. The _n group that follows is the only
        /// h-numbered group without a voltage counterpart.
        /// </summary>
        public float[] current_interharm_h0_c;
        public float[] current_interharm_h1_c;
        public float[] current_interharm_h2_c;
        public float[] current_interharm_h3_c;
        public float[] current_interharm_h4_c;
        public float[] current_interharm_h5_c;
        public float[] current_interharm_h6_c;
        public float[] current_interharm_h7_c;
        public float[] current_interharm_h8_c;
        public float[] current_interharm_h9_c;
        public float[] current_interharm_h10_c;
        public float[] current_interharm_h11_c;
        public float[] current_interharm_h12_c;
        public float[] current_interharm_h13_c;
        public float[] current_interharm_h14_c;
        public float[] current_interharm_h15_c;
        public float[] current_interharm_h16_c;
        public float[] current_interharm_h17_c;
        public float[] current_interharm_h18_c;
        public float[] current_interharm_h19_c;
        public float[] current_interharm_h20_c;
        public float[] current_interharm_h21_c;
        public float[] current_interharm_h22_c;
        public float[] current_interharm_h23_c;
        public float[] current_interharm_h24_c;
        public float[] current_interharm_h25_c;
        public float[] current_interharm_h26_c;
        public float[] current_interharm_h27_c;
        public float[] current_interharm_h28_c;
        public float[] current_interharm_h29_c;
        public float[] current_interharm_h30_c;
        public float[] current_interharm_h31_c;
        public float[] current_interharm_h32_c;
        public float[] current_interharm_h33_c;
        public float[] current_interharm_h34_c;
        public float[] current_interharm_h35_c;
        public float[] current_interharm_h36_c;
        public float[] current_interharm_h37_c;
        public float[] current_interharm_h38_c;
        public float[] current_interharm_h39_c;
        public float[] current_interharm_h40_c;
        public float[] current_interharm_h41_c;
        public float[] current_interharm_h42_c;
        public float[] current_interharm_h43_c;
        public float[] current_interharm_h44_c;
        public float[] current_interharm_h45_c;
        public float[] current_interharm_h46_c;
        public float[] current_interharm_h47_c;
        public float[] current_interharm_h48_c;
        public float[] current_interharm_h49_c;
        public float[] current_interharm_h50_c;
        /// <summary>
        /// Current group for suffix _n, 51 arrays from h0 to h50. current_interharm_h50_n is the
        /// last field declared here, the last assignment in Add and the last member set in GetRow.
        /// The end of each of the three lists can be checked against the other two.
        /// </summary>
        public float[] current_interharm_h0_n;
        public float[] current_interharm_h1_n;
        public float[] current_interharm_h2_n;
        public float[] current_interharm_h3_n;
        public float[] current_interharm_h4_n;
        public float[] current_interharm_h5_n;
        public float[] current_interharm_h6_n;
        public float[] current_interharm_h7_n;
        public float[] current_interharm_h8_n;
        public float[] current_interharm_h9_n;
        public float[] current_interharm_h10_n;
        public float[] current_interharm_h11_n;
        public float[] current_interharm_h12_n;
        public float[] current_interharm_h13_n;
        public float[] current_interharm_h14_n;
        public float[] current_interharm_h15_n;
        public float[] current_interharm_h16_n;
        public float[] current_interharm_h17_n;
        public float[] current_interharm_h18_n;
        public float[] current_interharm_h19_n;
        public float[] current_interharm_h20_n;
        public float[] current_interharm_h21_n;
        public float[] current_interharm_h22_n;
        public float[] current_interharm_h23_n;
        public float[] current_interharm_h24_n;
        public float[] current_interharm_h25_n;
        public float[] current_interharm_h26_n;
        public float[] current_interharm_h27_n;
        public float[] current_interharm_h28_n;
        public float[] current_interharm_h29_n;
        public float[] current_interharm_h30_n;
        public float[] current_interharm_h31_n;
        public float[] current_interharm_h32_n;
        public float[] current_interharm_h33_n;
        public float[] current_interharm_h34_n;
        public float[] current_interharm_h35_n;
        public float[] current_interharm_h36_n;
        public float[] current_interharm_h37_n;
        public float[] current_interharm_h38_n;
        public float[] current_interharm_h39_n;
        public float[] current_interharm_h40_n;
        public float[] current_interharm_h41_n;
        public float[] current_interharm_h42_n;
        public float[] current_interharm_h43_n;
        public float[] current_interharm_h44_n;
        public float[] current_interharm_h45_n;
        public float[] current_interharm_h46_n;
        public float[] current_interharm_h47_n;
        public float[] current_interharm_h48_n;
        public float[] current_interharm_h49_n;
        /// <summary>
        /// The field list ends here with 374 arrays: 2 of DateTime, 1 of uint and 371 of float. One
        /// stored row uses 2 × 8 + 4 + 371 × 4 = 1504 bytes across the arrays, not counting the
        /// array objects themselves. Add writes all 374 arrays at one index. GetRow returns 373 of
        /// them inside the rebuilt row and the start time through its out parameter.
        /// </summary>
        public float[] current_interharm_h50_n;
//<---autogen
        public Columnizer80(ParquetRowGroupLimits.Limits limits) : base(limits) { }
        /// <summary>
        /// Parameterless constructor that always picks ParquetRowGroupLimits.Bigs. The constructor
        /// above passes a caller's ParquetRowGroupLimits.Limits straight to the base. Any limits
        /// other than Bigs must be supplied through that one. Neither constructor does any work of
        /// its own, so all set-up happens in the base constructor.
        /// </summary>
        public Columnizer80() : base(ParquetRowGroupLimits.Bigs) { }

        /// <summary>
        /// Returns the constant 80. The Table attribute on the class also carries 80 as its first
        /// argument, and the class is typed to OhcoTable80. If the table number changes, the
        /// attribute and this property have to change together, or the id reported at run time will
        /// disagree with the attribute.
        /// </summary>
        public override int TableId { get { return 80; } }

        #region Autogened-->


//autogen--->
//cat "Selmetra.Fentetra.Lib.Ohco\Tables\OhcoTable80.cs" | perl -ne 'if (/^\s+\[Column/ .. /^\s+public/) { next if /\[Column/; $name = /public .+ (\w+) *{/; $count++; $indent = (/static/ ? "        " : "            "); print "$indent$1[a] = row.$1;\n" } END { print "//Count: $count\n" }'
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        protected override void Add(OhcoTimestamp time, OhcoTable80 row)
        {
            // The post-increment claims the next free slot. i receives the old RowCount, and
            // RowCount grows by one before any array is written. Example: with RowCount at 5, this
            // call writes every column at index 5 and leaves RowCount at 6, so GetRow(5, out t)
            // then returns this row. No bound is checked here. Every array must already be at
            // least i + 1 long, or a write throws. The increment is a plain read and write, not
            // atomic, so calls on one instance must not run at the same time.
            var i = RowCount++;
            // The start time is taken from the time argument, not from the row; the row's own
            // members supply every other column. GetRow returns this value only through its out
            // parameter and does not put it into the row it builds.
            timestamp_start[i] = time.AsDateTime;
            // The end time does come from the row. AsDateTime turns it into a DateTime so it fits
            // the DateTime array, and GetRow undoes this with OhcoTimestamp.FromDateTime.
            timestamp_end[i] = row.timestamp_end.AsDateTime;
            // The uint is stored as is, with no masking or conversion.
            status_flagging[i] = row.status_flagging;
            // From here to the end, each line is a plain float copy, one per column, in the same
            // order as the field declarations. Each line names the same member on both sides. A
            // member named here that OhcoTable80 lacks stops the build. A row member left out of
            // this list is simply not stored, and GetRow cannot bring it back.
            voltage_fund_a[i] = row.voltage_fund_a;
            voltage_fund_b[i] = row.voltage_fund_b;
            voltage_fund_c[i] = row.voltage_fund_c;
            current_fund_a[i] = row.current_fund_a;
            current_fund_b[i] = row.current_fund_b;
            current_fund_c[i] = row.current_fund_c;
            // current_fund_n is the fourth current copy. The voltage side has no _n column, so the
            // _fund part of Add is seven lines, not eight.
            current_fund_n[i] = row.current_fund_n;
            // The _tihc copies repeat the _fund pattern: three voltage copies, then four current
            // copies ending with _n.
            voltage_tihc_a[i] = row.voltage_tihc_a;
            voltage_tihc_b[i] = row.voltage_tihc_b;
            voltage_tihc_c[i] = row.voltage_tihc_c;
            current_tihc_a[i] = row.current_tihc_a;
            current_tihc_b[i] = row.current_tihc_b;
            current_tihc_c[i] = row.current_tihc_c;
            // This copy completes the first 17 columns of the row: the two timestamps,
            // status_flagging, seven _fund values and seven _tihc values.
            current_tihc_n[i] = row.current_tihc_n;
            // Start of the 357 h-numbered copies, in seven runs of 51 (h0 to h50), all at the same
            // index i. After the last run, every array holds this row at position i.
            voltage_interharm_h0_a[i] = row.voltage_interharm_h0_a;
            voltage_interharm_h1_a[i] = row.voltage_interharm_h1_a;
            voltage_interharm_h2_a[i] = row.voltage_interharm_h2_a;
            voltage_interharm_h3_a[i] = row.voltage_interharm_h3_a;
            voltage_interharm_h4_a[i] = row.voltage_interharm_h4_a;
            voltage_interharm_h5_a[i] = row.voltage_interharm_h5_a;
            voltage_interharm_h6_a[i] = row.voltage_interharm_h6_a;
            voltage_interharm_h7_a[i] = row.voltage_interharm_h7_a;
            voltage_interharm_h8_a[i] = row.voltage_interharm_h8_a;
            voltage_interharm_h9_a[i] = row.voltage_interharm_h9_a;
            voltage_interharm_h10_a[i] = row.voltage_interharm_h10_a;
            voltage_interharm_h11_a[i] = row.voltage_interharm_h11_a;
            voltage_interharm_h12_a[i] = row.voltage_interharm_h12_a;
            voltage_interharm_h13_a[i] = row.voltage_interharm_h13_a;
            voltage_interharm_h14_a[i] = row.voltage_interharm_h14_a;
            voltage_interharm_h15_a[i] = row.voltage_interharm_h15_a;
            voltage_interharm_h16_a[i] = row.voltage_interharm_h16_a;
            voltage_interharm_h17_a[i] = row.voltage_interharm_h17_a;
            voltage_interharm_h18_a[i] = row.voltage_interharm_h18_a;
            voltage_interharm_h19_a[i] = row.voltage_interharm_h19_a;
            voltage_interharm_h20_a[i] = row.voltage_interharm_h20_a;
            voltage_interharm_h21_a[i] = row.voltage_interharm_h21_a;
            voltage_interharm_h22_a[i] = row.voltage_interharm_h22_a;
            voltage_interharm_h23_a[i] = row.voltage_interharm_h23_a;
            voltage_interharm_h24_a[i] = row.voltage_interharm_h24_a;
            voltage_interharm_h25_a[i] = row.voltage_interharm_h25_a;
            voltage_interharm_h26_a[i] = row.voltage_interharm_h26_a;
            voltage_interharm_h27_a[i] = row.voltage_interharm_h27_a;
            voltage_interharm_h28_a[i] = row.voltage_interharm_h28_a;
            voltage_interharm_h29_a[i] = row.voltage_interharm_h29_a;
            voltage_interharm_h30_a[i] = row.voltage_interharm_h30_a;
            voltage_interharm_h31_a[i] = row.voltage_interharm_h31_a;
            voltage_interharm_h32_a[i] = row.voltage_interharm_h32_a;
            voltage_interharm_h33_a[i] = row.voltage_interharm_h33_a;
            voltage_interharm_h34_a[i] = row.voltage_interharm_h34_a;
            voltage_interharm_h35_a[i] = row.voltage_interharm_h35_a;
            voltage_interharm_h36_a[i] = row.voltage_interharm_h36_a;
            voltage_interharm_h37_a[i] = row.voltage_interharm_h37_a;
            voltage_interharm_h38_a[i] = row.voltage_interharm_h38_a;
            voltage_interharm_h39_a[i] = row.voltage_interharm_h39_a;
            voltage_interharm_h40_a[i] = row.voltage_interharm_h40_a;
            voltage_interharm_h41_a[i] = row.voltage_interharm_h41_a;
            voltage_interharm_h42_a[i] = row.voltage_interharm_h42_a;
            voltage_interharm_h43_a[i] = row.voltage_interharm_h43_a;
            voltage_interharm_h44_a[i] = row.voltage_interharm_h44_a;
            voltage_interharm_h45_a[i] = row.voltage_interharm_h45_a;
            voltage_interharm_h46_a[i] = row.voltage_interharm_h46_a;
            voltage_interharm_h47_a[i] = row.voltage_interharm_h47_a;
            voltage_interharm_h48_a[i] = row.voltage_interharm_h48_a;
            voltage_interharm_h49_a[i] = row.voltage_interharm_h49_a;
            voltage_interharm_h50_a[i] = row.voltage_interharm_h50_a;
            // Voltage _b run, h0 to h50, at the same index i as the _a run above.
            voltage_interharm_h0_b[i] = row.voltage_interharm_h0_b;
            voltage_interharm_h1_b[i] = row.voltage_interharm_h1_b;
            voltage_interharm_h2_b[i] = row.voltage_interharm_h2_b;
            voltage_interharm_h3_b[i] = row.voltage_interharm_h3_b;
            voltage_interharm_h4_b[i] = row.voltage_interharm_h4_b;
            voltage_interharm_h5_b[i] = row.voltage_interharm_h5_b;
            voltage_interharm_h6_b[i] = row.voltage_interharm_h6_b;
            voltage_interharm_h7_b[i] = row.voltage_interharm_h7_b;
            voltage_interharm_h8_b[i] = row.voltage_interharm_h8_b;
            voltage_interharm_h9_b[i] = row.voltage_interharm_h9_b;
            voltage_interharm_h10_b[i] = row.voltage_interharm_h10_b;
            voltage_interharm_h11_b[i] = row.voltage_interharm_h11_b;
            voltage_interharm_h12_b[i] = row.voltage_interharm_h12_b;
            voltage_interharm_h13_b[i] = row.voltage_interharm_h13_b;
            voltage_interharm_h14_b[i] = row.voltage_interharm_h14_b;
            voltage_interharm_h15_b[i] = row.voltage_interharm_h15_b;
            voltage_interharm_h16_b[i] = row.voltage_interharm_h16_b;
            voltage_interharm_h17_b[i] = row.voltage_interharm_h17_b;
            voltage_interharm_h18_b[i] = row.voltage_interharm_h18_b;
            voltage_interharm_h19_b[i] = row.voltage_interharm_h19_b;
            voltage_interharm_h20_b[i] = row.voltage_interharm_h20_b;
            voltage_interharm_h21_b[i] = row.voltage_interharm_h21_b;
            voltage_interharm_h22_b[i] = row.voltage_interharm_h22_b;
            voltage_interharm_h23_b[i] = row.voltage_interharm_h23_b;
            voltage_interharm_h24_b[i] = row.voltage_interharm_h24_b;
            voltage_interharm_h25_b[i] = row.voltage_interharm_h25_b;
            voltage_interharm_h26_b[i] = row.voltage_interharm_h26_b;
            voltage_interharm_h27_b[i] = row.voltage_interharm_h27_b;
            voltage_interharm_h28_b[i] = row.voltage_interharm_h28_b;
            voltage_interharm_h29_b[i] = row.voltage_interharm_h29_b;
            voltage_interharm_h30_b[i] = row.voltage_interharm_h30_b;
            voltage_interharm_h31_b[i] = row.voltage_interharm_h31_b;
            voltage_interharm_h32_b[i] = row.voltage_interharm_h32_b;
            voltage_interharm_h33_b[i] = row.voltage_interharm_h33_b;
            voltage_interharm_h34_b[i] = row.voltage_interharm_h34_b;
            voltage_interharm_h35_b[i] = row.voltage_interharm_h35_b;
            voltage_interharm_h36_b[i] = row.voltage_interharm_h36_b;
            voltage_interharm_h37_b[i] = row.voltage_interharm_h37_b;
            voltage_interharm_h38_b[i] = row.voltage_interharm_h38_b;
            voltage_interharm_h39_b[i] = row.voltage_interharm_h39_b;
            voltage_interharm_h40_b[i] = row.voltage_interharm_h40_b;
            voltage_interharm_h41_b[i] = row.voltage_interharm_h41_b;
            voltage_interharm_h42_b[i] = row.voltage_interharm_h42_b;
            voltage_interharm_h43_b[i] = row.voltage_interharm_h43_b;
            voltage_interharm_h44_b[i] = row.voltage_interharm_h44_b;
            voltage_interharm_h45_b[i] = row.voltage_interharm_h45_b;
            voltage_interharm_h46_b[i] = row.voltage_interharm_h46_b;
            voltage_interharm_h47_b[i] = row.voltage_interharm_h47_b;
            voltage_interharm_h48_b[i] = row.voltage_interharm_h48_b;
            voltage_interharm_h49_b[i] = row.voltage_interharm_h49_b;
            voltage_interharm_h50_b[i] = row.voltage_interharm_h50_b;
            // Voltage _c run, the last of the three voltage runs; no voltage _n run follows.
            voltage_interharm_h0_c[i] = row.voltage_interharm_h0_c;
            voltage_interharm_h1_c[i] = row.voltage_interharm_h1_c;
            voltage_interharm_h2_c[i] = row.voltage_interharm_h2_c;
            voltage_interharm_h3_c[i] = row.voltage_interharm_h3_c;
            voltage_interharm_h4_c[i] = row.voltage_interharm_h4_c;
            voltage_interharm_h5_c[i] = row.voltage_interharm_h5_c;
            voltage_interharm_h6_c[i] = row.voltage_interharm_h6_c;
            voltage_interharm_h7_c[i] = row.voltage_interharm_h7_c;
            voltage_interharm_h8_c[i] = row.voltage_interharm_h8_c;
            voltage_interharm_h9_c[i] = row.voltage_interharm_h9_c;
            voltage_interharm_h10_c[i] = row.voltage_interharm_h10_c;
            voltage_interharm_h11_c[i] = row.voltage_interharm_h11_c;
            voltage_interharm_h12_c[i] = row.voltage_interharm_h12_c;
            voltage_interharm_h13_c[i] = row.voltage_interharm_h13_c;
            voltage_interharm_h14_c[i] = row.voltage_interharm_h14_c;
            voltage_interharm_h15_c[i] = row.voltage_interharm_h15_c;
            voltage_interharm_h16_c[i] = row.voltage_interharm_h16_c;
            voltage_interharm_h17_c[i] = row.voltage_interharm_h17_c;
            voltage_interharm_h18_c[i] = row.voltage_interharm_h18_c;
            voltage_interharm_h19_c[i] = row.voltage_interharm_h19_c;
            voltage_interharm_h20_c[i] = row.voltage_interharm_h20_c;
            voltage_interharm_h21_c[i] = row.voltage_interharm_h21_c;
            voltage_interharm_h22_c[i] = row.voltage_interharm_h22_c;
            voltage_interharm_h23_c[i] = row.voltage_interharm_h23_c;
            voltage_interharm_h24_c[i] = row.voltage_interharm_h24_c;
            voltage_interharm_h25_c[i] = row.voltage_interharm_h25_c;
            voltage_interharm_h26_c[i] = row.voltage_interharm_h26_c;
            voltage_interharm_h27_c[i] = row.voltage_interharm_h27_c;
            voltage_interharm_h28_c[i] = row.voltage_interharm_h28_c;
            voltage_interharm_h29_c[i] = row.voltage_interharm_h29_c;
            voltage_interharm_h30_c[i] = row.voltage_interharm_h30_c;
            voltage_interharm_h31_c[i] = row.voltage_interharm_h31_c;
            voltage_interharm_h32_c[i] = row.voltage_interharm_h32_c;
            voltage_interharm_h33_c[i] = row.voltage_interharm_h33_c;
            voltage_interharm_h34_c[i] = row.voltage_interharm_h34_c;
            voltage_interharm_h35_c[i] = row.voltage_interharm_h35_c;
            voltage_interharm_h36_c[i] = row.voltage_interharm_h36_c;
            voltage_interharm_h37_c[i] = row.voltage_interharm_h37_c;
            voltage_interharm_h38_c[i] = row.voltage_interharm_h38_c;
            voltage_interharm_h39_c[i] = row.voltage_interharm_h39_c;
            voltage_interharm_h40_c[i] = row.voltage_interharm_h40_c;
            voltage_interharm_h41_c[i] = row.voltage_interharm_h41_c;
            voltage_interharm_h42_c[i] = row.voltage_interharm_h42_c;
            voltage_interharm_h43_c[i] = row.voltage_interharm_h43_c;
            voltage_interharm_h44_c[i] = row.voltage_interharm_h44_c;
            voltage_interharm_h45_c[i] = row.voltage_interharm_h45_c;
            voltage_interharm_h46_c[i] = row.voltage_interharm_h46_c;
            voltage_interharm_h47_c[i] = row.voltage_interharm_h47_c;
            voltage_interharm_h48_c[i] = row.voltage_interharm_h48_c;
            voltage_interharm_h49_c[i] = row.voltage_interharm_h49_c;
            voltage_interharm_h50_c[i] = row.voltage_interharm_h50_c;
            // Current _a run, h0 to h50. The four current runs follow the order of the current
            // field groups, ending with _n.
            current_interharm_h0_a[i] = row.current_interharm_h0_a;
            current_interharm_h1_a[i] = row.current_interharm_h1_a;
            current_interharm_h2_a[i] = row.current_interharm_h2_a;
            current_interharm_h3_a[i] = row.current_interharm_h3_a;
            current_interharm_h4_a[i] = row.current_interharm_h4_a;
            current_interharm_h5_a[i] = row.current_interharm_h5_a;
            current_interharm_h6_a[i] = row.current_interharm_h6_a;
            current_interharm_h7_a[i] = row.current_interharm_h7_a;
            current_interharm_h8_a[i] = row.current_interharm_h8_a;
            current_interharm_h9_a[i] = row.current_interharm_h9_a;
            current_interharm_h10_a[i] = row.current_interharm_h10_a;
            current_interharm_h11_a[i] = row.current_interharm_h11_a;
            current_interharm_h12_a[i] = row.current_interharm_h12_a;
            current_interharm_h13_a[i] = row.current_interharm_h13_a;
            current_interharm_h14_a[i] = row.current_interharm_h14_a;
            current_interharm_h15_a[i] = row.current_interharm_h15_a;
            current_interharm_h16_a[i] = row.current_interharm_h16_a;
            current_interharm_h17_a[i] = row.current_interharm_h17_a;
            current_interharm_h18_a[i] = row.current_interharm_h18_a;
            current_interharm_h19_a[i] = row.current_interharm_h19_a;
            current_interharm_h20_a[i] = row.current_interharm_h20_a;
            current_interharm_h21_a[i] = row.current_interharm_h21_a;
            current_interharm_h22_a[i] = row.current_interharm_h22_a;
            current_interharm_h23_a[i] = row.current_interharm_h23_a;
            current_interharm_h24_a[i] = row.current_interharm_h24_a;
            current_interharm_h25_a[i] = row.current_interharm_h25_a;
            current_interharm_h26_a[i] = row.current_interharm_h26_a;
            current_interharm_h27_a[i] = row.current_interharm_h27_a;
            current_interharm_h28_a[i] = row.current_interharm_h28_a;
            current_interharm_h29_a[i] = row.current_interharm_h29_a;
            current_interharm_h30_a[i] = row.current_interharm_h30_a;
            current_interharm_h31_a[i] = row.current_interharm_h31_a;
            current_interharm_h32_a[i] = row.current_interharm_h32_a;
            current_interharm_h33_a[i] = row.current_interharm_h33_a;
            current_interharm_h34_a[i] = row.current_interharm_h34_a;
            current_interharm_h35_a[i] = row.current_interharm_h35_a;
            current_interharm_h36_a[i] = row.current_interharm_h36_a;
            current_interharm_h37_a[i] = row.current_interharm_h37_a;
            current_interharm_h38_a[i] = row.current_interharm_h38_a;
            current_interharm_h39_a[i] = row.current_interharm_h39_a;
            current_interharm_h40_a[i] = row.current_interharm_h40_a;
            current_interharm_h41_a[i] = row.current_interharm_h41_a;
            current_interharm_h42_a[i] = row.current_interharm_h42_a;
            current_interharm_h43_a[i] = row.current_interharm_h43_a;
            current_interharm_h44_a[i] = row.current_interharm_h44_a;
            current_interharm_h45_a[i] = row.current_interharm_h45_a;
            current_interharm_h46_a[i] = row.current_interharm_h46_a;
            current_interharm_h47_a[i] = row.current_interharm_h47_a;
            current_interharm_h48_a[i] = row.current_interharm_h48_a;
            current_interharm_h49_a[i] = row.current_interharm_h49_a;
            current_interharm_h50_a[i] = row.current_interharm_h50_a;
            // Current _b run, h0 to h50, same index i.
            current_interharm_h0_b[i] = row.current_interharm_h0_b;
            current_interharm_h1_b[i] = row.current_interharm_h1_b;
            current_interharm_h2_b[i] = row.current_interharm_h2_b;
            current_interharm_h3_b[i] = row.current_interharm_h3_b;
            current_interharm_h4_b[i] = row.current_interharm_h4_b;
            current_interharm_h5_b[i] = row.current_interharm_h5_b;
            current_interharm_h6_b[i] = row.current_interharm_h6_b;
            current_interharm_h7_b[i] = row.current_interharm_h7_b;
            current_interharm_h8_b[i] = row.current_interharm_h8_b;
            current_interharm_h9_b[i] = row.current_interharm_h9_b;
            current_interharm_h10_b[i] = row.current_interharm_h10_b;
            current_interharm_h11_b[i] = row.current_interharm_h11_b;
            current_interharm_h12_b[i] = row.current_interharm_h12_b;
            current_interharm_h13_b[i] = row.current_interharm_h13_b;
            current_interharm_h14_b[i] = row.current_interharm_h14_b;
            current_interharm_h15_b[i] = row.current_interharm_h15_b;
            current_interharm_h16_b[i] = row.current_interharm_h16_b;
            current_interharm_h17_b[i] = row.current_interharm_h17_b;
            current_interharm_h18_b[i] = row.current_interharm_h18_b;
            current_interharm_h19_b[i] = row.current_interharm_h19_b;
            current_interharm_h20_b[i] = row.current_interharm_h20_b;
            current_interharm_h21_b[i] = row.current_interharm_h21_b;
            current_interharm_h22_b[i] = row.current_interharm_h22_b;
            current_interharm_h23_b[i] = row.current_interharm_h23_b;
            current_interharm_h24_b[i] = row.current_interharm_h24_b;
            current_interharm_h25_b[i] = row.current_interharm_h25_b;
            current_interharm_h26_b[i] = row.current_interharm_h26_b;
            current_interharm_h27_b[i] = row.current_interharm_h27_b;
            current_interharm_h28_b[i] = row.current_interharm_h28_b;
            current_interharm_h29_b[i] = row.current_interharm_h29_b;
            current_interharm_h30_b[i] = row.current_interharm_h30_b;
            current_interharm_h31_b[i] = row.current_interharm_h31_b;
            current_interharm_h32_b[i] = row.current_interharm_h32_b;
            current_interharm_h33_b[i] = row.current_interharm_h33_b;
            current_interharm_h34_b[i] = row.current_interharm_h34_b;
            current_interharm_h35_b[i] = row.current_interharm_h35_b;
            current_interharm_h36_b[i] = row.current_interharm_h36_b;
            current_interharm_h37_b[i] = row.current_interharm_h37_b;
            current_interharm_h38_b[i] = row.current_interharm_h38_b;
            current_interharm_h39_b[i] = row.current_interharm_h39_b;
            current_interharm_h40_b[i] = row.current_interharm_h40_b;
            current_interharm_h41_b[i] = row.current_interharm_h41_b;
            current_interharm_h42_b[i] = row.current_interharm_h42_b;
            current_interharm_h43_b[i] = row.current_interharm_h43_b;
            current_interharm_h44_b[i] = row.current_interharm_h44_b;
            current_interharm_h45_b[i] = row.current_interharm_h45_b;
            current_interharm_h46_b[i] = row.current_interharm_h46_b;
            current_interharm_h47_b[i] = row.current_interharm_h47_b;
            current_interharm_h48_b[i] = row.current_interharm_h48_b;
            current_interharm_h49_b[i] = row.current_interharm_h49_b;
            current_interharm_h50_b[i] = row.current_interharm_h50_b;
            // Current _c run, h0 to h50, same index i.
            current_interharm_h0_c[i] = row.current_interharm_h0_c;
            current_interharm_h1_c[i] = row.current_interharm_h1_c;
            current_interharm_h2_c[i] = row.current_interharm_h2_c;
            current_interharm_h3_c[i] = row.current_interharm_h3_c;
            current_interharm_h4_c[i] = row.current_interharm_h4_c;
            current_interharm_h5_c[i] = row.current_interharm_h5_c;
            current_interharm_h6_c[i] = row.current_interharm_h6_c;
            current_interharm_h7_c[i] = row.current_interharm_h7_c;
            current_interharm_h8_c[i] = row.current_interharm_h8_c;
            current_interharm_h9_c[i] = row.current_interharm_h9_c;
            current_interharm_h10_c[i] = row.current_interharm_h10_c;
            current_interharm_h11_c[i] = row.current_interharm_h11_c;
            current_interharm_h12_c[i] = row.current_interharm_h12_c;
            current_interharm_h13_c[i] = row.current_interharm_h13_c;
            current_interharm_h14_c[i] = row.current_interharm_h14_c;
            current_interharm_h15_c[i] = row.current_interharm_h15_c;
            current_interharm_h16_c[i] = row.current_interharm_h16_c;
            current_interharm_h17_c[i] = row.current_interharm_h17_c;
            current_interharm_h18_c[i] = row.current_interharm_h18_c;
            current_interharm_h19_c[i] = row.current_interharm_h19_c;
            current_interharm_h20_c[i] = row.current_interharm_h20_c;
            current_interharm_h21_c[i] = row.current_interharm_h21_c;
            current_interharm_h22_c[i] = row.current_interharm_h22_c;
            current_interharm_h23_c[i] = row.current_interharm_h23_c;
            current_interharm_h24_c[i] = row.current_interharm_h24_c;
            current_interharm_h25_c[i] = row.current_interharm_h25_c;
            current_interharm_h26_c[i] = row.current_interharm_h26_c;
            current_interharm_h27_c[i] = row.current_interharm_h27_c;
            current_interharm_h28_c[i] = row.current_interharm_h28_c;
            current_interharm_h29_c[i] = row.current_interharm_h29_c;
            current_interharm_h30_c[i] = row.current_interharm_h30_c;
            current_interharm_h31_c[i] = row.current_interharm_h31_c;
            current_interharm_h32_c[i] = row.current_interharm_h32_c;
            current_interharm_h33_c[i] = row.current_interharm_h33_c;
            current_interharm_h34_c[i] = row.current_interharm_h34_c;
            current_interharm_h35_c[i] = row.current_interharm_h35_c;
            current_interharm_h36_c[i] = row.current_interharm_h36_c;
            current_interharm_h37_c[i] = row.current_interharm_h37_c;
            current_interharm_h38_c[i] = row.current_interharm_h38_c;
            current_interharm_h39_c[i] = row.current_interharm_h39_c;
            current_interharm_h40_c[i] = row.current_interharm_h40_c;
            current_interharm_h41_c[i] = row.current_interharm_h41_c;
            current_interharm_h42_c[i] = row.current_interharm_h42_c;
            current_interharm_h43_c[i] = row.current_interharm_h43_c;
            current_interharm_h44_c[i] = row.current_interharm_h44_c;
            current_interharm_h45_c[i] = row.current_interharm_h45_c;
            current_interharm_h46_c[i] = row.current_interharm_h46_c;
            current_interharm_h47_c[i] = row.current_interharm_h47_c;
            current_interharm_h48_c[i] = row.current_interharm_h48_c;
            current_interharm_h49_c[i] = row.current_interharm_h49_c;
            current_interharm_h50_c[i] = row.current_interharm_h50_c;
            // Last run, current _n, with no voltage counterpart. RowCount already counts this row
            // from the first line of the method, before any of these copies ran.
            current_interharm_h0_n[i] = row.current_interharm_h0_n;
            current_interharm_h1_n[i] = row.current_interharm_h1_n;
            current_interharm_h2_n[i] = row.current_interharm_h2_n;
            current_interharm_h3_n[i] = row.current_interharm_h3_n;
            current_interharm_h4_n[i] = row.current_interharm_h4_n;
            current_interharm_h5_n[i] = row.current_interharm_h5_n;
            current_interharm_h6_n[i] = row.current_interharm_h6_n;
            current_interharm_h7_n[i] = row.current_interharm_h7_n;
            current_interharm_h8_n[i] = row.current_interharm_h8_n;
            current_interharm_h9_n[i] = row.current_interharm_h9_n;
            current_interharm_h10_n[i] = row.current_interharm_h10_n;
            current_interharm_h11_n[i] = row.current_interharm_h11_n;
            current_interharm_h12_n[i] = row.current_interharm_h12_n;
            current_interharm_h13_n[i] = row.current_interharm_h13_n;
            current_interharm_h14_n[i] = row.current_interharm_h14_n;
            current_interharm_h15_n[i] = row.current_interharm_h15_n;
            current_interharm_h16_n[i] = row.current_interharm_h16_n;
            current_interharm_h17_n[i] = row.current_interharm_h17_n;
            current_interharm_h18_n[i] = row.current_interharm_h18_n;
            current_interharm_h19_n[i] = row.current_interharm_h19_n;
            current_interharm_h20_n[i] = row.current_interharm_h20_n;
            current_interharm_h21_n[i] = row.current_interharm_h21_n;
            current_interharm_h22_n[i] = row.current_interharm_h22_n;
            current_interharm_h23_n[i] = row.current_interharm_h23_n;
            current_interharm_h24_n[i] = row.current_interharm_h24_n;
            current_interharm_h25_n[i] = row.current_interharm_h25_n;
            current_interharm_h26_n[i] = row.current_interharm_h26_n;
            current_interharm_h27_n[i] = row.current_interharm_h27_n;
            current_interharm_h28_n[i] = row.current_interharm_h28_n;
            current_interharm_h29_n[i] = row.current_interharm_h29_n;
            current_interharm_h30_n[i] = row.current_interharm_h30_n;
            current_interharm_h31_n[i] = row.current_interharm_h31_n;
            current_interharm_h32_n[i] = row.current_interharm_h32_n;
            current_interharm_h33_n[i] = row.current_interharm_h33_n;
            current_interharm_h34_n[i] = row.current_interharm_h34_n;
            current_interharm_h35_n[i] = row.current_interharm_h35_n;
            current_interharm_h36_n[i] = row.current_interharm_h36_n;
            current_interharm_h37_n[i] = row.current_interharm_h37_n;
            current_interharm_h38_n[i] = row.current_interharm_h38_n;
            current_interharm_h39_n[i] = row.current_interharm_h39_n;
            current_interharm_h40_n[i] = row.current_interharm_h40_n;
            current_interharm_h41_n[i] = row.current_interharm_h41_n;
            current_interharm_h42_n[i] = row.current_interharm_h42_n;
            current_interharm_h43_n[i] = row.current_interharm_h43_n;
            current_interharm_h44_n[i] = row.current_interharm_h44_n;
            current_interharm_h45_n[i] = row.current_interharm_h45_n;
            current_interharm_h46_n[i] = row.current_interharm_h46_n;
            current_interharm_h47_n[i] = row.current_interharm_h47_n;
            current_interharm_h48_n[i] = row.current_interharm_h48_n;
            current_interharm_h49_n[i] = row.current_interharm_h49_n;
            // Final copy. Add returns nothing and makes no comparison against the limits given to
            // the constructor, so nothing in this method stops a write once an array's length is
            // reached.
            current_interharm_h50_n[i] = row.current_interharm_h50_n;
        }
//<---autogen

//autogen--->
//cat "Selmetra.Fentetra.Lib.Ohco\Tables\OhcoTable80.cs" | perl -ne 'if (/^\s+\[Column/ .. /^\s+public/) { next if /\[Column/; $count++; chomp; if (/(\w+) *{/) { $name = $1; $prefix = ($name eq "timestamp" ? "    timestamp_start"  : "        $name"); print "$prefix = $name\[index]," } } END { print "//Count: $count, $name" }'
        public override OhcoTable80 GetRow(int index, out DateTime timestamp)
        {
            // Reads back the row stored at index, starting with timestamp_start into the out
            // parameter. That array holds Add's separate time argument. index is not compared with
            // RowCount. A value from 0 to RowCount - 1 returns a row written by Add. A value at or
            // beyond an array's length throws IndexOutOfRangeException. A value between RowCount
            // and the array length returns whatever those slots already hold. Example: after three
            // Add calls, indices 0, 1 and 2 give the three rows in the order they were added.
            timestamp = timestamp_start[index];
            // A new OhcoTable80 is built on every call, and the floats and the uint are copied
            // into it by value. timestamp_end is rebuilt with OhcoTimestamp.FromDateTime from the
            // stored DateTime. The initializer sets every stored column except timestamp_start, in
            // the same order as Add. Any OhcoTable80 member not listed keeps the value it gets at
            // construction. A column added to Add but not to this list would be stored but never
            // read back. The start time reaches the caller only through the out parameter.
            return new OhcoTable80
            {
            timestamp_end = OhcoTimestamp.FromDateTime(timestamp_end[index]),
            status_flagging = status_flagging[index],
            voltage_fund_a = voltage_fund_a[index],
            voltage_fund_b = voltage_fund_b[index],
            voltage_fund_c = voltage_fund_c[index],
            current_fund_a = current_fund_a[index],
            current_fund_b = current_fund_b[index],
            current_fund_c = current_fund_c[index],
            current_fund_n = current_fund_n[index],
            voltage_tihc_a = voltage_tihc_a[index],
            voltage_tihc_b = voltage_tihc_b[index],
            voltage_tihc_c = voltage_tihc_c[index],
            current_tihc_a = current_tihc_a[index],
            current_tihc_b = current_tihc_b[index],
            current_tihc_c = current_tihc_c[index],
            current_tihc_n = current_tihc_n[index],
            voltage_interharm_h0_a = voltage_interharm_h0_a[index],
            voltage_interharm_h1_a = voltage_interharm_h1_a[index],
            voltage_interharm_h2_a = voltage_interharm_h2_a[index],
            voltage_interharm_h3_a = voltage_interharm_h3_a[index],
            voltage_interharm_h4_a = voltage_interharm_h4_a[index],
            voltage_interharm_h5_a = voltage_interharm_h5_a[index],
            voltage_interharm_h6_a = voltage_interharm_h6_a[index],
            voltage_interharm_h7_a = voltage_interharm_h7_a[index],
            voltage_interharm_h8_a = voltage_interharm_h8_a[index],
            voltage_interharm_h9_a = voltage_interharm_h9_a[index],
            voltage_interharm_h10_a = voltage_interharm_h10_a[index],
            voltage_interharm_h11_a = voltage_interharm_h11_a[index],
            voltage_interharm_h12_a = voltage_interharm_h12_a[index],
            voltage_interharm_h13_a = voltage_interharm_h13_a[index],
            voltage_interharm_h14_a = voltage_interharm_h14_a[index],
            voltage_interharm_h15_a = voltage_interharm_h15_a[index],
            voltage_interharm_h16_a = voltage_interharm_h16_a[index],
            voltage_interharm_h17_a = voltage_interharm_h17_a[index],
            voltage_interharm_h18_a = voltage_interharm_h18_a[index],
            voltage_interharm_h19_a = voltage_interharm_h19_a[index],
            voltage_interharm_h20_a = voltage_interharm_h20_a[index],
            voltage_interharm_h21_a = voltage_interharm_h21_a[index],
            voltage_interharm_h22_a = voltage_interharm_h22_a[index],
            voltage_interharm_h23_a = voltage_interharm_h23_a[index],
            voltage_interharm_h24_a = voltage_interharm_h24_a[index],
            voltage_interharm_h25_a = voltage_interharm_h25_a[index],
            voltage_interharm_h26_a = voltage_interharm_h26_a[index],
            voltage_interharm_h27_a = voltage_interharm_h27_a[index],
            voltage_interharm_h28_a = voltage_interharm_h28_a[index],
            voltage_interharm_h29_a = voltage_interharm_h29_a[index],
            voltage_interharm_h30_a = voltage_interharm_h30_a[index],
            voltage_interharm_h31_a = voltage_interharm_h31_a[index],
            voltage_interharm_h32_a = voltage_interharm_h32_a[index],
            voltage_interharm_h33_a = voltage_interharm_h33_a[index],
            voltage_interharm_h34_a = voltage_interharm_h34_a[index],
            voltage_interharm_h35_a = voltage_interharm_h35_a[index],
            voltage_interharm_h36_a = voltage_interharm_h36_a[index],
            voltage_interharm_h37_a = voltage_interharm_h37_a[index],
            voltage_interharm_h38_a = voltage_interharm_h38_a[index],
            voltage_interharm_h39_a = voltage_interharm_h39_a[index],
            voltage_interharm_h40_a = voltage_interharm_h40_a[index],
            voltage_interharm_h41_a = voltage_interharm_h41_a[index],
            voltage_interharm_h42_a = voltage_interharm_h42_a[index],
            voltage_interharm_h43_a = voltage_interharm_h43_a[index],
            voltage_interharm_h44_a = voltage_interharm_h44_a[index],
            voltage_interharm_h45_a = voltage_interharm_h45_a[index],
            voltage_interharm_h46_a = voltage_interharm_h46_a[index],
            voltage_interharm_h47_a = voltage_interharm_h47_a[index],
            voltage_interharm_h48_a = voltage_interharm_h48_a[index],
            voltage_interharm_h49_a = voltage_interharm_h49_a[index],
            voltage_interharm_h50_a = voltage_interharm_h50_a[index],
            voltage_interharm_h0_b = voltage_interharm_h0_b[index],
            voltage_interharm_h1_b = voltage_interharm_h1_b[index],
            voltage_interharm_h2_b = voltage_interharm_h2_b[index],
            voltage_interharm_h3_b = voltage_interharm_h3_b[index],
            voltage_interharm_h4_b = voltage_interharm_h4_b[index],
            voltage_interharm_h5_b = voltage_interharm_h5_b[index],
            voltage_interharm_h6_b = voltage_interharm_h6_b[index],
            voltage_interharm_h7_b = voltage_interharm_h7_b[index],
            voltage_interharm_h8_b = voltage_interharm_h8_b[index],
            voltage_interharm_h9_b = voltage_interharm_h9_b[index],
            voltage_interharm_h10_b = voltage_interharm_h10_b[index],
            voltage_interharm_h11_b = voltage_interharm_h11_b[index],
            voltage_interharm_h12_b = voltage_interharm_h12_b[index],
            voltage_interharm_h13_b = voltage_interharm_h13_b[index],
            voltage_interharm_h14_b = voltage_interharm_h14_b[index],
            voltage_interharm_h15_b = voltage_interharm_h15_b[index],
            voltage_interharm_h16_b = voltage_interharm_h16_b[index],
            voltage_interharm_h17_b = voltage_interharm_h17_b[index],
            voltage_interharm_h18_b = voltage_interharm_h18_b[index],
            voltage_interharm_h19_b = voltage_interharm_h19_b[index],
            voltage_interharm_h20_b = voltage_interharm_h20_b[index],
            voltage_interharm_h21_b = voltage_interharm_h21_b[index],
            voltage_interharm_h22_b = voltage_interharm_h22_b[index],
            voltage_interharm_h23_b = voltage_interharm_h23_b[index],
            voltage_interharm_h24_b = voltage_interharm_h24_b[index],
            voltage_interharm_h25_b = voltage_interharm_h25_b[index],
            voltage_interharm_h26_b = voltage_interharm_h26_b[index],
            voltage_interharm_h27_b = voltage_interharm_h27_b[index],
            voltage_interharm_h28_b = voltage_interharm_h28_b[index],
            voltage_interharm_h29_b = voltage_interharm_h29_b[index],
            voltage_interharm_h30_b = voltage_interharm_h30_b[index],
            voltage_interharm_h31_b = voltage_interharm_h31_b[index],
            voltage_interharm_h32_b = voltage_interharm_h32_b[index],
            voltage_interharm_h33_b = voltage_interharm_h33_b[index],
            voltage_interharm_h34_b = voltage_interharm_h34_b[index],
            voltage_interharm_h35_b = voltage_interharm_h35_b[index],
            voltage_interharm_h36_b = voltage_interharm_h36_b[index],
            voltage_interharm_h37_b = voltage_interharm_h37_b[index],
            voltage_interharm_h38_b = voltage_interharm_h38_b[index],
            voltage_interharm_h39_b = voltage_interharm_h39_b[index],
            voltage_interharm_h40_b = voltage_interharm_h40_b[index],
            voltage_interharm_h41_b = voltage_interharm_h41_b[index],
            voltage_interharm_h42_b = voltage_interharm_h42_b[index],
            voltage_interharm_h43_b = voltage_interharm_h43_b[index],
            voltage_interharm_h44_b = voltage_interharm_h44_b[index],
            voltage_interharm_h45_b = voltage_interharm_h45_b[index],
            voltage_interharm_h46_b = voltage_interharm_h46_b[index],
            voltage_interharm_h47_b = voltage_interharm_h47_b[index],
            voltage_interharm_h48_b = voltage_interharm_h48_b[index],
            voltage_interharm_h49_b = voltage_interharm_h49_b[index],
            voltage_interharm_h50_b = voltage_interharm_h50_b[index],
            voltage_interharm_h0_c = voltage_interharm_h0_c[index],
            voltage_interharm_h1_c = voltage_interharm_h1_c[index],
            voltage_interharm_h2_c = voltage_interharm_h2_c[index],
            voltage_interharm_h3_c = voltage_interharm_h3_c[index],
            voltage_interharm_h4_c = voltage_interharm_h4_c[index],
            voltage_interharm_h5_c = voltage_interharm_h5_c[index],
            voltage_interharm_h6_c = voltage_interharm_h6_c[index],
            voltage_interharm_h7_c = voltage_interharm_h7_c[index],
            voltage_interharm_h8_c = voltage_interharm_h8_c[index],
            voltage_interharm_h9_c = voltage_interharm_h9_c[index],
            voltage_interharm_h10_c = voltage_interharm_h10_c[index],
            voltage_interharm_h11_c = voltage_interharm_h11_c[index],
            voltage_interharm_h12_c = voltage_interharm_h12_c[index],
            voltage_interharm_h13_c = voltage_interharm_h13_c[index],
            voltage_interharm_h14_c = voltage_interharm_h14_c[index],
            voltage_interharm_h15_c = voltage_interharm_h15_c[index],
            voltage_interharm_h16_c = voltage_interharm_h16_c[index],
            voltage_interharm_h17_c = voltage_interharm_h17_c[index],
            voltage_interharm_h18_c = voltage_interharm_h18_c[index],
            voltage_interharm_h19_c = voltage_interharm_h19_c[index],
            voltage_interharm_h20_c = voltage_interharm_h20_c[index],
            voltage_interharm_h21_c = voltage_interharm_h21_c[index],
            voltage_interharm_h22_c = voltage_interharm_h22_c[index],
            voltage_interharm_h23_c = voltage_interharm_h23_c[index],
            voltage_interharm_h24_c = voltage_interharm_h24_c[index],
            voltage_interharm_h25_c = voltage_interharm_h25_c[index],
            voltage_interharm_h26_c = voltage_interharm_h26_c[index],
            voltage_interharm_h27_c = voltage_interharm_h27_c[index],
            voltage_interharm_h28_c = voltage_interharm_h28_c[index],
            voltage_interharm_h29_c = voltage_interharm_h29_c[index],
            voltage_interharm_h30_c = voltage_interharm_h30_c[index],
            voltage_interharm_h31_c = voltage_interharm_h31_c[index],
            voltage_interharm_h32_c = voltage_interharm_h32_c[index],
            voltage_interharm_h33_c = voltage_interharm_h33_c[index],
            voltage_interharm_h34_c = voltage_interharm_h34_c[index],
            voltage_interharm_h35_c = voltage_interharm_h35_c[index],
            voltage_interharm_h36_c = voltage_interharm_h36_c[index],
            voltage_interharm_h37_c = voltage_interharm_h37_c[index],
            voltage_interharm_h38_c = voltage_interharm_h38_c[index],
            voltage_interharm_h39_c = voltage_interharm_h39_c[index],
            voltage_interharm_h40_c = voltage_interharm_h40_c[index],
            voltage_interharm_h41_c = voltage_interharm_h41_c[index],
            voltage_interharm_h42_c = voltage_interharm_h42_c[index],
            voltage_interharm_h43_c = voltage_interharm_h43_c[index],
            voltage_interharm_h44_c = voltage_interharm_h44_c[index],
            voltage_interharm_h45_c = voltage_interharm_h45_c[index],
            voltage_interharm_h46_c = voltage_interharm_h46_c[index],
            voltage_interharm_h47_c = voltage_interharm_h47_c[index],
            voltage_interharm_h48_c = voltage_interharm_h48_c[index],
            voltage_interharm_h49_c = voltage_interharm_h49_c[index],
            voltage_interharm_h50_c = voltage_interharm_h50_c[index],
            current_interharm_h0_a = current_interharm_h0_a[index],
            current_interharm_h1_a = current_interharm_h1_a[index],
            current_interharm_h2_a = current_interharm_h2_a[index],
            current_interharm_h3_a = current_interharm_h3_a[index],
            current_interharm_h4_a = current_interharm_h4_a[index],
            current_interharm_h5_a = current_interharm_h5_a[index],
            current_interharm_h6_a = current_interharm_h6_a[index],
            current_interharm_h7_a = current_interharm_h7_a[index],
            current_interharm_h8_a = current_interharm_h8_a[index],
            current_interharm_h9_a = current_interharm_h9_a[index],
            current_interharm_h10_a = current_interharm_h10_a[index],
            current_interharm_h11_a = current_interharm_h11_a[index],
            current_interharm_h12_a = current_interharm_h12_a[index],
            current_interharm_h13_a = current_interharm_h13_a[index],
            current_interharm_h14_a = current_interharm_h14_a[index],
            current_interharm_h15_a = current_interharm_h15_a[index],
            current_interharm_h16_a = current_interharm_h16_a[index],
            current_interharm_h17_a = current_interharm_h17_a[index],
            current_interharm_h18_a = current_interharm_h18_a[index],
            current_interharm_h19_a = current_interharm_h19_a[index],
            current_interharm_h20_a = current_interharm_h20_a[index],
            current_interharm_h21_a = current_interharm_h21_a[index],
            current_interharm_h22_a = current_interharm_h22_a[index],
            current_interharm_h23_a = current_interharm_h23_a[index],
            current_interharm_h24_a = current_interharm_h24_a[index],
            current_interharm_h25_a = current_interharm_h25_a[index],
            current_interharm_h26_a = current_interharm_h26_a[index],
            current_interharm_h27_a = current_interharm_h27_a[index],
            current_interharm_h28_a = current_interharm_h28_a[index],
            current_interharm_h29_a = current_interharm_h29_a[index],
            current_interharm_h30_a = current_interharm_h30_a[index],
            current_interharm_h31_a = current_interharm_h31_a[index],
            current_interharm_h32_a = current_interharm_h32_a[index],
            current_interharm_h33_a = current_interharm_h33_a[index],
            current_interharm_h34_a = current_interharm_h34_a[index],
            current_interharm_h35_a = current_interharm_h35_a[index],
            current_interharm_h36_a = current_interharm_h36_a[index],
            current_interharm_h37_a = current_interharm_h37_a[index],
            current_interharm_h38_a = current_interharm_h38_a[index],
            current_interharm_h39_a = current_interharm_h39_a[index],
            current_interharm_h40_a = current_interharm_h40_a[index],
            current_interharm_h41_a = current_interharm_h41_a[index],
            current_interharm_h42_a = current_interharm_h42_a[index],
            current_interharm_h43_a = current_interharm_h43_a[index],
            current_interharm_h44_a = current_interharm_h44_a[index],
            current_interharm_h45_a = current_interharm_h45_a[index],
            current_interharm_h46_a = current_interharm_h46_a[index],
            current_interharm_h47_a = current_interharm_h47_a[index],
            current_interharm_h48_a = current_interharm_h48_a[index],
            current_interharm_h49_a = current_interharm_h49_a[index],
            current_interharm_h50_a = current_interharm_h50_a[index],
            current_interharm_h0_b = current_interharm_h0_b[index],
            current_interharm_h1_b = current_interharm_h1_b[index],
            current_interharm_h2_b = current_interharm_h2_b[index],
            current_interharm_h3_b = current_interharm_h3_b[index],
            current_interharm_h4_b = current_interharm_h4_b[index],
            current_interharm_h5_b = current_interharm_h5_b[index],
            current_interharm_h6_b = current_interharm_h6_b[index],
            current_interharm_h7_b = current_interharm_h7_b[index],
            current_interharm_h8_b = current_interharm_h8_b[index],
            current_interharm_h9_b = current_interharm_h9_b[index],
            current_interharm_h10_b = current_interharm_h10_b[index],
            current_interharm_h11_b = current_interharm_h11_b[index],
            current_interharm_h12_b = current_interharm_h12_b[index],
            current_interharm_h13_b = current_interharm_h13_b[index],
            current_interharm_h14_b = current_interharm_h14_b[index],
            current_interharm_h15_b = current_interharm_h15_b[index],
            current_interharm_h16_b = current_interharm_h16_b[index],
            current_interharm_h17_b = current_interharm_h17_b[index],
            current_interharm_h18_b = current_interharm_h18_b[index],
            current_interharm_h19_b = current_interharm_h19_b[index],
            current_interharm_h20_b = current_interharm_h20_b[index],
            current_interharm_h21_b = current_interharm_h21_b[index],
            current_interharm_h22_b = current_interharm_h22_b[index],
            current_interharm_h23_b = current_interharm_h23_b[index],
            current_interharm_h24_b = current_interharm_h24_b[index],
            current_interharm_h25_b = current_interharm_h25_b[index],
            current_interharm_h26_b = current_interharm_h26_b[index],
            current_interharm_h27_b = current_interharm_h27_b[index],
            current_interharm_h28_b = current_interharm_h28_b[index],
            current_interharm_h29_b = current_interharm_h29_b[index],
            current_interharm_h30_b = current_interharm_h30_b[index],
            current_interharm_h31_b = current_interharm_h31_b[index],
            current_interharm_h32_b = current_interharm_h32_b[index],
            current_interharm_h33_b = current_interharm_h33_b[index],
            current_interharm_h34_b = current_interharm_h34_b[index],
            current_interharm_h35_b = current_interharm_h35_b[index],
            current_interharm_h36_b = current_interharm_h36_b[index],
            current_interharm_h37_b = current_interharm_h37_b[index],
            current_interharm_h38_b = current_interharm_h38_b[index],
            current_interharm_h39_b = current_interharm_h39_b[index],
            current_interharm_h40_b = current_interharm_h40_b[index],
            current_interharm_h41_b = current_interharm_h41_b[index],
            current_interharm_h42_b = current_interharm_h42_b[index],
            current_interharm_h43_b = current_interharm_h43_b[index],
            current_interharm_h44_b = current_interharm_h44_b[index],
            current_interharm_h45_b = current_interharm_h45_b[index],
            current_interharm_h46_b = current_interharm_h46_b[index],
            current_interharm_h47_b = current_interharm_h47_b[index],
            current_interharm_h48_b = current_interharm_h48_b[index],
            current_interharm_h49_b = current_interharm_h49_b[index],
            current_interharm_h50_b = current_interharm_h50_b[index],
            current_interharm_h0_c = current_interharm_h0_c[index],
            current_interharm_h1_c = current_interharm_h1_c[index],
            current_interharm_h2_c = current_interharm_h2_c[index],
            current_interharm_h3_c = current_interharm_h3_c[index],
            current_interharm_h4_c = current_interharm_h4_c[index],
            current_interharm_h5_c = current_interharm_h5_c[index],
            current_interharm_h6_c = current_interharm_h6_c[index],
            current_interharm_h7_c = current_interharm_h7_c[index],
            current_interharm_h8_c = current_interharm_h8_c[index],
            current_interharm_h9_c = current_interharm_h9_c[index],
            current_interharm_h10_c = current_interharm_h10_c[index],
            current_interharm_h11_c = current_interharm_h11_c[index],
            current_interharm_h12_c = current_interharm_h12_c[index],
            current_interharm_h13_c = current_interharm_h13_c[index],
            current_interharm_h14_c = current_interharm_h14_c[index],
            current_interharm_h15_c = current_interharm_h15_c[index],
            current_interharm_h16_c = current_interharm_h16_c[index],
            current_interharm_h17_c = current_interharm_h17_c[index],
            current_interharm_h18_c = current_interharm_h18_c[index],
            current_interharm_h19_c = current_interharm_h19_c[index],
            current_interharm_h20_c = current_interharm_h20_c[index],
            current_interharm_h21_c = current_interharm_h21_c[index],
            current_interharm_h22_c = current_interharm_h22_c[index],
            current_interharm_h23_c = current_interharm_h23_c[index],
            current_interharm_h24_c = current_interharm_h24_c[index],
            current_interharm_h25_c = current_interharm_h25_c[index],
            current_interharm_h26_c = current_interharm_h26_c[index],
            current_interharm_h27_c = current_interharm_h27_c[index],
            current_interharm_h28_c = current_interharm_h28_c[index],
            current_interharm_h29_c = current_interharm_h29_c[index],
            current_interharm_h30_c = current_interharm_h30_c[index],
            current_interharm_h31_c = current_interharm_h31_c[index],
            current_interharm_h32_c = current_interharm_h32_c[index],
            current_interharm_h33_c = current_interharm_h33_c[index],
            current_interharm_h34_c = current_interharm_h34_c[index],
            current_interharm_h35_c = current_interharm_h35_c[index],
            current_interharm_h36_c = current_interharm_h36_c[index],
            current_interharm_h37_c = current_interharm_h37_c[index],
            current_interharm_h38_c = current_interharm_h38_c[index],
            current_interharm_h39_c = current_interharm_h39_c[index],
            current_interharm_h40_c = current_interharm_h40_c[index],
            current_interharm_h41_c = current_interharm_h41_c[index],
            current_interharm_h42_c = current_interharm_h42_c[index],
            current_interharm_h43_c = current_interharm_h43_c[index],
            current_interharm_h44_c = current_interharm_h44_c[index],
            current_interharm_h45_c = current_interharm_h45_c[index],
            current_interharm_h46_c = current_interharm_h46_c[index],
            current_interharm_h47_c = current_interharm_h47_c[index],
            current_interharm_h48_c = current_interharm_h48_c[index],
            current_interharm_h49_c = current_interharm_h49_c[index],
            current_interharm_h50_c = current_interharm_h50_c[index],
            current_interharm_h0_n = current_interharm_h0_n[index],
            current_interharm_h1_n = current_interharm_h1_n[index],
            current_interharm_h2_n = current_interharm_h2_n[index],
            current_interharm_h3_n = current_interharm_h3_n[index],
            current_interharm_h4_n = current_interharm_h4_n[index],
            current_interharm_h5_n = current_interharm_h5_n[index],
            current_interharm_h6_n = current_interharm_h6_n[index],
            current_interharm_h7_n = current_interharm_h7_n[index],
            current_interharm_h8_n = current_interharm_h8_n[index],
            current_interharm_h9_n = current_interharm_h9_n[index],
            current_interharm_h10_n = current_interharm_h10_n[index],
            current_interharm_h11_n = current_interharm_h11_n[index],
            current_interharm_h12_n = current_interharm_h12_n[index],
            current_interharm_h13_n = current_interharm_h13_n[index],
            current_interharm_h14_n = current_interharm_h14_n[index],
            current_interharm_h15_n = current_interharm_h15_n[index],
            current_interharm_h16_n = current_interharm_h16_n[index],
            current_interharm_h17_n = current_interharm_h17_n[index],
            current_interharm_h18_n = current_interharm_h18_n[index],
            current_interharm_h19_n = current_interharm_h19_n[index],
            current_interharm_h20_n = current_interharm_h20_n[index],
            current_interharm_h21_n = current_interharm_h21_n[index],
            current_interharm_h22_n = current_interharm_h22_n[index],
            current_interharm_h23_n = current_interharm_h23_n[index],
            current_interharm_h24_n = current_interharm_h24_n[index],
            current_interharm_h25_n = current_interharm_h25_n[index],
            current_interharm_h26_n = current_interharm_h26_n[index],
            current_interharm_h27_n = current_interharm_h27_n[index],
            current_interharm_h28_n = current_interharm_h28_n[index],
            current_interharm_h29_n = current_interharm_h29_n[index],
            current_interharm_h30_n = current_interharm_h30_n[index],
            current_interharm_h31_n = current_interharm_h31_n[index],
            current_interharm_h32_n = current_interharm_h32_n[index],
            current_interharm_h33_n = current_interharm_h33_n[index],
            current_interharm_h34_n = current_interharm_h34_n[index],
            current_interharm_h35_n = current_interharm_h35_n[index],
            current_interharm_h36_n = current_interharm_h36_n[index],
            current_interharm_h37_n = current_interharm_h37_n[index],
            current_interharm_h38_n = current_interharm_h38_n[index],
            current_interharm_h39_n = current_interharm_h39_n[index],
            current_interharm_h40_n = current_interharm_h40_n[index],
            current_interharm_h41_n = current_interharm_h41_n[index],
            current_interharm_h42_n = current_interharm_h42_n[index],
            current_interharm_h43_n = current_interharm_h43_n[index],
            current_interharm_h44_n = current_interharm_h44_n[index],
            current_interharm_h45_n = current_interharm_h45_n[index],
            current_interharm_h46_n = current_interharm_h46_n[index],
            current_interharm_h47_n = current_interharm_h47_n[index],
            current_interharm_h48_n = current_interharm_h48_n[index],
            current_interharm_h49_n = current_interharm_h49_n[index],
            current_interharm_h50_n = current_interharm_h50_n[index]
            };
        }
//<---autogen

        #endregion // Autogened
    }
}
