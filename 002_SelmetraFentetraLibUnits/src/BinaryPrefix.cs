/*
 * Defines a fixed set of prefix objects from None up to Exa, each with an exponent of ten and a
 * symbol, built once in the static constructor. The constructor sorts them by exponent and links
 * neighbours through Lower and Higher, which BestForExponent walks downward from the largest.
 * GetNumber scales a mantissa by ten to the prefix exponent, and ToString supplies the symbol for
 * printed units.
 */
namespace Selmetra.Fentetra.Lib.Units;

public class BinaryPrefix
{
    private static readonly BinaryPrefix Minimum;
    private static readonly BinaryPrefix Maximum;

    private static readonly Dictionary<Id, BinaryPrefix> ById;

    public const int Radix = 10;

    public readonly int Exponent;
    public BinaryPrefix Higher { get; private set; }
    public BinaryPrefix Lower { get; private set; }


    private readonly string asString;

    private BinaryPrefix(int exponent, string asString)
    {
        Exponent       = exponent;
        this.asString = asString;
    }

    public static BinaryPrefix For(Id id)
    {
        // An Id value outside the enum has no entry and throws KeyNotFoundException.
        return ById[id];
    }

    static BinaryPrefix()
    {
        void Link(BinaryPrefix lower, BinaryPrefix higher)
        {
            lower.Higher  = higher;
            higher.Lower = lower;
        }

        ById = new Dictionary<Id, BinaryPrefix>
        {
            {Id.None, new BinaryPrefix(0, String.Empty)},
            {Id.Kilo, new BinaryPrefix(3, "k")},
            {Id.Mega, new BinaryPrefix(6, "M")},
            {Id.Giga, new BinaryPrefix(9, "G")},
            {Id.Tera, new BinaryPrefix(12, "T")},
            {Id.Peta, new BinaryPrefix(15, "P")},
            {Id.Exa,  new BinaryPrefix(18, "E")}
        };

        // Sorting by exponent, not dictionary order, fixes the chain order. The smallest prefix
        // ends with a null Lower and the largest with a null Higher.
        BinaryPrefix[] array = ById.Values.OrderBy(z => z.Exponent).ToArray();

        Minimum = array.First();
        Maximum = array.Last();

        for (int i = 0; i < array.Length; i++)
        {
            if (i + 1 < array.Length)
            {
                Link(array[i], array[i + 1]);
            }

            if (i - 1 >= 0)
            {
                Link(array[i - 1], array[i]);
            }
        }
    }

    public static BinaryPrefix BestForExponent(int exponent)
    {
        // Returns the largest prefix whose exponent does not exceed the argument: 7 gives Mega and
        // 20 gives Exa. For negative exponents no prefix qualifies, and Minimum (None) is
        // returned.
        for (BinaryPrefix current = Maximum; current != null; current = current.Lower)
        {
            if (current.Exponent <= exponent)
            {
                return current;
            }
        }
        return Minimum;
    }

    public enum Id
    {
        None,
        Kilo,
        Mega,
        Giga,
        Tera,
        Peta,
        Exa
    }

    public double GetNumber(double mantissa)
    {
        // NaN and infinities are returned unchanged so they survive scaling; otherwise Giga with
        // 2.5 gives 2.5 × 10^9.
        if (Double.IsNaN(mantissa) || Double.IsInfinity(mantissa) ||
            Double.IsNegativeInfinity(mantissa) || Double.IsPositiveInfinity(mantissa))
        {
            return mantissa;
        }

        return mantissa * Math.Pow(Radix, Exponent);
    }

    public override string ToString() => asString;
}
