namespace Selmetra.Fentetra.PqTranslator
{
  /// <summary>
  /// Auto currently resolves to Net.
  /// </summary>
  public enum ParquetizerType
  {
    Auto = 0,
    Net = 1,
    Sharp = 2,
  }
}
