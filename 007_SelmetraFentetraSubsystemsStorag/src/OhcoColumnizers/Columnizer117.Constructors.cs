/*
 * Ties the columnizer for OhcoTable117 to table id 117, with row-group limits either passed in or
 * defaulting to ParquetRowGroupLimits.Bigs.
 */
using Selmetra.Fentetra.Lib.Ohco;
using Selmetra.Fentetra.Lib.Ohco.Tables;
using Selmetra.Fentetra.Lib.Platform;

namespace Selmetra.Fentetra.Subsystems.Storage.Parquet.ParquetStream.OhcoColumnizers
{
    public partial class Columnizer117 : Columnizer<OhcoTable117>
    {
        public Columnizer117(ParquetRowGroupLimits.Limits limits) : base(limits) { }
        public Columnizer117() : base(ParquetRowGroupLimits.Bigs) { }

        /// <summary>
        /// Constant, so every instance reports 117 whichever limits it was built with.
        /// </summary>
        public override int TableId
        {
            get { return 117; }
        }
    }
}
