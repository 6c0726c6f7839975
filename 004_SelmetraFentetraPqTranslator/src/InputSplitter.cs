using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Serilog;

namespace Selmetra.Fentetra.PqTranslator;

/// <summary>
/// This stream just forwards the original stream and provides optional split to pipe stream for
/// split+compress.
/// Example of usage: use this stream instead of original, inject to parquetizer. When parquetizer
/// reads, the data from original stream is copied (forwarded) to split compressor (and from there
/// to pipe via which decompressing side reads next stream).
/// Note: each stream can be split just once. Use more InputSplitters for more splits.
/// </summary>
class InputSplitter : Stream
{
    private readonly SpeedMeter readSpeed;
    private readonly Stream provider;

    public StreamConsumer Split { get; set; }

    public InputSplitter(Stream provider, TimeSpan perfmonPeriod)
    {
        this.provider = provider;
        this.readSpeed = new SpeedMeter(perfmonPeriod);
    }

    /// <summary>
    /// Bytes are forwarded to Split only after the caller's read succeeds, so the split copy
    /// follows exactly what the parquetizer consumed.
    /// </summary>
    public override async Task<int> ReadAsync(byte[] buffer, int offset, int count, CancellationToken cancellationToken)
    {
        int read = await provider.ReadAsync(buffer, offset, count, cancellationToken);
        readSpeed.Add(read);

        //copy to consumer if set
        if (Split != null && read > 0)
        {
            // Awaited inline, so a slow split consumer throttles the main read.
            await Split.WriteAsync(buffer, offset, read, cancellationToken);
        }

        return read;
    }

    public string GetPerfReport()
    {
        return readSpeed.GetPerfReport();
    }

    //forward boilerplate
    public override bool CanRead => true;
    public override bool CanSeek => false;
    public override bool CanWrite => false;

    /// <summary>
    /// Length and Position come straight from the provider and throw if it does not support them.
    /// </summary>
    public override long Length => provider.Length;
    public override long Position
    {
        get => provider.Position;
        set => throw new NotImplementedException();
    }

    public override void Flush()
    {
        throw new NotImplementedException();
    }

    public override long Seek(long offset, SeekOrigin origin)
    {
        throw new NotImplementedException();
    }

    public override void SetLength(long value)
    {
        throw new NotImplementedException();
    }

    public override int Read(byte[] buffer, int offset, int count)
    {
        throw new NotImplementedException();
    }

    public override void Write(byte[] buffer, int offset, int count)
    {
        throw new NotImplementedException();
    }

    public override Task WriteAsync(byte[] buffer, int offset, int count, CancellationToken cancellationToken)
    {
        throw new NotImplementedException();
    }
}
