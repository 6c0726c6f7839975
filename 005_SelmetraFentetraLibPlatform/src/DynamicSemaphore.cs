/*
 * Counts free slots against a limit that can change at runtime. Waiters sleep on an auto-reset
 * event and recheck the count under a lock; a waiter that takes a slot while more remain sets the
 * event again to wake the next one.
 */
using Microsoft.VisualStudio.Threading;

namespace Selmetra.Fentetra.Lib.Platform;

public class DynamicSemaphore
{
    private int count;
    private int maxCount;
    private readonly AsyncAutoResetEvent tryWait = new();

    public DynamicSemaphore(int initialCount, int maxCount)
    {
        count = initialCount;
        this.maxCount = maxCount;
        tryWait.Set();
    }

    public int MaxCount => maxCount;

    public async Task WaitAsync(CancellationToken ct)
    {
        while (true)
        {
            await tryWait.WaitAsync(ct);
            lock (this)
            {
                if (count <= 0) continue;
                if (--count > 0) tryWait.Set();
                break;
            }
        }
    }

    public void Release()
    {
        lock (this)
        {
            if (count < maxCount) count++;
            tryWait.Set();
        }
    }

    /// <summary>
    /// Shifts the free count by the change in the limit. Shrinking from 4 to 2 with 1 free leaves
    /// -1, so two Release calls are needed before a waiter can proceed.
    /// </summary>
    public void UpdateMaxCount(int newMaxCount)
    {
        lock (this)
        {
            var delta = newMaxCount - maxCount;
            maxCount = newMaxCount;
            count += delta;
            tryWait.Set();
        }
    }
}
