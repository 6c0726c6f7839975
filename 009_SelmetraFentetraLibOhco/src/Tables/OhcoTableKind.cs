namespace Selmetra.Fentetra.Lib.Ohco.Tables;

/// <summary>
/// Unknown is zero and is the default value of an uninitialised field.
/// </summary>
public enum OhcoTableKind
{
    Unknown = 0,
    Data,
    Meta,
    Other
}
