/*
 * Stream read and write helpers that honour the stream's own ReadTimeout and WriteTimeout, plus
 * whole-buffer write shortcuts. A timeout is applied by racing the I/O task against Task.Delay,
 * with the timeout in milliseconds. Streams where CanTimeout is false or the timeout is not
 * positive fall back to plain calls.
 */
using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;

namespace Selmetra.Fentetra.Lib.Platform.ClrTypes {
    public static class StreamExt {
        /// <summary>
        /// Not threadsafe: passed cancellation token can never be disposed. Use a single instance or cacheis.
        /// </summary>
        public static async Task<int> ReadWithTimeoutAsync( this Stream stream, byte[] buffer, int offset, int count, CancellationToken cancellationToken ) {
            if( !stream.CanTimeout || stream.ReadTimeout <= 0 ) {
                // Stream has no read timeout, so just read normally
                return await stream.ReadAsync( buffer, offset, count, cancellationToken );
            }

            // The read gets no token, so cancellation is seen only through the delay task below.
            var readTask = stream.ReadAsync( buffer, offset, count, CancellationToken.None );

            try {
                var timeoutTask = Task.Delay( stream.ReadTimeout, cancellationToken );

                // A cancelled token also completes the delay, so this branch covers both timeout
                // and cancellation. Closing the stream ends the pending read. WhenAny on the read
                // alone waits for it without rethrowing its error, and cancellation is then
                // reported ahead of the timeout.
                if( timeoutTask == await Task.WhenAny( readTask, timeoutTask ) ) {
                    stream.Close();
                    await Task.WhenAny( readTask ).ConfigureAwait( false );
                    cancellationToken.ThrowIfCancellationRequested();
                    throw new TimeoutException();
                }

                return await readTask;
            }
            finally {
                readTask?.Dispose();
            }
        }

        /// <summary>
        /// Writes the whole buffer straight through WriteAsync; this overload applies no timeout.
        /// </summary>
        public static Task WriteWithTimeoutAsync( this Stream stream, byte[] buffer, CancellationToken cancellationToken )
            => stream.WriteAsync( buffer, 0, buffer.Length, cancellationToken );

        public static async Task WriteWithTimeoutAsync( this Stream stream, byte[] buffer, int offset, int count, CancellationToken cancellationToken ) {
            // An empty buffer returns at once. A null buffer is not caught here, because null == 0
            // is false.
            if( buffer?.Length == 0 )
                return;

            var task = stream.WriteAsync( buffer, offset, count, cancellationToken );
            if( stream.CanTimeout && stream.WriteTimeout > 0 ) {
                await Task.WhenAny( task, Task.Delay( stream.WriteTimeout, cancellationToken ) );
            }
            else {
                await Task.WhenAny( task );
            }

            // If the delay won (timeout or cancelled token), the write is still running and
            // TimeoutException is thrown; otherwise awaiting the finished task surfaces any
            // exception it raised.
            if( !task.IsCompleted ) {
                throw new TimeoutException();
            }

            await task;
        }


        public static Task WriteAsync( this Stream stream, byte[] buffer, CancellationToken cancellationToken )
            => stream.WriteAsync( buffer, 0, buffer.Length, cancellationToken );

        public static void Write( this Stream stream, byte[] buffer ) {
            stream.Write( buffer, 0, buffer.Length );
        }
    }
}
