/*
 * Gives the OhcoTable114 columnizer its constructors, which hand row-group limits to the
 * Columnizer base, and its table number.
 */
using Selmetra.Fentetra.Lib.Ohco.Tables;
using static Selmetra.Fentetra.Subsystems.Storage.Parquet.ParquetStream.ParquetRowGroupLimits;


namespace Selmetra.Fentetra.Subsystems.Storage.Parquet.ParquetStream.OhcoColumnizers
{
    public partial class Columnizer114 : Columnizer<OhcoTable114>
    {
        public Columnizer114(Limits limits) : base(limits)
        {
        }

        /// <summary>
        /// With no arguments, the base gets the Bigs limits from ParquetRowGroupLimits.
        /// </summary>
        public Columnizer114() : base(Bigs)
        {
        }


        /// <summary>
        /// Fixed at 114, matching OhcoTable114.
        /// </summary>
        public override int TableId => 114;
    }
}
