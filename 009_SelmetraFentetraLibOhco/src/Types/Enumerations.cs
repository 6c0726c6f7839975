namespace Selmetra.Fentetra.Lib.Ohco.Types;

/// <summary>
/// Home of shared enumeration helpers; the columnizers import it with using static.
/// </summary>
public static class Enumerations
{
}
