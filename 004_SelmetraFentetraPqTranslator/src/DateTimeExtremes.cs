using System;

namespace Selmetra.Fentetra.PqTranslator;

/// <summary>
/// Earliest and latest of the added times; both stay null until the first Add.
/// </summary>
public class DateTimeExtremes
{
    public DateTime? Min { get; private set; }
    public DateTime? Max { get; private set; }

    public void Add(DateTime time)
    {
        if (Min == null || time < Min)
        {
            Min = time;
        }
        if (Max == null || time > Max)
        {
            Max = time;
        }
    }
}
