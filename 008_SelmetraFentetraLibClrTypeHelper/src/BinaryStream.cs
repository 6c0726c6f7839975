/*
 * Wraps a stream together with a UTF-8 BinaryWriter over it, so callers can write typed values
 * through Binary and also write raw bytes asynchronously, seek, or read length and position on the
 * same stream. Disposing the wrapper disposes both.
 */
using System;
using System.IO;
using System.Text;
using System.Threading.Tasks;

namespace Selmetra.Fentetra.Lib.ClrTypeHelper;

public class BinaryStream : IDisposable
{
    private readonly Stream stream;
    public readonly BinaryWriter Binary;

    /// <summary>
    /// The returned object owns the stream, so disposing it closes the caller's stream as well.
    /// </summary>
    public static BinaryStream CreateAndTakeOwnership(Stream stream)
    {
        var writer = new BinaryWriter(stream, Encoding.UTF8) ;
        return new BinaryStream(stream, writer);
    }

    public async Task WriteAsync(byte[] buf)
    {
        await WriteAsync(buf, 0, buf.Length);
    }

    public async Task WriteAsync(byte[] buf, int offset, int count)
    {
        await stream.WriteAsync(buf, offset, count);
    }

    public void Seek(long offset, SeekOrigin origin)
    {
        stream.Seek(offset, origin);
    }

    public long Length => stream.Length;

    public long Position => stream.Position;

    private BinaryStream(Stream stream, BinaryWriter binary)
    {
        this.stream = stream;
        this.Binary = binary;
    }

    public void Dispose()
    {
        // The writer is disposed first, then the stream it wraps.
        Binary?.Dispose();
        stream?.Dispose();
    }

}
