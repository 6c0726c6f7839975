/*
 * Names the FEL compression choices selectable through the translate verb's cf option.
 */
namespace Selmetra.Fentetra.PqTranslator.Compression
{
  public enum Algorithm
  {
    None = 0,
    GZipStream = 1,
    Lzma = 2,
    DiscardData = 3,
  }
}
