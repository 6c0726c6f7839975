/*
 * Converts OhcoTable85 records into column arrays for Parquet row groups and back again. Add takes
 * one timestamped row, claims the next slot by post-incrementing the inherited RowCount, and
 * copies each listed row field into the array at that position. GetRow reads one slot across all
 * the arrays and rebuilds an OhcoTable85 together with its timestamp. The arrays are the state
 * both methods share: a row lives at the same index in each of them, so a field added to one
 * method must also be declared here and handled in the other. Three values change form on the way:
 * the row timestamp is kept as a DateTime, and start_time and end_time are kept as Int64 file
 * times.
 */
using System;
using Selmetra.Fentetra.Lib.Ohco.Interfaces;
using Selmetra.Fentetra.Lib.Ohco.Tables;
using Selmetra.Fentetra.Lib.Ohco.Types;
using Selmetra.Fentetra.Subsystems.Storage.Parquet.ParquetStream.Attributes;

namespace Selmetra.Fentetra.Subsystems.Storage.Parquet.ParquetStream.OhcoColumnizers
{
    /// <summary>
    /// Binds the class to table 85 under the given name; TableId below returns the same 85.
    /// </summary>
    [Table(85, "Energy Settings PQ", 2)]
    public class Columnizer85 : Columnizer<OhcoTable85>
    {
        #region ParquetColumns

        /// <summary>
        /// The only field with a Column attribute. It holds the timestamp passed to Add alongside
        /// the row rather than a member of OhcoTable85, and GetRow hands it back through its out
        /// parameter.
        /// </summary>
        [Column(Unit.Timestamp)] public DateTime[] timestamp_start;

        /// <summary>
        /// From here on there is one array per OhcoTable85 field, each indexed by row offset; the
        /// names match the row's fields except for the three _d columns noted below.
        /// </summary>
        public UInt16[] power_type;
        public UInt16[] live_period;
        public UInt32[] trend_period;
        public UInt32[] demand_period;
        public UInt32[] pq_period;
        public UInt16[] v_input_a;
        public UInt16[] v_input_b;
        public UInt16[] v_input_c;
        public UInt16[] reserved;
        public UInt16[] i_input_a;
        public UInt16[] i_input_b;
        public UInt16[] i_input_c;
        public UInt16[] i_input_n;
        public float[] nom_voltage;
        public float[] nom_freq;
        public float[] v_scale_a;
        public float[] v_scale_b;
        public float[] v_scale_c;
        public float[] i_scale_a;
        public float[] i_scale_b;
        public float[] i_scale_c;
        public float[] i_scale_n;
        public float[] aux_scaling_1_k;
        public float[] aux_scaling_1_d;
        public float[] aux_scaling_2_k;
        public float[] aux_scaling_2_d;
        public UInt16[] ct_info_type_a;
        public UInt16[] ct_info_type_b;
        public UInt16[] ct_info_type_c;
        /// <summary>
        /// ct_info_type_d, ct_info_range_d and ct_polarity_d hold the row's _n fields. Add and
        /// GetRow map them the same way in both directions, so the value survives the round trip
        /// despite the differing suffix.
        /// </summary>
        public UInt16[] ct_info_type_d;
        public UInt16[] ct_info_range_a;
        public UInt16[] ct_info_range_b;
        public UInt16[] ct_info_range_c;
        public UInt16[] ct_info_range_d;
        public UInt16[] ct_polarity_a;
        public UInt16[] ct_polarity_b;
        public UInt16[] ct_polarity_c;
        public UInt16[] ct_polarity_d;
        /// <summary>
        /// Model, unit, text, zone, currency and uuid fields are kept as one byte array per row
        /// slot rather than as strings.
        /// </summary>
        public byte[][] probe1_model;
        public UInt32[] probe1_serial;
        public UInt16[] probe1_type;
        public UInt16[] probe1_status;
        public float[] probe1_range;
        public byte[][] probe2_model;
        public UInt32[] probe2_serial;
        public UInt16[] probe2_type;
        public UInt16[] probe2_status;
        public float[] probe2_range;
        public byte[][] probe3_model;
        public UInt32[] probe3_serial;
        public UInt16[] probe3_type;
        public UInt16[] probe3_status;
        public float[] probe3_range;
        public byte[][] probe4_model;
        public UInt32[] probe4_serial;
        public UInt16[] probe4_type;
        public UInt16[] probe4_status;
        public float[] probe4_range;
        public float[] energy_cost;
        public byte[][] aux1_unit;
        public byte[][] aux2_unit;
        /// <summary>
        /// start_time and end_time hold Int64 file times taken from the row's OhcoTimestamp values;
        /// GetRow turns them back with OhcoTimestamp.FromFileTime.
        /// </summary>
        public Int64[] start_time;
        public Int64[] end_time;
        public byte[][] description;
        public byte[][] campaign_name;
        public UInt16[] sync_to_demand;
        public UInt16[] study_type;
        public byte[][] time_zone;
        public byte[][] currency_symbol;
        public byte[][] session_uuid;
        public UInt16[] session_recording_flags;
        public UInt16[] harmonic_grouping_mode;
        public UInt16[] time_synchronization_mode;
        public float[] signaling_frequency1_hz;
        public float[] signaling_frequency2_hz;
        public float[] flicker_lamp_model;
        public UInt16[] campaign_state;
        public UInt16[] padding;

        #endregion

        /// <summary>
        /// Passes the supplied row-group limits straight to the base class, which uses them to size
        /// the columns.
        /// </summary>
        public Columnizer85(ParquetRowGroupLimits.Limits limits) : base(limits)
        {
        }

        /// <summary>
        /// Without explicit limits, the base class receives ParquetRowGroupLimits.Bigs.
        /// </summary>
        public Columnizer85() : base(ParquetRowGroupLimits.Bigs)
        {
        }

        /// <summary>
        /// Repeats the table id given in the Table attribute on the class.
        /// </summary>
        public override int TableId => 85;

        /// <summary>
        /// Asks the JIT to inline this per-row copy; the hint does not change what the method
        /// stores.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        protected override void Add(OhcoTimestamp time, OhcoTable85 row)
        {
            // unchecked makes RowCount++ wrap instead of throwing OverflowException, even when the
            // build turns on checked arithmetic; the lines after it are plain assignments.
            unchecked
            {
                // Post-increment gives rowOffset the old count: with RowCount at 0, the row lands
                // at index 0 and RowCount becomes 1. The count moves before any write, so if a
                // later write throws (for instance IndexOutOfRangeException once the arrays are
                // full), RowCount already includes the partly written row.
                int rowOffset = RowCount++;
                // The row's own timestamp is stored apart from its fields, converted to DateTime
                // through AsDateTime.
                timestamp_start[rowOffset] = time.AsDateTime;
                
                power_type[rowOffset] = row.power_type;
                live_period[rowOffset] = row.live_period;
                trend_period[rowOffset] = row.trend_period;
                demand_period[rowOffset] = row.demand_period;
                pq_period[rowOffset] = row.pq_period;
                v_input_a[rowOffset] = row.v_input_a;
                v_input_b[rowOffset] = row.v_input_b;
                v_input_c[rowOffset] = row.v_input_c;
                reserved[rowOffset] = row.reserved;
                i_input_a[rowOffset] = row.i_input_a;
                i_input_b[rowOffset] = row.i_input_b;
                i_input_c[rowOffset] = row.i_input_c;
                i_input_n[rowOffset] = row.i_input_n;
                nom_voltage[rowOffset] = row.nom_voltage;
                nom_freq[rowOffset] = row.nom_freq;
                v_scale_a[rowOffset] = row.v_scale_a;
                v_scale_b[rowOffset] = row.v_scale_b;
                v_scale_c[rowOffset] = row.v_scale_c;
                i_scale_a[rowOffset] = row.i_scale_a;
                i_scale_b[rowOffset] = row.i_scale_b;
                i_scale_c[rowOffset] = row.i_scale_c;
                i_scale_n[rowOffset] = row.i_scale_n;
                aux_scaling_1_k[rowOffset] = row.aux_scaling_1_k;
                aux_scaling_1_d[rowOffset] = row.aux_scaling_1_d;
                aux_scaling_2_k[rowOffset] = row.aux_scaling_2_k;
                aux_scaling_2_d[rowOffset] = row.aux_scaling_2_d;
                ct_info_type_a[rowOffset] = row.ct_info_type_a;
                ct_info_type_b[rowOffset] = row.ct_info_type_b;
                ct_info_type_c[rowOffset] = row.ct_info_type_c;
                // Column d receives the row's n field; GetRow reads it back into ct_info_type_n.
                ct_info_type_d[rowOffset] = row.ct_info_type_n;
                ct_info_range_a[rowOffset] = row.ct_info_range_a;
                ct_info_range_b[rowOffset] = row.ct_info_range_b;
                ct_info_range_c[rowOffset] = row.ct_info_range_c;
                // Same d-to-n mapping for the range column, reversed in GetRow.
                ct_info_range_d[rowOffset] = row.ct_info_range_n;
                ct_polarity_a[rowOffset] = row.ct_polarity_a;
                ct_polarity_b[rowOffset] = row.ct_polarity_b;
                ct_polarity_c[rowOffset] = row.ct_polarity_c;
                // Same d-to-n mapping for the polarity column, reversed in GetRow.
                ct_polarity_d[rowOffset] = row.ct_polarity_n;
                probe1_model[rowOffset] = row.probe1_model;
                probe1_serial[rowOffset] = row.probe1_serial;
                probe1_type[rowOffset] = row.probe1_type;
                probe1_status[rowOffset] = row.probe1_status;
                probe1_range[rowOffset] = row.probe1_range;
                probe2_model[rowOffset] = row.probe2_model;
                probe2_serial[rowOffset] = row.probe2_serial;
                probe2_type[rowOffset] = row.probe2_type;
                probe2_status[rowOffset] = row.probe2_status;
                probe2_range[rowOffset] = row.probe2_range;
                probe3_model[rowOffset] = row.probe3_model;
                probe3_serial[rowOffset] = row.probe3_serial;
                probe3_type[rowOffset] = row.probe3_type;
                probe3_status[rowOffset] = row.probe3_status;
                probe3_range[rowOffset] = row.probe3_range;
                probe4_model[rowOffset] = row.probe4_model;
                probe4_serial[rowOffset] = row.probe4_serial;
                probe4_type[rowOffset] = row.probe4_type;
                probe4_status[rowOffset] = row.probe4_status;
                probe4_range[rowOffset] = row.probe4_range;
                energy_cost[rowOffset] = row.energy_cost;
                aux1_unit[rowOffset] = row.aux1_unit;
                aux2_unit[rowOffset] = row.aux2_unit;
                // Both times go in as file-time integers via AsFileTime, matching the Int64
                // columns.
                start_time[rowOffset] = row.start_time.AsFileTime;
                end_time[rowOffset] = row.end_time.AsFileTime;
                description[rowOffset] = row.description;
                campaign_name[rowOffset] = row.campaign_name;
                sync_to_demand[rowOffset] = row.sync_to_demand;
                study_type[rowOffset] = row.study_type;
                time_zone[rowOffset] = row.time_zone;
                currency_symbol[rowOffset] = row.currency_symbol;
                session_uuid[rowOffset] = row.session_uuid;
                session_recording_flags[rowOffset] = row.session_recording_flags;
                harmonic_grouping_mode[rowOffset] = row.harmonic_grouping_mode;
                time_synchronization_mode[rowOffset] = row.time_synchronization_mode;
                signaling_frequency1_hz[rowOffset] = row.signaling_frequency1_hz;
                signaling_frequency2_hz[rowOffset] = row.signaling_frequency2_hz;
                flicker_lamp_model[rowOffset] = row.flicker_lamp_model;
                campaign_state[rowOffset] = row.campaign_state;
                // padding is copied like any other field, so GetRow returns whatever value the row
                // carried in it.
                padding[rowOffset] = row.padding;
            }
        }

        /// <summary>
        /// Rebuilds the row at index from every column. The index is used directly and never
        /// compared with RowCount, so a value outside the array bounds throws
        /// IndexOutOfRangeException.
        /// </summary>
        public override OhcoTable85 GetRow(int index, out DateTime timestamp)
        {
            // The timestamp goes back through the out parameter as the DateTime stored by Add, not
            // inside the returned row.
            timestamp = timestamp_start[index];
            // Each property takes its column's value at index. The _n CT properties read from the
            // _d columns, and start_time and end_time are rebuilt from their Int64 file times with
            // OhcoTimestamp.FromFileTime.
            return new OhcoTable85
            {
                power_type = power_type[index],
                live_period = live_period[index],
                trend_period = trend_period[index],
                demand_period = demand_period[index],
                pq_period = pq_period[index],
                v_input_a = v_input_a[index],
                v_input_b = v_input_b[index],
                v_input_c = v_input_c[index],
                reserved = reserved[index],
                i_input_a = i_input_a[index],
                i_input_b = i_input_b[index],
                i_input_c = i_input_c[index],
                i_input_n = i_input_n[index],
                nom_voltage = nom_voltage[index],
                nom_freq = nom_freq[index],
                v_scale_a = v_scale_a[index],
                v_scale_b = v_scale_b[index],
                v_scale_c = v_scale_c[index],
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
                ct_info_type_n = ct_info_type_d[index],
                ct_info_range_a = ct_info_range_a[index],
                ct_info_range_b = ct_info_range_b[index],
                ct_info_range_c = ct_info_range_c[index],
                ct_info_range_n = ct_info_range_d[index],
                ct_polarity_a = ct_polarity_a[index],
                ct_polarity_b = ct_polarity_b[index],
                ct_polarity_c = ct_polarity_c[index],
                ct_polarity_n = ct_polarity_d[index],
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
                start_time = OhcoTimestamp.FromFileTime(start_time[index]),
                end_time = OhcoTimestamp.FromFileTime(end_time[index]),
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
                padding = padding[index]
            };
        }
    }
}
