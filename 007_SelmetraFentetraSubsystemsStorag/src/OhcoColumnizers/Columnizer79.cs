/*
 * Stores table 79 rows as a start timestamp plus the row's Bytes in one byte-array column. GetRow
 * returns them as a new row whose Bytes is the stored array.
 */
namespace Selmetra.Fentetra.Subsystems.Storage.Parquet.ParquetStream.OhcoColumnizers
{
   using System;
   using System.Runtime.CompilerServices;

   using Selmetra.Fentetra.Lib.Ohco.Tables;
   using Selmetra.Fentetra.Lib.Ohco.Types;
   using Selmetra.Fentetra.Subsystems.Storage.Parquet.ParquetStream.Attributes;

   using Serilog;

   [Table(79, "User Unit Name", 1)]
   public class Columnizer79 : Columnizer<OhcoTable79>
   {
      [Column(Unit.Timestamp)] public DateTime[] timestamp_start = null;
      public byte[][] str = null;

      public Columnizer79(ParquetRowGroupLimits.Limits limits)
         : base(limits)
      {
      }

      public Columnizer79()
         : base(ParquetRowGroupLimits.Bigs)
      {
      }

      public override int TableId => 79;

      [MethodImpl(MethodImplOptions.AggressiveInlining)]
      protected override void Add(OhcoTimestamp time, OhcoTable79 row)
      {
         int index = RowCount++;

         this.timestamp_start[index] = time.AsDateTime;
         // The array is stored as the row yields it, with no copy or length check here, and GetRow
         // assigns that stored array back to Bytes.
         this.str[index] = row.Bytes;
      }

      public override OhcoTable79 GetRow(int index, out DateTime timestamp)
      {
         timestamp = this.timestamp_start[index];

         return new OhcoTable79()
         { Bytes = this.str[index] };
      }
   }
}
