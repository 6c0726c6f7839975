/*
 * Defines thirteen prefix objects, Atto to Exa, at exponents of ten from -18 to 18 in steps of 3,
 * created once by the static constructor. They are sorted by exponent and chained through Lower
 * and Higher, so BestForExponent can walk down from Maximum. GetNumber turns a mantissa under a
 * prefix into the base value, and ToString gives the symbol, which is empty for None.
 */
namespace Selmetra.Fentetra.Lib.Units;

public class MetricPrefix
{
    /// <summary>
    /// Atto and Exa after sorting; Minimum is the fallback when no exponent fits.
    /// </summary>
    private static readonly MetricPrefix Minimum;
    private static readonly MetricPrefix Maximum;

    private static readonly Dictionary<Id, MetricPrefix> ById;

    public const int Radix = 10;

    public readonly int Exponent;
    public MetricPrefix Higher { get; private set; }
    public MetricPrefix Lower { get; private set; }


    private readonly string asString;

    private MetricPrefix(int exponent, string asString)
    {
        Exponent      = exponent;
        this.asString = asString;
    }

    public static MetricPrefix For(Id id)
    {
        // An Id value outside the enum has no entry and throws KeyNotFoundException.
        return ById[id];
    }

    static MetricPrefix()
    {
        void Link(MetricPrefix lower, MetricPrefix higher)
        {
            lower.Higher = higher;
            higher.Lower = lower;
        }

        ById = new Dictionary<Id, MetricPrefix>
        {
            {Id.Atto,  new MetricPrefix(-18, "a")},
            {Id.Femto, new MetricPrefix(-15, "f")},
            {Id.Piko,  new MetricPrefix(-12, "p")},
            {Id.Nano,  new MetricPrefix(-9, "n")},
            {Id.Micro, new MetricPrefix(-6, "µ")},
            {Id.Milli, new MetricPrefix(-3, "m")},
            {Id.None,  new MetricPrefix(0, String.Empty)},
            {Id.Kilo,  new MetricPrefix(3, "k")},
            {Id.Mega,  new MetricPrefix(6, "M")},
            {Id.Giga,  new MetricPrefix(9, "G")},
            {Id.Tera,  new MetricPrefix(12, "T")},
            {Id.Peta,  new MetricPrefix(15, "P")},
            {Id.Exa,   new MetricPrefix(18, "E")}
        };

        // Ordering by Exponent builds the chain. The ends keep a null neighbour, which stops the
        // walk in BestForExponent.
        MetricPrefix[] array = ById.Values.OrderBy(z => z.Exponent).ToArray();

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

    /// <summary>
    /// Example: 7 gives Mega and -4 gives Micro (-6). -20 is below every exponent, so Atto is
    /// returned.
    /// </summary>
    public static MetricPrefix BestForExponent(int exponent)
    {
        for (MetricPrefix current = Maximum; current != null; current = current.Lower)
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
        Atto,
        Femto,
        Piko,
        Nano,
        Micro,
        Milli,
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
        // NaN and infinities pass through unchanged so callers keep them.
        if (Double.IsNaN(mantissa) || Double.IsInfinity(mantissa) ||
            Double.IsNegativeInfinity(mantissa) || Double.IsPositiveInfinity(mantissa))
        {
            return mantissa;
        }

        // Negative exponents divide, so Micro with 5 gives 5 × 10^-6.
        return mantissa * Math.Pow(Radix, Exponent);
    }

    public override string ToString() => asString;
}
