using System.Globalization;
using Selmetra.Fentetra.CommonInterfaces.Format;

namespace Selmetra.Fentetra.CommonInterfaces.Tests;

public class FloatFormatterTests
{
    [Fact]
    public void Trims_to_significant_digits_with_the_cultures_separator_and_carries_rounding_into_the_exponent()
    {
        var formatter = new FentetraCompatibleFloatFormatter();
        var fi = CultureInfo.GetCultureInfo("fi-FI");
        Assert.Equal("123,5", formatter.ToString(123.456f, 4, fi));
        Assert.Equal("0.0123", formatter.ToString(0.012345f, 3, CultureInfo.InvariantCulture));
        Assert.Equal("1,2e-07", formatter.ToString(1.23e-7f, 2, fi));
        Assert.Equal("1e-06", formatter.ToString(9.96e-7f, 2, CultureInfo.InvariantCulture));
    }
}
