/*
 * Units that the Column attribute can tag a field with.
 */
namespace Selmetra.Fentetra.Subsystems.Storage.Parquet.ParquetStream.OhcoColumnizers
{
    public enum Unit
    {
        Unknown,
        V,
        A,
        Timestamp,
    }
}
