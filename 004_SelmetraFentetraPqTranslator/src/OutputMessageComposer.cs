using System;
using System.IO;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using Serilog;

namespace Selmetra.Fentetra.PqTranslator;

/// <summary>
/// Stream that packs what is written into output messages on the pipe. Each message is an
/// InputPipeMessageHeader (seq, flags, len) and a payload of len bytes (len is at most the message
/// size): the composer's prefix (MessageId, or 4 and the table id for Parquet) and then the data.
/// The seq counts every message of the pipe from 0, whichever composer wrote it. Full messages go
/// out as they fill, the rest on FlushAsync; Dispose writes nothing.
/// </summary>
public class OutputMessageComposer : StreamConsumer
{
    public static SpeedMeter ParquetSpeedMeter;
    public static SpeedMeter FelSpeedMeter;
    public static SpeedMeter TotalSpeedMeter;

    /// <summary>
    /// Next seq per pipe; keyed by the pipe's output lock, which every composer of one pipe shares.
    /// </summary>
    private static readonly ConditionalWeakTable<SemaphoreSlim, StrongBox<ushort>> sequences = new();

    private readonly ILogger log = Log.ForContext<OutputMessageComposer>();
    private readonly byte[] header;
    private readonly Stream pipe;
    private readonly SemaphoreSlim outputLock;
    private readonly OutputMessageComposerKind kind;
    private readonly CancellationToken cancellationToken;
    private readonly byte[] message;
    private int messagePos;
    private long written;
    private bool sent;

    public OutputMessageComposer(byte[] header, Stream pipe, SemaphoreSlim outputLock, int msgSize, OutputMessageComposerKind kind, CancellationToken cancellationToken)
    {
        if (msgSize <= header.Length)
        {
            throw new ArgumentOutOfRangeException(nameof(msgSize), msgSize, "message size must exceed the prefix");
        }
        this.header = header;
        this.pipe = pipe;
        this.outputLock = outputLock;
        this.kind = kind;
        this.cancellationToken = cancellationToken;
        message = new byte[InputPipeMessageHeader.Size + msgSize];
        Array.Copy(header, 0, message, InputPipeMessageHeader.Size, header.Length);
        messagePos = InputPipeMessageHeader.Size + header.Length;
    }

    public override async Task WriteAsync(byte[] buffer, int offset, int count, CancellationToken token)
    {
        while (count > 0)
        {
            int n = Math.Min(count, message.Length - messagePos);
            Array.Copy(buffer, offset, message, messagePos, n);
            messagePos += n;
            offset += n;
            count -= n;
            written += n;
            if (messagePos == message.Length)
            {
                await SendAsync(token);
            }
        }
    }

    /// <summary>
    /// A composer that has sent nothing yet sends its prefix alone on flush, so a message without
    /// payload (EOF) goes out by writing nothing and flushing.
    /// </summary>
    public override async Task FlushAsync(CancellationToken token)
    {
        if (messagePos > InputPipeMessageHeader.Size + header.Length || !sent)
        {
            await SendAsync(token);
        }
    }

    private async Task SendAsync(CancellationToken token)
    {
        int dataLength = messagePos - InputPipeMessageHeader.Size - header.Length;
        using var linked = CancellationTokenSource.CreateLinkedTokenSource(token, cancellationToken);
        await outputLock.WaitAsync(linked.Token);
        try
        {
            var seq = sequences.GetValue(outputLock, _ => new StrongBox<ushort>(0));
            InputPipeMessageHeader.Write(seq.Value, (uint)(messagePos - InputPipeMessageHeader.Size), 0, message);
            await pipe.WriteAsync(message, 0, messagePos, linked.Token);
            await pipe.FlushAsync(linked.Token);
            seq.Value++;
            sent = true;
        }
        finally
        {
            outputLock.Release();
        }
        if (log.IsEnabled(Serilog.Events.LogEventLevel.Verbose))
        {
            log.Verbose($"message {header[0]} {dataLength}B sent");
        }
        TotalSpeedMeter?.Add(dataLength);
        switch (kind)
        {
            case OutputMessageComposerKind.Parquet:
                ParquetSpeedMeter?.Add(dataLength);
                break;
            case OutputMessageComposerKind.Fel:
                FelSpeedMeter?.Add(dataLength);
                break;
        }
        messagePos = InputPipeMessageHeader.Size + header.Length;
    }

    /// <summary>
    /// Bytes written so far; writers that note offsets (Parquet.Net) read it.
    /// </summary>
    public override long Position
    {
        get => written;
        set => throw new NotSupportedException();
    }

    public override long Length => written;
}
