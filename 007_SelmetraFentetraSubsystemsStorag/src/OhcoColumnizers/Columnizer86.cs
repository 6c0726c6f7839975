/*
 * Converts table 86 rows, labelled "Power Quality Limits", between OhcoTable86 row objects and one
 * array per column, a layout where each member of a row sits at the same slot in its own array.
 * Add takes one row and its OhcoTimestamp, reserves the slot numbered by the current RowCount,
 * advances RowCount, and copies every member into that slot. GetRow does the reverse for a given
 * index: it returns the stored time through an out parameter and builds a new OhcoTable86 from the
 * arrays. The arrays are the only state the two methods share, so a value Add writes into slot n
 * is the value GetRow returns for index n. Nothing in this class creates the arrays. They must
 * exist and be long enough before the first Add, and the two constructors only decide which
 * row-group limits the base class receives.
 */
using Selmetra.Fentetra.Lib.Ohco.Tables;
using Selmetra.Fentetra.Lib.Ohco.Types;
using Selmetra.Fentetra.Subsystems.Storage.Parquet.ParquetStream.Attributes;
using System;
using System.Runtime.CompilerServices;

namespace Selmetra.Fentetra.Subsystems.Storage.Parquet.ParquetStream.OhcoColumnizers
{
	/// <summary>
	/// The first argument, 86, is the same number that TableId returns, and the display name here
	/// is "Power Quality Limits". If either of the two numbers changes, change the other with it.
	/// The trailing 2 is passed to the attribute exactly as written.
	/// </summary>
	[Table(86, "Power Quality Limits", 2)]
	public class Columnizer86 : Columnizer<OhcoTable86>
	{
		/// <summary>
		/// Holds each row's time as a DateTime converted from OhcoTimestamp.AsDateTime in Add.
		/// GetRow returns this value through its out parameter, not inside the rebuilt row, and it
		/// sets no time value on the new OhcoTable86. It is the only field in this class that
		/// carries a Column attribute, here with Unit.Timestamp. None of the other 350 arrays has
		/// an attribute attached.
		/// </summary>
		[Column(Unit.Timestamp)]
		public DateTime[] timestamp_start;

		/// <summary>
		/// The frequency columns come in two sets, partial and fulltim. Each set has a
		/// max_neg_dev_pct and max_pos_dev_pct pair. Every frequency column is copied one to one
		/// from the OhcoTable86 member of the same name, with no scaling or checking in between.
		/// </summary>
		public float[] frequency_partial_max_neg_dev_pct;

		public float[] frequency_partial_max_pos_dev_pct;

		/// <summary>
		/// Only the partial set has a c_minompl_cov_pct column. It sits between the partial pair
		/// and the fulltim pair in the field list, in Add and in GetRow alike. Keeping the same
		/// sequence in all three lists lets a mismatch be found by scanning them side by side.
		/// </summary>
		public float[] frequency_partial_c_minompl_cov_pct;

		/// <summary>
		/// The fulltim set has only the two deviation columns and no c_minompl_cov_pct of its own.
		/// That is why the frequency group is five columns rather than six.
		/// </summary>
		public float[] frequency_fulltim_max_neg_dev_pct;

		public float[] frequency_fulltim_max_pos_dev_pct;

		/// <summary>
		/// The voltage columns repeat the frequency layout name for name, with voltage_ in place of
		/// frequency_. There is a partial set with three columns and a fulltim set with two, five
		/// in all.
		/// </summary>
		public float[] voltage_partial_max_neg_dev_pct;

		public float[] voltage_partial_max_pos_dev_pct;

		public float[] voltage_partial_c_minompl_cov_pct;

		public float[] voltage_fulltim_max_neg_dev_pct;

		public float[] voltage_fulltim_max_pos_dev_pct;

		/// <summary>
		/// Starts the first of several two-column pairs: a maxval followed by its
		/// c_minompl_cov_pct. The same pair shape comes back for voltage_unbal, voltage_thd,
		/// voltage_thd_short, current_tdda, current_tddb and current_tddshort.
		/// </summary>
		public float[] flicker_maxval;

		public float[] flicker_c_minompl_cov_pct;

		/// <summary>
		/// The voltage_unbal pair stands alone. Unlike voltage_thd, it is not followed by an
		/// indexed run.
		/// </summary>
		public float[] voltage_unbal_maxval;

		public float[] voltage_unbal_c_minompl_cov_pct;

		/// <summary>
		/// The voltage_thd pair is immediately followed by the voltage_harm indexed run, and the
		/// two together form one group in the sequence.
		/// </summary>
		public float[] voltage_thd_maxval;

		public float[] voltage_thd_c_minompl_cov_pct;

		/// <summary>
		/// Opens a run of 51 columns, h0 through h50, one array per index. The run is closed by a
		/// single voltage_harm_c_minompl_cov_pct column. The index is part of the field name, not
		/// an array dimension, so every index is its own column with its own line in Add and in
		/// GetRow. The same 51-column run appears six times in the class: voltage_harm,
		/// voltage_harm_short, current_harma, current_harmb, current_harmshort and voltage_signal.
		/// That accounts for 306 of the 351 arrays.
		/// </summary>
		public float[] voltage_harm_maxval_h0;

		public float[] voltage_harm_maxval_h1;

		public float[] voltage_harm_maxval_h2;

		public float[] voltage_harm_maxval_h3;

		public float[] voltage_harm_maxval_h4;

		public float[] voltage_harm_maxval_h5;

		public float[] voltage_harm_maxval_h6;

		public float[] voltage_harm_maxval_h7;

		public float[] voltage_harm_maxval_h8;

		public float[] voltage_harm_maxval_h9;

		public float[] voltage_harm_maxval_h10;

		public float[] voltage_harm_maxval_h11;

		public float[] voltage_harm_maxval_h12;

		public float[] voltage_harm_maxval_h13;

		public float[] voltage_harm_maxval_h14;

		public float[] voltage_harm_maxval_h15;

		public float[] voltage_harm_maxval_h16;

		public float[] voltage_harm_maxval_h17;

		public float[] voltage_harm_maxval_h18;

		public float[] voltage_harm_maxval_h19;

		public float[] voltage_harm_maxval_h20;

		public float[] voltage_harm_maxval_h21;

		public float[] voltage_harm_maxval_h22;

		public float[] voltage_harm_maxval_h23;

		public float[] voltage_harm_maxval_h24;

		/// <summary>
		/// Indices in the middle of a run work the same as those at the ends. Each one is a plain
		/// float column copied from the row member of the identical name, and no index is skipped
		/// anywhere from h0 to h50.
		/// </summary>
		public float[] voltage_harm_maxval_h25;

		public float[] voltage_harm_maxval_h26;

		public float[] voltage_harm_maxval_h27;

		public float[] voltage_harm_maxval_h28;

		public float[] voltage_harm_maxval_h29;

		public float[] voltage_harm_maxval_h30;

		public float[] voltage_harm_maxval_h31;

		public float[] voltage_harm_maxval_h32;

		public float[] voltage_harm_maxval_h33;

		public float[] voltage_harm_maxval_h34;

		public float[] voltage_harm_maxval_h35;

		public float[] voltage_harm_maxval_h36;

		public float[] voltage_harm_maxval_h37;

		public float[] voltage_harm_maxval_h38;

		public float[] voltage_harm_maxval_h39;

		public float[] voltage_harm_maxval_h40;

		public float[] voltage_harm_maxval_h41;

		public float[] voltage_harm_maxval_h42;

		public float[] voltage_harm_maxval_h43;

		public float[] voltage_harm_maxval_h44;

		public float[] voltage_harm_maxval_h45;

		public float[] voltage_harm_maxval_h46;

		public float[] voltage_harm_maxval_h47;

		public float[] voltage_harm_maxval_h48;

		public float[] voltage_harm_maxval_h49;

		/// <summary>
		/// Last index of the run. Because h0 is included and h50 is the end, the run is 51 columns
		/// wide rather than 50.
		/// </summary>
		public float[] voltage_harm_maxval_h50;

		/// <summary>
		/// Holds one value per row for the whole h0..h50 run above, not one per index. It is stored
		/// once in Add, right after the run.
		/// </summary>
		public float[] voltage_harm_c_minompl_cov_pct;

		/// <summary>
		/// The _short columns repeat the voltage_thd and voltage_harm layout exactly: the maxval
		/// and c_minompl_cov_pct pair, then h0..h50, then a run-wide c_minompl_cov_pct. Only the
		/// _short suffix in the names differs.
		/// </summary>
		public float[] voltage_thd_short_maxval;

		public float[] voltage_thd_short_c_minompl_cov_pct;

		/// <summary>
		/// On the voltage side the suffix is written harm_short, with an underscore, while the
		/// current side later writes harmshort with no underscore. Copy the exact spelling when you
		/// add or look up a column.
		/// </summary>
		public float[] voltage_harm_short_maxval_h0;

		public float[] voltage_harm_short_maxval_h1;

		public float[] voltage_harm_short_maxval_h2;

		public float[] voltage_harm_short_maxval_h3;

		public float[] voltage_harm_short_maxval_h4;

		public float[] voltage_harm_short_maxval_h5;

		public float[] voltage_harm_short_maxval_h6;

		public float[] voltage_harm_short_maxval_h7;

		public float[] voltage_harm_short_maxval_h8;

		public float[] voltage_harm_short_maxval_h9;

		public float[] voltage_harm_short_maxval_h10;

		public float[] voltage_harm_short_maxval_h11;

		public float[] voltage_harm_short_maxval_h12;

		public float[] voltage_harm_short_maxval_h13;

		public float[] voltage_harm_short_maxval_h14;

		public float[] voltage_harm_short_maxval_h15;

		public float[] voltage_harm_short_maxval_h16;

		public float[] voltage_harm_short_maxval_h17;

		public float[] voltage_harm_short_maxval_h18;

		public float[] voltage_harm_short_maxval_h19;

		public float[] voltage_harm_short_maxval_h20;

		public float[] voltage_harm_short_maxval_h21;

		public float[] voltage_harm_short_maxval_h22;

		public float[] voltage_harm_short_maxval_h23;

		public float[] voltage_harm_short_maxval_h24;

		public float[] voltage_harm_short_maxval_h25;

		public float[] voltage_harm_short_maxval_h26;

		public float[] voltage_harm_short_maxval_h27;

		public float[] voltage_harm_short_maxval_h28;

		public float[] voltage_harm_short_maxval_h29;

		public float[] voltage_harm_short_maxval_h30;

		public float[] voltage_harm_short_maxval_h31;

		public float[] voltage_harm_short_maxval_h32;

		public float[] voltage_harm_short_maxval_h33;

		public float[] voltage_harm_short_maxval_h34;

		public float[] voltage_harm_short_maxval_h35;

		public float[] voltage_harm_short_maxval_h36;

		public float[] voltage_harm_short_maxval_h37;

		public float[] voltage_harm_short_maxval_h38;

		public float[] voltage_harm_short_maxval_h39;

		public float[] voltage_harm_short_maxval_h40;

		public float[] voltage_harm_short_maxval_h41;

		public float[] voltage_harm_short_maxval_h42;

		public float[] voltage_harm_short_maxval_h43;

		public float[] voltage_harm_short_maxval_h44;

		public float[] voltage_harm_short_maxval_h45;

		public float[] voltage_harm_short_maxval_h46;

		public float[] voltage_harm_short_maxval_h47;

		public float[] voltage_harm_short_maxval_h48;

		public float[] voltage_harm_short_maxval_h49;

		public float[] voltage_harm_short_maxval_h50;

		/// <summary>
		/// Closes the voltage_harm_short run in the same way voltage_harm_c_minompl_cov_pct closes
		/// the voltage_harm run.
		/// </summary>
		public float[] voltage_harm_short_c_minompl_cov_pct;

		/// <summary>
		/// Current columns come in three parallel sets: a, b and short. Each set is a tdd maxval
		/// and c_minompl_cov_pct pair, followed by a 51-column harm run and that run's own
		/// c_minompl_cov_pct. The set name is fused onto tdd and harm (tdda, harma, tddshort,
		/// harmshort), with no separating underscore.
		/// </summary>
		public float[] current_tdda_maxval;

		public float[] current_tdda_c_minompl_cov_pct;

		/// <summary>
		/// current_harma_maxval_h3 and current_harmb_maxval_h3 are separate arrays with no storage
		/// in common. Set and index are carried only by the field name.
		/// </summary>
		public float[] current_harma_maxval_h0;

		public float[] current_harma_maxval_h1;

		public float[] current_harma_maxval_h2;

		public float[] current_harma_maxval_h3;

		public float[] current_harma_maxval_h4;

		public float[] current_harma_maxval_h5;

		public float[] current_harma_maxval_h6;

		public float[] current_harma_maxval_h7;

		public float[] current_harma_maxval_h8;

		public float[] current_harma_maxval_h9;

		public float[] current_harma_maxval_h10;

		public float[] current_harma_maxval_h11;

		public float[] current_harma_maxval_h12;

		public float[] current_harma_maxval_h13;

		public float[] current_harma_maxval_h14;

		public float[] current_harma_maxval_h15;

		public float[] current_harma_maxval_h16;

		public float[] current_harma_maxval_h17;

		public float[] current_harma_maxval_h18;

		public float[] current_harma_maxval_h19;

		public float[] current_harma_maxval_h20;

		public float[] current_harma_maxval_h21;

		public float[] current_harma_maxval_h22;

		public float[] current_harma_maxval_h23;

		public float[] current_harma_maxval_h24;

		public float[] current_harma_maxval_h25;

		public float[] current_harma_maxval_h26;

		public float[] current_harma_maxval_h27;

		public float[] current_harma_maxval_h28;

		public float[] current_harma_maxval_h29;

		public float[] current_harma_maxval_h30;

		public float[] current_harma_maxval_h31;

		public float[] current_harma_maxval_h32;

		public float[] current_harma_maxval_h33;

		public float[] current_harma_maxval_h34;

		public float[] current_harma_maxval_h35;

		public float[] current_harma_maxval_h36;

		public float[] current_harma_maxval_h37;

		public float[] current_harma_maxval_h38;

		public float[] current_harma_maxval_h39;

		public float[] current_harma_maxval_h40;

		public float[] current_harma_maxval_h41;

		public float[] current_harma_maxval_h42;

		public float[] current_harma_maxval_h43;

		public float[] current_harma_maxval_h44;

		public float[] current_harma_maxval_h45;

		public float[] current_harma_maxval_h46;

		public float[] current_harma_maxval_h47;

		public float[] current_harma_maxval_h48;

		public float[] current_harma_maxval_h49;

		public float[] current_harma_maxval_h50;

		/// <summary>
		/// Closes the a set. The b set that follows has the same 54 columns: 2 tdd columns, 51
		/// indexed columns and 1 closing column.
		/// </summary>
		public float[] current_harma_c_minompl_cov_pct;

		/// <summary>
		/// The b set has the same shape as the a set, column for column, and it is declared, stored
		/// and rebuilt in the same relative place in all three lists.
		/// </summary>
		public float[] current_tddb_maxval;

		public float[] current_tddb_c_minompl_cov_pct;

		public float[] current_harmb_maxval_h0;

		public float[] current_harmb_maxval_h1;

		public float[] current_harmb_maxval_h2;

		public float[] current_harmb_maxval_h3;

		public float[] current_harmb_maxval_h4;

		public float[] current_harmb_maxval_h5;

		public float[] current_harmb_maxval_h6;

		public float[] current_harmb_maxval_h7;

		public float[] current_harmb_maxval_h8;

		public float[] current_harmb_maxval_h9;

		public float[] current_harmb_maxval_h10;

		public float[] current_harmb_maxval_h11;

		public float[] current_harmb_maxval_h12;

		public float[] current_harmb_maxval_h13;

		public float[] current_harmb_maxval_h14;

		public float[] current_harmb_maxval_h15;

		public float[] current_harmb_maxval_h16;

		public float[] current_harmb_maxval_h17;

		public float[] current_harmb_maxval_h18;

		public float[] current_harmb_maxval_h19;

		public float[] current_harmb_maxval_h20;

		public float[] current_harmb_maxval_h21;

		public float[] current_harmb_maxval_h22;

		public float[] current_harmb_maxval_h23;

		public float[] current_harmb_maxval_h24;

		public float[] current_harmb_maxval_h25;

		public float[] current_harmb_maxval_h26;

		public float[] current_harmb_maxval_h27;

		public float[] current_harmb_maxval_h28;

		public float[] current_harmb_maxval_h29;

		public float[] current_harmb_maxval_h30;

		public float[] current_harmb_maxval_h31;

		public float[] current_harmb_maxval_h32;

		public float[] current_harmb_maxval_h33;

		public float[] current_harmb_maxval_h34;

		public float[] current_harmb_maxval_h35;

		public float[] current_harmb_maxval_h36;

		public float[] current_harmb_maxval_h37;

		public float[] current_harmb_maxval_h38;

		public float[] current_harmb_maxval_h39;

		public float[] current_harmb_maxval_h40;

		public float[] current_harmb_maxval_h41;

		public float[] current_harmb_maxval_h42;

		public float[] current_harmb_maxval_h43;

		public float[] current_harmb_maxval_h44;

		public float[] current_harmb_maxval_h45;

		public float[] current_harmb_maxval_h46;

		public float[] current_harmb_maxval_h47;

		public float[] current_harmb_maxval_h48;

		public float[] current_harmb_maxval_h49;

		public float[] current_harmb_maxval_h50;

		/// <summary>
		/// Closes the b set, which comes before the short set here just as it does in Add and
		/// GetRow.
		/// </summary>
		public float[] current_harmb_c_minompl_cov_pct;

		/// <summary>
		/// The short set follows the a and b pattern under the tddshort and harmshort spellings.
		/// </summary>
		public float[] current_tddshort_maxval;

		public float[] current_tddshort_c_minompl_cov_pct;

		public float[] current_harmshort_maxval_h0;

		public float[] current_harmshort_maxval_h1;

		public float[] current_harmshort_maxval_h2;

		public float[] current_harmshort_maxval_h3;

		public float[] current_harmshort_maxval_h4;

		public float[] current_harmshort_maxval_h5;

		public float[] current_harmshort_maxval_h6;

		public float[] current_harmshort_maxval_h7;

		public float[] current_harmshort_maxval_h8;

		public float[] current_harmshort_maxval_h9;

		public float[] current_harmshort_maxval_h10;

		public float[] current_harmshort_maxval_h11;

		public float[] current_harmshort_maxval_h12;

		public float[] current_harmshort_maxval_h13;

		public float[] current_harmshort_maxval_h14;

		public float[] current_harmshort_maxval_h15;

		public float[] current_harmshort_maxval_h16;

		public float[] current_harmshort_maxval_h17;

		public float[] current_harmshort_maxval_h18;

		public float[] current_harmshort_maxval_h19;

		public float[] current_harmshort_maxval_h20;

		public float[] current_harmshort_maxval_h21;

		public float[] current_harmshort_maxval_h22;

		public float[] current_harmshort_maxval_h23;

		public float[] current_harmshort_maxval_h24;

		public float[] current_harmshort_maxval_h25;

		public float[] current_harmshort_maxval_h26;

		public float[] current_harmshort_maxval_h27;

		public float[] current_harmshort_maxval_h28;

		public float[] current_harmshort_maxval_h29;

		public float[] current_harmshort_maxval_h30;

		public float[] current_harmshort_maxval_h31;

		public float[] current_harmshort_maxval_h32;

		public float[] current_harmshort_maxval_h33;

		public float[] current_harmshort_maxval_h34;

		public float[] current_harmshort_maxval_h35;

		public float[] current_harmshort_maxval_h36;

		public float[] current_harmshort_maxval_h37;

		public float[] current_harmshort_maxval_h38;

		public float[] current_harmshort_maxval_h39;

		public float[] current_harmshort_maxval_h40;

		public float[] current_harmshort_maxval_h41;

		public float[] current_harmshort_maxval_h42;

		public float[] current_harmshort_maxval_h43;

		public float[] current_harmshort_maxval_h44;

		public float[] current_harmshort_maxval_h45;

		public float[] current_harmshort_maxval_h46;

		public float[] current_harmshort_maxval_h47;

		public float[] current_harmshort_maxval_h48;

		public float[] current_harmshort_maxval_h49;

		public float[] current_harmshort_maxval_h50;

		/// <summary>
		/// Last column of the current runs. After it come two single columns, and then the
		/// voltage_signal run.
		/// </summary>
		public float[] current_harmshort_c_minompl_cov_pct;

		/// <summary>
		/// max_current_demand and short_circuit_current are single columns with no maxval or
		/// c_minompl_cov_pct partner. They sit between the current runs and the voltage_signal run.
		/// </summary>
		public float[] max_current_demand;

		public float[] short_circuit_current;

		/// <summary>
		/// The sixth and last indexed run, h0 through h50. Unlike the thd and tdd groups, it has no
		/// leading maxval and c_minompl_cov_pct pair. It is closed only by
		/// voltage_signal_c_minompl_cov_pct.
		/// </summary>
		public float[] voltage_signal_maxval_h0;

		public float[] voltage_signal_maxval_h1;

		public float[] voltage_signal_maxval_h2;

		public float[] voltage_signal_maxval_h3;

		public float[] voltage_signal_maxval_h4;

		public float[] voltage_signal_maxval_h5;

		public float[] voltage_signal_maxval_h6;

		public float[] voltage_signal_maxval_h7;

		public float[] voltage_signal_maxval_h8;

		public float[] voltage_signal_maxval_h9;

		public float[] voltage_signal_maxval_h10;

		public float[] voltage_signal_maxval_h11;

		public float[] voltage_signal_maxval_h12;

		public float[] voltage_signal_maxval_h13;

		public float[] voltage_signal_maxval_h14;

		public float[] voltage_signal_maxval_h15;

		public float[] voltage_signal_maxval_h16;

		public float[] voltage_signal_maxval_h17;

		public float[] voltage_signal_maxval_h18;

		public float[] voltage_signal_maxval_h19;

		public float[] voltage_signal_maxval_h20;

		public float[] voltage_signal_maxval_h21;

		public float[] voltage_signal_maxval_h22;

		public float[] voltage_signal_maxval_h23;

		public float[] voltage_signal_maxval_h24;

		public float[] voltage_signal_maxval_h25;

		public float[] voltage_signal_maxval_h26;

		public float[] voltage_signal_maxval_h27;

		public float[] voltage_signal_maxval_h28;

		public float[] voltage_signal_maxval_h29;

		public float[] voltage_signal_maxval_h30;

		public float[] voltage_signal_maxval_h31;

		public float[] voltage_signal_maxval_h32;

		public float[] voltage_signal_maxval_h33;

		public float[] voltage_signal_maxval_h34;

		public float[] voltage_signal_maxval_h35;

		public float[] voltage_signal_maxval_h36;

		public float[] voltage_signal_maxval_h37;

		public float[] voltage_signal_maxval_h38;

		public float[] voltage_signal_maxval_h39;

		public float[] voltage_signal_maxval_h40;

		public float[] voltage_signal_maxval_h41;

		public float[] voltage_signal_maxval_h42;

		public float[] voltage_signal_maxval_h43;

		public float[] voltage_signal_maxval_h44;

		public float[] voltage_signal_maxval_h45;

		public float[] voltage_signal_maxval_h46;

		public float[] voltage_signal_maxval_h47;

		public float[] voltage_signal_maxval_h48;

		public float[] voltage_signal_maxval_h49;

		public float[] voltage_signal_maxval_h50;

		/// <summary>
		/// Closes the voltage_signal run. It is the last run-wide column before the single
		/// settings-style columns that end the table.
		/// </summary>
		public float[] voltage_signal_c_minompl_cov_pct;

		/// <summary>
		/// The only unsigned integer column; apart from timestamp_start, every other column is
		/// float. Add assigns row.pow_qual_std straight into this array, and GetRow assigns it
		/// straight back. So the member type in OhcoTable86 and this array's element type have to
		/// stay assignable in both directions.
		/// </summary>
		public uint[] pow_qual_std;

		/// <summary>
		/// From here to the end there are eleven single float columns with no indexed run. In order
		/// they are dip_lim_pct, swell_lim_pct, intrpt_lim_pct, event_hyst_pct, inrush_curr_lim,
		/// three signal_ columns, the rapid_voltage_chg pair and waveshape_dev_lim.
		/// </summary>
		public float[] dip_lim_pct;

		public float[] swell_lim_pct;

		public float[] intrpt_lim_pct;

		/// <summary>
		/// Like the three _lim_pct columns before it, this column is copied as a bare float. This
		/// class has no range check that would reject a negative or very large value.
		/// </summary>
		public float[] event_hyst_pct;

		/// <summary>
		/// The column name differs from its source. Add reads row.inrush_current_lim, and GetRow
		/// writes back into inrush_current_lim. Nothing ties the two names together except those
		/// two hand-written lines, so renaming either side means editing both methods.
		/// </summary>
		public float[] inrush_curr_lim;

		public float[] signal_voltage_lim_pct;

		/// <summary>
		/// Only timestamp_start has a Unit attached here. This column and signal_pretrigger_len are
		/// stored as bare floats, and nothing in this class converts or relates them to each other.
		/// </summary>
		public float[] signal_recording_len;

		public float[] signal_pretrigger_len;

		/// <summary>
		/// The rapid_voltage_chg pair, a limit and a hysteresis, is two independent columns.
		/// Nothing here enforces any relationship between them.
		/// </summary>
		public float[] rapid_voltage_chg_lim_pct;

		public float[] rapid_voltage_chg_hyst_pct;

		/// <summary>
		/// Last column. Add and GetRow both end with it, so the declaration order, the store order
		/// and the initializer order all follow the same sequence from timestamp_start to here.
		/// </summary>
		public float[] waveshape_dev_lim;

		/// <summary>
		/// Returns 86, the same number given as the first argument of the Table attribute on the
		/// class.
		/// </summary>
		public override int TableId => 86;

		/// <summary>
		/// Passes the caller's row-group limits to the base unchanged. Nothing in this class sizes
		/// or allocates the column arrays, so whatever sets them up must do so before the first
		/// Add, or the first store throws NullReferenceException.
		/// </summary>
		public Columnizer86(ParquetRowGroupLimits.Limits limits)
			: base(limits)
		{
		}

		/// <summary>
		/// Uses the ParquetRowGroupLimits.Bigs preset. The two constructors differ only in which
		/// limits the base receives, and neither sets any column.
		/// </summary>
		public Columnizer86()
			: base(ParquetRowGroupLimits.Bigs)
		{
		}

		/// <summary>
		/// AggressiveInlining is a request to the JIT, not a guarantee. Add is an override called
		/// through the base type, so the hint can only take effect where the runtime binds the call
		/// directly to this class.
		/// </summary>
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		protected override void Add(OhcoTimestamp time, OhcoTable86 row)
		{
			// Post-increment, so num is the count before this call. With RowCount at 0, the row
			// lands in slot 0 and RowCount becomes 1; after n calls, slots 0 to n-1 are filled.
			// The count moves before any store. So if a store throws, for example on a null array
			// or a slot past the end, RowCount already includes a slot that was only partly
			// written.
			int num = RowCount++;
			// The DateTime from time.AsDateTime is stored rather than the OhcoTimestamp itself, so
			// GetRow can only hand back a DateTime. No check is made against the array length. If
			// num equals timestamp_start.Length, IndexOutOfRangeException is thrown here, before
			// any other column is touched.
			timestamp_start[num] = time.AsDateTime;
			// Every store below uses the same num, so all 351 arrays stay aligned: slot n of any
			// column belongs to the same row. Each line copies a single member with no conversion
			// or check, so a float such as NaN or an infinity passes through unchanged.
			frequency_partial_max_neg_dev_pct[num] = row.frequency_partial_max_neg_dev_pct;
			frequency_partial_max_pos_dev_pct[num] = row.frequency_partial_max_pos_dev_pct;
			frequency_partial_c_minompl_cov_pct[num] = row.frequency_partial_c_minompl_cov_pct;
			frequency_fulltim_max_neg_dev_pct[num] = row.frequency_fulltim_max_neg_dev_pct;
			frequency_fulltim_max_pos_dev_pct[num] = row.frequency_fulltim_max_pos_dev_pct;
			voltage_partial_max_neg_dev_pct[num] = row.voltage_partial_max_neg_dev_pct;
			voltage_partial_max_pos_dev_pct[num] = row.voltage_partial_max_pos_dev_pct;
			voltage_partial_c_minompl_cov_pct[num] = row.voltage_partial_c_minompl_cov_pct;
			voltage_fulltim_max_neg_dev_pct[num] = row.voltage_fulltim_max_neg_dev_pct;
			voltage_fulltim_max_pos_dev_pct[num] = row.voltage_fulltim_max_pos_dev_pct;
			// Single-value columns and indexed columns are written with the same one-line store.
			// Add has no loop or branch, so its cost and behaviour are the same for every row.
			flicker_maxval[num] = row.flicker_maxval;
			flicker_c_minompl_cov_pct[num] = row.flicker_c_minompl_cov_pct;
			voltage_unbal_maxval[num] = row.voltage_unbal_maxval;
			voltage_unbal_c_minompl_cov_pct[num] = row.voltage_unbal_c_minompl_cov_pct;
			voltage_thd_maxval[num] = row.voltage_thd_maxval;
			voltage_thd_c_minompl_cov_pct[num] = row.voltage_thd_c_minompl_cov_pct;
			// The indexed runs can't be filled with a loop, because every index is a separate
			// field both on the row and here. So the 51 stores of each run are written out one per
			// line.
			voltage_harm_maxval_h0[num] = row.voltage_harm_maxval_h0;
			voltage_harm_maxval_h1[num] = row.voltage_harm_maxval_h1;
			voltage_harm_maxval_h2[num] = row.voltage_harm_maxval_h2;
			voltage_harm_maxval_h3[num] = row.voltage_harm_maxval_h3;
			voltage_harm_maxval_h4[num] = row.voltage_harm_maxval_h4;
			voltage_harm_maxval_h5[num] = row.voltage_harm_maxval_h5;
			voltage_harm_maxval_h6[num] = row.voltage_harm_maxval_h6;
			voltage_harm_maxval_h7[num] = row.voltage_harm_maxval_h7;
			voltage_harm_maxval_h8[num] = row.voltage_harm_maxval_h8;
			voltage_harm_maxval_h9[num] = row.voltage_harm_maxval_h9;
			voltage_harm_maxval_h10[num] = row.voltage_harm_maxval_h10;
			voltage_harm_maxval_h11[num] = row.voltage_harm_maxval_h11;
			voltage_harm_maxval_h12[num] = row.voltage_harm_maxval_h12;
			voltage_harm_maxval_h13[num] = row.voltage_harm_maxval_h13;
			voltage_harm_maxval_h14[num] = row.voltage_harm_maxval_h14;
			voltage_harm_maxval_h15[num] = row.voltage_harm_maxval_h15;
			voltage_harm_maxval_h16[num] = row.voltage_harm_maxval_h16;
			voltage_harm_maxval_h17[num] = row.voltage_harm_maxval_h17;
			voltage_harm_maxval_h18[num] = row.voltage_harm_maxval_h18;
			voltage_harm_maxval_h19[num] = row.voltage_harm_maxval_h19;
			voltage_harm_maxval_h20[num] = row.voltage_harm_maxval_h20;
			voltage_harm_maxval_h21[num] = row.voltage_harm_maxval_h21;
			voltage_harm_maxval_h22[num] = row.voltage_harm_maxval_h22;
			voltage_harm_maxval_h23[num] = row.voltage_harm_maxval_h23;
			voltage_harm_maxval_h24[num] = row.voltage_harm_maxval_h24;
			voltage_harm_maxval_h25[num] = row.voltage_harm_maxval_h25;
			voltage_harm_maxval_h26[num] = row.voltage_harm_maxval_h26;
			voltage_harm_maxval_h27[num] = row.voltage_harm_maxval_h27;
			voltage_harm_maxval_h28[num] = row.voltage_harm_maxval_h28;
			voltage_harm_maxval_h29[num] = row.voltage_harm_maxval_h29;
			voltage_harm_maxval_h30[num] = row.voltage_harm_maxval_h30;
			voltage_harm_maxval_h31[num] = row.voltage_harm_maxval_h31;
			voltage_harm_maxval_h32[num] = row.voltage_harm_maxval_h32;
			voltage_harm_maxval_h33[num] = row.voltage_harm_maxval_h33;
			voltage_harm_maxval_h34[num] = row.voltage_harm_maxval_h34;
			voltage_harm_maxval_h35[num] = row.voltage_harm_maxval_h35;
			voltage_harm_maxval_h36[num] = row.voltage_harm_maxval_h36;
			voltage_harm_maxval_h37[num] = row.voltage_harm_maxval_h37;
			voltage_harm_maxval_h38[num] = row.voltage_harm_maxval_h38;
			voltage_harm_maxval_h39[num] = row.voltage_harm_maxval_h39;
			voltage_harm_maxval_h40[num] = row.voltage_harm_maxval_h40;
			voltage_harm_maxval_h41[num] = row.voltage_harm_maxval_h41;
			voltage_harm_maxval_h42[num] = row.voltage_harm_maxval_h42;
			voltage_harm_maxval_h43[num] = row.voltage_harm_maxval_h43;
			voltage_harm_maxval_h44[num] = row.voltage_harm_maxval_h44;
			voltage_harm_maxval_h45[num] = row.voltage_harm_maxval_h45;
			voltage_harm_maxval_h46[num] = row.voltage_harm_maxval_h46;
			voltage_harm_maxval_h47[num] = row.voltage_harm_maxval_h47;
			voltage_harm_maxval_h48[num] = row.voltage_harm_maxval_h48;
			voltage_harm_maxval_h49[num] = row.voltage_harm_maxval_h49;
			voltage_harm_maxval_h50[num] = row.voltage_harm_maxval_h50;
			// The run-wide value is stored once per row, after all 51 indexed values of
			// voltage_harm.
			voltage_harm_c_minompl_cov_pct[num] = row.voltage_harm_c_minompl_cov_pct;
			voltage_thd_short_maxval[num] = row.voltage_thd_short_maxval;
			voltage_thd_short_c_minompl_cov_pct[num] = row.voltage_thd_short_c_minompl_cov_pct;
			// Stores for the _short run follow the same index order, h0 to h50, as the
			// voltage_harm stores above.
			voltage_harm_short_maxval_h0[num] = row.voltage_harm_short_maxval_h0;
			voltage_harm_short_maxval_h1[num] = row.voltage_harm_short_maxval_h1;
			voltage_harm_short_maxval_h2[num] = row.voltage_harm_short_maxval_h2;
			voltage_harm_short_maxval_h3[num] = row.voltage_harm_short_maxval_h3;
			voltage_harm_short_maxval_h4[num] = row.voltage_harm_short_maxval_h4;
			voltage_harm_short_maxval_h5[num] = row.voltage_harm_short_maxval_h5;
			voltage_harm_short_maxval_h6[num] = row.voltage_harm_short_maxval_h6;
			voltage_harm_short_maxval_h7[num] = row.voltage_harm_short_maxval_h7;
			voltage_harm_short_maxval_h8[num] = row.voltage_harm_short_maxval_h8;
			voltage_harm_short_maxval_h9[num] = row.voltage_harm_short_maxval_h9;
			voltage_harm_short_maxval_h10[num] = row.voltage_harm_short_maxval_h10;
			voltage_harm_short_maxval_h11[num] = row.voltage_harm_short_maxval_h11;
			voltage_harm_short_maxval_h12[num] = row.voltage_harm_short_maxval_h12;
			voltage_harm_short_maxval_h13[num] = row.voltage_harm_short_maxval_h13;
			voltage_harm_short_maxval_h14[num] = row.voltage_harm_short_maxval_h14;
			voltage_harm_short_maxval_h15[num] = row.voltage_harm_short_maxval_h15;
			voltage_harm_short_maxval_h16[num] = row.voltage_harm_short_maxval_h16;
			voltage_harm_short_maxval_h17[num] = row.voltage_harm_short_maxval_h17;
			voltage_harm_short_maxval_h18[num] = row.voltage_harm_short_maxval_h18;
			voltage_harm_short_maxval_h19[num] = row.voltage_harm_short_maxval_h19;
			voltage_harm_short_maxval_h20[num] = row.voltage_harm_short_maxval_h20;
			voltage_harm_short_maxval_h21[num] = row.voltage_harm_short_maxval_h21;
			voltage_harm_short_maxval_h22[num] = row.voltage_harm_short_maxval_h22;
			voltage_harm_short_maxval_h23[num] = row.voltage_harm_short_maxval_h23;
			voltage_harm_short_maxval_h24[num] = row.voltage_harm_short_maxval_h24;
			voltage_harm_short_maxval_h25[num] = row.voltage_harm_short_maxval_h25;
			voltage_harm_short_maxval_h26[num] = row.voltage_harm_short_maxval_h26;
			voltage_harm_short_maxval_h27[num] = row.voltage_harm_short_maxval_h27;
			voltage_harm_short_maxval_h28[num] = row.voltage_harm_short_maxval_h28;
			voltage_harm_short_maxval_h29[num] = row.voltage_harm_short_maxval_h29;
			voltage_harm_short_maxval_h30[num] = row.voltage_harm_short_maxval_h30;
			voltage_harm_short_maxval_h31[num] = row.voltage_harm_short_maxval_h31;
			voltage_harm_short_maxval_h32[num] = row.voltage_harm_short_maxval_h32;
			voltage_harm_short_maxval_h33[num] = row.voltage_harm_short_maxval_h33;
			voltage_harm_short_maxval_h34[num] = row.voltage_harm_short_maxval_h34;
			voltage_harm_short_maxval_h35[num] = row.voltage_harm_short_maxval_h35;
			voltage_harm_short_maxval_h36[num] = row.voltage_harm_short_maxval_h36;
			voltage_harm_short_maxval_h37[num] = row.voltage_harm_short_maxval_h37;
			voltage_harm_short_maxval_h38[num] = row.voltage_harm_short_maxval_h38;
			voltage_harm_short_maxval_h39[num] = row.voltage_harm_short_maxval_h39;
			voltage_harm_short_maxval_h40[num] = row.voltage_harm_short_maxval_h40;
			voltage_harm_short_maxval_h41[num] = row.voltage_harm_short_maxval_h41;
			voltage_harm_short_maxval_h42[num] = row.voltage_harm_short_maxval_h42;
			voltage_harm_short_maxval_h43[num] = row.voltage_harm_short_maxval_h43;
			voltage_harm_short_maxval_h44[num] = row.voltage_harm_short_maxval_h44;
			voltage_harm_short_maxval_h45[num] = row.voltage_harm_short_maxval_h45;
			voltage_harm_short_maxval_h46[num] = row.voltage_harm_short_maxval_h46;
			voltage_harm_short_maxval_h47[num] = row.voltage_harm_short_maxval_h47;
			voltage_harm_short_maxval_h48[num] = row.voltage_harm_short_maxval_h48;
			voltage_harm_short_maxval_h49[num] = row.voltage_harm_short_maxval_h49;
			voltage_harm_short_maxval_h50[num] = row.voltage_harm_short_maxval_h50;
			voltage_harm_short_c_minompl_cov_pct[num] = row.voltage_harm_short_c_minompl_cov_pct;
			// The current sets are stored in the order a, b, short, matching the field
			// declarations. Each set starts with its tdd pair before the indexed run.
			current_tdda_maxval[num] = row.current_tdda_maxval;
			current_tdda_c_minompl_cov_pct[num] = row.current_tdda_c_minompl_cov_pct;
			current_harma_maxval_h0[num] = row.current_harma_maxval_h0;
			current_harma_maxval_h1[num] = row.current_harma_maxval_h1;
			current_harma_maxval_h2[num] = row.current_harma_maxval_h2;
			current_harma_maxval_h3[num] = row.current_harma_maxval_h3;
			current_harma_maxval_h4[num] = row.current_harma_maxval_h4;
			current_harma_maxval_h5[num] = row.current_harma_maxval_h5;
			current_harma_maxval_h6[num] = row.current_harma_maxval_h6;
			current_harma_maxval_h7[num] = row.current_harma_maxval_h7;
			current_harma_maxval_h8[num] = row.current_harma_maxval_h8;
			current_harma_maxval_h9[num] = row.current_harma_maxval_h9;
			current_harma_maxval_h10[num] = row.current_harma_maxval_h10;
			current_harma_maxval_h11[num] = row.current_harma_maxval_h11;
			current_harma_maxval_h12[num] = row.current_harma_maxval_h12;
			current_harma_maxval_h13[num] = row.current_harma_maxval_h13;
			current_harma_maxval_h14[num] = row.current_harma_maxval_h14;
			current_harma_maxval_h15[num] = row.current_harma_maxval_h15;
			current_harma_maxval_h16[num] = row.current_harma_maxval_h16;
			current_harma_maxval_h17[num] = row.current_harma_maxval_h17;
			current_harma_maxval_h18[num] = row.current_harma_maxval_h18;
			current_harma_maxval_h19[num] = row.current_harma_maxval_h19;
			current_harma_maxval_h20[num] = row.current_harma_maxval_h20;
			current_harma_maxval_h21[num] = row.current_harma_maxval_h21;
			current_harma_maxval_h22[num] = row.current_harma_maxval_h22;
			current_harma_maxval_h23[num] = row.current_harma_maxval_h23;
			current_harma_maxval_h24[num] = row.current_harma_maxval_h24;
			current_harma_maxval_h25[num] = row.current_harma_maxval_h25;
			current_harma_maxval_h26[num] = row.current_harma_maxval_h26;
			current_harma_maxval_h27[num] = row.current_harma_maxval_h27;
			current_harma_maxval_h28[num] = row.current_harma_maxval_h28;
			current_harma_maxval_h29[num] = row.current_harma_maxval_h29;
			current_harma_maxval_h30[num] = row.current_harma_maxval_h30;
			current_harma_maxval_h31[num] = row.current_harma_maxval_h31;
			current_harma_maxval_h32[num] = row.current_harma_maxval_h32;
			current_harma_maxval_h33[num] = row.current_harma_maxval_h33;
			current_harma_maxval_h34[num] = row.current_harma_maxval_h34;
			current_harma_maxval_h35[num] = row.current_harma_maxval_h35;
			current_harma_maxval_h36[num] = row.current_harma_maxval_h36;
			current_harma_maxval_h37[num] = row.current_harma_maxval_h37;
			current_harma_maxval_h38[num] = row.current_harma_maxval_h38;
			current_harma_maxval_h39[num] = row.current_harma_maxval_h39;
			current_harma_maxval_h40[num] = row.current_harma_maxval_h40;
			current_harma_maxval_h41[num] = row.current_harma_maxval_h41;
			current_harma_maxval_h42[num] = row.current_harma_maxval_h42;
			current_harma_maxval_h43[num] = row.current_harma_maxval_h43;
			current_harma_maxval_h44[num] = row.current_harma_maxval_h44;
			current_harma_maxval_h45[num] = row.current_harma_maxval_h45;
			current_harma_maxval_h46[num] = row.current_harma_maxval_h46;
			current_harma_maxval_h47[num] = row.current_harma_maxval_h47;
			current_harma_maxval_h48[num] = row.current_harma_maxval_h48;
			current_harma_maxval_h49[num] = row.current_harma_maxval_h49;
			current_harma_maxval_h50[num] = row.current_harma_maxval_h50;
			current_harma_c_minompl_cov_pct[num] = row.current_harma_c_minompl_cov_pct;
			// The b set stores mirror the a set line for line, differing only in the set letter in
			// each name.
			current_tddb_maxval[num] = row.current_tddb_maxval;
			current_tddb_c_minompl_cov_pct[num] = row.current_tddb_c_minompl_cov_pct;
			current_harmb_maxval_h0[num] = row.current_harmb_maxval_h0;
			current_harmb_maxval_h1[num] = row.current_harmb_maxval_h1;
			current_harmb_maxval_h2[num] = row.current_harmb_maxval_h2;
			current_harmb_maxval_h3[num] = row.current_harmb_maxval_h3;
			current_harmb_maxval_h4[num] = row.current_harmb_maxval_h4;
			current_harmb_maxval_h5[num] = row.current_harmb_maxval_h5;
			current_harmb_maxval_h6[num] = row.current_harmb_maxval_h6;
			current_harmb_maxval_h7[num] = row.current_harmb_maxval_h7;
			current_harmb_maxval_h8[num] = row.current_harmb_maxval_h8;
			current_harmb_maxval_h9[num] = row.current_harmb_maxval_h9;
			current_harmb_maxval_h10[num] = row.current_harmb_maxval_h10;
			current_harmb_maxval_h11[num] = row.current_harmb_maxval_h11;
			current_harmb_maxval_h12[num] = row.current_harmb_maxval_h12;
			current_harmb_maxval_h13[num] = row.current_harmb_maxval_h13;
			current_harmb_maxval_h14[num] = row.current_harmb_maxval_h14;
			current_harmb_maxval_h15[num] = row.current_harmb_maxval_h15;
			current_harmb_maxval_h16[num] = row.current_harmb_maxval_h16;
			current_harmb_maxval_h17[num] = row.current_harmb_maxval_h17;
			current_harmb_maxval_h18[num] = row.current_harmb_maxval_h18;
			current_harmb_maxval_h19[num] = row.current_harmb_maxval_h19;
			current_harmb_maxval_h20[num] = row.current_harmb_maxval_h20;
			current_harmb_maxval_h21[num] = row.current_harmb_maxval_h21;
			current_harmb_maxval_h22[num] = row.current_harmb_maxval_h22;
			current_harmb_maxval_h23[num] = row.current_harmb_maxval_h23;
			current_harmb_maxval_h24[num] = row.current_harmb_maxval_h24;
			current_harmb_maxval_h25[num] = row.current_harmb_maxval_h25;
			current_harmb_maxval_h26[num] = row.current_harmb_maxval_h26;
			current_harmb_maxval_h27[num] = row.current_harmb_maxval_h27;
			current_harmb_maxval_h28[num] = row.current_harmb_maxval_h28;
			current_harmb_maxval_h29[num] = row.current_harmb_maxval_h29;
			current_harmb_maxval_h30[num] = row.current_harmb_maxval_h30;
			current_harmb_maxval_h31[num] = row.current_harmb_maxval_h31;
			current_harmb_maxval_h32[num] = row.current_harmb_maxval_h32;
			current_harmb_maxval_h33[num] = row.current_harmb_maxval_h33;
			current_harmb_maxval_h34[num] = row.current_harmb_maxval_h34;
			current_harmb_maxval_h35[num] = row.current_harmb_maxval_h35;
			current_harmb_maxval_h36[num] = row.current_harmb_maxval_h36;
			current_harmb_maxval_h37[num] = row.current_harmb_maxval_h37;
			current_harmb_maxval_h38[num] = row.current_harmb_maxval_h38;
			current_harmb_maxval_h39[num] = row.current_harmb_maxval_h39;
			current_harmb_maxval_h40[num] = row.current_harmb_maxval_h40;
			current_harmb_maxval_h41[num] = row.current_harmb_maxval_h41;
			current_harmb_maxval_h42[num] = row.current_harmb_maxval_h42;
			current_harmb_maxval_h43[num] = row.current_harmb_maxval_h43;
			current_harmb_maxval_h44[num] = row.current_harmb_maxval_h44;
			current_harmb_maxval_h45[num] = row.current_harmb_maxval_h45;
			current_harmb_maxval_h46[num] = row.current_harmb_maxval_h46;
			current_harmb_maxval_h47[num] = row.current_harmb_maxval_h47;
			current_harmb_maxval_h48[num] = row.current_harmb_maxval_h48;
			current_harmb_maxval_h49[num] = row.current_harmb_maxval_h49;
			current_harmb_maxval_h50[num] = row.current_harmb_maxval_h50;
			current_harmb_c_minompl_cov_pct[num] = row.current_harmb_c_minompl_cov_pct;
			// The short set is spelled tddshort and harmshort here and in the row type, with no
			// underscore before short.
			current_tddshort_maxval[num] = row.current_tddshort_maxval;
			current_tddshort_c_minompl_cov_pct[num] = row.current_tddshort_c_minompl_cov_pct;
			current_harmshort_maxval_h0[num] = row.current_harmshort_maxval_h0;
			current_harmshort_maxval_h1[num] = row.current_harmshort_maxval_h1;
			current_harmshort_maxval_h2[num] = row.current_harmshort_maxval_h2;
			current_harmshort_maxval_h3[num] = row.current_harmshort_maxval_h3;
			current_harmshort_maxval_h4[num] = row.current_harmshort_maxval_h4;
			current_harmshort_maxval_h5[num] = row.current_harmshort_maxval_h5;
			current_harmshort_maxval_h6[num] = row.current_harmshort_maxval_h6;
			current_harmshort_maxval_h7[num] = row.current_harmshort_maxval_h7;
			current_harmshort_maxval_h8[num] = row.current_harmshort_maxval_h8;
			current_harmshort_maxval_h9[num] = row.current_harmshort_maxval_h9;
			current_harmshort_maxval_h10[num] = row.current_harmshort_maxval_h10;
			current_harmshort_maxval_h11[num] = row.current_harmshort_maxval_h11;
			current_harmshort_maxval_h12[num] = row.current_harmshort_maxval_h12;
			current_harmshort_maxval_h13[num] = row.current_harmshort_maxval_h13;
			current_harmshort_maxval_h14[num] = row.current_harmshort_maxval_h14;
			current_harmshort_maxval_h15[num] = row.current_harmshort_maxval_h15;
			current_harmshort_maxval_h16[num] = row.current_harmshort_maxval_h16;
			current_harmshort_maxval_h17[num] = row.current_harmshort_maxval_h17;
			current_harmshort_maxval_h18[num] = row.current_harmshort_maxval_h18;
			current_harmshort_maxval_h19[num] = row.current_harmshort_maxval_h19;
			current_harmshort_maxval_h20[num] = row.current_harmshort_maxval_h20;
			current_harmshort_maxval_h21[num] = row.current_harmshort_maxval_h21;
			current_harmshort_maxval_h22[num] = row.current_harmshort_maxval_h22;
			current_harmshort_maxval_h23[num] = row.current_harmshort_maxval_h23;
			current_harmshort_maxval_h24[num] = row.current_harmshort_maxval_h24;
			current_harmshort_maxval_h25[num] = row.current_harmshort_maxval_h25;
			current_harmshort_maxval_h26[num] = row.current_harmshort_maxval_h26;
			current_harmshort_maxval_h27[num] = row.current_harmshort_maxval_h27;
			current_harmshort_maxval_h28[num] = row.current_harmshort_maxval_h28;
			current_harmshort_maxval_h29[num] = row.current_harmshort_maxval_h29;
			current_harmshort_maxval_h30[num] = row.current_harmshort_maxval_h30;
			current_harmshort_maxval_h31[num] = row.current_harmshort_maxval_h31;
			current_harmshort_maxval_h32[num] = row.current_harmshort_maxval_h32;
			current_harmshort_maxval_h33[num] = row.current_harmshort_maxval_h33;
			current_harmshort_maxval_h34[num] = row.current_harmshort_maxval_h34;
			current_harmshort_maxval_h35[num] = row.current_harmshort_maxval_h35;
			current_harmshort_maxval_h36[num] = row.current_harmshort_maxval_h36;
			current_harmshort_maxval_h37[num] = row.current_harmshort_maxval_h37;
			current_harmshort_maxval_h38[num] = row.current_harmshort_maxval_h38;
			current_harmshort_maxval_h39[num] = row.current_harmshort_maxval_h39;
			current_harmshort_maxval_h40[num] = row.current_harmshort_maxval_h40;
			current_harmshort_maxval_h41[num] = row.current_harmshort_maxval_h41;
			current_harmshort_maxval_h42[num] = row.current_harmshort_maxval_h42;
			current_harmshort_maxval_h43[num] = row.current_harmshort_maxval_h43;
			current_harmshort_maxval_h44[num] = row.current_harmshort_maxval_h44;
			current_harmshort_maxval_h45[num] = row.current_harmshort_maxval_h45;
			current_harmshort_maxval_h46[num] = row.current_harmshort_maxval_h46;
			current_harmshort_maxval_h47[num] = row.current_harmshort_maxval_h47;
			current_harmshort_maxval_h48[num] = row.current_harmshort_maxval_h48;
			current_harmshort_maxval_h49[num] = row.current_harmshort_maxval_h49;
			current_harmshort_maxval_h50[num] = row.current_harmshort_maxval_h50;
			current_harmshort_c_minompl_cov_pct[num] = row.current_harmshort_c_minompl_cov_pct;
			// These two single columns are copied between the last current run and the
			// voltage_signal run, in the same place they hold in the declarations.
			max_current_demand[num] = row.max_current_demand;
			short_circuit_current[num] = row.short_circuit_current;
			// The voltage_signal run is stored h0 to h50 and then closed by its c_minompl_cov_pct,
			// with no maxval pair before it.
			voltage_signal_maxval_h0[num] = row.voltage_signal_maxval_h0;
			voltage_signal_maxval_h1[num] = row.voltage_signal_maxval_h1;
			voltage_signal_maxval_h2[num] = row.voltage_signal_maxval_h2;
			voltage_signal_maxval_h3[num] = row.voltage_signal_maxval_h3;
			voltage_signal_maxval_h4[num] = row.voltage_signal_maxval_h4;
			voltage_signal_maxval_h5[num] = row.voltage_signal_maxval_h5;
			voltage_signal_maxval_h6[num] = row.voltage_signal_maxval_h6;
			voltage_signal_maxval_h7[num] = row.voltage_signal_maxval_h7;
			voltage_signal_maxval_h8[num] = row.voltage_signal_maxval_h8;
			voltage_signal_maxval_h9[num] = row.voltage_signal_maxval_h9;
			voltage_signal_maxval_h10[num] = row.voltage_signal_maxval_h10;
			voltage_signal_maxval_h11[num] = row.voltage_signal_maxval_h11;
			voltage_signal_maxval_h12[num] = row.voltage_signal_maxval_h12;
			voltage_signal_maxval_h13[num] = row.voltage_signal_maxval_h13;
			voltage_signal_maxval_h14[num] = row.voltage_signal_maxval_h14;
			voltage_signal_maxval_h15[num] = row.voltage_signal_maxval_h15;
			voltage_signal_maxval_h16[num] = row.voltage_signal_maxval_h16;
			voltage_signal_maxval_h17[num] = row.voltage_signal_maxval_h17;
			voltage_signal_maxval_h18[num] = row.voltage_signal_maxval_h18;
			voltage_signal_maxval_h19[num] = row.voltage_signal_maxval_h19;
			voltage_signal_maxval_h20[num] = row.voltage_signal_maxval_h20;
			voltage_signal_maxval_h21[num] = row.voltage_signal_maxval_h21;
			voltage_signal_maxval_h22[num] = row.voltage_signal_maxval_h22;
			voltage_signal_maxval_h23[num] = row.voltage_signal_maxval_h23;
			voltage_signal_maxval_h24[num] = row.voltage_signal_maxval_h24;
			voltage_signal_maxval_h25[num] = row.voltage_signal_maxval_h25;
			voltage_signal_maxval_h26[num] = row.voltage_signal_maxval_h26;
			voltage_signal_maxval_h27[num] = row.voltage_signal_maxval_h27;
			voltage_signal_maxval_h28[num] = row.voltage_signal_maxval_h28;
			voltage_signal_maxval_h29[num] = row.voltage_signal_maxval_h29;
			voltage_signal_maxval_h30[num] = row.voltage_signal_maxval_h30;
			voltage_signal_maxval_h31[num] = row.voltage_signal_maxval_h31;
			voltage_signal_maxval_h32[num] = row.voltage_signal_maxval_h32;
			voltage_signal_maxval_h33[num] = row.voltage_signal_maxval_h33;
			voltage_signal_maxval_h34[num] = row.voltage_signal_maxval_h34;
			voltage_signal_maxval_h35[num] = row.voltage_signal_maxval_h35;
			voltage_signal_maxval_h36[num] = row.voltage_signal_maxval_h36;
			voltage_signal_maxval_h37[num] = row.voltage_signal_maxval_h37;
			voltage_signal_maxval_h38[num] = row.voltage_signal_maxval_h38;
			voltage_signal_maxval_h39[num] = row.voltage_signal_maxval_h39;
			voltage_signal_maxval_h40[num] = row.voltage_signal_maxval_h40;
			voltage_signal_maxval_h41[num] = row.voltage_signal_maxval_h41;
			voltage_signal_maxval_h42[num] = row.voltage_signal_maxval_h42;
			voltage_signal_maxval_h43[num] = row.voltage_signal_maxval_h43;
			voltage_signal_maxval_h44[num] = row.voltage_signal_maxval_h44;
			voltage_signal_maxval_h45[num] = row.voltage_signal_maxval_h45;
			voltage_signal_maxval_h46[num] = row.voltage_signal_maxval_h46;
			voltage_signal_maxval_h47[num] = row.voltage_signal_maxval_h47;
			voltage_signal_maxval_h48[num] = row.voltage_signal_maxval_h48;
			voltage_signal_maxval_h49[num] = row.voltage_signal_maxval_h49;
			voltage_signal_maxval_h50[num] = row.voltage_signal_maxval_h50;
			voltage_signal_c_minompl_cov_pct[num] = row.voltage_signal_c_minompl_cov_pct;
			// This is the only store of a uint value. Every other store except the timestamp moves
			// a float.
			pow_qual_std[num] = row.pow_qual_std;
			dip_lim_pct[num] = row.dip_lim_pct;
			swell_lim_pct[num] = row.swell_lim_pct;
			intrpt_lim_pct[num] = row.intrpt_lim_pct;
			event_hyst_pct[num] = row.event_hyst_pct;
			// This is the one store where the array name and the row member name differ:
			// inrush_curr_lim receives row.inrush_current_lim.
			inrush_curr_lim[num] = row.inrush_current_lim;
			signal_voltage_lim_pct[num] = row.signal_voltage_lim_pct;
			signal_recording_len[num] = row.signal_recording_len;
			signal_pretrigger_len[num] = row.signal_pretrigger_len;
			rapid_voltage_chg_lim_pct[num] = row.rapid_voltage_chg_lim_pct;
			rapid_voltage_chg_hyst_pct[num] = row.rapid_voltage_chg_hyst_pct;
			// Last store. After it, slot num holds a complete row across all 351 arrays, and the
			// next Add writes slot num + 1.
			waveshape_dev_lim[num] = row.waveshape_dev_lim;
		}

		/// <summary>
		/// Rebuilds row index from the arrays: the time goes out through timestamp, and every other
		/// column becomes a member of a new OhcoTable86. The index is not compared with RowCount.
		/// An index below the array length but at or past RowCount returns whatever those slots
		/// hold. A negative index, or one past the array length, throws IndexOutOfRangeException.
		/// </summary>
		public override OhcoTable86 GetRow(int index, out DateTime timestamp)
		{
			// The timestamp is read first, so an index outside timestamp_start throws here, before
			// the new row object is created.
			timestamp = timestamp_start[index];
			// Each member is set from the array of the same name at index, except
			// inrush_current_lim, which is read from inrush_curr_lim. A member left out of this
			// initializer keeps whatever value a newly constructed OhcoTable86 starts with. So
			// adding a column means adding a field, a store in Add and a line here, all together.
			// Each call builds a new row from the values in the arrays at that moment, and later
			// Add calls that write other slots do not change it.
			return new OhcoTable86
			{
				frequency_partial_max_neg_dev_pct = frequency_partial_max_neg_dev_pct[index],
				frequency_partial_max_pos_dev_pct = frequency_partial_max_pos_dev_pct[index],
				frequency_partial_c_minompl_cov_pct = frequency_partial_c_minompl_cov_pct[index],
				frequency_fulltim_max_neg_dev_pct = frequency_fulltim_max_neg_dev_pct[index],
				frequency_fulltim_max_pos_dev_pct = frequency_fulltim_max_pos_dev_pct[index],
				voltage_partial_max_neg_dev_pct = voltage_partial_max_neg_dev_pct[index],
				voltage_partial_max_pos_dev_pct = voltage_partial_max_pos_dev_pct[index],
				voltage_partial_c_minompl_cov_pct = voltage_partial_c_minompl_cov_pct[index],
				voltage_fulltim_max_neg_dev_pct = voltage_fulltim_max_neg_dev_pct[index],
				voltage_fulltim_max_pos_dev_pct = voltage_fulltim_max_pos_dev_pct[index],
				flicker_maxval = flicker_maxval[index],
				flicker_c_minompl_cov_pct = flicker_c_minompl_cov_pct[index],
				voltage_unbal_maxval = voltage_unbal_maxval[index],
				voltage_unbal_c_minompl_cov_pct = voltage_unbal_c_minompl_cov_pct[index],
				voltage_thd_maxval = voltage_thd_maxval[index],
				voltage_thd_c_minompl_cov_pct = voltage_thd_c_minompl_cov_pct[index],
				voltage_harm_maxval_h0 = voltage_harm_maxval_h0[index],
				voltage_harm_maxval_h1 = voltage_harm_maxval_h1[index],
				voltage_harm_maxval_h2 = voltage_harm_maxval_h2[index],
				voltage_harm_maxval_h3 = voltage_harm_maxval_h3[index],
				voltage_harm_maxval_h4 = voltage_harm_maxval_h4[index],
				voltage_harm_maxval_h5 = voltage_harm_maxval_h5[index],
				voltage_harm_maxval_h6 = voltage_harm_maxval_h6[index],
				voltage_harm_maxval_h7 = voltage_harm_maxval_h7[index],
				voltage_harm_maxval_h8 = voltage_harm_maxval_h8[index],
				voltage_harm_maxval_h9 = voltage_harm_maxval_h9[index],
				voltage_harm_maxval_h10 = voltage_harm_maxval_h10[index],
				voltage_harm_maxval_h11 = voltage_harm_maxval_h11[index],
				voltage_harm_maxval_h12 = voltage_harm_maxval_h12[index],
				voltage_harm_maxval_h13 = voltage_harm_maxval_h13[index],
				voltage_harm_maxval_h14 = voltage_harm_maxval_h14[index],
				voltage_harm_maxval_h15 = voltage_harm_maxval_h15[index],
				voltage_harm_maxval_h16 = voltage_harm_maxval_h16[index],
				voltage_harm_maxval_h17 = voltage_harm_maxval_h17[index],
				voltage_harm_maxval_h18 = voltage_harm_maxval_h18[index],
				voltage_harm_maxval_h19 = voltage_harm_maxval_h19[index],
				voltage_harm_maxval_h20 = voltage_harm_maxval_h20[index],
				voltage_harm_maxval_h21 = voltage_harm_maxval_h21[index],
				voltage_harm_maxval_h22 = voltage_harm_maxval_h22[index],
				voltage_harm_maxval_h23 = voltage_harm_maxval_h23[index],
				voltage_harm_maxval_h24 = voltage_harm_maxval_h24[index],
				voltage_harm_maxval_h25 = voltage_harm_maxval_h25[index],
				voltage_harm_maxval_h26 = voltage_harm_maxval_h26[index],
				voltage_harm_maxval_h27 = voltage_harm_maxval_h27[index],
				voltage_harm_maxval_h28 = voltage_harm_maxval_h28[index],
				voltage_harm_maxval_h29 = voltage_harm_maxval_h29[index],
				voltage_harm_maxval_h30 = voltage_harm_maxval_h30[index],
				voltage_harm_maxval_h31 = voltage_harm_maxval_h31[index],
				voltage_harm_maxval_h32 = voltage_harm_maxval_h32[index],
				voltage_harm_maxval_h33 = voltage_harm_maxval_h33[index],
				voltage_harm_maxval_h34 = voltage_harm_maxval_h34[index],
				voltage_harm_maxval_h35 = voltage_harm_maxval_h35[index],
				voltage_harm_maxval_h36 = voltage_harm_maxval_h36[index],
				voltage_harm_maxval_h37 = voltage_harm_maxval_h37[index],
				voltage_harm_maxval_h38 = voltage_harm_maxval_h38[index],
				voltage_harm_maxval_h39 = voltage_harm_maxval_h39[index],
				voltage_harm_maxval_h40 = voltage_harm_maxval_h40[index],
				voltage_harm_maxval_h41 = voltage_harm_maxval_h41[index],
				voltage_harm_maxval_h42 = voltage_harm_maxval_h42[index],
				voltage_harm_maxval_h43 = voltage_harm_maxval_h43[index],
				voltage_harm_maxval_h44 = voltage_harm_maxval_h44[index],
				voltage_harm_maxval_h45 = voltage_harm_maxval_h45[index],
				voltage_harm_maxval_h46 = voltage_harm_maxval_h46[index],
				voltage_harm_maxval_h47 = voltage_harm_maxval_h47[index],
				voltage_harm_maxval_h48 = voltage_harm_maxval_h48[index],
				voltage_harm_maxval_h49 = voltage_harm_maxval_h49[index],
				voltage_harm_maxval_h50 = voltage_harm_maxval_h50[index],
				voltage_harm_c_minompl_cov_pct = voltage_harm_c_minompl_cov_pct[index],
				voltage_thd_short_maxval = voltage_thd_short_maxval[index],
				voltage_thd_short_c_minompl_cov_pct = voltage_thd_short_c_minompl_cov_pct[index],
				voltage_harm_short_maxval_h0 = voltage_harm_short_maxval_h0[index],
				voltage_harm_short_maxval_h1 = voltage_harm_short_maxval_h1[index],
				voltage_harm_short_maxval_h2 = voltage_harm_short_maxval_h2[index],
				voltage_harm_short_maxval_h3 = voltage_harm_short_maxval_h3[index],
				voltage_harm_short_maxval_h4 = voltage_harm_short_maxval_h4[index],
				voltage_harm_short_maxval_h5 = voltage_harm_short_maxval_h5[index],
				voltage_harm_short_maxval_h6 = voltage_harm_short_maxval_h6[index],
				voltage_harm_short_maxval_h7 = voltage_harm_short_maxval_h7[index],
				voltage_harm_short_maxval_h8 = voltage_harm_short_maxval_h8[index],
				voltage_harm_short_maxval_h9 = voltage_harm_short_maxval_h9[index],
				voltage_harm_short_maxval_h10 = voltage_harm_short_maxval_h10[index],
				voltage_harm_short_maxval_h11 = voltage_harm_short_maxval_h11[index],
				voltage_harm_short_maxval_h12 = voltage_harm_short_maxval_h12[index],
				voltage_harm_short_maxval_h13 = voltage_harm_short_maxval_h13[index],
				voltage_harm_short_maxval_h14 = voltage_harm_short_maxval_h14[index],
				voltage_harm_short_maxval_h15 = voltage_harm_short_maxval_h15[index],
				voltage_harm_short_maxval_h16 = voltage_harm_short_maxval_h16[index],
				voltage_harm_short_maxval_h17 = voltage_harm_short_maxval_h17[index],
				voltage_harm_short_maxval_h18 = voltage_harm_short_maxval_h18[index],
				voltage_harm_short_maxval_h19 = voltage_harm_short_maxval_h19[index],
				voltage_harm_short_maxval_h20 = voltage_harm_short_maxval_h20[index],
				voltage_harm_short_maxval_h21 = voltage_harm_short_maxval_h21[index],
				voltage_harm_short_maxval_h22 = voltage_harm_short_maxval_h22[index],
				voltage_harm_short_maxval_h23 = voltage_harm_short_maxval_h23[index],
				voltage_harm_short_maxval_h24 = voltage_harm_short_maxval_h24[index],
				voltage_harm_short_maxval_h25 = voltage_harm_short_maxval_h25[index],
				voltage_harm_short_maxval_h26 = voltage_harm_short_maxval_h26[index],
				voltage_harm_short_maxval_h27 = voltage_harm_short_maxval_h27[index],
				voltage_harm_short_maxval_h28 = voltage_harm_short_maxval_h28[index],
				voltage_harm_short_maxval_h29 = voltage_harm_short_maxval_h29[index],
				voltage_harm_short_maxval_h30 = voltage_harm_short_maxval_h30[index],
				voltage_harm_short_maxval_h31 = voltage_harm_short_maxval_h31[index],
				voltage_harm_short_maxval_h32 = voltage_harm_short_maxval_h32[index],
				voltage_harm_short_maxval_h33 = voltage_harm_short_maxval_h33[index],
				voltage_harm_short_maxval_h34 = voltage_harm_short_maxval_h34[index],
				voltage_harm_short_maxval_h35 = voltage_harm_short_maxval_h35[index],
				voltage_harm_short_maxval_h36 = voltage_harm_short_maxval_h36[index],
				voltage_harm_short_maxval_h37 = voltage_harm_short_maxval_h37[index],
				voltage_harm_short_maxval_h38 = voltage_harm_short_maxval_h38[index],
				voltage_harm_short_maxval_h39 = voltage_harm_short_maxval_h39[index],
				voltage_harm_short_maxval_h40 = voltage_harm_short_maxval_h40[index],
				voltage_harm_short_maxval_h41 = voltage_harm_short_maxval_h41[index],
				voltage_harm_short_maxval_h42 = voltage_harm_short_maxval_h42[index],
				voltage_harm_short_maxval_h43 = voltage_harm_short_maxval_h43[index],
				voltage_harm_short_maxval_h44 = voltage_harm_short_maxval_h44[index],
				voltage_harm_short_maxval_h45 = voltage_harm_short_maxval_h45[index],
				voltage_harm_short_maxval_h46 = voltage_harm_short_maxval_h46[index],
				voltage_harm_short_maxval_h47 = voltage_harm_short_maxval_h47[index],
				voltage_harm_short_maxval_h48 = voltage_harm_short_maxval_h48[index],
				voltage_harm_short_maxval_h49 = voltage_harm_short_maxval_h49[index],
				voltage_harm_short_maxval_h50 = voltage_harm_short_maxval_h50[index],
				voltage_harm_short_c_minompl_cov_pct = voltage_harm_short_c_minompl_cov_pct[index],
				current_tdda_maxval = current_tdda_maxval[index],
				current_tdda_c_minompl_cov_pct = current_tdda_c_minompl_cov_pct[index],
				current_harma_maxval_h0 = current_harma_maxval_h0[index],
				current_harma_maxval_h1 = current_harma_maxval_h1[index],
				current_harma_maxval_h2 = current_harma_maxval_h2[index],
				current_harma_maxval_h3 = current_harma_maxval_h3[index],
				current_harma_maxval_h4 = current_harma_maxval_h4[index],
				current_harma_maxval_h5 = current_harma_maxval_h5[index],
				current_harma_maxval_h6 = current_harma_maxval_h6[index],
				current_harma_maxval_h7 = current_harma_maxval_h7[index],
				current_harma_maxval_h8 = current_harma_maxval_h8[index],
				current_harma_maxval_h9 = current_harma_maxval_h9[index],
				current_harma_maxval_h10 = current_harma_maxval_h10[index],
				current_harma_maxval_h11 = current_harma_maxval_h11[index],
				current_harma_maxval_h12 = current_harma_maxval_h12[index],
				current_harma_maxval_h13 = current_harma_maxval_h13[index],
				current_harma_maxval_h14 = current_harma_maxval_h14[index],
				current_harma_maxval_h15 = current_harma_maxval_h15[index],
				current_harma_maxval_h16 = current_harma_maxval_h16[index],
				current_harma_maxval_h17 = current_harma_maxval_h17[index],
				current_harma_maxval_h18 = current_harma_maxval_h18[index],
				current_harma_maxval_h19 = current_harma_maxval_h19[index],
				current_harma_maxval_h20 = current_harma_maxval_h20[index],
				current_harma_maxval_h21 = current_harma_maxval_h21[index],
				current_harma_maxval_h22 = current_harma_maxval_h22[index],
				current_harma_maxval_h23 = current_harma_maxval_h23[index],
				current_harma_maxval_h24 = current_harma_maxval_h24[index],
				current_harma_maxval_h25 = current_harma_maxval_h25[index],
				current_harma_maxval_h26 = current_harma_maxval_h26[index],
				current_harma_maxval_h27 = current_harma_maxval_h27[index],
				current_harma_maxval_h28 = current_harma_maxval_h28[index],
				current_harma_maxval_h29 = current_harma_maxval_h29[index],
				current_harma_maxval_h30 = current_harma_maxval_h30[index],
				current_harma_maxval_h31 = current_harma_maxval_h31[index],
				current_harma_maxval_h32 = current_harma_maxval_h32[index],
				current_harma_maxval_h33 = current_harma_maxval_h33[index],
				current_harma_maxval_h34 = current_harma_maxval_h34[index],
				current_harma_maxval_h35 = current_harma_maxval_h35[index],
				current_harma_maxval_h36 = current_harma_maxval_h36[index],
				current_harma_maxval_h37 = current_harma_maxval_h37[index],
				current_harma_maxval_h38 = current_harma_maxval_h38[index],
				current_harma_maxval_h39 = current_harma_maxval_h39[index],
				current_harma_maxval_h40 = current_harma_maxval_h40[index],
				current_harma_maxval_h41 = current_harma_maxval_h41[index],
				current_harma_maxval_h42 = current_harma_maxval_h42[index],
				current_harma_maxval_h43 = current_harma_maxval_h43[index],
				current_harma_maxval_h44 = current_harma_maxval_h44[index],
				current_harma_maxval_h45 = current_harma_maxval_h45[index],
				current_harma_maxval_h46 = current_harma_maxval_h46[index],
				current_harma_maxval_h47 = current_harma_maxval_h47[index],
				current_harma_maxval_h48 = current_harma_maxval_h48[index],
				current_harma_maxval_h49 = current_harma_maxval_h49[index],
				current_harma_maxval_h50 = current_harma_maxval_h50[index],
				current_harma_c_minompl_cov_pct = current_harma_c_minompl_cov_pct[index],
				current_tddb_maxval = current_tddb_maxval[index],
				current_tddb_c_minompl_cov_pct = current_tddb_c_minompl_cov_pct[index],
				current_harmb_maxval_h0 = current_harmb_maxval_h0[index],
				current_harmb_maxval_h1 = current_harmb_maxval_h1[index],
				current_harmb_maxval_h2 = current_harmb_maxval_h2[index],
				current_harmb_maxval_h3 = current_harmb_maxval_h3[index],
				current_harmb_maxval_h4 = current_harmb_maxval_h4[index],
				current_harmb_maxval_h5 = current_harmb_maxval_h5[index],
				current_harmb_maxval_h6 = current_harmb_maxval_h6[index],
				current_harmb_maxval_h7 = current_harmb_maxval_h7[index],
				current_harmb_maxval_h8 = current_harmb_maxval_h8[index],
				current_harmb_maxval_h9 = current_harmb_maxval_h9[index],
				current_harmb_maxval_h10 = current_harmb_maxval_h10[index],
				current_harmb_maxval_h11 = current_harmb_maxval_h11[index],
				current_harmb_maxval_h12 = current_harmb_maxval_h12[index],
				current_harmb_maxval_h13 = current_harmb_maxval_h13[index],
				current_harmb_maxval_h14 = current_harmb_maxval_h14[index],
				current_harmb_maxval_h15 = current_harmb_maxval_h15[index],
				current_harmb_maxval_h16 = current_harmb_maxval_h16[index],
				current_harmb_maxval_h17 = current_harmb_maxval_h17[index],
				current_harmb_maxval_h18 = current_harmb_maxval_h18[index],
				current_harmb_maxval_h19 = current_harmb_maxval_h19[index],
				current_harmb_maxval_h20 = current_harmb_maxval_h20[index],
				current_harmb_maxval_h21 = current_harmb_maxval_h21[index],
				current_harmb_maxval_h22 = current_harmb_maxval_h22[index],
				current_harmb_maxval_h23 = current_harmb_maxval_h23[index],
				current_harmb_maxval_h24 = current_harmb_maxval_h24[index],
				current_harmb_maxval_h25 = current_harmb_maxval_h25[index],
				current_harmb_maxval_h26 = current_harmb_maxval_h26[index],
				current_harmb_maxval_h27 = current_harmb_maxval_h27[index],
				current_harmb_maxval_h28 = current_harmb_maxval_h28[index],
				current_harmb_maxval_h29 = current_harmb_maxval_h29[index],
				current_harmb_maxval_h30 = current_harmb_maxval_h30[index],
				current_harmb_maxval_h31 = current_harmb_maxval_h31[index],
				current_harmb_maxval_h32 = current_harmb_maxval_h32[index],
				current_harmb_maxval_h33 = current_harmb_maxval_h33[index],
				current_harmb_maxval_h34 = current_harmb_maxval_h34[index],
				current_harmb_maxval_h35 = current_harmb_maxval_h35[index],
				current_harmb_maxval_h36 = current_harmb_maxval_h36[index],
				current_harmb_maxval_h37 = current_harmb_maxval_h37[index],
				current_harmb_maxval_h38 = current_harmb_maxval_h38[index],
				current_harmb_maxval_h39 = current_harmb_maxval_h39[index],
				current_harmb_maxval_h40 = current_harmb_maxval_h40[index],
				current_harmb_maxval_h41 = current_harmb_maxval_h41[index],
				current_harmb_maxval_h42 = current_harmb_maxval_h42[index],
				current_harmb_maxval_h43 = current_harmb_maxval_h43[index],
				current_harmb_maxval_h44 = current_harmb_maxval_h44[index],
				current_harmb_maxval_h45 = current_harmb_maxval_h45[index],
				current_harmb_maxval_h46 = current_harmb_maxval_h46[index],
				current_harmb_maxval_h47 = current_harmb_maxval_h47[index],
				current_harmb_maxval_h48 = current_harmb_maxval_h48[index],
				current_harmb_maxval_h49 = current_harmb_maxval_h49[index],
				current_harmb_maxval_h50 = current_harmb_maxval_h50[index],
				current_harmb_c_minompl_cov_pct = current_harmb_c_minompl_cov_pct[index],
				current_tddshort_maxval = current_tddshort_maxval[index],
				current_tddshort_c_minompl_cov_pct = current_tddshort_c_minompl_cov_pct[index],
				current_harmshort_maxval_h0 = current_harmshort_maxval_h0[index],
				current_harmshort_maxval_h1 = current_harmshort_maxval_h1[index],
				current_harmshort_maxval_h2 = current_harmshort_maxval_h2[index],
				current_harmshort_maxval_h3 = current_harmshort_maxval_h3[index],
				current_harmshort_maxval_h4 = current_harmshort_maxval_h4[index],
				current_harmshort_maxval_h5 = current_harmshort_maxval_h5[index],
				current_harmshort_maxval_h6 = current_harmshort_maxval_h6[index],
				current_harmshort_maxval_h7 = current_harmshort_maxval_h7[index],
				current_harmshort_maxval_h8 = current_harmshort_maxval_h8[index],
				current_harmshort_maxval_h9 = current_harmshort_maxval_h9[index],
				current_harmshort_maxval_h10 = current_harmshort_maxval_h10[index],
				current_harmshort_maxval_h11 = current_harmshort_maxval_h11[index],
				current_harmshort_maxval_h12 = current_harmshort_maxval_h12[index],
				current_harmshort_maxval_h13 = current_harmshort_maxval_h13[index],
				current_harmshort_maxval_h14 = current_harmshort_maxval_h14[index],
				current_harmshort_maxval_h15 = current_harmshort_maxval_h15[index],
				current_harmshort_maxval_h16 = current_harmshort_maxval_h16[index],
				current_harmshort_maxval_h17 = current_harmshort_maxval_h17[index],
				current_harmshort_maxval_h18 = current_harmshort_maxval_h18[index],
				current_harmshort_maxval_h19 = current_harmshort_maxval_h19[index],
				current_harmshort_maxval_h20 = current_harmshort_maxval_h20[index],
				current_harmshort_maxval_h21 = current_harmshort_maxval_h21[index],
				current_harmshort_maxval_h22 = current_harmshort_maxval_h22[index],
				current_harmshort_maxval_h23 = current_harmshort_maxval_h23[index],
				current_harmshort_maxval_h24 = current_harmshort_maxval_h24[index],
				current_harmshort_maxval_h25 = current_harmshort_maxval_h25[index],
				current_harmshort_maxval_h26 = current_harmshort_maxval_h26[index],
				current_harmshort_maxval_h27 = current_harmshort_maxval_h27[index],
				current_harmshort_maxval_h28 = current_harmshort_maxval_h28[index],
				current_harmshort_maxval_h29 = current_harmshort_maxval_h29[index],
				current_harmshort_maxval_h30 = current_harmshort_maxval_h30[index],
				current_harmshort_maxval_h31 = current_harmshort_maxval_h31[index],
				current_harmshort_maxval_h32 = current_harmshort_maxval_h32[index],
				current_harmshort_maxval_h33 = current_harmshort_maxval_h33[index],
				current_harmshort_maxval_h34 = current_harmshort_maxval_h34[index],
				current_harmshort_maxval_h35 = current_harmshort_maxval_h35[index],
				current_harmshort_maxval_h36 = current_harmshort_maxval_h36[index],
				current_harmshort_maxval_h37 = current_harmshort_maxval_h37[index],
				current_harmshort_maxval_h38 = current_harmshort_maxval_h38[index],
				current_harmshort_maxval_h39 = current_harmshort_maxval_h39[index],
				current_harmshort_maxval_h40 = current_harmshort_maxval_h40[index],
				current_harmshort_maxval_h41 = current_harmshort_maxval_h41[index],
				current_harmshort_maxval_h42 = current_harmshort_maxval_h42[index],
				current_harmshort_maxval_h43 = current_harmshort_maxval_h43[index],
				current_harmshort_maxval_h44 = current_harmshort_maxval_h44[index],
				current_harmshort_maxval_h45 = current_harmshort_maxval_h45[index],
				current_harmshort_maxval_h46 = current_harmshort_maxval_h46[index],
				current_harmshort_maxval_h47 = current_harmshort_maxval_h47[index],
				current_harmshort_maxval_h48 = current_harmshort_maxval_h48[index],
				current_harmshort_maxval_h49 = current_harmshort_maxval_h49[index],
				current_harmshort_maxval_h50 = current_harmshort_maxval_h50[index],
				current_harmshort_c_minompl_cov_pct = current_harmshort_c_minompl_cov_pct[index],
				max_current_demand = max_current_demand[index],
				short_circuit_current = short_circuit_current[index],
				voltage_signal_maxval_h0 = voltage_signal_maxval_h0[index],
				voltage_signal_maxval_h1 = voltage_signal_maxval_h1[index],
				voltage_signal_maxval_h2 = voltage_signal_maxval_h2[index],
				voltage_signal_maxval_h3 = voltage_signal_maxval_h3[index],
				voltage_signal_maxval_h4 = voltage_signal_maxval_h4[index],
				voltage_signal_maxval_h5 = voltage_signal_maxval_h5[index],
				voltage_signal_maxval_h6 = voltage_signal_maxval_h6[index],
				voltage_signal_maxval_h7 = voltage_signal_maxval_h7[index],
				voltage_signal_maxval_h8 = voltage_signal_maxval_h8[index],
				voltage_signal_maxval_h9 = voltage_signal_maxval_h9[index],
				voltage_signal_maxval_h10 = voltage_signal_maxval_h10[index],
				voltage_signal_maxval_h11 = voltage_signal_maxval_h11[index],
				voltage_signal_maxval_h12 = voltage_signal_maxval_h12[index],
				voltage_signal_maxval_h13 = voltage_signal_maxval_h13[index],
				voltage_signal_maxval_h14 = voltage_signal_maxval_h14[index],
				voltage_signal_maxval_h15 = voltage_signal_maxval_h15[index],
				voltage_signal_maxval_h16 = voltage_signal_maxval_h16[index],
				voltage_signal_maxval_h17 = voltage_signal_maxval_h17[index],
				voltage_signal_maxval_h18 = voltage_signal_maxval_h18[index],
				voltage_signal_maxval_h19 = voltage_signal_maxval_h19[index],
				voltage_signal_maxval_h20 = voltage_signal_maxval_h20[index],
				voltage_signal_maxval_h21 = voltage_signal_maxval_h21[index],
				voltage_signal_maxval_h22 = voltage_signal_maxval_h22[index],
				voltage_signal_maxval_h23 = voltage_signal_maxval_h23[index],
				voltage_signal_maxval_h24 = voltage_signal_maxval_h24[index],
				voltage_signal_maxval_h25 = voltage_signal_maxval_h25[index],
				voltage_signal_maxval_h26 = voltage_signal_maxval_h26[index],
				voltage_signal_maxval_h27 = voltage_signal_maxval_h27[index],
				voltage_signal_maxval_h28 = voltage_signal_maxval_h28[index],
				voltage_signal_maxval_h29 = voltage_signal_maxval_h29[index],
				voltage_signal_maxval_h30 = voltage_signal_maxval_h30[index],
				voltage_signal_maxval_h31 = voltage_signal_maxval_h31[index],
				voltage_signal_maxval_h32 = voltage_signal_maxval_h32[index],
				voltage_signal_maxval_h33 = voltage_signal_maxval_h33[index],
				voltage_signal_maxval_h34 = voltage_signal_maxval_h34[index],
				voltage_signal_maxval_h35 = voltage_signal_maxval_h35[index],
				voltage_signal_maxval_h36 = voltage_signal_maxval_h36[index],
				voltage_signal_maxval_h37 = voltage_signal_maxval_h37[index],
				voltage_signal_maxval_h38 = voltage_signal_maxval_h38[index],
				voltage_signal_maxval_h39 = voltage_signal_maxval_h39[index],
				voltage_signal_maxval_h40 = voltage_signal_maxval_h40[index],
				voltage_signal_maxval_h41 = voltage_signal_maxval_h41[index],
				voltage_signal_maxval_h42 = voltage_signal_maxval_h42[index],
				voltage_signal_maxval_h43 = voltage_signal_maxval_h43[index],
				voltage_signal_maxval_h44 = voltage_signal_maxval_h44[index],
				voltage_signal_maxval_h45 = voltage_signal_maxval_h45[index],
				voltage_signal_maxval_h46 = voltage_signal_maxval_h46[index],
				voltage_signal_maxval_h47 = voltage_signal_maxval_h47[index],
				voltage_signal_maxval_h48 = voltage_signal_maxval_h48[index],
				voltage_signal_maxval_h49 = voltage_signal_maxval_h49[index],
				voltage_signal_maxval_h50 = voltage_signal_maxval_h50[index],
				voltage_signal_c_minompl_cov_pct = voltage_signal_c_minompl_cov_pct[index],
				pow_qual_std = pow_qual_std[index],
				dip_lim_pct = dip_lim_pct[index],
				swell_lim_pct = swell_lim_pct[index],
				intrpt_lim_pct = intrpt_lim_pct[index],
				event_hyst_pct = event_hyst_pct[index],
				inrush_current_lim = inrush_curr_lim[index],
				signal_voltage_lim_pct = signal_voltage_lim_pct[index],
				signal_recording_len = signal_recording_len[index],
				signal_pretrigger_len = signal_pretrigger_len[index],
				rapid_voltage_chg_lim_pct = rapid_voltage_chg_lim_pct[index],
				rapid_voltage_chg_hyst_pct = rapid_voltage_chg_hyst_pct[index],
				waveshape_dev_lim = waveshape_dev_lim[index]
			};
		}
	}
}
