/*
 * Same model as the binary variant but with MetricPrefix, whose prefixes run from atto to exa,
 * plus a public constructor and a static Beauty shortcut. The constructor divides the base value
 * by the prefix factor and rounds to three decimals. Beautify scans the prefixes from Atto upward
 * and returns the first with one to three integer digits, flagging it through IsBeauty.
 */
using System.Runtime.CompilerServices;

namespace Selmetra.Fentetra.Lib.Units;

public class MetricNumber
{
    public readonly string Unit;
    public readonly MetricPrefix Prefix;
    private const int Decimals = 3;
    private int? numberOfDigits;
    private string format;

    /// <summary>
    /// Returns the value in the dimension (e.g. Watt, Joule)
    /// </summary>
    public double Value { get; }
    public double PrefixedValue { get; }

    public bool IsBeauty { get; private set; }

    /// <summary>
    /// Returns an equivalent metric number, which is in the right order, when writing it String - with at most 3 digits.
    /// </summary>
    public MetricNumber Beautify()
    {
        if (IsBeauty)
        {
            return this;
        }

        if (Value == 0 || IsNaN)
        {
            return this;
        }

        // Because negative exponents exist, small values also move to a fitting prefix. Example:
        // 0.0025 gives 2500 (4 digits) under Micro and 2.5 under Milli, so Milli is chosen.
        var list = new List<MetricNumber>();
        foreach (MetricPrefix.Id id in Enum.GetValues(typeof(MetricPrefix.Id)))
        {
            list.Add(new MetricNumber(Value, Unit, MetricPrefix.For(id)));
        }

        // Magnitudes so small that they round to below 1 even under Atto give zero digits
        // everywhere, so this instance is flagged and returned.
        var best = list.FirstOrDefault(z => z.NumberOfDigits <= 3 && z.NumberOfDigits > 0) ?? this;

        best.IsBeauty = true;
        return best;
    }

    public MetricNumber(
        double       value  = Double.NaN,
        string       unit   = null,
        MetricPrefix prefix = null)
    {
        Value  = value;
        Unit   = unit   ?? string.Empty;
        Prefix = prefix ?? MetricPrefix.For(MetricPrefix.Id.None);

        PrefixedValue = Double.IsNaN(value) ? value : Math.Round(Value / Prefix.GetNumber(1), Decimals);
        IsBeauty      = false;
    }

    /// <summary>
    /// Creates a metric number for the value and returns it beautified.
    /// </summary>
    public static MetricNumber Beauty(double value, string unit = null)
    {
        // Example: Beauty(1500, "W") prints "1.5 kW".
        return new MetricNumber(value, unit).Beautify();
    }

    public bool IsNaN => Double.IsNaN(Value);

    public double Error => Math.Abs(Value - PrefixedValue * Prefix.GetNumber(1));

    public int NumberOfDigits
    {
        get
        {
            if (!numberOfDigits.HasValue)
            {
                // Same digit rule as the binary variant: floor(log10|x|) + 1, with zero and values
                // below 1 counted as 0.
                double digits = Math.Log10(Math.Abs(PrefixedValue));

                if (Double.IsInfinity(digits) || digits < 0)
                {
                    numberOfDigits = 0;
                }
                else
                {
                    numberOfDigits = (int)Math.Floor(digits + 1);
                }
            }
            return numberOfDigits.Value;
        }
    }

    private string Format => format ?? (format = "{0:0." + new string('#', Decimals) + "}");

    /// <summary>
    /// PrefixedValue as String
    /// </summary>
    public string PrefixedValueString => Double.IsNaN(Value) ? "---":string.Format(Format, PrefixedValue);

    public string PrefixedUnit => $"{Prefix}{Unit}";

    /// <summary>
    /// A NaN value prints "---" before the unit, e.g. "--- W".
    /// </summary>
    public override String ToString() => $"{PrefixedValueString} {Prefix}{Unit}";

    public MetricNumber SetPrefixedValue(double prefixedValue)
    {
        // Rebuilds the base value under the same prefix, so 3 under Milli becomes Value 0.003.
        return new MetricNumber(prefixedValue * Prefix.GetNumber(1), Unit, Prefix);
    }
}
