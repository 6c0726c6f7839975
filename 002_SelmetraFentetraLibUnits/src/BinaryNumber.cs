/*
 * Holds a quantity as a base value, a prefix from BinaryPrefix and a unit string, and derives the
 * prefixed value, digit count and text from them. The static factories turn a prefixed input into
 * the base value with GetNumber. The constructor then divides back and rounds to three decimals.
 * Beautify tries each prefix and keeps the first whose prefixed value has one to three integer
 * digits, so ToString can print compact text such as "1.5 kB".
 */
namespace Selmetra.Fentetra.Lib.Units;

public class BinaryNumber
{
    public readonly string Unit;
    public readonly BinaryPrefix Prefix;
    private const int Decimals = 3;
    /// <summary>
    /// Cache for NumberOfDigits, filled on first read; it stays valid because PrefixedValue never
    /// changes after construction.
    /// </summary>
    private int? numberOfDigits;
    private string format;

    /// <summary>
    /// Returns the value in the dimension (e.g. Watt, Joule)
    /// </summary>
    public double Value { get; }
    public double PrefixedValue { get; }

    /// <summary>
    /// Set only by Beautify, on the instance it returns, so a second Beautify call on that instance
    /// returns it at once.
    /// </summary>
    public bool IsBeauty { get; private set; }

    /// <summary>
    /// Returns an equivalent number, which is in the right order, when writing it String - with at most 3 digits.
    /// </summary>
    public BinaryNumber Beautify()
    {
        if (IsBeauty)
        {
            return this;
        }

        if (Value == 0 || IsNaN)
        {
            return this;
        }

        // Candidates are tried in Id declaration order, None up to Exa. Example: Value 1500 gives
        // 1500 (4 digits) under None and 1.5 (1 digit) under Kilo, so Kilo wins.
        var list = new List<BinaryNumber>();
        foreach (BinaryPrefix.Id id in Enum.GetValues(typeof(BinaryPrefix.Id)))
        {
            list.Add(new BinaryNumber(Value, Unit, BinaryPrefix.For(id)));
        }

        // Magnitudes below 1 give zero digits under every prefix here, so no candidate matches and
        // this instance itself is flagged and returned.
        var best = list.FirstOrDefault(z => z.NumberOfDigits <= 3 && z.NumberOfDigits > 0) ?? this;

        best.IsBeauty = true;
        return best;
    }

    public static BinaryNumber FromValue(
        double value = Double.NaN,
        string  unit = null)
    {
        return new BinaryNumber(value, unit, BinaryPrefix.For(BinaryPrefix.Id.None));
    }

    public static BinaryNumber FromPrefixedValue(
        double         prefixedValue,
        string         unit,
        BinaryPrefix.Id prefixId)
    {
        var prefix = BinaryPrefix.For(prefixId);
        return new BinaryNumber(prefix.GetNumber(prefixedValue), unit, prefix);
    }

    public static BinaryNumber FromPrefixedValue(
        double        prefixedValue,
        string        unit,
        BinaryPrefix prefix)
    {
        return new BinaryNumber(prefix.GetNumber(prefixedValue), unit, prefix);
    }

    private BinaryNumber(
        double       value  = Double.NaN,
        string       unit   = null,
        BinaryPrefix prefix = null)
    {
        Value  = value;
        Unit   = unit   ?? string.Empty;
        Prefix = prefix ?? BinaryPrefix.For(BinaryPrefix.Id.None);

        // Rounding to Decimals places means 1234.5678 under Kilo is stored as 1.235; NaN is kept
        // as it is instead of rounded.
        PrefixedValue = Double.IsNaN(value) ? value : Math.Round(Value / Prefix.GetNumber(1), Decimals);
        IsBeauty      = false;
    }

    public bool IsNaN => Double.IsNaN(Value);

    /// <summary>
    /// Base-unit amount lost to that rounding: for 1234.5678 under None, PrefixedValue 1234.568
    /// gives an Error near 0.0002.
    /// </summary>
    public double Error => Math.Abs(Value - PrefixedValue * Prefix.GetNumber(1));

    public int NumberOfDigits
    {
        get
        {
            if (!numberOfDigits.HasValue)
            {
                // Integer digits are floor(log10|x|) + 1, so 999.9 gives 3 and 1000 gives 4. A
                // zero PrefixedValue gives negative infinity and values below 1 give a negative
                // log; both count as 0 digits.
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

    /// <summary>
    /// Produces "{0:0.###}": up to three decimals with trailing zeros dropped, so 1.5 prints as
    /// "1.5" and 2.0 as "2".
    /// </summary>
    private string Format => format ?? (format = "{0:0." + new string('#', Decimals) + "}");

    /// <summary>
    /// PrefixedValue as String
    /// </summary>
    public string PrefixedValueString => Double.IsNaN(Value) ? "---":string.Format(Format, PrefixedValue);

    public string PrefixedUnit => $"{Prefix}{Unit}";

    public override String ToString() => ToString(false, true);

    /// <summary>
    /// Formats the prefixed value followed by the prefixed unit.
    /// </summary>
    /// <param name="round">Rounds the prefixed value to a whole number.</param>
    /// <param name="spaceBeforeUnit">Puts a space between value and unit.</param>
    public string ToString(bool round, bool spaceBeforeUnit = true)
    {
        // With round set, the prefixed value is rounded to a whole number before formatting; a NaN
        // Value prints "---" either way.
        string retVal = (round) ? ( Double.IsNaN(Value)) ? "---": string.Format(Format, Math.Round(PrefixedValue)) : PrefixedValueString;

        if (spaceBeforeUnit)
        {
            retVal += " ";
        }

        retVal += $"{Prefix}{Unit}";
        return retVal;
    }

    public BinaryNumber SetPrefixedValue(double prefixedValue)
    {
        // Keeps the unit and prefix and rebuilds the base value, e.g. 2 under Kilo becomes Value
        // 2000.
        return new BinaryNumber(prefixedValue * Prefix.GetNumber(1), Unit, Prefix);
    }
}
