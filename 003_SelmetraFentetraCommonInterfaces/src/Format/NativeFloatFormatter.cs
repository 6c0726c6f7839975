/*
 * Uses the G format at the given precision, 50 when none is passed, and lower-cases the result so
 * an exponent prints as e.
 */
using System.Globalization;

namespace Selmetra.Fentetra.CommonInterfaces.Format;

internal class NativeFloatFormatter : IFloatFormatter
{
    public string ToString(float value, CultureInfo culture) =>
        ToString(value, 50, culture);

    public string ToString(float value, int digits, CultureInfo culture) =>
        string.Format(culture, $"{{0:G{digits}}}", value).ToLower();
}
