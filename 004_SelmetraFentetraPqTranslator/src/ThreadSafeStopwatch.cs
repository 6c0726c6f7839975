using System;
using System.Diagnostics;

namespace Selmetra.Fentetra.PqTranslator;

/// <summary>
/// Stopwatch that one thread starts and resets while another reads Elapsed.
/// </summary>
public class ThreadSafeStopwatch
{
    private readonly Stopwatch stopwatch = new();
    private readonly object sync = new();

    public void Start()
    {
        lock (sync)
        {
            stopwatch.Start();
        }
    }

    /// <summary>
    /// Stops the watch and sets Elapsed back to zero.
    /// </summary>
    public void Reset()
    {
        lock (sync)
        {
            stopwatch.Reset();
        }
    }

    public TimeSpan Elapsed
    {
        get
        {
            lock (sync)
            {
                return stopwatch.Elapsed;
            }
        }
    }
}
