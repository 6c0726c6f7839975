/*
 * Builds a Parquet columnizer for OhcoTable110, handing row-group limits to the base Columnizer
 * and reporting table id 110.
 */
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;

using Parquet;
using Parquet.Schema;
using Parquet.Data;
using Parquet.Serialization;
using Parquet.Encodings;
using Serilog;

using Selmetra.Fentetra.Lib.Ohco.Tables;

namespace Selmetra.Fentetra.Subsystems.Storage.Parquet.ParquetStream.OhcoColumnizers {
    public partial class Columnizer110 : Columnizer<OhcoTable110> {
        public Columnizer110(ParquetRowGroupLimits.Limits limits) : base(limits) { }
        /// <summary>
        /// Without explicit limits, the base receives ParquetRowGroupLimits.Bigs.
        /// </summary>
        public Columnizer110() : base(ParquetRowGroupLimits.Bigs) { }
        /// <summary>
        /// Matches the OhcoTable110 type argument.
        /// </summary>
        public override int TableId => 110;
    }
}
