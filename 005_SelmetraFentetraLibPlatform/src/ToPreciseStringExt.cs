/*
 * Appends unpadded millisecond and microsecond counts, each after a dot, to the invariant-culture
 * DateTime text.
 */
namespace Selmetra.Fentetra.Lib.Platform;

public static class ToPreciseStringExt
{
    public static string ToPreciseString(this DateTime date) =>
        $"{date.ToString(System.Globalization.CultureInfo.InvariantCulture)}.{date.Millisecond}.{date.Microsecond()}";
}
