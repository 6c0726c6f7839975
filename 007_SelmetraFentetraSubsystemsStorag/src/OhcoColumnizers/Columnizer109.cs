/*
 * Specializes the generic columnizer for OhcoTable109 rows, identified by table id 109.
 */
namespace Selmetra.Fentetra.Subsystems.Storage.Parquet.ParquetStream.OhcoColumnizers
{
    public partial class Columnizer109 : Columnizer<Lib.Ohco.Tables.OhcoTable109>
    {
        public Columnizer109(ParquetRowGroupLimits.Limits limits) : base(limits)
        {
        }

        /// <summary>
        /// Without caller-supplied limits, falls back to the Bigs row-group limits.
        /// </summary>
        public Columnizer109() : base(ParquetRowGroupLimits.Bigs)
        {
        }

        public override int TableId => 109;
    }
}
