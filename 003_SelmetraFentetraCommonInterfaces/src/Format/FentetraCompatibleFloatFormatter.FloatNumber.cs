/*
 * Holds a float written in the invariant culture as sign, integer digits, fraction digits and an
 * optional exponent, so it can be cut to a number of significant digits and printed with another
 * culture's decimal separator. Callers parse with TryParseInvariantCultureNumber, then call Trim,
 * then ToString, and all three share the four fields.
 */
using System;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;

namespace Selmetra.Fentetra.CommonInterfaces.Format;

internal class FloatNumber
{
    private static readonly CultureInfo InvariantCulture = CultureInfo.InvariantCulture;
    private static readonly string InvariantSeparator = InvariantCulture.NumberFormat.NumberDecimalSeparator;
    /// <summary>
    /// Group 1 is an optional minus, group 2 the integer digits, group 3 the digits after any dots,
    /// and group 4 the exponent after any E; the input is upper-cased first.
    /// </summary>
    private static readonly Regex Re = new("(-)?(\\d+)\\.*(\\d*)E*(-?\\d*)");

    private const string Exponent = "e";

    private string sign;
    private string integer;
    private string fraction;
    private int? exponent;

    public static bool TryParseInvariantCultureNumber(string number, out FloatNumber floatNumber)
    {
        floatNumber = new FloatNumber();

        var match = Re.Match(number.ToUpper());
        if (!match.Success)
        {
            return false;
        }

        var signGroup = match.Groups[1];
        if (signGroup.Success)
        {
            floatNumber.sign = signGroup.Value;
        }

        var integerGroup = match.Groups[2];
        if (integerGroup.Success)
        {
            floatNumber.integer = integerGroup.Value;
        }

        var fractionGroup = match.Groups[3];
        if (fractionGroup.Success)
        {
            floatNumber.fraction = fractionGroup.Value;
        }

        var exponentGroup = match.Groups[4];
        if (exponentGroup.Success && !string.IsNullOrWhiteSpace(exponentGroup.Value))
        {
            floatNumber.exponent = int.Parse(exponentGroup.Value, InvariantCulture);
        }

        return true;
    }

    public void Trim(int digits)
    {
        if (fraction == null)
        {
            return;
        }

        var digitsCount = 0;
        var digitsBuilder = new StringBuilder();

        foreach (var digit in integer)
        {
            if (digitsCount > 0 || digit != '0')
            {
                digitsCount++;
            }
        }

        // When the integer part alone reaches the limit, the fraction is dropped with no rounding,
        // so a parsed 12345.6 with 3 digits prints as 12345.
        if (digitsCount >= digits)
        {
            fraction = null;
            return;
        }

        // Takes fraction digits, leading zeros included, up to one past the limit, and that extra
        // digit is used for rounding: 0.0123456 with 3 digits collects 01234.
        foreach (var digit in fraction)
        {
            digitsBuilder.Append(digit);
            if (digitsCount > 0 || digit != '0')
            {
                if (digitsCount++ >= digits)
                {
                    break;
                }
            }
        }

        var integer1 = integer;
        var fraction1 = digitsBuilder.ToString();
        // Rounds only when that extra digit was taken, and rounds the unsigned magnitude because
        // the sign is kept apart. For example, 1.2356 with 3 digits collects 235, and 1.235 rounds
        // to 1.24.
        if (digitsCount > digits)
        {
            var round = decimal.Parse(integer + InvariantSeparator + fraction1, InvariantCulture);
            round = decimal.Round(round, fraction1.Length - 1, MidpointRounding.AwayFromZero);
            integer1 = Math.Floor(round).ToString(InvariantCulture);
            fraction1 = GetFraction(string.Format(CultureInfo.InvariantCulture, $"{{0:f{fraction1.Length - 1}}}", round));
        }

        // With an exponent the integer is one digit, so a carry that lengthens it moves into the
        // exponent: 9.96e-07 with 2 digits gives 1e-06.
        if (this.exponent.HasValue && integer1.Length > this.integer.Length)
        {
            integer1 = integer1[..^1];
            this.exponent++;
        }

        this.fraction = fraction1;
        this.integer = integer1;
    }

    public string ToString(CultureInfo culture)
    {
        var builder = new StringBuilder();
        if (sign != null)
        {
            builder.Append(sign);
        }

        builder.Append(integer);

        if (!string.IsNullOrWhiteSpace(fraction))
        {
            builder.Append(culture.NumberFormat.NumberDecimalSeparator);
            builder.Append(fraction);
        }

        if (exponent.HasValue)
        {
            builder.Append(Exponent);
            // D2 pads to two digits and keeps the minus, so an exponent of -6 prints as e-06.
            builder.Append(exponent.Value.ToString("D2", InvariantCulture));
        }

        return builder.ToString();
    }

    private string GetFraction(string number)
    {
        var index = number.IndexOf(InvariantSeparator, StringComparison.Ordinal);
        // Returns the digits after the separator with trailing zeros removed, or an empty string
        // when there is no separator; 10.00 gives an empty string, so ToString prints no
        // separator.
        return index < 0 ? string.Empty : number[(index + 1)..].TrimEnd('0');
    }
}
