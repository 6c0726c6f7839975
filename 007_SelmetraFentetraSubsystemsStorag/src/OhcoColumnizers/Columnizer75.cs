/*
 * Stores recorded waveform rows of table 75 in columns. It keeps per-row scaling pairs for each
 * current and voltage channel, a sample count, and jagged columns with one array per row for the
 * shared time offsets and the raw 16-bit channel samples. Add copies the scaling entries and
 * splits every wave sample across the channel arrays, and GetRow regroups them into WaveScale and
 * RecordedWaveSample objects. Samples stay raw: neither method applies the k factor or d offset,
 * which are only carried alongside the values.
 */
namespace Selmetra.Fentetra.Subsystems.Storage.Parquet.ParquetStream.OhcoColumnizers
{
   using System;
   using System.Runtime.CompilerServices;

   using Selmetra.Fentetra.Lib.Ohco.Tables;
   using Selmetra.Fentetra.Lib.Ohco.Types;
   using Selmetra.Fentetra.Subsystems.Storage.Parquet.ParquetStream.Attributes;

   using Serilog;

   [Table(75, "Event Recorded Wave PQ", 1)]
   public class Columnizer75 : Columnizer<OhcoTable75>
   {
      /// <summary>
      /// Unlike tables 73 and 74, both timestamp columns here carry the Timestamp unit attribute.
      /// </summary>
      [Column(Unit.Timestamp)] public DateTime[] timestamp_start = null;
      [Column(Unit.Timestamp)] public DateTime[] timestamp_end = null;

      /// <summary>
      /// Scaling columns hold one value per row, not per sample. Four current channels (a, b, c, n)
      /// and three voltage channels each get a k factor and a d offset, fourteen scalar columns in
      /// all.
      /// </summary>
      public float[] current_k_factor_a = null;
      public float[] current_k_factor_b = null;
      public float[] current_k_factor_c = null;
      public float[] current_k_factor_n = null;

      public float[] current_d_offset_a = null;
      public float[] current_d_offset_b = null;
      public float[] current_d_offset_c = null;
      public float[] current_d_offset_n = null;

      public float[] voltage_k_factor_a = null;
      public float[] voltage_k_factor_b = null;
      public float[] voltage_k_factor_c = null;

      public float[] voltage_d_offset_a = null;
      public float[] voltage_d_offset_b = null;
      public float[] voltage_d_offset_c = null;

      public uint[] sample_count = null;

      /// <summary>
      /// A single time offset per sample is shared by all channels, unlike table 74, which keeps a
      /// separate offset per channel.
      /// </summary>
      public uint[][] time_offset = null;

      public short[][] current_value_a = null;
      public short[][] current_value_b = null;
      public short[][] current_value_c = null;
      public short[][] current_value_n = null;

      public short[][] voltage_value_a = null;
      public short[][] voltage_value_b = null;
      public short[][] voltage_value_c = null;

      public Columnizer75(ParquetRowGroupLimits.Limits limits)
         : base(limits)
      {
      }

      public Columnizer75()
         : base(ParquetRowGroupLimits.Recordings)
      {
      }

      public override int TableId => 75;

      [MethodImpl(MethodImplOptions.AggressiveInlining)]
      protected override void Add(OhcoTimestamp time, OhcoTable75 row)
      {
         int index = RowCount++;

         this.timestamp_start[index] = time.AsDateTime;
         this.timestamp_end[index] = row.timestamp_end.AsDateTime;

         // Indices 0, 1 and 2 of voltage_scaling and current_scaling map to channels a, b and c,
         // and the n current scaling comes from current_scaling_in. Both arrays need at least
         // three entries or these reads throw.
         this.voltage_d_offset_a[index] = row.voltage_scaling[0].d_offset;
         this.voltage_d_offset_b[index] = row.voltage_scaling[1].d_offset;
         this.voltage_d_offset_c[index] = row.voltage_scaling[2].d_offset;

         this.voltage_k_factor_a[index] = row.voltage_scaling[0].k_factor;
         this.voltage_k_factor_b[index] = row.voltage_scaling[1].k_factor;
         this.voltage_k_factor_c[index] = row.voltage_scaling[2].k_factor;

         this.current_d_offset_a[index] = row.current_scaling[0].d_offset;
         this.current_d_offset_b[index] = row.current_scaling[1].d_offset;
         this.current_d_offset_c[index] = row.current_scaling[2].d_offset;
         this.current_d_offset_n[index] = row.current_scaling_in.d_offset;

         this.current_k_factor_a[index] = row.current_scaling[0].k_factor;
         this.current_k_factor_b[index] = row.current_scaling[1].k_factor;
         this.current_k_factor_c[index] = row.current_scaling[2].k_factor;
         this.current_k_factor_n[index] = row.current_scaling_in.k_factor;

         this.sample_count[index] = row.sample_count;

         // All eight inner arrays are sized from sample_count, so with sample_count 4 each gets
         // four slots. wave_samples must hold at least that many entries, and any extra ones are
         // not stored.
         this.time_offset[index] = new uint[row.sample_count];

         this.voltage_value_a[index] = new short[row.sample_count];
         this.voltage_value_b[index] = new short[row.sample_count];
         this.voltage_value_c[index] = new short[row.sample_count];

         this.current_value_a[index] = new short[row.sample_count];
         this.current_value_b[index] = new short[row.sample_count];
         this.current_value_c[index] = new short[row.sample_count];
         this.current_value_n[index] = new short[row.sample_count];

         for (int i = 0; i < row.sample_count; i++)
         {
            RecordedWaveSample wv = row.wave_samples[i];
            this.time_offset[index][i] = wv.time_offset;

            // Each sample's voltage_sample and current_sample arrays need at least three elements,
            // and the n current comes from the separate current_sample_in field.
            this.voltage_value_a[index][i] = wv.voltage_sample[0];
            this.voltage_value_b[index][i] = wv.voltage_sample[1];
            this.voltage_value_c[index][i] = wv.voltage_sample[2];

            this.current_value_a[index][i] = wv.current_sample[0];
            this.current_value_b[index][i] = wv.current_sample[1];
            this.current_value_c[index][i] = wv.current_sample[2];
            this.current_value_n[index][i] = wv.current_sample_in;
         }
      }

      public override OhcoTable75 GetRow(int index, out DateTime timestamp)
      {
         timestamp = this.timestamp_start[index];

         // Scaling objects are rebuilt in a, b, c order from the scalar columns, with the n
         // current as its own WaveScale and no n voltage scaling, matching what Add stored.
         OhcoTable75 row = new OhcoTable75()
         {
            timestamp_end = OhcoTimestamp.FromDateTime(this.timestamp_end[index]),

            current_scaling = new WaveScale[3]
            {
                  new WaveScale() { d_offset = current_d_offset_a[index], k_factor = current_k_factor_a[index] },
                  new WaveScale() { d_offset = current_d_offset_b[index], k_factor = current_k_factor_b[index] },
                  new WaveScale() { d_offset = current_d_offset_c[index], k_factor = current_k_factor_c[index] },
            },

            current_scaling_in = new WaveScale()
            {
               d_offset = this.current_d_offset_n[index],
               k_factor = this.current_k_factor_n[index],
            },

            voltage_scaling = new WaveScale[3]
            {
                  new WaveScale() { d_offset = voltage_d_offset_a[index], k_factor = voltage_k_factor_a[index] },
                  new WaveScale() { d_offset = voltage_d_offset_b[index], k_factor = voltage_k_factor_b[index] },
                  new WaveScale() { d_offset = voltage_d_offset_c[index], k_factor = voltage_k_factor_c[index] },
            },

            sample_count = this.sample_count[index],
         };

         // wave_samples is sized from the stored count after the initializer, and the loop
         // rebuilds each sample with a, b, c order restored, mirroring Add so a written row reads
         // back with the same raw values and scaling.
         row.wave_samples = new RecordedWaveSample[this.sample_count[index]];

         for (int i = 0; i < sample_count[index]; i++)
         {
            row.wave_samples[i] = new RecordedWaveSample()
            {
               time_offset = this.time_offset[index][i],
               current_sample = new short[3]
               {
                     current_value_a[index][i],
                     current_value_b[index][i],
                     current_value_c[index][i],
               },
               current_sample_in = current_value_n[index][i],

               voltage_sample = new short[3]
               {
                     voltage_value_a[index][i],
                     voltage_value_b[index][i],
                     voltage_value_c[index][i],
               },
            };
         }

         return row;
      }
   }

}
