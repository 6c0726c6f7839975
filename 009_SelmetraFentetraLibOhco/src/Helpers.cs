namespace Selmetra.Fentetra.Lib.Ohco;

/// <summary>
/// Home of shared helpers; the columnizers import it with using static.
/// </summary>
public static class Helpers
{
}
