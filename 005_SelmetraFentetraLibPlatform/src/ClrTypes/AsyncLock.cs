/*
 * Provides an async lock with a single holder: Lock awaits the one semaphore slot and returns a
 * handle whose Dispose releases it, so the lock is held for the scope of a using block.
 */
namespace Selmetra.Fentetra.Lib.Platform.ClrTypes;

public class AsyncLock : IDisposable
{
    private readonly SemaphoreSlim semaphore = new SemaphoreSlim(1, 1);

    public async Task<IDisposable> Lock(CancellationToken ct)
    {
        await semaphore.WaitAsync(ct);
        return new UnlockOnDispose(semaphore);
    }

    public void Dispose()
    {
        semaphore.Dispose();
    }

    private class UnlockOnDispose : IDisposable
    {
        private SemaphoreSlim semaphore;

        public UnlockOnDispose(SemaphoreSlim semaphore) => this.semaphore = semaphore;

        public void Dispose() => semaphore.Release();
    }
}
