/*
 * Adds and reads microseconds on a DateTime using a ticks-per-microsecond factor computed on first
 * use: one millisecond spans 10000 ticks, which gives 10.
 */
namespace Selmetra.Fentetra.Lib.Platform;

public static class DateTimeMicroseconds
{
    private static long ticksPerMicrosecond;

    private static long TicksPerMicrosecond
    {
        get
        {
            if (ticksPerMicrosecond == 0)
            {
                var now = new DateTime(2019, 1, 1, 0, 0, 0, DateTimeKind.Utc);
                ticksPerMicrosecond = (now.AddMilliseconds(1).Ticks - now.Ticks) / 1000;
            }
            return ticksPerMicrosecond;
        }
    }

    public static DateTime AddMicroseconds(this DateTime date, int value)
    {
        if (date.Kind != DateTimeKind.Utc) throw new Exception("DateTimeKind.Utc expected");

        return new DateTime(date.Ticks + TicksPerMicrosecond * value, date.Kind);
    }

    /// <summary>
    /// Returns the microsecond within the current millisecond, from 0 to 999. Example: Ticks ending
    /// in 12345 leave 2345 ticks past the millisecond, which gives 234.
    /// </summary>
    public static int Microsecond(this DateTime date)
    {
        var divisor = (TicksPerMicrosecond * 1000);
        var reduced = date.Ticks / divisor;
        var residue = (int)((date.Ticks - (reduced * divisor)) / TicksPerMicrosecond);
        return residue;
    }
}
