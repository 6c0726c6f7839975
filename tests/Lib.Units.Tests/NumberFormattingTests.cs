/*
 * Checks that numbers are rendered with unit prefixes: decimal and binary prefixed values, metric
 * values below one, file sizes, transfer speeds and plain pretty numbers. The constructor makes
 * the invariant culture current, so the expected strings use '.' as the decimal separator even
 * where no culture is passed.
 */
using System.Globalization;
using Selmetra.Fentetra.Lib.Units;

namespace Selmetra.Fentetra.Lib.Units.Tests;

public class NumberFormattingTests
{
    private static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

    /// <summary>
    /// xUnit creates a new instance for each test, so the culture is set again before every test.
    /// </summary>
    public NumberFormattingTests() => CultureInfo.CurrentCulture = Inv;

    [Fact]
    public void BinaryNumber_Beautify_picks_the_prefix_giving_one_to_three_digits()
    {
        // 12345 B divided by 1000 gives 12.345, which lies in the one-to-three-digit range, hence
        // kB.
        Assert.Equal("12.345 kB", BinaryNumber.FromValue(12345, "B").Beautify().ToString());
        Assert.Equal("2 MB", BinaryNumber.FromPrefixedValue(2000, "B", BinaryPrefix.Id.Kilo).Beautify().ToString());
    }

    [Fact]
    public void MetricNumber_Beauty_goes_below_one_with_small_prefixes()
    {
        // 0.0025 A times 1000 gives 2.5, so the milli prefix is used.
        Assert.Equal("2.5 mA", MetricNumber.Beauty(0.0025, "A").ToString());
    }

    [Fact]
    public void FileSize_uses_base_1024_and_keeps_the_boundary_on_the_lower_suffix()
    {
        // Exactly 1024 does not move up to kB; 3670016 is 3.5 × 1048576, which gives 3.50MB.
        Assert.Equal("1024B", HumanReadableNumbers.FileSize(1024, Inv));
        Assert.Equal("3.50MB", HumanReadableNumbers.FileSize(3670016, Inv));
    }

    [Fact]
    public void Speed_in_bits_per_second_is_eight_times_the_byte_rate()
    {
        // 1000 bytes in 1 s is 8000 bits per second, shown as 8.000 kbps.
        Assert.Equal("8.000 kbps", HumanReadableNumbers.SpeedBitsPerSecond(1000, TimeSpan.FromSeconds(1)));
        Assert.Equal("1.000 kB/s", HumanReadableNumbers.Speed(1000, TimeSpan.FromSeconds(1)));
        // A zero duration gives "-" instead of dividing by zero.
        Assert.Equal("-", HumanReadableNumbers.Speed(1000, TimeSpan.Zero));
    }

    [Fact]
    public void PrettyNumber_gives_negative_values_a_prefix_too()
    {
        Assert.Equal("-150.0 kB", HumanReadableNumbers.PrettyNumber(-150000, Inv));
        Assert.Equal("2.000 mV", HumanReadableNumbers.PrettyNumber(0.002, Inv, "V"));
    }
}
