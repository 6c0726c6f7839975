/*
 * Writes the float with G50 in the invariant culture. When a digit count is given, it trims that
 * text through FloatNumber to those significant digits and prints it with the caller's culture.
 */
using System.Globalization;

namespace Selmetra.Fentetra.CommonInterfaces.Format;

public class FentetraCompatibleFloatFormatter : IFloatFormatter
{
    public string ToString(float value, CultureInfo culture) =>
        string.Format(CultureInfo.InvariantCulture, "{0:G50}", value);

    public string ToString(float value, int digits, CultureInfo culture)
    {
        if (!FloatNumber.TryParseInvariantCultureNumber(ToString(value, CultureInfo.InvariantCulture), out var floatNumber))
        {
            // If the text does not parse, this returns the untrimmed G50 form.
            return ToString(value, culture);
        }

        floatNumber.Trim(digits);
        return floatNumber.ToString(culture);
    }
}
