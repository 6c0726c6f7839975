/*
 * Subclasses implement WriteAsync. The synchronous Write and Flush block on the async versions,
 * and the read, seek and length members throw NotSupportedException unless a subclass overrides
 * them.
 */
using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;

namespace Selmetra.Fentetra.PqTranslator;

/// <summary>
/// Write-only stream that takes the bytes split off the input (see InputSplitter.Split).
/// </summary>
public abstract class StreamConsumer : Stream
{
    public abstract override Task WriteAsync(byte[] buffer, int offset, int count, CancellationToken cancellationToken);

    /// <summary>
    /// This waits on WriteAsync without cancellation. GetResult rethrows the original exception
    /// rather than an AggregateException.
    /// </summary>
    public override void Write(byte[] buffer, int offset, int count) =>
        WriteAsync(buffer, offset, count, CancellationToken.None).GetAwaiter().GetResult();

    public override void Flush() => FlushAsync(CancellationToken.None).GetAwaiter().GetResult();

    public override bool CanRead => false;
    public override bool CanSeek => false;
    public override bool CanWrite => true;
    /// <summary>
    /// Length and Position throw here; a subclass that counts its bytes can override them.
    /// </summary>
    public override long Length => throw new NotSupportedException();

    public override long Position
    {
        get => throw new NotSupportedException();
        set => throw new NotSupportedException();
    }

    public override int Read(byte[] buffer, int offset, int count) => throw new NotSupportedException();
    public override long Seek(long offset, SeekOrigin origin) => throw new NotSupportedException();
    public override void SetLength(long value) => throw new NotSupportedException();
}
