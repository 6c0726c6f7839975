/*
 * Flattens event rows of table 73 into parallel arrays, one per row field, and rebuilds rows from
 * them. Add writes every field at slot RowCount and advances the counter. GetRow reads the same
 * slot back, returning the start time through its out parameter and everything else inside a new
 * row.
 */
namespace Selmetra.Fentetra.Subsystems.Storage.Parquet.ParquetStream.OhcoColumnizers
{
   using System;
   using System.Runtime.CompilerServices;

   using Selmetra.Fentetra.Lib.Ohco.Tables;
   using Selmetra.Fentetra.Lib.Ohco.Types;
   using Selmetra.Fentetra.Subsystems.Storage.Parquet.ParquetStream.Attributes;

   using Serilog;

   [Table(73, "Event Record PQ", 1)]
   public class Columnizer73 : Columnizer<OhcoTable73>
   {
      [Column(Unit.Timestamp)] public DateTime[] timestamp_start = null;
      public DateTime[] timestamp_end = null;

      public uint[] id = null;
      public short[] type = null;
      public ushort[] phase = null;
      public float[] value = null;
      public float[] depth = null;
      public uint[] severity = null;

      public Columnizer73(ParquetRowGroupLimits.Limits limits)
         : base(limits)
      {
      }

      public Columnizer73()
         : base(ParquetRowGroupLimits.Recordings)
      {
      }

      public override int TableId => 73;

      [MethodImpl(MethodImplOptions.AggressiveInlining)]
      protected override void Add(OhcoTimestamp time, OhcoTable73 row)
      {
         // The post-increment claims the next slot: with RowCount at 5, this row lands at index 5
         // and RowCount becomes 6. Every column array must already be assigned and be longer than
         // the index, or the writes below throw.
         int index = RowCount++;

         this.timestamp_start[index] = time.AsDateTime;
         this.timestamp_end[index] = row.timestamp_end.AsDateTime;

         this.id[index] = row.id;
         // The enum fields are narrowed to 16-bit columns, and GetRow casts them back, which
         // yields the same enum value only while it fits the column type.
         this.type[index] = (short)row.type;
         this.phase[index] = (ushort)row.phase;
         this.value[index] = row.value;
         this.depth[index] = row.depth;
         this.severity[index] = row.severity;
      }

      public override OhcoTable73 GetRow(int index, out DateTime timestamp)
      {
         timestamp = this.timestamp_start[index];

         OhcoTable73 row = new OhcoTable73()
         {
            timestamp_end = OhcoTimestamp.FromDateTime(this.timestamp_end[index]),

            id = this.id[index],
            type = (JohcoEventType)this.type[index],
            phase = (JohcoEventPhase)this.phase[index],
            value = this.value[index],
            depth = this.depth[index],
            severity = this.severity[index],
         };

         return row;
      }
   }

}
