namespace Selmetra.Fentetra.PqTranslator;

/// <summary>
/// Picks the speed meter an output composer feeds besides the total one.
/// </summary>
public enum OutputMessageComposerKind
{
    Other,
    Fel,
    Parquet,
}
