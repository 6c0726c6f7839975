/*
 * Columnizer63 stores rows of OhcoTable63 as columns, with one array per row field and one shared
 * index per row. Add places a row at the current RowCount and then advances it. GetRow reads one
 * index back into a new OhcoTable63 and returns the stored timestamp separately. Several column
 * names differ from the row fields they hold: per-phase columns numbered 0, 1 and 2 take the row's
 * a, b and c fields. The two OhcoTimestamp fields are kept as long file-time values and restored
 * on read.
 */
using System;
using System.Runtime.CompilerServices;

using Selmetra.Fentetra.Lib.Ohco.Types;
using Selmetra.Fentetra.Lib.Ohco.Tables;
using static Selmetra.Fentetra.Lib.Ohco.Helpers;
using static Selmetra.Fentetra.Lib.Ohco.Types.Enumerations;
using Parquet;
using Selmetra.Fentetra.Subsystems.Storage.Parquet.ParquetStream.Attributes;

namespace Selmetra.Fentetra.Subsystems.Storage.Parquet.ParquetStream.OhcoColumnizers
{
    /// <summary>
    /// The id 63 in this attribute matches the TableId override below. The class works only if its
    /// field declarations, Add and GetRow list the same columns, so a new row field needs changes
    /// in all three places.
    /// </summary>
    [Table(63, "Energy Settings", 1)]
    public class Columnizer63 : Columnizer<OhcoTable63>
    {
        /// <summary>
        /// Holds the timestamp passed to Add, not a field of the row. GetRow hands it back through
        /// its out parameter.
        /// </summary>
        public DateTime[] timestamp_start;
        public ushort[] power_type;
        public ushort[] live_period;
        public uint[] trend_period;
        public uint[] demand_period;
        /// <summary>
        /// These three columns hold the row's v_input_a, v_input_b and v_input_c. The i_input
        /// columns below use the same numbering.
        /// </summary>
        public ushort[] v_input_0;
        public ushort[] v_input_1;
        public ushort[] v_input_2;
        public ushort[] i_input_0;
        public ushort[] i_input_1;
        public ushort[] i_input_2;
        public float[] nom_voltage;
        public float[] nom_freq;
        /// <summary>
        /// Suffixes 0, 1 and 2 correspond to the row's v_scale_a, v_scale_b and v_scale_c. The
        /// current-scale columns below follow the same rule.
        /// </summary>
        public float[] v_scale_ph_0;
        public float[] v_scale_ph_1;
        public float[] v_scale_ph_2;
        public float[] i_scale_ph_0;
        public float[] i_scale_ph_1;
        public float[] i_scale_ph_2;
        /// <summary>
        /// Two k and d pairs, each copied one to one under the same name as the row field.
        /// </summary>
        public float[] aux_scaling_k0;
        public float[] aux_scaling_d0;
        public float[] aux_scaling_k1;
        public float[] aux_scaling_d1;
        /// <summary>
        /// Three columns each for the CT type, range and polarity. Unlike the voltage and current
        /// columns, these keep the same numeric suffix as the row fields.
        /// </summary>
        public ushort[] ct_info_type0;
        public ushort[] ct_info_type1;
        public ushort[] ct_info_type2;
        public ushort[] ct_info_range0;
        public ushort[] ct_info_range1;
        public ushort[] ct_info_range2;
        public ushort[] ct_polarity0;
        public ushort[] ct_polarity1;
        public ushort[] ct_polarity2;
        public ushort[] reserved;
        /// <summary>
        /// Byte-array columns hold one array element per row. Assigning it in Add stores the row's
        /// value directly in that slot.
        /// </summary>
        public byte[][] probe1_model;
        /// <summary>
        /// Each of the three probe groups has the same five columns: model, serial, type, status
        /// and range.
        /// </summary>
        public uint[] probe1_serial;
        public ushort[] probe1_type;
        public ushort[] probe1_status;
        public float[] probe1_range;
        public byte[][] probe2_model;
        public uint[] probe2_serial;
        public ushort[] probe2_type;
        public ushort[] probe2_status;
        public float[] probe2_range;
        public byte[][] probe3_model;
        public uint[] probe3_serial;
        public ushort[] probe3_type;
        public ushort[] probe3_status;
        public float[] probe3_range;
        public float[] energy_cost;
        public byte[][] aux1_unit;
        public byte[][] aux2_unit;
        /// <summary>
        /// start_time and end_time are OhcoTimestamp values in the row, kept here as the long
        /// returned by AsFileTime.
        /// </summary>
        public long[] start_time;
        public long[] end_time;
        public byte[][] description;
        public byte[][] campaign_name;
        public ushort[] sync_to_demand;
        public ushort[] study_type;
        public byte[][] time_zone;

        /// <summary>
        /// The given limits go to the base class, while the parameterless constructor uses
        /// ParquetRowGroupLimits.Bigs.
        /// </summary>
        public Columnizer63(ParquetRowGroupLimits.Limits limits) : base(limits) { }
        public Columnizer63() : base(ParquetRowGroupLimits.Bigs) { }

        public override int TableId => 63;

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        protected override void Add(OhcoTimestamp time, OhcoTable63 row)
        {
            // RowCount++ returns the old count. At 10 stored rows, this row is written at index 10
            // and RowCount becomes 11.
            var ix = RowCount++;
            timestamp_start[ix] = time.AsDateTime;
            power_type[ix] = row.power_type;
            live_period[ix] = row.live_period;
            trend_period[ix] = row.trend_period;
            demand_period[ix] = row.demand_period;
            // Here the numbered columns are filled from lettered row fields: 0 from a, 1 from b, 2
            // from c. Swapping any pair would silently exchange phases in the stored data.
            v_input_0[ix] = row.v_input_a;
            v_input_1[ix] = row.v_input_b;
            v_input_2[ix] = row.v_input_c;
            i_input_0[ix] = row.i_input_a;
            i_input_1[ix] = row.i_input_b;
            i_input_2[ix] = row.i_input_c;
            nom_voltage[ix] = row.nom_voltage;
            nom_freq[ix] = row.nom_freq;
            // Same letter-to-number mapping for the voltage and current scale factors.
            v_scale_ph_0[ix] = row.v_scale_a;
            v_scale_ph_1[ix] = row.v_scale_b;
            v_scale_ph_2[ix] = row.v_scale_c;
            i_scale_ph_0[ix] = row.i_scale_a;
            i_scale_ph_1[ix] = row.i_scale_b;
            i_scale_ph_2[ix] = row.i_scale_c;
            aux_scaling_k0[ix] = row.aux_scaling_k0;
            aux_scaling_d0[ix] = row.aux_scaling_d0;
            aux_scaling_k1[ix] = row.aux_scaling_k1;
            aux_scaling_d1[ix] = row.aux_scaling_d1;
            ct_info_type0[ix] = row.ct_info_type0;
            ct_info_type1[ix] = row.ct_info_type1;
            ct_info_type2[ix] = row.ct_info_type2;
            ct_info_range0[ix] = row.ct_info_range0;
            ct_info_range1[ix] = row.ct_info_range1;
            ct_info_range2[ix] = row.ct_info_range2;
            ct_polarity0[ix] = row.ct_polarity0;
            ct_polarity1[ix] = row.ct_polarity1;
            ct_polarity2[ix] = row.ct_polarity2;
            reserved[ix] = row.reserved;
            // Each probe block copies its five fields in the same order as the declarations.
            probe1_model[ix] = row.probe1_model;
            probe1_serial[ix] = row.probe1_serial;
            probe1_type[ix] = row.probe1_type;
            probe1_status[ix] = row.probe1_status;
            probe1_range[ix] = row.probe1_range;
            probe2_model[ix] = row.probe2_model;
            probe2_serial[ix] = row.probe2_serial;
            probe2_type[ix] = row.probe2_type;
            probe2_status[ix] = row.probe2_status;
            probe2_range[ix] = row.probe2_range;
            probe3_model[ix] = row.probe3_model;
            probe3_serial[ix] = row.probe3_serial;
            probe3_type[ix] = row.probe3_type;
            probe3_status[ix] = row.probe3_status;
            probe3_range[ix] = row.probe3_range;
            energy_cost[ix] = row.energy_cost;
            aux1_unit[ix] = row.aux1_unit;
            aux2_unit[ix] = row.aux2_unit;
            // Converted to file time for storage. GetRow restores it with
            // OhcoTimestamp.FromFileTime, so the two sides must change together.
            start_time[ix] = row.start_time.AsFileTime;
            end_time[ix] = row.end_time.AsFileTime;
            description[ix] = row.description;
            campaign_name[ix] = row.campaign_name;
            sync_to_demand[ix] = row.sync_to_demand;
            study_type[ix] = row.study_type;
            time_zone[ix] = row.time_zone;
        }

        /// <summary>
        /// Rebuilds one row from position index, which should be below RowCount, so that it reads
        /// only slots Add has written.
        /// </summary>
        public override OhcoTable63 GetRow(int index, out DateTime timestamp)
        {
            // The timestamp stored by Add is returned separately because OhcoTable63 has no field
            // for it.
            timestamp = timestamp_start[index];
            // Each initializer entry undoes the matching line in Add. Lettered fields read
            // numbered columns, and the two time fields are rebuilt from file-time longs.
            return new OhcoTable63()
            {
                power_type = power_type[index],
                live_period = live_period[index],
                trend_period = trend_period[index],
                demand_period = demand_period[index],
                v_input_a = v_input_0[index],
                v_input_b = v_input_1[index],
                v_input_c = v_input_2[index],
                i_input_a = i_input_0[index],
                i_input_b = i_input_1[index],
                i_input_c = i_input_2[index],
                nom_voltage = nom_voltage[index],
                nom_freq = nom_freq[index],
                v_scale_a = v_scale_ph_0[index],
                v_scale_b = v_scale_ph_1[index],
                v_scale_c = v_scale_ph_2[index],
                i_scale_a = i_scale_ph_0[index],
                i_scale_b = i_scale_ph_1[index],
                i_scale_c = i_scale_ph_2[index],
                aux_scaling_k0 = aux_scaling_k0[index],
                aux_scaling_d0 = aux_scaling_d0[index],
                aux_scaling_k1 = aux_scaling_k1[index],
                aux_scaling_d1 = aux_scaling_d1[index],
                ct_info_type0 = ct_info_type0[index],
                ct_info_type1 = ct_info_type1[index],
                ct_info_type2 = ct_info_type2[index],
                ct_info_range0 = ct_info_range0[index],
                ct_info_range1 = ct_info_range1[index],
                ct_info_range2 = ct_info_range2[index],
                ct_polarity0 = ct_polarity0[index],
                ct_polarity1 = ct_polarity1[index],
                ct_polarity2 = ct_polarity2[index],
                reserved = reserved[index],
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
            };
        }
    }
}
