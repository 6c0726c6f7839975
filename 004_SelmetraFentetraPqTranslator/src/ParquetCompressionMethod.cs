/*
 * Names the Parquet codecs; Unknown means none was chosen, so the factory uses its fallback.
 */
namespace Selmetra.Fentetra.PqTranslator
{
  public enum ParquetCompressionMethod
  {
    Unknown = 0,
    None = 1,
    Snappy = 2,
    Gzip = 3,
    Brotli = 4,
    Zstd = 5,
  }
}
