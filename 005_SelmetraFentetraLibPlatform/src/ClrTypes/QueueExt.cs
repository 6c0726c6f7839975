/*
 * Enqueues values one by one in enumeration order, so the first value yielded is the first of them
 * dequeued.
 */
using System.Collections.Generic;

namespace Selmetra.Fentetra.Lib.Platform.ClrTypes {
    public static class QueueExt {
        public static void EnqueueRange<T>( this Queue<T> queue, IEnumerable<T> values ) {
            foreach( var value in values ) {
                queue.Enqueue( value );
            }
        }
    }
}
