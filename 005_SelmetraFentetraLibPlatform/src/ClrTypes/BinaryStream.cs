/*
 * Pairs a stream with a UTF-8 BinaryWriter over that same stream, and exposes async raw writes,
 * seeking, length and position alongside the writer. Dispose closes the writer first and then the
 * stream, so the returned object owns the stream it was given.
 */
using System.Text;

namespace Selmetra.Fentetra.Lib.Platform.ClrTypes;

public class BinaryStream : IDisposable
{
    private readonly Stream stream;
    public readonly BinaryWriter Binary;

    public static BinaryStream CreateAndTakeOwnership(Stream stream) =>
        new(stream, new BinaryWriter(stream, Encoding.UTF8));

    public async Task WriteAsync(byte[] buf) => await WriteAsync(buf, 0, buf.Length);

    public async Task WriteAsync(byte[] buf, int offset, int count) => await stream.WriteAsync(buf, offset, count);

    public void Seek(long offset, SeekOrigin origin) => stream.Seek(offset, origin);

    public long Length => stream.Length;

    public long Position => stream.Position;

    private BinaryStream(Stream stream, BinaryWriter binary)
    {
        this.stream = stream;
        Binary = binary;
    }

    public void Dispose()
    {
        Binary?.Dispose();
        stream?.Dispose();
    }
}
