/*
 * Formats numbers as short text with a scaled prefix and unit. Number picks a suffix by comparing
 * against rising powers of a base, and FileSize and DataSize feed it suffix lists built from
 * INCREMENT_PREFIXES. PrettyNumber picks a prefix from groups of three decimal digits and a
 * precision from the scaled size, and Speed and SpeedBitsPerSecond pass rates to it. Culture falls
 * back to the current culture whenever none is given.
 */
using System.Globalization;
using System.Runtime.CompilerServices;

namespace Selmetra.Fentetra.Lib.Units;

public class HumanReadableNumbers
{
    public static readonly char[] INCREMENT_PREFIXES = { 'k', 'M', 'G', 'T', 'P', 'E', 'Z', 'Y' };
    public static readonly char[] DECREMENT_PREFIXES = { 'm', 'μ', 'n', 'p', 'f', 'a', 'z', 'y' };

    /// <summary>
    /// Read at each call, so text follows the thread's culture at the time of formatting.
    /// </summary>
    static private CultureInfo DefaultCulture => CultureInfo.CurrentCulture;

    public static string Number(
        double number,
        string[] suffixes,
        CultureInfo culture = null,
        int mbase = 1000,
        double tolerance = 0.0001,
        bool round = false)
    {
        int suffixIndex = 0;

        // Picks the first index where number ≤ mbase^(index+1). Exactly 1024 with base 1024 stays
        // at index 0, and negative numbers always do.
        for (; suffixIndex < suffixes.Length; suffixIndex++)
        {
            if (number <= Math.Pow(mbase, suffixIndex + 1))
            {
                break;
            }
        }

        // Numbers beyond the last threshold stay on the last suffix instead of indexing past the
        // array.
        if (suffixIndex == suffixes.Length)
        {
            suffixIndex--;
        }

        // Example with base 1024: 1536 falls at index 1 and becomes 1.5, printed truncated as
        // "1kB" because two decimals appear only from index 2. 1572864 reaches index 2 and prints
        // "1.50MB".
        number /= Math.Pow(mbase, suffixIndex);

        if (round)
        {
            number = Math.Round(number);
        }

        // When tolerance is exceeded and bigger prefix
        FormattableString fs =
            ((Math.Abs(number - (long)number) > tolerance) && suffixIndex >= 2)
                ? (FormattableString)$"{number:0.00}{suffixes[suffixIndex]}"
                : (FormattableString)$"{(long)number}{suffixes[suffixIndex]}";

        // Formatting happens here, so the decimal separator comes from the chosen culture.
        return fs.ToString(culture ?? DefaultCulture);
    }


    public static string FileSize(long size, CultureInfo culture = null, bool round = false)
    {
        string[] suffixes = new string[INCREMENT_PREFIXES.Length + 1];
        suffixes[0] = "B";
        // Suffixes become B, kB, MB and so on, with the bare byte count taking "B".
        Array.Copy(INCREMENT_PREFIXES.Select(z => $"{z}B").ToArray(), 0, suffixes, 1, INCREMENT_PREFIXES.Length);
        return Number(size, suffixes, culture ?? DefaultCulture, 1024, round: round);
    }

    public static string DataSize(long size, CultureInfo culture = null, int calcBase = 1024)
    {
        return DataSize((ulong)size, culture, calcBase);
    }

    public static string DataSize(ulong size, CultureInfo culture = null, int calcBase = 1024)
    {
        string[] suffixes = new string[INCREMENT_PREFIXES.Length + 1];
        // DataSize leaves counts below the first threshold without any suffix, unlike FileSize.
        suffixes[0] = String.Empty;
        Array.Copy(INCREMENT_PREFIXES.Select(z => $"{z}B").ToArray(), 0, suffixes, 1, INCREMENT_PREFIXES.Length);
        return Number(size, suffixes, culture ?? DefaultCulture, calcBase);
    }

    public static string Speed(long bytes, TimeSpan span)
    {
        double totalSeconds = span.TotalSeconds;

        // A zero byte count or zero duration yields "-" instead of a division by zero.
        if (bytes == 0 || totalSeconds == 0)
        {
            return "-";
        }

        // Example: 2048 bytes over 2 seconds is 1024 per second, printed "1.024 kB/s" with the
        // default base 1000.
        return PrettyNumber(bytes / span.TotalSeconds) + "/s";
    }

    public static string SpeedBitsPerSecond(long bytes, TimeSpan span)
    {
        double totalSeconds = span.TotalSeconds;
        if (bytes == 0 || totalSeconds == 0)
        {
            return "-";
        }

        // Example: 1,500,000 bytes in one second is 12,000,000 bits, order 2, printed "12.00
        // Mbps".
        return HumanReadableNumbers.PrettyNumber(bytes * 8 / span.TotalSeconds, unit: "b") + "ps";
    }

    public static string PrettyNumber(
        double?     value,
        CultureInfo culture = null,
        string      unit    = "B",
        int         mbase   = 1000,
        string      format  = null
    )
    {
        // Groups of three decimal digits: 1500 and -1500 give order 1, and 0.002 gives order -1.
        int order = Math.Abs(value ?? 0) > 0 ? (int)Math.Floor(Math.Log10(Math.Abs(value ?? 0)) / 3) : 0;
        var suffix = "";
        switch (Math.Sign(order))
        {
            case -1:
                suffix = DECREMENT_PREFIXES[-order - 1].ToString();
                break;
            case 1:
                suffix = INCREMENT_PREFIXES[order - 1].ToString();
                break;
        }

        // Precision comes from the magnitude while the printed value keeps its sign: below 10 gets
        // three decimals, below 100 two, larger values one. A null value is treated as 0 and
        // prints "0.000 B" with the defaults.
        double valueWithPrefix = Math.Abs((value ?? 0) * Math.Pow(mbase, -order));
        if (format == null)
        {
            if (valueWithPrefix < 10)
            {
                format = "F3";
            }
            else if (valueWithPrefix < 100 && valueWithPrefix >= 10)
            {
                format = "F2";
            }
            else
            {
                format = "F1";
            }
        }
        return ((value ?? 0) * Math.Pow(mbase, -order)).ToString(format, culture ?? DefaultCulture) + " " + suffix + unit;
    }
}

public static class LongExt
{
    /// <summary>
    /// Extension form of FileSize for long values; 2048L.ToFileSizeString() lands at index 1 and
    /// gives "2kB".
    /// </summary>
    public static string ToFileSizeString(this long size, CultureInfo culture = null, bool round = false)
    {
        return HumanReadableNumbers.FileSize(size, culture, round);
    }
}
