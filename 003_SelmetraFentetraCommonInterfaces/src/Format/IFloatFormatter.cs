/*
 * Formats a float for a culture, either in full or limited to a digit count.
 */
using System.Globalization;

namespace Selmetra.Fentetra.CommonInterfaces.Format;

public interface IFloatFormatter
{
    string ToString(float value, CultureInfo culture);
    string ToString(float value, int digits, CultureInfo culture);
}
