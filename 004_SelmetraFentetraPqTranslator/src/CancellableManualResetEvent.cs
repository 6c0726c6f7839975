/*
 * Pairs a ManualResetEvent with a token captured at construction. Wait blocks with no timeout and
 * returns false on cancellation instead of throwing. A set event stays set, so later waits return
 * true at once until Reset.
 */
using System;
using System.Threading;

namespace Selmetra.Fentetra.PqTranslator
{
    class CancellableManualResetEvent : IDisposable
    {
        public readonly ManualResetEvent Event;
        readonly WaitHandle[] waits;

        public CancellableManualResetEvent(bool initialState, CancellationToken token)
        {
            Event = new ManualResetEvent(initialState);
            waits = new WaitHandle[] {token.WaitHandle, Event};
        }

        public bool Wait()
        {
            while (true)
            {
                // No timeout is passed, so WaitAny yields 0 or 1. The token at index 0 wins when
                // both are signalled.
                switch (WaitHandle.WaitAny(waits))
                {
                    case 0:
                        return false;
                    case 1:
                        return true;
                }
            }
        }

        public bool Wait0() => Event.WaitOne(0);
        public bool Set() => Event.Set();
        public bool Reset() => Event.Reset();
        public void Dispose() => Event?.Dispose();
    }
}
