/*
 * Stores recorded half-cycle rows of table 74 as columns. Scalar columns hold the start time, end
 * time and sample count, and fourteen jagged columns hold one array per row for each current and
 * voltage channel's time offsets and values. Add splits each sample's nested current and voltage
 * entries into those per-channel arrays, and GetRow reverses the split, rebuilding one
 * RecordedHalfCycleSample per stored sample. Both methods address the same slot, so a row written
 * at index k is read back with GetRow(k).
 */
namespace Selmetra.Fentetra.Subsystems.Storage.Parquet.ParquetStream.OhcoColumnizers
{
   using System;
   using System.Runtime.CompilerServices;

   using Selmetra.Fentetra.Lib.Ohco.Tables;
   using Selmetra.Fentetra.Lib.Ohco.Types;
   using Selmetra.Fentetra.Subsystems.Storage.Parquet.ParquetStream.Attributes;

   using Serilog;

   [Table(74, "Event Recorded Hcycle PQ",1)]
   public class Columnizer74 : Columnizer<OhcoTable74>
   {
      [Column(Unit.Timestamp)] public DateTime[] timestamp_start = null;
      public DateTime[] timestamp_end = null;

      /// <summary>
      /// Sample count per row; it sizes every jagged array of that row and bounds the loops in both
      /// Add and GetRow, so it must match the inner array lengths.
      /// </summary>
      public uint[] sample_count = null;

      /// <summary>
      /// Current channels get four columns each (a, b, c and the separate n entry) while voltage
      /// gets three, since Add reads no neutral voltage entry.
      /// </summary>
      public uint[][] current_time_offset_a = null;
      public uint[][] current_time_offset_b = null;
      public uint[][] current_time_offset_c = null;
      public uint[][] current_time_offset_n = null;

      public float[][] current_value_a = null;
      public float[][] current_value_b = null;
      public float[][] current_value_c = null;
      public float[][] current_value_n = null;

      public uint[][] voltage_time_offset_a = null;
      public uint[][] voltage_time_offset_b = null;
      public uint[][] voltage_time_offset_c = null;

      public float[][] voltage_value_a = null;
      public float[][] voltage_value_b = null;
      public float[][] voltage_value_c = null;

      public Columnizer74(ParquetRowGroupLimits.Limits limits)
         : base(limits)
      {
      }

      public Columnizer74()
         : base(ParquetRowGroupLimits.Recordings)
      {
      }

      public override int TableId => 74;

      [MethodImpl(MethodImplOptions.AggressiveInlining)]
      protected override void Add(OhcoTimestamp time, OhcoTable74 row)
      {
         int index = RowCount++;

         this.timestamp_start[index] = time.AsDateTime;
         this.timestamp_end[index] = row.timestamp_end.AsDateTime;
         this.sample_count[index] = row.sample_count;

         // Fresh inner arrays are allocated per row, sized from sample_count rather than from
         // hcycle_samples. With sample_count 3, the row gets fourteen 3-element arrays; with 0
         // they are empty and the loop below does nothing.
         current_time_offset_a[index] = new uint[row.sample_count];
         current_time_offset_b[index] = new uint[row.sample_count];
         current_time_offset_c[index] = new uint[row.sample_count];
         current_time_offset_n[index] = new uint[row.sample_count];

         current_value_a[index] = new float[row.sample_count];
         current_value_b[index] = new float[row.sample_count];
         current_value_c[index] = new float[row.sample_count];
         current_value_n[index] = new float[row.sample_count];

         voltage_time_offset_a[index] = new uint[row.sample_count];
         voltage_time_offset_b[index] = new uint[row.sample_count];
         voltage_time_offset_c[index] = new uint[row.sample_count];

         voltage_value_a[index] = new float[row.sample_count];
         voltage_value_b[index] = new float[row.sample_count];
         voltage_value_c[index] = new float[row.sample_count];

         // Requires hcycle_samples to hold at least sample_count entries, and each current_sample
         // and voltage_sample to hold at least three, otherwise indexing throws; entries beyond
         // sample_count are dropped.
         for (int i = 0; i < row.sample_count; i++)
         {
            RecordedHalfCycleSample hcycle = row.hcycle_samples[i];
            // Indices 0, 1 and 2 of each nested array map to the a, b and c columns, and the n
            // current comes from current_sample_IN, not from a fourth array slot.
            current_time_offset_a[index][i] = hcycle.current_sample[0].time_offset;
            current_time_offset_b[index][i] = hcycle.current_sample[1].time_offset;
            current_time_offset_c[index][i] = hcycle.current_sample[2].time_offset;
            current_time_offset_n[index][i] = hcycle.current_sample_IN.time_offset;
            current_value_a[index][i] = hcycle.current_sample[0].value;
            current_value_b[index][i] = hcycle.current_sample[1].value;
            current_value_c[index][i] = hcycle.current_sample[2].value;
            current_value_n[index][i] = hcycle.current_sample_IN.value;
            voltage_time_offset_a[index][i] = hcycle.voltage_sample[0].time_offset;
            voltage_time_offset_b[index][i] = hcycle.voltage_sample[1].time_offset;
            voltage_time_offset_c[index][i] = hcycle.voltage_sample[2].time_offset;
            voltage_value_a[index][i] = hcycle.voltage_sample[0].value;
            voltage_value_b[index][i] = hcycle.voltage_sample[1].value;
            voltage_value_c[index][i] = hcycle.voltage_sample[2].value;
         }
      }

      public override OhcoTable74 GetRow(int index, out DateTime timestamp)
      {
         timestamp = this.timestamp_start[index];

         OhcoTable74 row = new OhcoTable74()
         {
            timestamp_end = OhcoTimestamp.FromDateTime(this.timestamp_end[index]),

            sample_count = this.sample_count[index],
            hcycle_samples = new RecordedHalfCycleSample[this.sample_count[index]],
         };

         // Each rebuilt sample gets new three-element current and voltage arrays assembled in a,
         // b, c order, matching the split done in Add, so Add followed by GetRow on the same index
         // reproduces the sample values.
         for (int i = 0; i < sample_count[index]; i++)
         {

            row.hcycle_samples[i] = new RecordedHalfCycleSample()
            {
               current_sample = new HalfCycleData[3]
               { 
                     new HalfCycleData() {time_offset = current_time_offset_a[index][i], value = current_value_a[index][i]}, 
                     new HalfCycleData() {time_offset = current_time_offset_b[index][i], value = current_value_b[index][i]}, 
                     new HalfCycleData() {time_offset = current_time_offset_c[index][i], value = current_value_c[index][i]}, 
               },
               current_sample_IN = new HalfCycleData()
                  {time_offset = current_time_offset_n[index][i], value = current_value_n[index][i]},
               voltage_sample = new HalfCycleData[3]
               {
                     new HalfCycleData() {time_offset = voltage_time_offset_a[index][i], value = voltage_value_a[index][i]}, 
                     new HalfCycleData() {time_offset = voltage_time_offset_b[index][i], value = voltage_value_b[index][i]}, 
                     new HalfCycleData() {time_offset = voltage_time_offset_c[index][i], value = voltage_value_c[index][i]}, 
               },
            };
         }

         return row;
      }
   }

}
