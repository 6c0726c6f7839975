/*
 * Detects overlapping use: EnterAsync tries the single semaphore slot without waiting and throws
 * if it is taken, and each successful enter needs a matching Leave. An already-cancelled token
 * makes WaitAsync throw OperationCanceledException.
 */
using System.Threading;
using System.Threading.Tasks;

namespace Selmetra.Fentetra.PqTranslator
{
    class ConcurrencyMonitor
    {
        readonly SemaphoreSlim semaphore = new SemaphoreSlim(1, 1);

        public async Task EnterAsync(CancellationToken cancellationToken)
        {
            if (!await semaphore.WaitAsync(0, cancellationToken))
            {
                if (!cancellationToken.IsCancellationRequested)
                {
                    throw new System.Exception("concurrent usage not supported");
                }
            }
        }

        public void Leave()
        {
            semaphore.Release();
        }
    }
}
