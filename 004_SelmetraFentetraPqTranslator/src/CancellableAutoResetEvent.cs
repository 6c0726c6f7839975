/*
 * Wraps an AutoResetEvent so that a wait can end by signal, timeout or cancellation; a successful
 * wait consumes the signal for the next waiter.
 */
using System;
using System.Threading;

namespace Selmetra.Fentetra.PqTranslator
{
    class CancellableAutoResetEvent : IDisposable
    {
        public readonly AutoResetEvent Event;

        public CancellableAutoResetEvent(bool initialState)
        {
            Event = new AutoResetEvent(initialState);
        }

        public bool Wait(CancellationToken token, TimeSpan timeout)
        {
            // The token handle sits at index 0, so when both handles are signalled WaitAny reports
            // the lower index and the wait throws as cancelled.
            switch (WaitHandle.WaitAny(new WaitHandle[]{token.WaitHandle, Event}, timeout))
            {
                case 0:
                    throw new OperationCanceledException();
                case 1:
                    return true;
                case WaitHandle.WaitTimeout:
                default:
                    return false;
            }
        }

        /// <summary>
        /// Polls without blocking and consumes the signal if it was set.
        /// </summary>
        public bool Wait0() => Event.WaitOne(0);
        public bool Set() => Event.Set();
        public bool Reset() => Event.Reset();
        public void Dispose() => Event?.Dispose();
    }
}
