/*
 * Builds a columnizer for OhcoTable116 that hands row-group limits to its base, using
 * ParquetRowGroupLimits.Bigs when none are given.
 */
using Selmetra.Fentetra.Lib.Ohco.Tables;
using Selmetra.Fentetra.Subsystems.Storage.Parquet;
using Parquet.Data;

namespace Selmetra.Fentetra.Subsystems.Storage.Parquet.ParquetStream.OhcoColumnizers {
    public partial class Columnizer116 : Columnizer<OhcoTable116> {

        public Columnizer116(ParquetRowGroupLimits.Limits limits) : base(limits) {
        }
        public Columnizer116() : base(ParquetRowGroupLimits.Bigs) {
        }
        public override int TableId {
            // Constant 116, the same number as the OhcoTable116 type argument.
            get { return 116; }
        }
    }
}
