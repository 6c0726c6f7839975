namespace Selmetra.Fentetra.Lib.Ohco.Tables;

/// <summary>
/// Unknown is zero and is the default value of an uninitialised field. Big, Small and Final are
/// the translator's names for Data, Meta and Other; Trailer closes a download before FIN.
/// </summary>
public enum OhcoTableKind
{
    Unknown = 0,
    Data,
    Meta,
    Other,
    Big = Data,
    Small = Meta,
    Final = Other,
    Trailer
}
