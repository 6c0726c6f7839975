/*
 * Uses a temporary file as a first-in-first-out buffer. Writes always append at the end, and reads
 * continue from their own saved offset. One semaphore serialises both, because they share the
 * stream's single Position. The file is deleted when the stream is closed.
 */
using System.IO;
using System.Threading;
using System.Threading.Tasks;

namespace Selmetra.Fentetra.PqTranslator
{
    class ConcurrentFile
    {
        long readPosition;
        readonly Stream file;
        readonly SemaphoreSlim fileSemaphore = new SemaphoreSlim(1, 1);

        public ConcurrentFile(string filePath)
        {
            // 65535 is the stream buffer size. File.Create replaces any existing file at the path.
            file = File.Create(filePath, 65535, FileOptions.DeleteOnClose | FileOptions.Asynchronous);
        }

        public async Task WriteAsync(byte[] buffer, int offset, int count, CancellationToken cancellationToken)
        {
            await fileSemaphore.WaitAsync(cancellationToken);
            file.Seek(0, SeekOrigin.End);
            await file.WriteAsync(buffer, offset, count, cancellationToken);
            fileSemaphore.Release();
        }

        /// <summary>
        /// Read doesn't need to be sync except Write, we use 1 semaphore for both operations
        /// as read is anyway called after write finished
        /// </summary>
        public async Task<int> ReadAsync(byte[] buffer, int offset, int count, CancellationToken cancellationToken)
        {
            await fileSemaphore.WaitAsync(cancellationToken);
            // Seek back to the saved read offset, because a write in between moved Position to the
            // end.
            file.Position = readPosition;
            int read = await file.ReadAsync(buffer, offset, count, cancellationToken);
            // A return of 0 means the reader has caught up with everything written so far.
            readPosition += read;
            fileSemaphore.Release();
            return read;
        }

        public void Dispose()
        {
            file?.Dispose();
        }
    }
}
