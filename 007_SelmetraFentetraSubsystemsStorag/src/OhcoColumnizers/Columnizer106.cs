/*
 * Declares the column layout of table 106 as public array fields on a partial
 * Columnizer<OhcoTable106>, labelled by a Table attribute that carries 106, the name "Session
 * Interharm Energy PQ" and the value 2. Each field is an array holding one column of values. Two
 * DateTime columns and a UInt32 column come first, then 1,256 float columns in three families:
 * fund values per phase, tihc min/max/avg per phase, and interharm min/max/avg for orders h0
 * through h50 per phase. Each family lists voltage before current. No method or initializer
 * appears here, so every array starts as null and gets its contents and length only where it is
 * assigned.
 */
using System;
using Selmetra.Fentetra.Subsystems.Storage.Parquet.ParquetStream.Attributes;
using Selmetra.Fentetra.Lib.Ohco.Tables;

namespace Selmetra.Fentetra.Subsystems.Storage.Parquet.ParquetStream.OhcoColumnizers {
  [Table(106, "Session Interharm Energy PQ", 2)]
  public partial class Columnizer106 : Columnizer<OhcoTable106> {
    /// <summary>
    /// timestamp_start is the only field here with a Column attribute, which tags it with
    /// Unit.Timestamp; every other field is a bare public array. Being public fields rather than
    /// properties, any code holding an instance can swap a whole array or overwrite single entries
    /// without passing through any check.
    /// </summary>
    [Column(Unit.Timestamp)] public DateTime[] timestamp_start;
    /// <summary>
    /// Same DateTime[] type as timestamp_start but without the Column attribute. A DateTime entry
    /// can range from DateTime.MinValue to DateTime.MaxValue, and these declarations set no rule
    /// comparing an end entry with a start entry.
    /// </summary>
    public DateTime[] timestamp_end;
    /// <summary>
    /// The only integer column; as UInt32 each entry spans 0 to 4,294,967,295 and holds 32 bits,
    /// and no meaning for any bit or value is defined in this class.
    /// </summary>
    public UInt32[] status_flagging;

    /// <summary>
    /// Each fund column has a single float per phase, with no min, max or avg split. The phase
    /// order a, b, c, n set here is repeated by every later family. float is a 32-bit IEEE 754
    /// single of about seven significant decimal digits, and nothing here rules out NaN or
    /// infinity.
    /// </summary>
    public float[] voltage_fund_a;
    public float[] voltage_fund_b;
    public float[] voltage_fund_c;
    /// <summary>
    /// n sits alongside a, b and c in every float family, so each family has four phase variants
    /// rather than three.
    /// </summary>
    public float[] voltage_fund_n;

    /// <summary>
    /// The current fund columns mirror the voltage ones name for name, with current_ in place of
    /// voltage_. The same mirroring holds for the tihc and interharm families below, so a rename on
    /// one quantity keeps the symmetry only if it is matched on the other.
    /// </summary>
    public float[] current_fund_a;
    public float[] current_fund_b;
    public float[] current_fund_c;
    /// <summary>
    /// This closes the fund family at 8 columns, from 2 quantities times 4 phases.
    /// </summary>
    public float[] current_fund_n;

    /// <summary>
    /// The tihc family names each column quantity_tihc_phase_stat, with no order number. Each phase
    /// gets three statistics in the fixed order min, max, avg, giving 4 phases times 3 = 12 columns
    /// for voltage.
    /// </summary>
    public float[] voltage_tihc_a_min;
    public float[] voltage_tihc_a_max;
    /// <summary>
    /// avg is a stored column like min and max. Nothing in this class computes it from them or
    /// checks that it lies between them. Every triple in this file, tihc and interharm alike, keeps
    /// the order min, max, avg.
    /// </summary>
    public float[] voltage_tihc_a_avg;

    public float[] voltage_tihc_b_min;
    public float[] voltage_tihc_b_max;
    public float[] voltage_tihc_b_avg;

    public float[] voltage_tihc_c_min;
    public float[] voltage_tihc_c_max;
    public float[] voltage_tihc_c_avg;

    /// <summary>
    /// The neutral triple closes the 12 voltage tihc columns.
    /// </summary>
    public float[] voltage_tihc_n_min;
    public float[] voltage_tihc_n_max;
    public float[] voltage_tihc_n_avg;

    /// <summary>
    /// Current tihc repeats the 12-column voltage layout. With it the tihc family reaches 24
    /// columns, and the float count so far reaches 8 + 24 = 32.
    /// </summary>
    public float[] current_tihc_a_min;
    public float[] current_tihc_a_max;
    public float[] current_tihc_a_avg;

    public float[] current_tihc_b_min;
    public float[] current_tihc_b_max;
    public float[] current_tihc_b_avg;

    public float[] current_tihc_c_min;
    public float[] current_tihc_c_max;
    public float[] current_tihc_c_avg;

    public float[] current_tihc_n_min;
    public float[] current_tihc_n_max;
    /// <summary>
    /// This is the last tihc column; the next field opens the interharm family.
    /// </summary>
    public float[] current_tihc_n_avg;

    /// <summary>
    /// The interharm family is named quantity_interharm_hK_phase_stat, with K running from 0 to 50
    /// inclusive, which makes 51 orders. Unlike tihc, the order comes before the phase letter.
    /// Fields are grouped by phase first, so all 51 orders for a come before any for b. One phase
    /// holds 51 times 3 = 153 columns.
    /// </summary>
    public float[] voltage_interharm_h0_a_min;
    public float[] voltage_interharm_h0_a_max;
    public float[] voltage_interharm_h0_a_avg;

    /// <summary>
    /// Orders step by one with no gaps, and each order takes exactly one min, max, avg triple, so
    /// h1 follows h0 directly.
    /// </summary>
    public float[] voltage_interharm_h1_a_min;
    public float[] voltage_interharm_h1_a_max;
    public float[] voltage_interharm_h1_a_avg;

    public float[] voltage_interharm_h2_a_min;
    public float[] voltage_interharm_h2_a_max;
    public float[] voltage_interharm_h2_a_avg;

    public float[] voltage_interharm_h3_a_min;
    public float[] voltage_interharm_h3_a_max;
    public float[] voltage_interharm_h3_a_avg;

    public float[] voltage_interharm_h4_a_min;
    public float[] voltage_interharm_h4_a_max;
    public float[] voltage_interharm_h4_a_avg;

    /// <summary>
    /// Within a phase block, the min of order K is column 3K + 1, its max 3K + 2 and its avg 3K +
    /// 3. For K = 5 this min is the 16th column of phase a.
    /// </summary>
    public float[] voltage_interharm_h5_a_min;
    public float[] voltage_interharm_h5_a_max;
    public float[] voltage_interharm_h5_a_avg;

    public float[] voltage_interharm_h6_a_min;
    public float[] voltage_interharm_h6_a_max;
    public float[] voltage_interharm_h6_a_avg;

    public float[] voltage_interharm_h7_a_min;
    public float[] voltage_interharm_h7_a_max;
    public float[] voltage_interharm_h7_a_avg;

    public float[] voltage_interharm_h8_a_min;
    public float[] voltage_interharm_h8_a_max;
    public float[] voltage_interharm_h8_a_avg;

    public float[] voltage_interharm_h9_a_min;
    public float[] voltage_interharm_h9_a_max;
    public float[] voltage_interharm_h9_a_avg;

    public float[] voltage_interharm_h10_a_min;
    public float[] voltage_interharm_h10_a_max;
    public float[] voltage_interharm_h10_a_avg;

    public float[] voltage_interharm_h11_a_min;
    public float[] voltage_interharm_h11_a_max;
    public float[] voltage_interharm_h11_a_avg;

    public float[] voltage_interharm_h12_a_min;
    public float[] voltage_interharm_h12_a_max;
    public float[] voltage_interharm_h12_a_avg;

    public float[] voltage_interharm_h13_a_min;
    public float[] voltage_interharm_h13_a_max;
    public float[] voltage_interharm_h13_a_avg;

    public float[] voltage_interharm_h14_a_min;
    public float[] voltage_interharm_h14_a_max;
    public float[] voltage_interharm_h14_a_avg;

    /// <summary>
    /// For K = 15 the same rule gives 3 × 15 + 1 = 46, so this min is the 46th column of the phase
    /// a block.
    /// </summary>
    public float[] voltage_interharm_h15_a_min;
    public float[] voltage_interharm_h15_a_max;
    public float[] voltage_interharm_h15_a_avg;

    public float[] voltage_interharm_h16_a_min;
    public float[] voltage_interharm_h16_a_max;
    public float[] voltage_interharm_h16_a_avg;

    public float[] voltage_interharm_h17_a_min;
    public float[] voltage_interharm_h17_a_max;
    public float[] voltage_interharm_h17_a_avg;

    public float[] voltage_interharm_h18_a_min;
    public float[] voltage_interharm_h18_a_max;
    public float[] voltage_interharm_h18_a_avg;

    public float[] voltage_interharm_h19_a_min;
    public float[] voltage_interharm_h19_a_max;
    public float[] voltage_interharm_h19_a_avg;

    public float[] voltage_interharm_h20_a_min;
    public float[] voltage_interharm_h20_a_max;
    public float[] voltage_interharm_h20_a_avg;

    public float[] voltage_interharm_h21_a_min;
    public float[] voltage_interharm_h21_a_max;
    public float[] voltage_interharm_h21_a_avg;

    public float[] voltage_interharm_h22_a_min;
    public float[] voltage_interharm_h22_a_max;
    public float[] voltage_interharm_h22_a_avg;

    public float[] voltage_interharm_h23_a_min;
    public float[] voltage_interharm_h23_a_max;
    public float[] voltage_interharm_h23_a_avg;

    public float[] voltage_interharm_h24_a_min;
    public float[] voltage_interharm_h24_a_max;
    public float[] voltage_interharm_h24_a_avg;

    /// <summary>
    /// h25 is the middle of the 51 orders, with 25 orders before it and 25 after. By the 3K + 1
    /// rule this min is the 76th column of the block.
    /// </summary>
    public float[] voltage_interharm_h25_a_min;
    public float[] voltage_interharm_h25_a_max;
    public float[] voltage_interharm_h25_a_avg;

    public float[] voltage_interharm_h26_a_min;
    public float[] voltage_interharm_h26_a_max;
    public float[] voltage_interharm_h26_a_avg;

    public float[] voltage_interharm_h27_a_min;
    public float[] voltage_interharm_h27_a_max;
    public float[] voltage_interharm_h27_a_avg;

    public float[] voltage_interharm_h28_a_min;
    public float[] voltage_interharm_h28_a_max;
    public float[] voltage_interharm_h28_a_avg;

    public float[] voltage_interharm_h29_a_min;
    public float[] voltage_interharm_h29_a_max;
    public float[] voltage_interharm_h29_a_avg;

    public float[] voltage_interharm_h30_a_min;
    public float[] voltage_interharm_h30_a_max;
    public float[] voltage_interharm_h30_a_avg;

    public float[] voltage_interharm_h31_a_min;
    public float[] voltage_interharm_h31_a_max;
    public float[] voltage_interharm_h31_a_avg;

    public float[] voltage_interharm_h32_a_min;
    public float[] voltage_interharm_h32_a_max;
    public float[] voltage_interharm_h32_a_avg;

    public float[] voltage_interharm_h33_a_min;
    public float[] voltage_interharm_h33_a_max;
    public float[] voltage_interharm_h33_a_avg;

    public float[] voltage_interharm_h34_a_min;
    public float[] voltage_interharm_h34_a_max;
    public float[] voltage_interharm_h34_a_avg;

    public float[] voltage_interharm_h35_a_min;
    public float[] voltage_interharm_h35_a_max;
    public float[] voltage_interharm_h35_a_avg;

    public float[] voltage_interharm_h36_a_min;
    public float[] voltage_interharm_h36_a_max;
    public float[] voltage_interharm_h36_a_avg;

    public float[] voltage_interharm_h37_a_min;
    public float[] voltage_interharm_h37_a_max;
    public float[] voltage_interharm_h37_a_avg;

    public float[] voltage_interharm_h38_a_min;
    public float[] voltage_interharm_h38_a_max;
    public float[] voltage_interharm_h38_a_avg;

    public float[] voltage_interharm_h39_a_min;
    public float[] voltage_interharm_h39_a_max;
    public float[] voltage_interharm_h39_a_avg;

    /// <summary>
    /// For K = 40 this min is column 121 of the phase a block, leaving 11 orders, or 33 columns,
    /// before the block ends at 153.
    /// </summary>
    public float[] voltage_interharm_h40_a_min;
    public float[] voltage_interharm_h40_a_max;
    public float[] voltage_interharm_h40_a_avg;

    public float[] voltage_interharm_h41_a_min;
    public float[] voltage_interharm_h41_a_max;
    public float[] voltage_interharm_h41_a_avg;

    public float[] voltage_interharm_h42_a_min;
    public float[] voltage_interharm_h42_a_max;
    public float[] voltage_interharm_h42_a_avg;

    public float[] voltage_interharm_h43_a_min;
    public float[] voltage_interharm_h43_a_max;
    public float[] voltage_interharm_h43_a_avg;

    public float[] voltage_interharm_h44_a_min;
    public float[] voltage_interharm_h44_a_max;
    public float[] voltage_interharm_h44_a_avg;

    public float[] voltage_interharm_h45_a_min;
    public float[] voltage_interharm_h45_a_max;
    public float[] voltage_interharm_h45_a_avg;

    public float[] voltage_interharm_h46_a_min;
    public float[] voltage_interharm_h46_a_max;
    public float[] voltage_interharm_h46_a_avg;

    public float[] voltage_interharm_h47_a_min;
    public float[] voltage_interharm_h47_a_max;
    public float[] voltage_interharm_h47_a_avg;

    public float[] voltage_interharm_h48_a_min;
    public float[] voltage_interharm_h48_a_max;
    public float[] voltage_interharm_h48_a_avg;

    public float[] voltage_interharm_h49_a_min;
    public float[] voltage_interharm_h49_a_max;
    public float[] voltage_interharm_h49_a_avg;

    /// <summary>
    /// h50 is the highest order in every interharm block; no h51 or higher is declared for any
    /// phase or quantity.
    /// </summary>
    public float[] voltage_interharm_h50_a_min;
    public float[] voltage_interharm_h50_a_max;
    /// <summary>
    /// This ends phase a at 51 orders times 3 = 153 columns; phase b restarts at h0.
    /// </summary>
    public float[] voltage_interharm_h50_a_avg;

    /// <summary>
    /// Phase b repeats the phase a layout exactly, h0 to h50 in min, max, avg triples, with only
    /// the phase letter in the name changed.
    /// </summary>
    public float[] voltage_interharm_h0_b_min;
    public float[] voltage_interharm_h0_b_max;
    public float[] voltage_interharm_h0_b_avg;

    public float[] voltage_interharm_h1_b_min;
    public float[] voltage_interharm_h1_b_max;
    public float[] voltage_interharm_h1_b_avg;

    public float[] voltage_interharm_h2_b_min;
    public float[] voltage_interharm_h2_b_max;
    public float[] voltage_interharm_h2_b_avg;

    public float[] voltage_interharm_h3_b_min;
    public float[] voltage_interharm_h3_b_max;
    public float[] voltage_interharm_h3_b_avg;

    public float[] voltage_interharm_h4_b_min;
    public float[] voltage_interharm_h4_b_max;
    public float[] voltage_interharm_h4_b_avg;

    public float[] voltage_interharm_h5_b_min;
    public float[] voltage_interharm_h5_b_max;
    public float[] voltage_interharm_h5_b_avg;

    public float[] voltage_interharm_h6_b_min;
    public float[] voltage_interharm_h6_b_max;
    public float[] voltage_interharm_h6_b_avg;

    public float[] voltage_interharm_h7_b_min;
    public float[] voltage_interharm_h7_b_max;
    public float[] voltage_interharm_h7_b_avg;

    public float[] voltage_interharm_h8_b_min;
    public float[] voltage_interharm_h8_b_max;
    public float[] voltage_interharm_h8_b_avg;

    public float[] voltage_interharm_h9_b_min;
    public float[] voltage_interharm_h9_b_max;
    public float[] voltage_interharm_h9_b_avg;

    public float[] voltage_interharm_h10_b_min;
    public float[] voltage_interharm_h10_b_max;
    public float[] voltage_interharm_h10_b_avg;

    public float[] voltage_interharm_h11_b_min;
    public float[] voltage_interharm_h11_b_max;
    public float[] voltage_interharm_h11_b_avg;

    public float[] voltage_interharm_h12_b_min;
    public float[] voltage_interharm_h12_b_max;
    public float[] voltage_interharm_h12_b_avg;

    public float[] voltage_interharm_h13_b_min;
    public float[] voltage_interharm_h13_b_max;
    public float[] voltage_interharm_h13_b_avg;

    public float[] voltage_interharm_h14_b_min;
    public float[] voltage_interharm_h14_b_max;
    public float[] voltage_interharm_h14_b_avg;

    public float[] voltage_interharm_h15_b_min;
    public float[] voltage_interharm_h15_b_max;
    public float[] voltage_interharm_h15_b_avg;

    public float[] voltage_interharm_h16_b_min;
    public float[] voltage_interharm_h16_b_max;
    public float[] voltage_interharm_h16_b_avg;

    public float[] voltage_interharm_h17_b_min;
    public float[] voltage_interharm_h17_b_max;
    public float[] voltage_interharm_h17_b_avg;

    public float[] voltage_interharm_h18_b_min;
    public float[] voltage_interharm_h18_b_max;
    public float[] voltage_interharm_h18_b_avg;

    public float[] voltage_interharm_h19_b_min;
    public float[] voltage_interharm_h19_b_max;
    public float[] voltage_interharm_h19_b_avg;

    public float[] voltage_interharm_h20_b_min;
    public float[] voltage_interharm_h20_b_max;
    public float[] voltage_interharm_h20_b_avg;

    public float[] voltage_interharm_h21_b_min;
    public float[] voltage_interharm_h21_b_max;
    public float[] voltage_interharm_h21_b_avg;

    public float[] voltage_interharm_h22_b_min;
    public float[] voltage_interharm_h22_b_max;
    public float[] voltage_interharm_h22_b_avg;

    public float[] voltage_interharm_h23_b_min;
    public float[] voltage_interharm_h23_b_max;
    public float[] voltage_interharm_h23_b_avg;

    public float[] voltage_interharm_h24_b_min;
    public float[] voltage_interharm_h24_b_max;
    public float[] voltage_interharm_h24_b_avg;

    /// <summary>
    /// Counting across the voltage interharm family, 153 columns of phase a and 75 of phase b's h0
    /// to h24 come before this, so this min is the 229th voltage interharm column.
    /// </summary>
    public float[] voltage_interharm_h25_b_min;
    public float[] voltage_interharm_h25_b_max;
    public float[] voltage_interharm_h25_b_avg;

    public float[] voltage_interharm_h26_b_min;
    public float[] voltage_interharm_h26_b_max;
    public float[] voltage_interharm_h26_b_avg;

    public float[] voltage_interharm_h27_b_min;
    public float[] voltage_interharm_h27_b_max;
    public float[] voltage_interharm_h27_b_avg;

    public float[] voltage_interharm_h28_b_min;
    public float[] voltage_interharm_h28_b_max;
    public float[] voltage_interharm_h28_b_avg;

    public float[] voltage_interharm_h29_b_min;
    public float[] voltage_interharm_h29_b_max;
    public float[] voltage_interharm_h29_b_avg;

    public float[] voltage_interharm_h30_b_min;
    public float[] voltage_interharm_h30_b_max;
    public float[] voltage_interharm_h30_b_avg;

    public float[] voltage_interharm_h31_b_min;
    public float[] voltage_interharm_h31_b_max;
    public float[] voltage_interharm_h31_b_avg;

    public float[] voltage_interharm_h32_b_min;
    public float[] voltage_interharm_h32_b_max;
    public float[] voltage_interharm_h32_b_avg;

    public float[] voltage_interharm_h33_b_min;
    public float[] voltage_interharm_h33_b_max;
    public float[] voltage_interharm_h33_b_avg;

    public float[] voltage_interharm_h34_b_min;
    public float[] voltage_interharm_h34_b_max;
    public float[] voltage_interharm_h34_b_avg;

    public float[] voltage_interharm_h35_b_min;
    public float[] voltage_interharm_h35_b_max;
    public float[] voltage_interharm_h35_b_avg;

    public float[] voltage_interharm_h36_b_min;
    public float[] voltage_interharm_h36_b_max;
    public float[] voltage_interharm_h36_b_avg;

    public float[] voltage_interharm_h37_b_min;
    public float[] voltage_interharm_h37_b_max;
    public float[] voltage_interharm_h37_b_avg;

    public float[] voltage_interharm_h38_b_min;
    public float[] voltage_interharm_h38_b_max;
    public float[] voltage_interharm_h38_b_avg;

    public float[] voltage_interharm_h39_b_min;
    public float[] voltage_interharm_h39_b_max;
    public float[] voltage_interharm_h39_b_avg;

    public float[] voltage_interharm_h40_b_min;
    public float[] voltage_interharm_h40_b_max;
    public float[] voltage_interharm_h40_b_avg;

    public float[] voltage_interharm_h41_b_min;
    public float[] voltage_interharm_h41_b_max;
    public float[] voltage_interharm_h41_b_avg;

    public float[] voltage_interharm_h42_b_min;
    public float[] voltage_interharm_h42_b_max;
    public float[] voltage_interharm_h42_b_avg;

    public float[] voltage_interharm_h43_b_min;
    public float[] voltage_interharm_h43_b_max;
    public float[] voltage_interharm_h43_b_avg;

    public float[] voltage_interharm_h44_b_min;
    public float[] voltage_interharm_h44_b_max;
    public float[] voltage_interharm_h44_b_avg;

    public float[] voltage_interharm_h45_b_min;
    public float[] voltage_interharm_h45_b_max;
    public float[] voltage_interharm_h45_b_avg;

    public float[] voltage_interharm_h46_b_min;
    public float[] voltage_interharm_h46_b_max;
    public float[] voltage_interharm_h46_b_avg;

    public float[] voltage_interharm_h47_b_min;
    public float[] voltage_interharm_h47_b_max;
    public float[] voltage_interharm_h47_b_avg;

    public float[] voltage_interharm_h48_b_min;
    public float[] voltage_interharm_h48_b_max;
    public float[] voltage_interharm_h48_b_avg;

    public float[] voltage_interharm_h49_b_min;
    public float[] voltage_interharm_h49_b_max;
    public float[] voltage_interharm_h49_b_avg;

    public float[] voltage_interharm_h50_b_min;
    public float[] voltage_interharm_h50_b_max;
    /// <summary>
    /// Phase b ends here, bringing the voltage interharm family to 2 times 153 = 306 columns.
    /// </summary>
    public float[] voltage_interharm_h50_b_avg;

    /// <summary>
    /// Phase c is the third of the four 153-column voltage interharm blocks.
    /// </summary>
    public float[] voltage_interharm_h0_c_min;
    public float[] voltage_interharm_h0_c_max;
    public float[] voltage_interharm_h0_c_avg;

    public float[] voltage_interharm_h1_c_min;
    public float[] voltage_interharm_h1_c_max;
    public float[] voltage_interharm_h1_c_avg;

    public float[] voltage_interharm_h2_c_min;
    public float[] voltage_interharm_h2_c_max;
    public float[] voltage_interharm_h2_c_avg;

    public float[] voltage_interharm_h3_c_min;
    public float[] voltage_interharm_h3_c_max;
    public float[] voltage_interharm_h3_c_avg;

    public float[] voltage_interharm_h4_c_min;
    public float[] voltage_interharm_h4_c_max;
    public float[] voltage_interharm_h4_c_avg;

    public float[] voltage_interharm_h5_c_min;
    public float[] voltage_interharm_h5_c_max;
    public float[] voltage_interharm_h5_c_avg;

    public float[] voltage_interharm_h6_c_min;
    public float[] voltage_interharm_h6_c_max;
    public float[] voltage_interharm_h6_c_avg;

    public float[] voltage_interharm_h7_c_min;
    public float[] voltage_interharm_h7_c_max;
    public float[] voltage_interharm_h7_c_avg;

    public float[] voltage_interharm_h8_c_min;
    public float[] voltage_interharm_h8_c_max;
    public float[] voltage_interharm_h8_c_avg;

    public float[] voltage_interharm_h9_c_min;
    public float[] voltage_interharm_h9_c_max;
    public float[] voltage_interharm_h9_c_avg;

    public float[] voltage_interharm_h10_c_min;
    public float[] voltage_interharm_h10_c_max;
    public float[] voltage_interharm_h10_c_avg;

    public float[] voltage_interharm_h11_c_min;
    public float[] voltage_interharm_h11_c_max;
    public float[] voltage_interharm_h11_c_avg;

    public float[] voltage_interharm_h12_c_min;
    public float[] voltage_interharm_h12_c_max;
    public float[] voltage_interharm_h12_c_avg;

    public float[] voltage_interharm_h13_c_min;
    public float[] voltage_interharm_h13_c_max;
    public float[] voltage_interharm_h13_c_avg;

    public float[] voltage_interharm_h14_c_min;
    public float[] voltage_interharm_h14_c_max;
    public float[] voltage_interharm_h14_c_avg;

    public float[] voltage_interharm_h15_c_min;
    public float[] voltage_interharm_h15_c_max;
    public float[] voltage_interharm_h15_c_avg;

    public float[] voltage_interharm_h16_c_min;
    public float[] voltage_interharm_h16_c_max;
    public float[] voltage_interharm_h16_c_avg;

    public float[] voltage_interharm_h17_c_min;
    public float[] voltage_interharm_h17_c_max;
    public float[] voltage_interharm_h17_c_avg;

    public float[] voltage_interharm_h18_c_min;
    public float[] voltage_interharm_h18_c_max;
    public float[] voltage_interharm_h18_c_avg;

    public float[] voltage_interharm_h19_c_min;
    public float[] voltage_interharm_h19_c_max;
    public float[] voltage_interharm_h19_c_avg;

    public float[] voltage_interharm_h20_c_min;
    public float[] voltage_interharm_h20_c_max;
    public float[] voltage_interharm_h20_c_avg;

    public float[] voltage_interharm_h21_c_min;
    public float[] voltage_interharm_h21_c_max;
    public float[] voltage_interharm_h21_c_avg;

    public float[] voltage_interharm_h22_c_min;
    public float[] voltage_interharm_h22_c_max;
    public float[] voltage_interharm_h22_c_avg;

    public float[] voltage_interharm_h23_c_min;
    public float[] voltage_interharm_h23_c_max;
    public float[] voltage_interharm_h23_c_avg;

    public float[] voltage_interharm_h24_c_min;
    public float[] voltage_interharm_h24_c_max;
    public float[] voltage_interharm_h24_c_avg;

    /// <summary>
    /// Here 306 + 75 = 381 voltage interharm columns precede this min, making it the 382nd.
    /// </summary>
    public float[] voltage_interharm_h25_c_min;
    public float[] voltage_interharm_h25_c_max;
    public float[] voltage_interharm_h25_c_avg;

    public float[] voltage_interharm_h26_c_min;
    public float[] voltage_interharm_h26_c_max;
    public float[] voltage_interharm_h26_c_avg;

    public float[] voltage_interharm_h27_c_min;
    public float[] voltage_interharm_h27_c_max;
    public float[] voltage_interharm_h27_c_avg;

    public float[] voltage_interharm_h28_c_min;
    public float[] voltage_interharm_h28_c_max;
    public float[] voltage_interharm_h28_c_avg;

    public float[] voltage_interharm_h29_c_min;
    public float[] voltage_interharm_h29_c_max;
    public float[] voltage_interharm_h29_c_avg;

    public float[] voltage_interharm_h30_c_min;
    public float[] voltage_interharm_h30_c_max;
    public float[] voltage_interharm_h30_c_avg;

    public float[] voltage_interharm_h31_c_min;
    public float[] voltage_interharm_h31_c_max;
    public float[] voltage_interharm_h31_c_avg;

    public float[] voltage_interharm_h32_c_min;
    public float[] voltage_interharm_h32_c_max;
    public float[] voltage_interharm_h32_c_avg;

    public float[] voltage_interharm_h33_c_min;
    public float[] voltage_interharm_h33_c_max;
    public float[] voltage_interharm_h33_c_avg;

    public float[] voltage_interharm_h34_c_min;
    public float[] voltage_interharm_h34_c_max;
    public float[] voltage_interharm_h34_c_avg;

    public float[] voltage_interharm_h35_c_min;
    public float[] voltage_interharm_h35_c_max;
    public float[] voltage_interharm_h35_c_avg;

    public float[] voltage_interharm_h36_c_min;
    public float[] voltage_interharm_h36_c_max;
    public float[] voltage_interharm_h36_c_avg;

    public float[] voltage_interharm_h37_c_min;
    public float[] voltage_interharm_h37_c_max;
    public float[] voltage_interharm_h37_c_avg;

    public float[] voltage_interharm_h38_c_min;
    public float[] voltage_interharm_h38_c_max;
    public float[] voltage_interharm_h38_c_avg;

    public float[] voltage_interharm_h39_c_min;
    public float[] voltage_interharm_h39_c_max;
    public float[] voltage_interharm_h39_c_avg;

    public float[] voltage_interharm_h40_c_min;
    public float[] voltage_interharm_h40_c_max;
    public float[] voltage_interharm_h40_c_avg;

    public float[] voltage_interharm_h41_c_min;
    public float[] voltage_interharm_h41_c_max;
    public float[] voltage_interharm_h41_c_avg;

    public float[] voltage_interharm_h42_c_min;
    public float[] voltage_interharm_h42_c_max;
    public float[] voltage_interharm_h42_c_avg;

    public float[] voltage_interharm_h43_c_min;
    public float[] voltage_interharm_h43_c_max;
    public float[] voltage_interharm_h43_c_avg;

    public float[] voltage_interharm_h44_c_min;
    public float[] voltage_interharm_h44_c_max;
    public float[] voltage_interharm_h44_c_avg;

    public float[] voltage_interharm_h45_c_min;
    public float[] voltage_interharm_h45_c_max;
    public float[] voltage_interharm_h45_c_avg;

    public float[] voltage_interharm_h46_c_min;
    public float[] voltage_interharm_h46_c_max;
    public float[] voltage_interharm_h46_c_avg;

    public float[] voltage_interharm_h47_c_min;
    public float[] voltage_interharm_h47_c_max;
    public float[] voltage_interharm_h47_c_avg;

    public float[] voltage_interharm_h48_c_min;
    public float[] voltage_interharm_h48_c_max;
    public float[] voltage_interharm_h48_c_avg;

    public float[] voltage_interharm_h49_c_min;
    public float[] voltage_interharm_h49_c_max;
    public float[] voltage_interharm_h49_c_avg;

    public float[] voltage_interharm_h50_c_min;
    public float[] voltage_interharm_h50_c_max;
    /// <summary>
    /// Phase c ends here at 3 times 153 = 459 voltage interharm columns.
    /// </summary>
    public float[] voltage_interharm_h50_c_avg;

    /// <summary>
    /// The neutral block is the last for voltage and follows the same 51-order, three-statistic
    /// layout as a, b and c.
    /// </summary>
    public float[] voltage_interharm_h0_n_min;
    public float[] voltage_interharm_h0_n_max;
    public float[] voltage_interharm_h0_n_avg;

    public float[] voltage_interharm_h1_n_min;
    public float[] voltage_interharm_h1_n_max;
    public float[] voltage_interharm_h1_n_avg;

    public float[] voltage_interharm_h2_n_min;
    public float[] voltage_interharm_h2_n_max;
    public float[] voltage_interharm_h2_n_avg;

    public float[] voltage_interharm_h3_n_min;
    public float[] voltage_interharm_h3_n_max;
    public float[] voltage_interharm_h3_n_avg;

    public float[] voltage_interharm_h4_n_min;
    public float[] voltage_interharm_h4_n_max;
    public float[] voltage_interharm_h4_n_avg;

    public float[] voltage_interharm_h5_n_min;
    public float[] voltage_interharm_h5_n_max;
    public float[] voltage_interharm_h5_n_avg;

    public float[] voltage_interharm_h6_n_min;
    public float[] voltage_interharm_h6_n_max;
    public float[] voltage_interharm_h6_n_avg;

    public float[] voltage_interharm_h7_n_min;
    public float[] voltage_interharm_h7_n_max;
    public float[] voltage_interharm_h7_n_avg;

    public float[] voltage_interharm_h8_n_min;
    public float[] voltage_interharm_h8_n_max;
    public float[] voltage_interharm_h8_n_avg;

    public float[] voltage_interharm_h9_n_min;
    public float[] voltage_interharm_h9_n_max;
    public float[] voltage_interharm_h9_n_avg;

    public float[] voltage_interharm_h10_n_min;
    public float[] voltage_interharm_h10_n_max;
    public float[] voltage_interharm_h10_n_avg;

    public float[] voltage_interharm_h11_n_min;
    public float[] voltage_interharm_h11_n_max;
    public float[] voltage_interharm_h11_n_avg;

    public float[] voltage_interharm_h12_n_min;
    public float[] voltage_interharm_h12_n_max;
    public float[] voltage_interharm_h12_n_avg;

    public float[] voltage_interharm_h13_n_min;
    public float[] voltage_interharm_h13_n_max;
    public float[] voltage_interharm_h13_n_avg;

    public float[] voltage_interharm_h14_n_min;
    public float[] voltage_interharm_h14_n_max;
    public float[] voltage_interharm_h14_n_avg;

    public float[] voltage_interharm_h15_n_min;
    public float[] voltage_interharm_h15_n_max;
    public float[] voltage_interharm_h15_n_avg;

    public float[] voltage_interharm_h16_n_min;
    public float[] voltage_interharm_h16_n_max;
    public float[] voltage_interharm_h16_n_avg;

    public float[] voltage_interharm_h17_n_min;
    public float[] voltage_interharm_h17_n_max;
    public float[] voltage_interharm_h17_n_avg;

    public float[] voltage_interharm_h18_n_min;
    public float[] voltage_interharm_h18_n_max;
    public float[] voltage_interharm_h18_n_avg;

    public float[] voltage_interharm_h19_n_min;
    public float[] voltage_interharm_h19_n_max;
    public float[] voltage_interharm_h19_n_avg;

    public float[] voltage_interharm_h20_n_min;
    public float[] voltage_interharm_h20_n_max;
    public float[] voltage_interharm_h20_n_avg;

    public float[] voltage_interharm_h21_n_min;
    public float[] voltage_interharm_h21_n_max;
    public float[] voltage_interharm_h21_n_avg;

    public float[] voltage_interharm_h22_n_min;
    public float[] voltage_interharm_h22_n_max;
    public float[] voltage_interharm_h22_n_avg;

    public float[] voltage_interharm_h23_n_min;
    public float[] voltage_interharm_h23_n_max;
    public float[] voltage_interharm_h23_n_avg;

    public float[] voltage_interharm_h24_n_min;
    public float[] voltage_interharm_h24_n_max;
    public float[] voltage_interharm_h24_n_avg;

    /// <summary>
    /// Here 459 + 75 = 534 voltage interharm columns precede this min, making it the 535th.
    /// </summary>
    public float[] voltage_interharm_h25_n_min;
    public float[] voltage_interharm_h25_n_max;
    public float[] voltage_interharm_h25_n_avg;

    public float[] voltage_interharm_h26_n_min;
    public float[] voltage_interharm_h26_n_max;
    public float[] voltage_interharm_h26_n_avg;

    public float[] voltage_interharm_h27_n_min;
    public float[] voltage_interharm_h27_n_max;
    public float[] voltage_interharm_h27_n_avg;

    public float[] voltage_interharm_h28_n_min;
    public float[] voltage_interharm_h28_n_max;
    public float[] voltage_interharm_h28_n_avg;

    public float[] voltage_interharm_h29_n_min;
    public float[] voltage_interharm_h29_n_max;
    public float[] voltage_interharm_h29_n_avg;

    public float[] voltage_interharm_h30_n_min;
    public float[] voltage_interharm_h30_n_max;
    public float[] voltage_interharm_h30_n_avg;

    public float[] voltage_interharm_h31_n_min;
    public float[] voltage_interharm_h31_n_max;
    public float[] voltage_interharm_h31_n_avg;

    public float[] voltage_interharm_h32_n_min;
    public float[] voltage_interharm_h32_n_max;
    public float[] voltage_interharm_h32_n_avg;

    public float[] voltage_interharm_h33_n_min;
    public float[] voltage_interharm_h33_n_max;
    public float[] voltage_interharm_h33_n_avg;

    public float[] voltage_interharm_h34_n_min;
    public float[] voltage_interharm_h34_n_max;
    public float[] voltage_interharm_h34_n_avg;

    public float[] voltage_interharm_h35_n_min;
    public float[] voltage_interharm_h35_n_max;
    public float[] voltage_interharm_h35_n_avg;

    public float[] voltage_interharm_h36_n_min;
    public float[] voltage_interharm_h36_n_max;
    public float[] voltage_interharm_h36_n_avg;

    public float[] voltage_interharm_h37_n_min;
    public float[] voltage_interharm_h37_n_max;
    public float[] voltage_interharm_h37_n_avg;

    public float[] voltage_interharm_h38_n_min;
    public float[] voltage_interharm_h38_n_max;
    public float[] voltage_interharm_h38_n_avg;

    public float[] voltage_interharm_h39_n_min;
    public float[] voltage_interharm_h39_n_max;
    public float[] voltage_interharm_h39_n_avg;

    public float[] voltage_interharm_h40_n_min;
    public float[] voltage_interharm_h40_n_max;
    public float[] voltage_interharm_h40_n_avg;

    public float[] voltage_interharm_h41_n_min;
    public float[] voltage_interharm_h41_n_max;
    public float[] voltage_interharm_h41_n_avg;

    public float[] voltage_interharm_h42_n_min;
    public float[] voltage_interharm_h42_n_max;
    public float[] voltage_interharm_h42_n_avg;

    public float[] voltage_interharm_h43_n_min;
    public float[] voltage_interharm_h43_n_max;
    public float[] voltage_interharm_h43_n_avg;

    public float[] voltage_interharm_h44_n_min;
    public float[] voltage_interharm_h44_n_max;
    public float[] voltage_interharm_h44_n_avg;

    public float[] voltage_interharm_h45_n_min;
    public float[] voltage_interharm_h45_n_max;
    public float[] voltage_interharm_h45_n_avg;

    public float[] voltage_interharm_h46_n_min;
    public float[] voltage_interharm_h46_n_max;
    public float[] voltage_interharm_h46_n_avg;

    public float[] voltage_interharm_h47_n_min;
    public float[] voltage_interharm_h47_n_max;
    public float[] voltage_interharm_h47_n_avg;

    public float[] voltage_interharm_h48_n_min;
    public float[] voltage_interharm_h48_n_max;
    public float[] voltage_interharm_h48_n_avg;

    public float[] voltage_interharm_h49_n_min;
    public float[] voltage_interharm_h49_n_max;
    public float[] voltage_interharm_h49_n_avg;

    public float[] voltage_interharm_h50_n_min;
    public float[] voltage_interharm_h50_n_max;
    /// <summary>
    /// This closes the voltage interharm family at 4 times 153 = 612 columns.
    /// </summary>
    public float[] voltage_interharm_h50_n_avg;

    /// <summary>
    /// The current interharm family repeats the voltage one name for name, with current_ in place
    /// of voltage_: blocks of 153 columns for phases a, b, c and n, 612 in all. Before this field
    /// the float columns number 8 + 24 + 612 = 644, and with the three non-float fields 647 fields
    /// come before it.
    /// </summary>
    public float[] current_interharm_h0_a_min;
    public float[] current_interharm_h0_a_max;
    public float[] current_interharm_h0_a_avg;

    public float[] current_interharm_h1_a_min;
    public float[] current_interharm_h1_a_max;
    public float[] current_interharm_h1_a_avg;

    public float[] current_interharm_h2_a_min;
    public float[] current_interharm_h2_a_max;
    public float[] current_interharm_h2_a_avg;

    public float[] current_interharm_h3_a_min;
    public float[] current_interharm_h3_a_max;
    public float[] current_interharm_h3_a_avg;

    public float[] current_interharm_h4_a_min;
    public float[] current_interharm_h4_a_max;
    public float[] current_interharm_h4_a_avg;

    public float[] current_interharm_h5_a_min;
    public float[] current_interharm_h5_a_max;
    public float[] current_interharm_h5_a_avg;

    public float[] current_interharm_h6_a_min;
    public float[] current_interharm_h6_a_max;
    public float[] current_interharm_h6_a_avg;

    public float[] current_interharm_h7_a_min;
    public float[] current_interharm_h7_a_max;
    public float[] current_interharm_h7_a_avg;

    public float[] current_interharm_h8_a_min;
    public float[] current_interharm_h8_a_max;
    public float[] current_interharm_h8_a_avg;

    public float[] current_interharm_h9_a_min;
    public float[] current_interharm_h9_a_max;
    public float[] current_interharm_h9_a_avg;

    public float[] current_interharm_h10_a_min;
    public float[] current_interharm_h10_a_max;
    public float[] current_interharm_h10_a_avg;

    public float[] current_interharm_h11_a_min;
    public float[] current_interharm_h11_a_max;
    public float[] current_interharm_h11_a_avg;

    public float[] current_interharm_h12_a_min;
    public float[] current_interharm_h12_a_max;
    public float[] current_interharm_h12_a_avg;

    public float[] current_interharm_h13_a_min;
    public float[] current_interharm_h13_a_max;
    public float[] current_interharm_h13_a_avg;

    public float[] current_interharm_h14_a_min;
    public float[] current_interharm_h14_a_max;
    public float[] current_interharm_h14_a_avg;

    public float[] current_interharm_h15_a_min;
    public float[] current_interharm_h15_a_max;
    public float[] current_interharm_h15_a_avg;

    public float[] current_interharm_h16_a_min;
    public float[] current_interharm_h16_a_max;
    public float[] current_interharm_h16_a_avg;

    public float[] current_interharm_h17_a_min;
    public float[] current_interharm_h17_a_max;
    public float[] current_interharm_h17_a_avg;

    public float[] current_interharm_h18_a_min;
    public float[] current_interharm_h18_a_max;
    public float[] current_interharm_h18_a_avg;

    public float[] current_interharm_h19_a_min;
    public float[] current_interharm_h19_a_max;
    public float[] current_interharm_h19_a_avg;

    public float[] current_interharm_h20_a_min;
    public float[] current_interharm_h20_a_max;
    public float[] current_interharm_h20_a_avg;

    public float[] current_interharm_h21_a_min;
    public float[] current_interharm_h21_a_max;
    public float[] current_interharm_h21_a_avg;

    public float[] current_interharm_h22_a_min;
    public float[] current_interharm_h22_a_max;
    public float[] current_interharm_h22_a_avg;

    public float[] current_interharm_h23_a_min;
    public float[] current_interharm_h23_a_max;
    public float[] current_interharm_h23_a_avg;

    public float[] current_interharm_h24_a_min;
    public float[] current_interharm_h24_a_max;
    public float[] current_interharm_h24_a_avg;

    /// <summary>
    /// Inside the current interharm family, the min of order K in phase p sits at 153 × p + 3K + 1,
    /// counting a as 0, b as 1, c as 2 and n as 3. For phase a and K = 25 that gives 0 + 75 + 1 =
    /// 76.
    /// </summary>
    public float[] current_interharm_h25_a_min;
    public float[] current_interharm_h25_a_max;
    public float[] current_interharm_h25_a_avg;

    public float[] current_interharm_h26_a_min;
    public float[] current_interharm_h26_a_max;
    public float[] current_interharm_h26_a_avg;

    public float[] current_interharm_h27_a_min;
    public float[] current_interharm_h27_a_max;
    public float[] current_interharm_h27_a_avg;

    public float[] current_interharm_h28_a_min;
    public float[] current_interharm_h28_a_max;
    public float[] current_interharm_h28_a_avg;

    public float[] current_interharm_h29_a_min;
    public float[] current_interharm_h29_a_max;
    public float[] current_interharm_h29_a_avg;

    public float[] current_interharm_h30_a_min;
    public float[] current_interharm_h30_a_max;
    public float[] current_interharm_h30_a_avg;

    public float[] current_interharm_h31_a_min;
    public float[] current_interharm_h31_a_max;
    public float[] current_interharm_h31_a_avg;

    public float[] current_interharm_h32_a_min;
    public float[] current_interharm_h32_a_max;
    public float[] current_interharm_h32_a_avg;

    public float[] current_interharm_h33_a_min;
    public float[] current_interharm_h33_a_max;
    public float[] current_interharm_h33_a_avg;

    public float[] current_interharm_h34_a_min;
    public float[] current_interharm_h34_a_max;
    public float[] current_interharm_h34_a_avg;

    public float[] current_interharm_h35_a_min;
    public float[] current_interharm_h35_a_max;
    public float[] current_interharm_h35_a_avg;

    public float[] current_interharm_h36_a_min;
    public float[] current_interharm_h36_a_max;
    public float[] current_interharm_h36_a_avg;

    public float[] current_interharm_h37_a_min;
    public float[] current_interharm_h37_a_max;
    public float[] current_interharm_h37_a_avg;

    public float[] current_interharm_h38_a_min;
    public float[] current_interharm_h38_a_max;
    public float[] current_interharm_h38_a_avg;

    public float[] current_interharm_h39_a_min;
    public float[] current_interharm_h39_a_max;
    public float[] current_interharm_h39_a_avg;

    public float[] current_interharm_h40_a_min;
    public float[] current_interharm_h40_a_max;
    public float[] current_interharm_h40_a_avg;

    public float[] current_interharm_h41_a_min;
    public float[] current_interharm_h41_a_max;
    public float[] current_interharm_h41_a_avg;

    public float[] current_interharm_h42_a_min;
    public float[] current_interharm_h42_a_max;
    public float[] current_interharm_h42_a_avg;

    public float[] current_interharm_h43_a_min;
    public float[] current_interharm_h43_a_max;
    public float[] current_interharm_h43_a_avg;

    public float[] current_interharm_h44_a_min;
    public float[] current_interharm_h44_a_max;
    public float[] current_interharm_h44_a_avg;

    public float[] current_interharm_h45_a_min;
    public float[] current_interharm_h45_a_max;
    public float[] current_interharm_h45_a_avg;

    public float[] current_interharm_h46_a_min;
    public float[] current_interharm_h46_a_max;
    public float[] current_interharm_h46_a_avg;

    public float[] current_interharm_h47_a_min;
    public float[] current_interharm_h47_a_max;
    public float[] current_interharm_h47_a_avg;

    public float[] current_interharm_h48_a_min;
    public float[] current_interharm_h48_a_max;
    public float[] current_interharm_h48_a_avg;

    public float[] current_interharm_h49_a_min;
    public float[] current_interharm_h49_a_max;
    public float[] current_interharm_h49_a_avg;

    public float[] current_interharm_h50_a_min;
    public float[] current_interharm_h50_a_max;
    /// <summary>
    /// This ends current phase a at 153 columns.
    /// </summary>
    public float[] current_interharm_h50_a_avg;

    /// <summary>
    /// Current phase b restarts at h0 and keeps the same triple order as every other interharm
    /// block.
    /// </summary>
    public float[] current_interharm_h0_b_min;
    public float[] current_interharm_h0_b_max;
    public float[] current_interharm_h0_b_avg;

    public float[] current_interharm_h1_b_min;
    public float[] current_interharm_h1_b_max;
    public float[] current_interharm_h1_b_avg;

    public float[] current_interharm_h2_b_min;
    public float[] current_interharm_h2_b_max;
    public float[] current_interharm_h2_b_avg;

    public float[] current_interharm_h3_b_min;
    public float[] current_interharm_h3_b_max;
    public float[] current_interharm_h3_b_avg;

    public float[] current_interharm_h4_b_min;
    public float[] current_interharm_h4_b_max;
    public float[] current_interharm_h4_b_avg;

    public float[] current_interharm_h5_b_min;
    public float[] current_interharm_h5_b_max;
    public float[] current_interharm_h5_b_avg;

    public float[] current_interharm_h6_b_min;
    public float[] current_interharm_h6_b_max;
    public float[] current_interharm_h6_b_avg;

    public float[] current_interharm_h7_b_min;
    public float[] current_interharm_h7_b_max;
    public float[] current_interharm_h7_b_avg;

    public float[] current_interharm_h8_b_min;
    public float[] current_interharm_h8_b_max;
    public float[] current_interharm_h8_b_avg;

    public float[] current_interharm_h9_b_min;
    public float[] current_interharm_h9_b_max;
    public float[] current_interharm_h9_b_avg;

    public float[] current_interharm_h10_b_min;
    public float[] current_interharm_h10_b_max;
    public float[] current_interharm_h10_b_avg;

    public float[] current_interharm_h11_b_min;
    public float[] current_interharm_h11_b_max;
    public float[] current_interharm_h11_b_avg;

    public float[] current_interharm_h12_b_min;
    public float[] current_interharm_h12_b_max;
    public float[] current_interharm_h12_b_avg;

    public float[] current_interharm_h13_b_min;
    public float[] current_interharm_h13_b_max;
    public float[] current_interharm_h13_b_avg;

    public float[] current_interharm_h14_b_min;
    public float[] current_interharm_h14_b_max;
    public float[] current_interharm_h14_b_avg;

    public float[] current_interharm_h15_b_min;
    public float[] current_interharm_h15_b_max;
    public float[] current_interharm_h15_b_avg;

    public float[] current_interharm_h16_b_min;
    public float[] current_interharm_h16_b_max;
    public float[] current_interharm_h16_b_avg;

    public float[] current_interharm_h17_b_min;
    public float[] current_interharm_h17_b_max;
    public float[] current_interharm_h17_b_avg;

    public float[] current_interharm_h18_b_min;
    public float[] current_interharm_h18_b_max;
    public float[] current_interharm_h18_b_avg;

    public float[] current_interharm_h19_b_min;
    public float[] current_interharm_h19_b_max;
    public float[] current_interharm_h19_b_avg;

    public float[] current_interharm_h20_b_min;
    public float[] current_interharm_h20_b_max;
    public float[] current_interharm_h20_b_avg;

    public float[] current_interharm_h21_b_min;
    public float[] current_interharm_h21_b_max;
    public float[] current_interharm_h21_b_avg;

    public float[] current_interharm_h22_b_min;
    public float[] current_interharm_h22_b_max;
    public float[] current_interharm_h22_b_avg;

    public float[] current_interharm_h23_b_min;
    public float[] current_interharm_h23_b_max;
    public float[] current_interharm_h23_b_avg;

    public float[] current_interharm_h24_b_min;
    public float[] current_interharm_h24_b_max;
    public float[] current_interharm_h24_b_avg;

    /// <summary>
    /// By the position rule, phase b gives 153 × 1 + 3 × 25 + 1 = 229 within the current interharm
    /// family, the same position its voltage counterpart holds in its own family.
    /// </summary>
    public float[] current_interharm_h25_b_min;
    public float[] current_interharm_h25_b_max;
    public float[] current_interharm_h25_b_avg;

    public float[] current_interharm_h26_b_min;
    public float[] current_interharm_h26_b_max;
    public float[] current_interharm_h26_b_avg;

    public float[] current_interharm_h27_b_min;
    public float[] current_interharm_h27_b_max;
    public float[] current_interharm_h27_b_avg;

    public float[] current_interharm_h28_b_min;
    public float[] current_interharm_h28_b_max;
    public float[] current_interharm_h28_b_avg;

    public float[] current_interharm_h29_b_min;
    public float[] current_interharm_h29_b_max;
    public float[] current_interharm_h29_b_avg;

    public float[] current_interharm_h30_b_min;
    public float[] current_interharm_h30_b_max;
    public float[] current_interharm_h30_b_avg;

    public float[] current_interharm_h31_b_min;
    public float[] current_interharm_h31_b_max;
    public float[] current_interharm_h31_b_avg;

    public float[] current_interharm_h32_b_min;
    public float[] current_interharm_h32_b_max;
    public float[] current_interharm_h32_b_avg;

    public float[] current_interharm_h33_b_min;
    public float[] current_interharm_h33_b_max;
    public float[] current_interharm_h33_b_avg;

    public float[] current_interharm_h34_b_min;
    public float[] current_interharm_h34_b_max;
    public float[] current_interharm_h34_b_avg;

    public float[] current_interharm_h35_b_min;
    public float[] current_interharm_h35_b_max;
    public float[] current_interharm_h35_b_avg;

    public float[] current_interharm_h36_b_min;
    public float[] current_interharm_h36_b_max;
    public float[] current_interharm_h36_b_avg;

    public float[] current_interharm_h37_b_min;
    public float[] current_interharm_h37_b_max;
    public float[] current_interharm_h37_b_avg;

    public float[] current_interharm_h38_b_min;
    public float[] current_interharm_h38_b_max;
    public float[] current_interharm_h38_b_avg;

    public float[] current_interharm_h39_b_min;
    public float[] current_interharm_h39_b_max;
    public float[] current_interharm_h39_b_avg;

    public float[] current_interharm_h40_b_min;
    public float[] current_interharm_h40_b_max;
    public float[] current_interharm_h40_b_avg;

    public float[] current_interharm_h41_b_min;
    public float[] current_interharm_h41_b_max;
    public float[] current_interharm_h41_b_avg;

    public float[] current_interharm_h42_b_min;
    public float[] current_interharm_h42_b_max;
    public float[] current_interharm_h42_b_avg;

    public float[] current_interharm_h43_b_min;
    public float[] current_interharm_h43_b_max;
    public float[] current_interharm_h43_b_avg;

    public float[] current_interharm_h44_b_min;
    public float[] current_interharm_h44_b_max;
    public float[] current_interharm_h44_b_avg;

    public float[] current_interharm_h45_b_min;
    public float[] current_interharm_h45_b_max;
    public float[] current_interharm_h45_b_avg;

    public float[] current_interharm_h46_b_min;
    public float[] current_interharm_h46_b_max;
    public float[] current_interharm_h46_b_avg;

    public float[] current_interharm_h47_b_min;
    public float[] current_interharm_h47_b_max;
    public float[] current_interharm_h47_b_avg;

    public float[] current_interharm_h48_b_min;
    public float[] current_interharm_h48_b_max;
    public float[] current_interharm_h48_b_avg;

    public float[] current_interharm_h49_b_min;
    public float[] current_interharm_h49_b_max;
    public float[] current_interharm_h49_b_avg;

    public float[] current_interharm_h50_b_min;
    public float[] current_interharm_h50_b_max;
    /// <summary>
    /// This ends current phase b, bringing the family to 306 columns.
    /// </summary>
    public float[] current_interharm_h50_b_avg;

    /// <summary>
    /// Current phase c is the third 153-column block of this family.
    /// </summary>
    public float[] current_interharm_h0_c_min;
    public float[] current_interharm_h0_c_max;
    public float[] current_interharm_h0_c_avg;

    public float[] current_interharm_h1_c_min;
    public float[] current_interharm_h1_c_max;
    public float[] current_interharm_h1_c_avg;

    public float[] current_interharm_h2_c_min;
    public float[] current_interharm_h2_c_max;
    public float[] current_interharm_h2_c_avg;

    public float[] current_interharm_h3_c_min;
    public float[] current_interharm_h3_c_max;
    public float[] current_interharm_h3_c_avg;

    public float[] current_interharm_h4_c_min;
    public float[] current_interharm_h4_c_max;
    public float[] current_interharm_h4_c_avg;

    public float[] current_interharm_h5_c_min;
    public float[] current_interharm_h5_c_max;
    public float[] current_interharm_h5_c_avg;

    public float[] current_interharm_h6_c_min;
    public float[] current_interharm_h6_c_max;
    public float[] current_interharm_h6_c_avg;

    public float[] current_interharm_h7_c_min;
    public float[] current_interharm_h7_c_max;
    public float[] current_interharm_h7_c_avg;

    public float[] current_interharm_h8_c_min;
    public float[] current_interharm_h8_c_max;
    public float[] current_interharm_h8_c_avg;

    public float[] current_interharm_h9_c_min;
    public float[] current_interharm_h9_c_max;
    public float[] current_interharm_h9_c_avg;

    public float[] current_interharm_h10_c_min;
    public float[] current_interharm_h10_c_max;
    public float[] current_interharm_h10_c_avg;

    public float[] current_interharm_h11_c_min;
    public float[] current_interharm_h11_c_max;
    public float[] current_interharm_h11_c_avg;

    public float[] current_interharm_h12_c_min;
    public float[] current_interharm_h12_c_max;
    public float[] current_interharm_h12_c_avg;

    public float[] current_interharm_h13_c_min;
    public float[] current_interharm_h13_c_max;
    public float[] current_interharm_h13_c_avg;

    public float[] current_interharm_h14_c_min;
    public float[] current_interharm_h14_c_max;
    public float[] current_interharm_h14_c_avg;

    public float[] current_interharm_h15_c_min;
    public float[] current_interharm_h15_c_max;
    public float[] current_interharm_h15_c_avg;

    public float[] current_interharm_h16_c_min;
    public float[] current_interharm_h16_c_max;
    public float[] current_interharm_h16_c_avg;

    public float[] current_interharm_h17_c_min;
    public float[] current_interharm_h17_c_max;
    public float[] current_interharm_h17_c_avg;

    public float[] current_interharm_h18_c_min;
    public float[] current_interharm_h18_c_max;
    public float[] current_interharm_h18_c_avg;

    public float[] current_interharm_h19_c_min;
    public float[] current_interharm_h19_c_max;
    public float[] current_interharm_h19_c_avg;

    public float[] current_interharm_h20_c_min;
    public float[] current_interharm_h20_c_max;
    public float[] current_interharm_h20_c_avg;

    public float[] current_interharm_h21_c_min;
    public float[] current_interharm_h21_c_max;
    public float[] current_interharm_h21_c_avg;

    public float[] current_interharm_h22_c_min;
    public float[] current_interharm_h22_c_max;
    public float[] current_interharm_h22_c_avg;

    public float[] current_interharm_h23_c_min;
    public float[] current_interharm_h23_c_max;
    public float[] current_interharm_h23_c_avg;

    public float[] current_interharm_h24_c_min;
    public float[] current_interharm_h24_c_max;
    public float[] current_interharm_h24_c_avg;

    /// <summary>
    /// For phase c and K = 25 the rule gives 153 × 2 + 75 + 1 = 382.
    /// </summary>
    public float[] current_interharm_h25_c_min;
    public float[] current_interharm_h25_c_max;
    public float[] current_interharm_h25_c_avg;

    public float[] current_interharm_h26_c_min;
    public float[] current_interharm_h26_c_max;
    public float[] current_interharm_h26_c_avg;

    public float[] current_interharm_h27_c_min;
    public float[] current_interharm_h27_c_max;
    public float[] current_interharm_h27_c_avg;

    public float[] current_interharm_h28_c_min;
    public float[] current_interharm_h28_c_max;
    public float[] current_interharm_h28_c_avg;

    public float[] current_interharm_h29_c_min;
    public float[] current_interharm_h29_c_max;
    public float[] current_interharm_h29_c_avg;

    public float[] current_interharm_h30_c_min;
    public float[] current_interharm_h30_c_max;
    public float[] current_interharm_h30_c_avg;

    public float[] current_interharm_h31_c_min;
    public float[] current_interharm_h31_c_max;
    public float[] current_interharm_h31_c_avg;

    public float[] current_interharm_h32_c_min;
    public float[] current_interharm_h32_c_max;
    public float[] current_interharm_h32_c_avg;

    public float[] current_interharm_h33_c_min;
    public float[] current_interharm_h33_c_max;
    public float[] current_interharm_h33_c_avg;

    public float[] current_interharm_h34_c_min;
    public float[] current_interharm_h34_c_max;
    public float[] current_interharm_h34_c_avg;

    public float[] current_interharm_h35_c_min;
    public float[] current_interharm_h35_c_max;
    public float[] current_interharm_h35_c_avg;

    public float[] current_interharm_h36_c_min;
    public float[] current_interharm_h36_c_max;
    public float[] current_interharm_h36_c_avg;

    public float[] current_interharm_h37_c_min;
    public float[] current_interharm_h37_c_max;
    public float[] current_interharm_h37_c_avg;

    public float[] current_interharm_h38_c_min;
    public float[] current_interharm_h38_c_max;
    public float[] current_interharm_h38_c_avg;

    public float[] current_interharm_h39_c_min;
    public float[] current_interharm_h39_c_max;
    public float[] current_interharm_h39_c_avg;

    public float[] current_interharm_h40_c_min;
    public float[] current_interharm_h40_c_max;
    public float[] current_interharm_h40_c_avg;

    public float[] current_interharm_h41_c_min;
    public float[] current_interharm_h41_c_max;
    public float[] current_interharm_h41_c_avg;

    public float[] current_interharm_h42_c_min;
    public float[] current_interharm_h42_c_max;
    public float[] current_interharm_h42_c_avg;

    public float[] current_interharm_h43_c_min;
    public float[] current_interharm_h43_c_max;
    public float[] current_interharm_h43_c_avg;

    public float[] current_interharm_h44_c_min;
    public float[] current_interharm_h44_c_max;
    public float[] current_interharm_h44_c_avg;

    public float[] current_interharm_h45_c_min;
    public float[] current_interharm_h45_c_max;
    public float[] current_interharm_h45_c_avg;

    public float[] current_interharm_h46_c_min;
    public float[] current_interharm_h46_c_max;
    public float[] current_interharm_h46_c_avg;

    public float[] current_interharm_h47_c_min;
    public float[] current_interharm_h47_c_max;
    public float[] current_interharm_h47_c_avg;

    public float[] current_interharm_h48_c_min;
    public float[] current_interharm_h48_c_max;
    public float[] current_interharm_h48_c_avg;

    public float[] current_interharm_h49_c_min;
    public float[] current_interharm_h49_c_max;
    public float[] current_interharm_h49_c_avg;

    public float[] current_interharm_h50_c_min;
    public float[] current_interharm_h50_c_max;
    /// <summary>
    /// This ends current phase c at 459 columns.
    /// </summary>
    public float[] current_interharm_h50_c_avg;

    /// <summary>
    /// The neutral block is the last of the whole class and mirrors voltage_interharm_h0_n through
    /// h50_n.
    /// </summary>
    public float[] current_interharm_h0_n_min;
    public float[] current_interharm_h0_n_max;
    public float[] current_interharm_h0_n_avg;

    public float[] current_interharm_h1_n_min;
    public float[] current_interharm_h1_n_max;
    public float[] current_interharm_h1_n_avg;

    public float[] current_interharm_h2_n_min;
    public float[] current_interharm_h2_n_max;
    public float[] current_interharm_h2_n_avg;

    public float[] current_interharm_h3_n_min;
    public float[] current_interharm_h3_n_max;
    public float[] current_interharm_h3_n_avg;

    public float[] current_interharm_h4_n_min;
    public float[] current_interharm_h4_n_max;
    public float[] current_interharm_h4_n_avg;

    public float[] current_interharm_h5_n_min;
    public float[] current_interharm_h5_n_max;
    public float[] current_interharm_h5_n_avg;

    public float[] current_interharm_h6_n_min;
    public float[] current_interharm_h6_n_max;
    public float[] current_interharm_h6_n_avg;

    public float[] current_interharm_h7_n_min;
    public float[] current_interharm_h7_n_max;
    public float[] current_interharm_h7_n_avg;

    public float[] current_interharm_h8_n_min;
    public float[] current_interharm_h8_n_max;
    public float[] current_interharm_h8_n_avg;

    public float[] current_interharm_h9_n_min;
    public float[] current_interharm_h9_n_max;
    public float[] current_interharm_h9_n_avg;

    public float[] current_interharm_h10_n_min;
    public float[] current_interharm_h10_n_max;
    public float[] current_interharm_h10_n_avg;

    public float[] current_interharm_h11_n_min;
    public float[] current_interharm_h11_n_max;
    public float[] current_interharm_h11_n_avg;

    public float[] current_interharm_h12_n_min;
    public float[] current_interharm_h12_n_max;
    public float[] current_interharm_h12_n_avg;

    public float[] current_interharm_h13_n_min;
    public float[] current_interharm_h13_n_max;
    public float[] current_interharm_h13_n_avg;

    public float[] current_interharm_h14_n_min;
    public float[] current_interharm_h14_n_max;
    public float[] current_interharm_h14_n_avg;

    public float[] current_interharm_h15_n_min;
    public float[] current_interharm_h15_n_max;
    public float[] current_interharm_h15_n_avg;

    public float[] current_interharm_h16_n_min;
    public float[] current_interharm_h16_n_max;
    public float[] current_interharm_h16_n_avg;

    public float[] current_interharm_h17_n_min;
    public float[] current_interharm_h17_n_max;
    public float[] current_interharm_h17_n_avg;

    public float[] current_interharm_h18_n_min;
    public float[] current_interharm_h18_n_max;
    public float[] current_interharm_h18_n_avg;

    public float[] current_interharm_h19_n_min;
    public float[] current_interharm_h19_n_max;
    public float[] current_interharm_h19_n_avg;

    public float[] current_interharm_h20_n_min;
    public float[] current_interharm_h20_n_max;
    public float[] current_interharm_h20_n_avg;

    public float[] current_interharm_h21_n_min;
    public float[] current_interharm_h21_n_max;
    public float[] current_interharm_h21_n_avg;

    public float[] current_interharm_h22_n_min;
    public float[] current_interharm_h22_n_max;
    public float[] current_interharm_h22_n_avg;

    public float[] current_interharm_h23_n_min;
    public float[] current_interharm_h23_n_max;
    public float[] current_interharm_h23_n_avg;

    public float[] current_interharm_h24_n_min;
    public float[] current_interharm_h24_n_max;
    public float[] current_interharm_h24_n_avg;

    /// <summary>
    /// For phase n and K = 25 the rule gives 153 × 3 + 75 + 1 = 535.
    /// </summary>
    public float[] current_interharm_h25_n_min;
    public float[] current_interharm_h25_n_max;
    public float[] current_interharm_h25_n_avg;

    public float[] current_interharm_h26_n_min;
    public float[] current_interharm_h26_n_max;
    public float[] current_interharm_h26_n_avg;

    public float[] current_interharm_h27_n_min;
    public float[] current_interharm_h27_n_max;
    public float[] current_interharm_h27_n_avg;

    public float[] current_interharm_h28_n_min;
    public float[] current_interharm_h28_n_max;
    public float[] current_interharm_h28_n_avg;

    public float[] current_interharm_h29_n_min;
    public float[] current_interharm_h29_n_max;
    public float[] current_interharm_h29_n_avg;

    public float[] current_interharm_h30_n_min;
    public float[] current_interharm_h30_n_max;
    public float[] current_interharm_h30_n_avg;

    public float[] current_interharm_h31_n_min;
    public float[] current_interharm_h31_n_max;
    public float[] current_interharm_h31_n_avg;

    public float[] current_interharm_h32_n_min;
    public float[] current_interharm_h32_n_max;
    public float[] current_interharm_h32_n_avg;

    public float[] current_interharm_h33_n_min;
    public float[] current_interharm_h33_n_max;
    public float[] current_interharm_h33_n_avg;

    public float[] current_interharm_h34_n_min;
    public float[] current_interharm_h34_n_max;
    public float[] current_interharm_h34_n_avg;

    public float[] current_interharm_h35_n_min;
    public float[] current_interharm_h35_n_max;
    public float[] current_interharm_h35_n_avg;

    public float[] current_interharm_h36_n_min;
    public float[] current_interharm_h36_n_max;
    public float[] current_interharm_h36_n_avg;

    public float[] current_interharm_h37_n_min;
    public float[] current_interharm_h37_n_max;
    public float[] current_interharm_h37_n_avg;

    public float[] current_interharm_h38_n_min;
    public float[] current_interharm_h38_n_max;
    public float[] current_interharm_h38_n_avg;

    public float[] current_interharm_h39_n_min;
    public float[] current_interharm_h39_n_max;
    public float[] current_interharm_h39_n_avg;

    public float[] current_interharm_h40_n_min;
    public float[] current_interharm_h40_n_max;
    public float[] current_interharm_h40_n_avg;

    public float[] current_interharm_h41_n_min;
    public float[] current_interharm_h41_n_max;
    public float[] current_interharm_h41_n_avg;

    public float[] current_interharm_h42_n_min;
    public float[] current_interharm_h42_n_max;
    public float[] current_interharm_h42_n_avg;

    public float[] current_interharm_h43_n_min;
    public float[] current_interharm_h43_n_max;
    public float[] current_interharm_h43_n_avg;

    public float[] current_interharm_h44_n_min;
    public float[] current_interharm_h44_n_max;
    public float[] current_interharm_h44_n_avg;

    public float[] current_interharm_h45_n_min;
    public float[] current_interharm_h45_n_max;
    public float[] current_interharm_h45_n_avg;

    public float[] current_interharm_h46_n_min;
    public float[] current_interharm_h46_n_max;
    public float[] current_interharm_h46_n_avg;

    public float[] current_interharm_h47_n_min;
    public float[] current_interharm_h47_n_max;
    public float[] current_interharm_h47_n_avg;

    public float[] current_interharm_h48_n_min;
    public float[] current_interharm_h48_n_max;
    public float[] current_interharm_h48_n_avg;

    public float[] current_interharm_h49_n_min;
    public float[] current_interharm_h49_n_max;
    public float[] current_interharm_h49_n_avg;

    /// <summary>
    /// This triple is the highest order of the last phase of the last family.
    /// </summary>
    public float[] current_interharm_h50_n_min;
    public float[] current_interharm_h50_n_max;
    /// <summary>
    /// This is the final field. The class totals 3 + 8 + 24 + 1,224 = 1,259 array fields, of which
    /// 1,256 are float. Adding an order h51 across the interharm families would take 3 statistics
    /// times 4 phases times 2 quantities = 24 new fields. Adding a fourth statistic to every
    /// interharm order would take 51 × 4 × 2 = 408.
    /// </summary>
    public float[] current_interharm_h50_n_avg;

  }
}
