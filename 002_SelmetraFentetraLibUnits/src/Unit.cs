/*
 * Lists the quantities in use as the Si enum and wraps one of them in Unit, which maps it to a
 * printable suffix. A shared instance exists for each member, and Suffix is resolved by a switch
 * each time it is read.
 */
namespace Selmetra.Fentetra.Lib.Units;

public enum Si
{
    None,
    V,
    A,
    Va,
    Var,
    W,
    Wh,
    Vah,
    Varh,
    Hz,
    Angle,
    Percentage,
    Timestamp,
    Second,
    Minute,
}

public class Unit
{
    /// <summary>
    /// One preset per Si member, so callers can reuse these instead of creating new ones.
    /// </summary>
    public static Unit None       = new Unit(Si.None);
    public static Unit V          = new Unit(Si.V);
    public static Unit A          = new Unit(Si.A);
    public static Unit Va         = new Unit(Si.Va);
    public static Unit Vah        = new Unit(Si.Vah);
    public static Unit Var        = new Unit(Si.Var);
    public static Unit Varh       = new Unit(Si.Varh);
    public static Unit W          = new Unit(Si.W);
    public static Unit Hz         = new Unit(Si.Hz);
    public static Unit Wh         = new Unit(Si.Wh);
    public static Unit Second     = new Unit(Si.Second);
    public static Unit Minute     = new Unit(Si.Minute);
    public static Unit Percentage = new Unit(Si.Percentage);
    public static Unit Angle      = new Unit(Si.Angle);
    public static Unit Timestamp  = new Unit(Si.Timestamp);

    public Unit(Si si) => this.Si = si;

    public Si Si { get; }

    /// <summary>
    /// None and Timestamp have an empty suffix, and the time units carry a trailing dot, as in
    /// "sec.".
    /// </summary>
    public string Suffix
    {
        get
        {
            switch (Si)
            {
                case Si.None:
                    return String.Empty;
                case Si.V:
                    return "V";
                case Si.A:
                    return "A";
                case Si.Va:
                    return "VA";
                case Si.Var:
                    return "VAR";
                case Si.W:
                    return "W";
                case Si.Wh:
                    return "Wh";
                case Si.Vah:
                    return "VAh";
                case Si.Varh:
                    return "VARh";
                case Si.Hz:
                    return "Hz";
                case Si.Angle:
                    return "deg";
                case Si.Percentage:
                    return "%";
                case Si.Timestamp:
                    return string.Empty;
                case Si.Second:
                    return "sec.";
                case Si.Minute:
                    return "min.";
                default:
                    // Reached only by an Si value outside the declared members, such as one cast
                    // from an integer.
                    throw new ArgumentOutOfRangeException();
            }
        }
    }
}
