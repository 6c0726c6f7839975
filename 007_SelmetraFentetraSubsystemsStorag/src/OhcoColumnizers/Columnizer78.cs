/*
 * Stores license rows of table 78 as a timestamp column, an item_count column and two jagged
 * columns that split each item into its Kind and Feature values. GetRow pairs the two arrays of
 * one slot back into FeatureItem objects through FeatureItem.Compose.
 */
namespace Selmetra.Fentetra.Subsystems.Storage.Parquet.ParquetStream.OhcoColumnizers
{
   using System;
   using System.Runtime.CompilerServices;

   using Selmetra.Fentetra.Lib.Ohco.Tables;
   using Selmetra.Fentetra.Lib.Ohco.Types;
   using Selmetra.Fentetra.Subsystems.Storage.Parquet.ParquetStream.Attributes;

   using Serilog;

   [Table(78, "License Info", 1)]
   public class Columnizer78 : Columnizer<OhcoTable78>
   {
      [Column(Unit.Timestamp)] public DateTime[] timestamp_start = null;

      public uint[] item_count = null;
      public ushort[][] item_kind = null;
      public ushort[][] item_feature = null;

      public Columnizer78(ParquetRowGroupLimits.Limits limits)
         : base(limits)
      {
      }

      public Columnizer78()
         : base(ParquetRowGroupLimits.Bigs)
      {
      }

      public override int TableId => 78;

      [MethodImpl(MethodImplOptions.AggressiveInlining)]
      protected override void Add(OhcoTimestamp time, OhcoTable78 row)
      {
         int index = RowCount++;

         this.timestamp_start[index] = time.AsDateTime;
         // item_count is copied as given, while both inner arrays are sized from row.item.Length,
         // so the stored count and the number of stored items are independent. A null item array
         // throws at the Length read.
         this.item_count[index] = row.item_count;
         this.item_kind[index] = new ushort[row.item.Length];
         this.item_feature[index] = new ushort[row.item.Length];

         for (int i = 0; i < row.item.Length; i++)
         {
            this.item_kind[index][i] = row.item[i].Kind;
            this.item_feature[index][i] = row.item[i].Feature;
         }
      }

      public override OhcoTable78 GetRow(int index, out DateTime timestamp)
      {
         timestamp = this.timestamp_start[index];

         OhcoTable78 row = new OhcoTable78()
         {
            item_count = this.item_count[index],
         };

         ushort[] kind = this.item_kind[index];
         ushort[] feature = this.item_feature[index];
         // Arrays written by Add always have equal length; GetRow refuses to pair arrays of
         // different lengths and throws instead.
         if (kind.Length != feature.Length)
         {
            throw new Exception("different Rows of item_kind and item_feature");
         }

         row.item = new FeatureItem[kind.Length];
         for (int i = 0; i < kind.Length; i++)
         {
            row.item[i] = FeatureItem.Compose(kind[i], feature[i]);
         }

         return row;
      }
   }
}
