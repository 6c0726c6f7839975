/*
 * Builds the columnizer for OhcoTable115, with row-group limits from the caller or a default, and
 * reports table id 115.
 */
using Selmetra.Fentetra.Lib.Ohco.Tables;
using Selmetra.Fentetra.Subsystems.Storage.Parquet.ParquetStream;

namespace Selmetra.Fentetra.Subsystems.Storage.Parquet.ParquetStream.OhcoColumnizers
{
    public partial class Columnizer115 : Columnizer<OhcoTable115>
    {
        public Columnizer115(ParquetRowGroupLimits.Limits limits) : base(limits) { }
        /// <summary>
        /// Used when the caller supplies no limits.
        /// </summary>
        public Columnizer115() : base(ParquetRowGroupLimits.Bigs) { }
        public override int TableId => 115;
    }
}
