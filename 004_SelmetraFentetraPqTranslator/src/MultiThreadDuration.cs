using System;

namespace Selmetra.Fentetra.PqTranslator;

/// <summary>
/// Traces how much did it take for multiple overlaping calls of the same method/operation
/// with different start times and durations.
/// Example usage: counting total time when arbitrary number of parallel http requests
/// perform their GETs.
/// </summary>
public class MultiThreadDuration
{
    public TimeSpan Duration { get; private set; } = TimeSpan.Zero;
    /// <summary>
    /// End of the current continuous section, initialised by the first call
    /// </summary>
    DateTime end = DateTime.MinValue;

    /// <summary>
    /// Call this for each beg+duration pair of overlaping calls
    /// </summary>
    public void Add(DateTime beg, TimeSpan duration)
    {
        // Calls are expected in non-decreasing beg order; an earlier beg inside the covered span
        // only extends the end.
        var methodEnd = beg + duration;
        if (this.end == DateTime.MinValue)
        {
            //ini
            this.Duration = duration;
            this.end = methodEnd;
            return;
        }

        // A gap between sections is not counted; for example 0-2s then 5-6s gives 3s.
        if (beg > end)
        {
            //discontinuity, a new section
            this.end = methodEnd;
            this.Duration += duration;
            return;
        }

        if (methodEnd >= end)
        {
            //adding new time for the continued section
            this.Duration += (methodEnd - this.end);
            this.end = methodEnd;
        }

        //else beg within curr, end within curr -> no duration change
    }
}
