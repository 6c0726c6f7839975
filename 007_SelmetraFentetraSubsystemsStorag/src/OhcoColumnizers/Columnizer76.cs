/*
 * Stores energy-settings rows of table 76 as flat columns, one array per settings field with one
 * slot per row, and rebuilds rows from them. Add copies each field into its column at slot
 * RowCount. GetRow reads that slot from every column back into a new row, returning the start
 * timestamp separately through its out parameter. The default constructor uses the Bigs row-group
 * limits, where tables 73 to 75 use Recordings. Fields, Add and GetRow mirror one another, so
 * adding or removing a settings field means changing all three.
 */
namespace Selmetra.Fentetra.Subsystems.Storage.Parquet.ParquetStream.OhcoColumnizers
{
   using System;
   using System.Runtime.CompilerServices;
   using Selmetra.Fentetra.Lib.Ohco.Tables;
   using Selmetra.Fentetra.Lib.Ohco.Types;
   using Selmetra.Fentetra.Subsystems.Storage.Parquet.ParquetStream.Attributes;
   using Serilog;

   [Table(76, "Energy Settings PQ", 1)]
   public class Columnizer76 : Columnizer<OhcoTable76>
   {
      /// <summary>
      /// Only the start time carries the Timestamp unit attribute, and it comes from the time
      /// argument passed to Add, not from a field of the row.
      /// </summary>
      [Column(Unit.Timestamp)]
      public DateTime[] timestamp_start = null;

      /// <summary>
      /// Plain numeric settings are copied with no conversion written in either direction, so the
      /// round trip returns the value that Add stored.
      /// </summary>
      public ushort[] power_type = null;
      public ushort[] live_period = null;
      public uint[] trend_period = null;
      public uint[] demand_period = null;
      public uint[] pq_period = null;
      public ushort[] v_input_a = null;
      public ushort[] v_input_b = null;
      public ushort[] v_input_c = null;
      /// <summary>
      /// reserved is stored and restored like any other field, so its value survives a round trip.
      /// </summary>
      public ushort[] reserved = null;
      public ushort[] i_input_a = null;
      public ushort[] i_input_b = null;
      public ushort[] i_input_c = null;
      public ushort[] i_input_d = null;
      public float[] nom_voltage = null;
      public float[] nom_freq = null;
      /// <summary>
      /// Scale columns carry a ph infix the row fields lack, and the fourth current scale column
      /// ends in d while its row field is i_scale_n; Add and GetRow map these names explicitly, one
      /// assignment each.
      /// </summary>
      public float[] v_scale_ph_a = null;
      public float[] v_scale_ph_b = null;
      public float[] v_scale_ph_c = null;
      public float[] i_scale_ph_a = null;
      public float[] i_scale_ph_b = null;
      public float[] i_scale_ph_c = null;
      public float[] i_scale_ph_d = null;
      /// <summary>
      /// Two k and d pairs for aux scaling, stored as four separate float columns suffixed 0 and 1.
      /// </summary>
      public float[] aux_scaling_k_0 = null;
      public float[] aux_scaling_d_0 = null;
      public float[] aux_scaling_k_1 = null;
      public float[] aux_scaling_d_1 = null;
      /// <summary>
      /// CT settings come in four channels, a to d, for type, range and polarity, twelve ushort
      /// columns in all.
      /// </summary>
      public ushort[] ct_info_type_a = null;
      public ushort[] ct_info_type_b = null;
      public ushort[] ct_info_type_c = null;
      public ushort[] ct_info_type_d = null;
      public ushort[] ct_info_range_a = null;
      public ushort[] ct_info_range_b = null;
      public ushort[] ct_info_range_c = null;
      public ushort[] ct_info_range_d = null;
      public ushort[] ct_polarity_a = null;
      public ushort[] ct_polarity_b = null;
      public ushort[] ct_polarity_c = null;
      public ushort[] ct_polarity_d = null;
      /// <summary>
      /// Each of the four probes has five columns: model, serial, type, status and range, with the
      /// model kept as one byte array per row.
      /// </summary>
      public byte[][] probe1_model = null;
      public uint[] probe1_serial = null;
      public ushort[] probe1_type = null;
      public ushort[] probe1_status = null;
      public float[] probe1_range = null;
      public byte[][] probe2_model = null;
      public uint[] probe2_serial = null;
      public ushort[] probe2_type = null;
      public ushort[] probe2_status = null;
      public float[] probe2_range = null;
      public byte[][] probe3_model = null;
      public uint[] probe3_serial = null;
      public ushort[] probe3_type = null;
      public ushort[] probe3_status = null;
      public float[] probe3_range = null;
      public byte[][] probe4_model = null;
      public uint[] probe4_serial = null;
      public ushort[] probe4_type = null;
      public ushort[] probe4_status = null;
      public float[] probe4_range = null;
      public float[] energy_cost = null;
      /// <summary>
      /// Byte-array columns such as the aux units, description, campaign_name, time_zone,
      /// currency_symbol and session_uuid hold one array per row. Add assigns what the row field
      /// yields with no copy or length check of its own, so any length, including an empty array,
      /// is stored as given.
      /// </summary>
      public byte[][] aux1_unit = null;
      public byte[][] aux2_unit = null;
      /// <summary>
      /// start_time and end_time are stored as 64-bit integers from AsFileTime rather than as
      /// DateTime columns, and GetRow turns them back with FromFileTime, so the round trip relies
      /// on those two conversions matching.
      /// </summary>
      public long[] start_time = null;
      public long[] end_time = null;
      public byte[][] description = null;
      public byte[][] campaign_name = null;
      public ushort[] sync_to_demand = null;
      public ushort[] study_type = null;
      public byte[][] time_zone = null;
      public byte[][] currency_symbol = null;
      public byte[][] session_uuid = null;
      /// <summary>
      /// padding is kept as its own byte array per row, so whatever it holds is written out and
      /// read back like the other fields.
      /// </summary>
      public byte[][] padding = null;

      public Columnizer76(ParquetRowGroupLimits.Limits limits)
         : base(limits)
      {
      }

      /// <summary>
      /// The parameterless constructor picks the Bigs limits, and the other constructor lets the
      /// caller choose.
      /// </summary>
      public Columnizer76()
         : base(ParquetRowGroupLimits.Bigs)
      {
      }

      public override int TableId => 76;

      /// <summary>
      /// Copies every settings field into its column at slot RowCount.
      /// </summary>
      [MethodImpl(MethodImplOptions.AggressiveInlining)]
      protected override void Add(OhcoTimestamp time, OhcoTable76 row)
      {
         // Claims the next slot by post-increment: with RowCount 0, the first settings row lands
         // at index 0 and RowCount becomes 1. Every column must already be assigned with room for
         // that index.
         int index = RowCount++;

         this.timestamp_start[index] = time.AsDateTime;
         this.power_type[index] = row.power_type;
         this.live_period[index] = row.live_period;
         this.trend_period[index] = row.trend_period;
         this.demand_period[index] = row.demand_period;
         this.pq_period[index] = row.pq_period;
         this.v_input_a[index] = row.v_input_a;
         this.v_input_b[index] = row.v_input_b;
         this.v_input_c[index] = row.v_input_c;
         this.reserved[index] = row.reserved;
         this.i_input_a[index] = row.i_input_a;
         this.i_input_b[index] = row.i_input_b;
         this.i_input_c[index] = row.i_input_c;
         this.i_input_d[index] = row.i_input_d;
         this.nom_voltage[index] = row.nom_voltage;
         this.nom_freq[index] = row.nom_freq;
         this.v_scale_ph_a[index] = row.v_scale_a;
         this.v_scale_ph_b[index] = row.v_scale_b;
         this.v_scale_ph_c[index] = row.v_scale_c;
         this.i_scale_ph_a[index] = row.i_scale_a;
         this.i_scale_ph_b[index] = row.i_scale_b;
         this.i_scale_ph_c[index] = row.i_scale_c;
         this.i_scale_ph_d[index] = row.i_scale_n;
         this.aux_scaling_k_0[index] = row.aux_scaling_k_0;
         this.aux_scaling_d_0[index] = row.aux_scaling_d_0;
         this.aux_scaling_k_1[index] = row.aux_scaling_k_1;
         this.aux_scaling_d_1[index] = row.aux_scaling_d_1;
         this.ct_info_type_a[index] = row.ct_info_type_a;
         this.ct_info_type_b[index] = row.ct_info_type_b;
         this.ct_info_type_c[index] = row.ct_info_type_c;
         this.ct_info_type_d[index] = row.ct_info_type_d;
         this.ct_info_range_a[index] = row.ct_info_range_a;
         this.ct_info_range_b[index] = row.ct_info_range_b;
         this.ct_info_range_c[index] = row.ct_info_range_c;
         this.ct_info_range_d[index] = row.ct_info_range_d;
         this.ct_polarity_a[index] = row.ct_polarity_a;
         this.ct_polarity_b[index] = row.ct_polarity_b;
         this.ct_polarity_c[index] = row.ct_polarity_c;
         this.ct_polarity_d[index] = row.ct_polarity_d;
         this.probe1_model[index] = row.probe1_model;
         this.probe1_serial[index] = row.probe1_serial;
         this.probe1_type[index] = row.probe1_type;
         this.probe1_status[index] = row.probe1_status;
         this.probe1_range[index] = row.probe1_range;
         this.probe2_model[index] = row.probe2_model;
         this.probe2_serial[index] = row.probe2_serial;
         this.probe2_type[index] = row.probe2_type;
         this.probe2_status[index] = row.probe2_status;
         this.probe2_range[index] = row.probe2_range;
         this.probe3_model[index] = row.probe3_model;
         this.probe3_serial[index] = row.probe3_serial;
         this.probe3_type[index] = row.probe3_type;
         this.probe3_status[index] = row.probe3_status;
         this.probe3_range[index] = row.probe3_range;
         this.probe4_model[index] = row.probe4_model;
         this.probe4_serial[index] = row.probe4_serial;
         this.probe4_type[index] = row.probe4_type;
         this.probe4_status[index] = row.probe4_status;
         this.probe4_range[index] = row.probe4_range;
         this.energy_cost[index] = row.energy_cost;
         this.aux1_unit[index] = row.aux1_unit;
         this.aux2_unit[index] = row.aux2_unit;
         this.start_time[index] = row.start_time.AsFileTime;
         this.end_time[index] = row.end_time.AsFileTime;
         this.description[index] = row.description;
         this.campaign_name[index] = row.campaign_name;
         this.sync_to_demand[index] = row.sync_to_demand;
         this.study_type[index] = row.study_type;
         this.time_zone[index] = row.time_zone;
         this.currency_symbol[index] = row.currency_symbol;
         this.session_uuid[index] = row.session_uuid;
         this.padding[index] = row.padding;
      }

      public override OhcoTable76 GetRow(int index, out DateTime timestamp)
      {
         // The row itself gets no start time; callers receive it through the out parameter, read
         // from the same index as the other columns.
         timestamp = this.timestamp_start[index];

         // Reverses Add field for field, restoring start_time and end_time through FromFileTime
         // and moving the ph-suffixed scale columns back into v_scale_* and i_scale_*.
         OhcoTable76 row = new OhcoTable76()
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
            i_input_d = i_input_d[index],
            nom_voltage = nom_voltage[index],
            nom_freq = nom_freq[index],
            v_scale_a = v_scale_ph_a[index],
            v_scale_b = v_scale_ph_b[index],
            v_scale_c = v_scale_ph_c[index],
            i_scale_a = i_scale_ph_a[index],
            i_scale_b = i_scale_ph_b[index],
            i_scale_c = i_scale_ph_c[index],
            i_scale_n = i_scale_ph_d[index],
            aux_scaling_k_0 = aux_scaling_k_0[index],
            aux_scaling_d_0 = aux_scaling_d_0[index],
            aux_scaling_k_1 = aux_scaling_k_1[index],
            aux_scaling_d_1 = aux_scaling_d_1[index],
            ct_info_type_a = ct_info_type_a[index],
            ct_info_type_b = ct_info_type_b[index],
            ct_info_type_c = ct_info_type_c[index],
            ct_info_type_d = ct_info_type_d[index],
            ct_info_range_a = ct_info_range_a[index],
            ct_info_range_b = ct_info_range_b[index],
            ct_info_range_c = ct_info_range_c[index],
            ct_info_range_d = ct_info_range_d[index],
            ct_polarity_a = ct_polarity_a[index],
            ct_polarity_b = ct_polarity_b[index],
            ct_polarity_c = ct_polarity_c[index],
            ct_polarity_d = ct_polarity_d[index],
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
            padding = padding[index],
         };

         return row;
      }

   }

}
