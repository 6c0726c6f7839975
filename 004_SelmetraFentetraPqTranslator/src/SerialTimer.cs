using System;
using System.Threading;

namespace Selmetra.Fentetra.PqTranslator;

/// <summary>
/// Periodic timer whose callbacks never overlap: the next period starts only after the callback
/// returned. After Stop returns no callback runs any more.
/// </summary>
public class SerialTimer : IDisposable
{
    private readonly TimeSpan period;
    private readonly object state;
    private readonly Action<object> callback;
    private readonly Timer timer;
    private readonly object sync = new();
    private bool running;

    public SerialTimer(TimeSpan period, object state, Action<object> callback)
    {
        this.period = period;
        this.state = state;
        this.callback = callback;
        timer = new Timer(OnTick, null, Timeout.Infinite, Timeout.Infinite);
    }

    public void Start()
    {
        lock (sync)
        {
            running = true;
            timer.Change(period, Timeout.InfiniteTimeSpan);
        }
    }

    /// <summary>
    /// Waits for a callback in progress, since the callback runs under the same lock.
    /// </summary>
    public void Stop()
    {
        lock (sync)
        {
            running = false;
            timer.Change(Timeout.Infinite, Timeout.Infinite);
        }
    }

    private void OnTick(object _)
    {
        lock (sync)
        {
            if (!running)
            {
                return;
            }
            try
            {
                callback(state);
            }
            finally
            {
                if (running)
                {
                    timer.Change(period, Timeout.InfiniteTimeSpan);
                }
            }
        }
    }

    public void Dispose()
    {
        Stop();
        timer.Dispose();
    }
}
