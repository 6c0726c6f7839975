/*
 * Add accumulates bytes under a lock. Once at least one period has passed since the current window
 * began, the window's bytes over its actual elapsed time become the shown speed, and a new window
 * starts. The speed updates only inside Add, so an idle meter keeps showing its last figure.
 */
using System;
using System.Diagnostics;
using Selmetra.Fentetra.Lib.Units;

namespace Selmetra.Fentetra.PqTranslator;

/// <summary>
/// Counts bytes and measures the throughput of the last finished period. A zero period only
/// counts the total.
/// </summary>
public class SpeedMeter
{
    private readonly TimeSpan period;
    private readonly Stopwatch watch = Stopwatch.StartNew();
    private readonly object sync = new();
    private long total;
    private long periodBytes;
    private TimeSpan periodStart;
    /// <summary>
    /// This dash is shown until the first window closes, and it is always shown with a zero period.
    /// </summary>
    private string lastSpeed = "-";

    public SpeedMeter(TimeSpan period)
    {
        this.period = period;
    }

    public void Add(int bytes)
    {
        lock (sync)
        {
            total += bytes;
            if (period <= TimeSpan.Zero)
            {
                return;
            }
            periodBytes += bytes;
            // The real elapsed time is used rather than the period. For example, with a 1 s
            // period, 3 MB added by the time 1.2 s has passed gives 3 MB over 1.2 s.
            var elapsed = watch.Elapsed - periodStart;
            if (elapsed >= period)
            {
                lastSpeed = HumanReadableNumbers.Speed(periodBytes, elapsed);
                periodBytes = 0;
                periodStart = watch.Elapsed;
            }
        }
    }

    public string GetPerfReport()
    {
        lock (sync)
        {
            return $"{lastSpeed} total {BinaryNumber.FromValue(total).Beautify()}B";
        }
    }
}
