using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;

namespace Selmetra.Fentetra.Lib.Marshalling
{
    /// <summary>
    /// Reads blocks from a stream that need not be seekable (a pipe is fine): every read takes
    /// exactly the bytes asked for, Seek reads and discards, and Position counts the bytes taken.
    /// A returned block lives in one reused buffer of bufferSize bytes, so it is valid only until
    /// the next read, and no block can be larger than the buffer. A read that finds the stream
    /// already at its end throws StreamMarshallerNoDataException; one that ends part way throws
    /// EndOfStreamException.
    /// </summary>
    public class StreamMarshaller : IDisposable
    {
        private readonly Stream stream;
        private readonly byte[] buffer;
        private readonly IntPtr bufferPtr;

        public StreamMarshaller(Stream stream, int bufferSize)
        {
            this.stream = stream;
            // Pinned, so the address handed out in blocks stays fixed.
            buffer = GC.AllocateArray<byte>(bufferSize, pinned: true);
            bufferPtr = Marshal.UnsafeAddrOfPinnedArrayElement(buffer, 0);
        }

        public long Position { get; private set; }

        private void CheckCount(int count)
        {
            if (count < 0 || count > buffer.Length)
                throw new InvalidDataException($"block of {count}B does not fit the {buffer.Length}B buffer");
        }

        private UnmanagedBlock Done(int got, int count)
        {
            Position += got;
            if (got == 0 && count > 0)
                throw new StreamMarshallerNoDataException();
            if (got < count)
                throw new EndOfStreamException($"stream ended after {got}B of {count}B");
            return new UnmanagedBlock(bufferPtr, count);
        }

        public UnmanagedBlock Read(int count)
        {
            CheckCount(count);
            var got = 0;
            while (got < count)
            {
                var n = stream.Read(buffer, got, count - got);
                if (n <= 0)
                    break;
                got += n;
            }
            return Done(got, count);
        }

        public async Task<UnmanagedBlock> ReadAsync(int count, CancellationToken cancellationToken)
        {
            CheckCount(count);
            var got = 0;
            while (got < count)
            {
                var n = await stream.ReadAsync(buffer.AsMemory(got, count - got), cancellationToken);
                if (n <= 0)
                    break;
                got += n;
            }
            return Done(got, count);
        }

        /// <summary>
        /// Reads count bytes and fills the existing object by its layout. When count is below the
        /// object's marshalled size the rest reads as zeros; bytes beyond its size are skipped.
        /// </summary>
        public UnmanagedBlock Read<T>(T obj, int count) where T : class
        {
            var block = Read(count);
            Fill(obj, block);
            return block;
        }

        public async Task<UnmanagedBlock> ReadAsync<T>(T obj, CancellationToken cancellationToken, int count)
            where T : class
        {
            var block = await ReadAsync(count, cancellationToken);
            Fill(obj, block);
            return block;
        }

        private void Fill(object obj, UnmanagedBlock block)
        {
            var size = Marshal.SizeOf(obj);
            CheckCount(size);
            if (size > block.Length)
                Array.Clear(buffer, block.Length, size - block.Length);
            Marshal.PtrToStructure(bufferPtr, obj);
        }

        /// <summary>
        /// Reads count bytes and lets the object parse them; the object sees only this payload.
        /// </summary>
        public UnmanagedBlock Read(ICustomSet set, int count)
        {
            var block = Read(count);
            Set(set, block);
            return block;
        }

        public async Task<UnmanagedBlock> ReadAsync(ICustomSet set, int count, CancellationToken cancellationToken)
        {
            var block = await ReadAsync(count, cancellationToken);
            Set(set, block);
            return block;
        }

        private static void Set(ICustomSet set, UnmanagedBlock block)
        {
            set.Set(new Marshaller(block));
            if (set is CustomSetDefault custom)
                custom.lastSetSize = block.Length;
        }

        public void Seek(int count)
        {
            while (count > 0)
            {
                var step = Math.Min(count, buffer.Length);
                Read(step);
                count -= step;
            }
        }

        public async Task SeekAsync(int count, CancellationToken cancellationToken)
        {
            while (count > 0)
            {
                var step = Math.Min(count, buffer.Length);
                await ReadAsync(step, cancellationToken);
                count -= step;
            }
        }

        /// <summary>
        /// The stream belongs to the caller and stays open.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
