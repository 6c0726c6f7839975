/*
 * Stores rows of table 101 column by column: each row field has its own array, and all arrays
 * share one row index. Add takes a timestamp and a row, writes every field into the slot at the
 * current RowCount and then advances the count. GetRow reads one slot back into a new row object
 * and hands the timestamp out separately. Two fields change form on the way: start_time and
 * end_time are kept as file-time longs and rebuilt with FromFileTime. The row-group limits given
 * to the constructor go straight to the base class.
 */
using System;
using System.Runtime.CompilerServices;

namespace Selmetra.Fentetra.Subsystems.Storage.Parquet.ParquetStream.OhcoColumnizers
{
	/// <summary>
	/// Columnizer for Table 101:
	/// Energy Settings PQ
	/// </summary>
	[Table(101, "Energy Settings PQ", 3)]
	public class Columnizer101 : Columnizer<Lib.Ohco.Tables.OhcoTable101>
	{
		/// <summary>
		/// Holds the time passed to Add for each row, which is separate from the row's own fields.
		/// The Column attribute marks it with the Timestamp unit, and GetRow returns it through its
		/// out parameter.
		/// </summary>
		[Column(Unit.Timestamp)]
		public DateTime[] timestamp_start; // [] $date.iso
		/// <summary>
		/// Each array below mirrors one field of the table 101 row, and position i in every array
		/// belongs to the same row. Adding a field means adding an array here plus matching lines
		/// in both Add and GetRow, or the two directions drift apart.
		/// </summary>
		public ushort[] power_type; // [] enum
		/// <summary>
		/// live_period is a ushort while the trend, demand and pq periods are uint, matching the
		/// element types they are copied into.
		/// </summary>
		public ushort[] live_period; // [s] $time.s
		public uint[] trend_period; // [s]
		public uint[] demand_period; // [s]
		public uint[] pq_period; // [s]
		/// <summary>
		/// The input, scale, CT type, CT range and CT polarity columns come in sets of four, one
		/// per letter a, b, c and n, each copied field for field.
		/// </summary>
		public ushort[] v_input_a; // [] enum
		public ushort[] v_input_b; // [] enum
		public ushort[] v_input_c; // [] enum
		public ushort[] v_input_n; // [] enum
		public ushort[] i_input_a; // [] enum
		public ushort[] i_input_b; // [] enum
		public ushort[] i_input_c; // [] enum
		public ushort[] i_input_n; // [] enum
		public float[] nom_voltage; // [V] $voltage.V
		public float[] nom_freq; // [Hz] $frequency.Hz
		public float[] v_scale_a; // []
		public float[] v_scale_b; // []
		public float[] v_scale_c; // []
		public float[] v_scale_n; // []
		public float[] i_scale_a; // []
		public float[] i_scale_b; // []
		public float[] i_scale_c; // []
		public float[] i_scale_n; // []
		public float[] aux_scaling_1_k; // [/s]
		public float[] aux_scaling_1_d; // []
		public float[] aux_scaling_2_k; // [/s]
		public float[] aux_scaling_2_d; // []
		public ushort[] ct_info_type_a; // [] enum
		public ushort[] ct_info_type_b; // [] enum
		public ushort[] ct_info_type_c; // [] enum
		public ushort[] ct_info_type_n; // [] enum
		public ushort[] ct_info_range_a; // [A]
		public ushort[] ct_info_range_b; // [A]
		public ushort[] ct_info_range_c; // [A]
		public ushort[] ct_info_range_n; // [A]
		public ushort[] ct_polarity_a; // [] $polarity.lookup.storage
		public ushort[] ct_polarity_b; // [] $polarity.lookup.storage
		public ushort[] ct_polarity_c; // [] $polarity.lookup.storage
		public ushort[] ct_polarity_n; // [] $polarity.lookup.storage
		/// <summary>
		/// The model, unit, description, name, zone, currency and uuid columns are jagged: each row
		/// slot holds a whole byte array with its own length, so rows can differ in size.
		/// </summary>
		public byte[][] probe1_model; // []
		public uint[] probe1_serial; // []
		public ushort[] probe1_type; // [] enum
		public ushort[] probe1_status; // [] enum
		public float[] probe1_range; // [A]
		public byte[][] probe2_model; // []
		public uint[] probe2_serial; // []
		public ushort[] probe2_type; // [] enum
		public ushort[] probe2_status; // [] enum
		public float[] probe2_range; // [A]
		public byte[][] probe3_model; // []
		public uint[] probe3_serial; // []
		public ushort[] probe3_type; // [] enum
		public ushort[] probe3_status; // [] enum
		public float[] probe3_range; // [A]
		public byte[][] probe4_model; // []
		public uint[] probe4_serial; // []
		public ushort[] probe4_type; // [] enum
		public ushort[] probe4_status; // [] enum
		public float[] probe4_range; // [A]
		public float[] energy_cost; // []
		public byte[][] aux1_unit; // []
		public byte[][] aux2_unit; // []
		/// <summary>
		/// Stored as a file-time long rather than as an OhcoTimestamp. Add writes AsFileTime and
		/// GetRow rebuilds the value with FromFileTime, so the two conversions must stay paired.
		/// </summary>
		public long[] start_time; // [] $systime.windows
		public long[] end_time; // [] $systime.windows
		public byte[][] description; // []
		public byte[][] campaign_name; // []
		public ushort[] sync_to_demand; // [] enum
		public ushort[] study_type; // [] enum
		public byte[][] time_zone; // []
		public byte[][] currency_symbol; // []
		public byte[][] session_uuid; // []
		public ushort[] session_recording_flags; // [] enum
		public ushort[] harmonic_grouping_mode; // [] enum
		public ushort[] time_synchronization_mode; // [] enum
		public float[] signaling_frequency1_hz; // []
		public float[] signaling_frequency2_hz; // []
		public float[] flicker_lamp_model; // []
		public ushort[] campaign_state; // [] enum
		public ushort[] measurement_mode; // [] enum
		public ushort[] k_factor_config_mode; // [] enum
		public ushort[] k_factor_config_hmax; // []
		public float[] k_factor_config_e; // []
		public float[] k_factor_config_q; // []
		public float[] transient_sampling_rate_hz; // []

		/// <summary>
		/// Passes the caller's row-group limits unchanged to the base class.
		/// </summary>
		public Columnizer101(ParquetRowGroupLimits.Limits limits) : base(limits) { }
		/// <summary>
		/// The parameterless form falls back to ParquetRowGroupLimits.Bigs.
		/// </summary>
		public Columnizer101() : base(ParquetRowGroupLimits.Bigs) { }

		/// <summary>
		/// Returns 101, the same number given in the Table attribute on the class.
		/// </summary>
		public override int TableId => 101;

		/// <summary>
		/// Asks the JIT to inline this per-row copy; the hint does not change what the method does.
		/// </summary>
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		protected override void Add(Lib.Ohco.Types.OhcoTimestamp time, Lib.Ohco.Tables.OhcoTable101 row)
		{
			// Claims the next slot. With RowCount at 5, idx becomes 5 and RowCount becomes 6, so
			// rows fill the arrays in call order starting at 0. The arrays must have room for idx;
			// a store past their length throws IndexOutOfRangeException.
			var idx = RowCount++;

			// The time comes from the separate argument, not from the row, and is stored as a
			// DateTime.
			timestamp_start[idx] = time.AsDateTime;
			power_type[idx] = row.power_type;
			live_period[idx] = row.live_period;
			trend_period[idx] = row.trend_period;
			demand_period[idx] = row.demand_period;
			pq_period[idx] = row.pq_period;
			v_input_a[idx] = row.v_input_a;
			v_input_b[idx] = row.v_input_b;
			v_input_c[idx] = row.v_input_c;
			v_input_n[idx] = row.v_input_n;
			i_input_a[idx] = row.i_input_a;
			i_input_b[idx] = row.i_input_b;
			i_input_c[idx] = row.i_input_c;
			i_input_n[idx] = row.i_input_n;
			nom_voltage[idx] = row.nom_voltage;
			nom_freq[idx] = row.nom_freq;
			v_scale_a[idx] = row.v_scale_a;
			v_scale_b[idx] = row.v_scale_b;
			v_scale_c[idx] = row.v_scale_c;
			v_scale_n[idx] = row.v_scale_n;
			i_scale_a[idx] = row.i_scale_a;
			i_scale_b[idx] = row.i_scale_b;
			i_scale_c[idx] = row.i_scale_c;
			i_scale_n[idx] = row.i_scale_n;
			aux_scaling_1_k[idx] = row.aux_scaling_1_k;
			aux_scaling_1_d[idx] = row.aux_scaling_1_d;
			aux_scaling_2_k[idx] = row.aux_scaling_2_k;
			aux_scaling_2_d[idx] = row.aux_scaling_2_d;
			ct_info_type_a[idx] = row.ct_info_type_a;
			ct_info_type_b[idx] = row.ct_info_type_b;
			ct_info_type_c[idx] = row.ct_info_type_c;
			ct_info_type_n[idx] = row.ct_info_type_n;
			ct_info_range_a[idx] = row.ct_info_range_a;
			ct_info_range_b[idx] = row.ct_info_range_b;
			ct_info_range_c[idx] = row.ct_info_range_c;
			ct_info_range_n[idx] = row.ct_info_range_n;
			ct_polarity_a[idx] = row.ct_polarity_a;
			ct_polarity_b[idx] = row.ct_polarity_b;
			ct_polarity_c[idx] = row.ct_polarity_c;
			ct_polarity_n[idx] = row.ct_polarity_n;
			// The model value goes into the slot as the row holds it; the other byte-array columns
			// below are handled the same way.
			probe1_model[idx] = row.probe1_model;
			probe1_serial[idx] = row.probe1_serial;
			probe1_type[idx] = row.probe1_type;
			probe1_status[idx] = row.probe1_status;
			probe1_range[idx] = row.probe1_range;
			probe2_model[idx] = row.probe2_model;
			probe2_serial[idx] = row.probe2_serial;
			probe2_type[idx] = row.probe2_type;
			probe2_status[idx] = row.probe2_status;
			probe2_range[idx] = row.probe2_range;
			probe3_model[idx] = row.probe3_model;
			probe3_serial[idx] = row.probe3_serial;
			probe3_type[idx] = row.probe3_type;
			probe3_status[idx] = row.probe3_status;
			probe3_range[idx] = row.probe3_range;
			probe4_model[idx] = row.probe4_model;
			probe4_serial[idx] = row.probe4_serial;
			probe4_type[idx] = row.probe4_type;
			probe4_status[idx] = row.probe4_status;
			probe4_range[idx] = row.probe4_range;
			energy_cost[idx] = row.energy_cost;
			aux1_unit[idx] = row.aux1_unit;
			aux2_unit[idx] = row.aux2_unit;
			// The two session times are flattened to file-time longs here, and GetRow reverses
			// this with FromFileTime.
			start_time[idx] = row.start_time.AsFileTime;
			end_time[idx] = row.end_time.AsFileTime;
			description[idx] = row.description;
			campaign_name[idx] = row.campaign_name;
			sync_to_demand[idx] = row.sync_to_demand;
			study_type[idx] = row.study_type;
			time_zone[idx] = row.time_zone;
			currency_symbol[idx] = row.currency_symbol;
			session_uuid[idx] = row.session_uuid;
			session_recording_flags[idx] = row.session_recording_flags;
			harmonic_grouping_mode[idx] = row.harmonic_grouping_mode;
			time_synchronization_mode[idx] = row.time_synchronization_mode;
			signaling_frequency1_hz[idx] = row.signaling_frequency1_hz;
			signaling_frequency2_hz[idx] = row.signaling_frequency2_hz;
			flicker_lamp_model[idx] = row.flicker_lamp_model;
			campaign_state[idx] = row.campaign_state;
			measurement_mode[idx] = row.measurement_mode;
			k_factor_config_mode[idx] = row.k_factor_config_mode;
			k_factor_config_hmax[idx] = row.k_factor_config_hmax;
			k_factor_config_e[idx] = row.k_factor_config_e;
			k_factor_config_q[idx] = row.k_factor_config_q;
			transient_sampling_rate_hz[idx] = row.transient_sampling_rate_hz;
		}
		/// <summary>
		/// Builds a fresh table 101 row from the same slot of every array and passes the stored
		/// time out through timestamp. The index should name a slot filled by Add, that is, be
		/// below RowCount. A negative index, or one at or past an array's length, throws
		/// IndexOutOfRangeException.
		/// </summary>
		public override Lib.Ohco.Tables.OhcoTable101 GetRow(int index, out System.DateTime timestamp)
		{
			// The time is handed back through the out parameter, apart from the row object,
			// mirroring how Add received it as its own argument.
			timestamp = timestamp_start[index];
			// Every field is read from the same index, so a row written by Add comes back with the
			// same values. The exceptions are start_time and end_time, which pass through the
			// file-time conversion in both directions.
			return new Lib.Ohco.Tables.OhcoTable101
			{
				power_type = power_type[index],
				live_period = live_period[index],
				trend_period = trend_period[index],
				demand_period = demand_period[index],
				pq_period = pq_period[index],
				v_input_a = v_input_a[index],
				v_input_b = v_input_b[index],
				v_input_c = v_input_c[index],
				v_input_n = v_input_n[index],
				i_input_a = i_input_a[index],
				i_input_b = i_input_b[index],
				i_input_c = i_input_c[index],
				i_input_n = i_input_n[index],
				nom_voltage = nom_voltage[index],
				nom_freq = nom_freq[index],
				v_scale_a = v_scale_a[index],
				v_scale_b = v_scale_b[index],
				v_scale_c = v_scale_c[index],
				v_scale_n = v_scale_n[index],
				i_scale_a = i_scale_a[index],
				i_scale_b = i_scale_b[index],
				i_scale_c = i_scale_c[index],
				i_scale_n = i_scale_n[index],
				aux_scaling_1_k = aux_scaling_1_k[index],
				aux_scaling_1_d = aux_scaling_1_d[index],
				aux_scaling_2_k = aux_scaling_2_k[index],
				aux_scaling_2_d = aux_scaling_2_d[index],
				ct_info_type_a = ct_info_type_a[index],
				ct_info_type_b = ct_info_type_b[index],
				ct_info_type_c = ct_info_type_c[index],
				ct_info_type_n = ct_info_type_n[index],
				ct_info_range_a = ct_info_range_a[index],
				ct_info_range_b = ct_info_range_b[index],
				ct_info_range_c = ct_info_range_c[index],
				ct_info_range_n = ct_info_range_n[index],
				ct_polarity_a = ct_polarity_a[index],
				ct_polarity_b = ct_polarity_b[index],
				ct_polarity_c = ct_polarity_c[index],
				ct_polarity_n = ct_polarity_n[index],
				probe1_model = probe1_model[index],
				probe1_serial = probe1_serial[index],
				probe1_type = probe1_type[index],
				probe1_status = probe1_status[index],
				probe1_range = probe1_range[index],
				probe2_model = probe2_model[index],
				probe2_serial = probe2_serial[index],
				probe2_type = probe2_type[index],
				probe2_status = probe2_status[index],
				probe2_range = probe2_range[index],
				probe3_model = probe3_model[index],
				probe3_serial = probe3_serial[index],
				probe3_type = probe3_type[index],
				probe3_status = probe3_status[index],
				probe3_range = probe3_range[index],
				probe4_model = probe4_model[index],
				probe4_serial = probe4_serial[index],
				probe4_type = probe4_type[index],
				probe4_status = probe4_status[index],
				probe4_range = probe4_range[index],
				energy_cost = energy_cost[index],
				aux1_unit = aux1_unit[index],
				aux2_unit = aux2_unit[index],
				start_time = Lib.Ohco.Types.OhcoTimestamp.FromFileTime(start_time[index]),
				end_time = Lib.Ohco.Types.OhcoTimestamp.FromFileTime(end_time[index]),
				description = description[index],
				campaign_name = campaign_name[index],
				sync_to_demand = sync_to_demand[index],
				study_type = study_type[index],
				time_zone = time_zone[index],
				currency_symbol = currency_symbol[index],
				session_uuid = session_uuid[index],
				session_recording_flags = session_recording_flags[index],
				harmonic_grouping_mode = harmonic_grouping_mode[index],
				time_synchronization_mode = time_synchronization_mode[index],
				signaling_frequency1_hz = signaling_frequency1_hz[index],
				signaling_frequency2_hz = signaling_frequency2_hz[index],
				flicker_lamp_model = flicker_lamp_model[index],
				campaign_state = campaign_state[index],
				measurement_mode = measurement_mode[index],
				k_factor_config_mode = k_factor_config_mode[index],
				k_factor_config_hmax = k_factor_config_hmax[index],
				k_factor_config_e = k_factor_config_e[index],
				k_factor_config_q = k_factor_config_q[index],
				transient_sampling_rate_hz = transient_sampling_rate_hz[index]
			};
		}
	}
}
