/*
 * Registers table 77 with Bigs row-group limits by default, and inherits all column handling from
 * OhcoTableVersionBase, supplying only the identifier and limits.
 */
namespace Selmetra.Fentetra.Subsystems.Storage.Parquet.ParquetStream.OhcoColumnizers
{
   using Selmetra.Fentetra.Lib.Ohco.Tables;
   using Selmetra.Fentetra.Subsystems.Storage.Parquet.ParquetStream.Attributes;

   [Table(77, "Instrument UUID", 1)]
   public class Columnizer77 : OhcoTableVersionBase<OhcoTable77>
   {
      public Columnizer77(ParquetRowGroupLimits.Limits limits)
         : base(limits)
      {
      }

      public Columnizer77()
         : base(ParquetRowGroupLimits.Bigs)
      {
      }

      public override int TableId => 77;
   }
}
