/*
 * Sets up the columnizer for OhcoTable102 rows, fixing its row-group limits at construction and
 * reporting table id 102.
 */
using Selmetra.Fentetra.Lib.Ohco.Tables;

namespace Selmetra.Fentetra.Subsystems.Storage.Parquet.ParquetStream.OhcoColumnizers
{
    public partial class Columnizer102 : Columnizer<OhcoTable102>
    {
        public Columnizer102(ParquetRowGroupLimits.Limits limits) : base(limits) { }
        /// <summary>
        /// With no arguments, the limits default to ParquetRowGroupLimits.Bigs.
        /// </summary>
        public Columnizer102() : base(ParquetRowGroupLimits.Bigs)                { }

        public override int TableId => 102;
    }
}
