/*
 * Columnizes OhcoTable106 rows for table 106 under a set of Parquet row-group limits.
 */
using Selmetra.Fentetra.Lib.Ohco;
using Selmetra.Fentetra.Lib.Ohco.Tables;

namespace Selmetra.Fentetra.Subsystems.Storage.Parquet.ParquetStream.OhcoColumnizers
{
    public partial class Columnizer106 : Columnizer<OhcoTable106>
    {
        public Columnizer106(ParquetRowGroupLimits.Limits limits) : base(limits) { }
        /// <summary>
        /// Without explicit limits, the columnizer falls back to the Bigs preset.
        /// </summary>
        public Columnizer106() : base(ParquetRowGroupLimits.Bigs) { }

        // Required.
        public override int TableId => 106;
    }
}
