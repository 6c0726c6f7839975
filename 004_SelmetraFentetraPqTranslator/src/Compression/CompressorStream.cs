using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Threading;
using System.Threading.Tasks;
using SharpCompress.Compressors.LZMA;
using Serilog;

namespace Selmetra.Fentetra.PqTranslator.Compression;

/// <summary>
/// Cuts the written data into blocks, compresses each block with the algorithm and writes the
/// blocks in their order to the output. Each block describes itself (see BlockHeader), so the
/// Decompressor needs no algorithm. Up to the parallelism's thread count of blocks are compressed
/// at the same time.
/// </summary>
public class CompressorStream : StreamConsumer
{
    private readonly ILogger log = Log.ForContext<CompressorStream>();
    private readonly Algorithm algorithm;
    private readonly int blockSize;
    private readonly CancellationToken cancellationToken;
    private readonly Stream output;
    private readonly int maxThreads;
    private readonly Queue<Task<byte[]>> pending = new();
    private byte[] block;
    private int blockPos;

    public CompressorStream(Algorithm algorithm, int blockSize, CancellationToken cancellationToken, Stream output, FelCompressionParallelism parallelism)
    {
        if (algorithm == Algorithm.DiscardData)
        {
            throw new ArgumentOutOfRangeException(nameof(algorithm), algorithm, null);
        }
        this.algorithm = algorithm;
        this.blockSize = blockSize;
        this.cancellationToken = cancellationToken;
        this.output = output;
        maxThreads = parallelism.GetMaxNumberOfThreads();
        block = new byte[blockSize];
        log.Debug($"fel compression {algorithm} block {blockSize}B threads {maxThreads}");
    }

    public override async Task WriteAsync(byte[] buffer, int offset, int count, CancellationToken token)
    {
        while (count > 0)
        {
            int n = Math.Min(count, blockSize - blockPos);
            Array.Copy(buffer, offset, block, blockPos, n);
            blockPos += n;
            offset += n;
            count -= n;
            if (blockPos == blockSize)
            {
                await QueueBlockAsync(token);
            }
        }
    }

    /// <summary>
    /// Compresses the partial block, writes every pending block and flushes the output.
    /// </summary>
    public override async Task FlushAsync(CancellationToken token)
    {
        if (blockPos > 0)
        {
            await QueueBlockAsync(token);
        }
        while (pending.Count > 0)
        {
            await WriteNextAsync(token);
        }
        await output.FlushAsync(token);
    }

    private async Task QueueBlockAsync(CancellationToken token)
    {
        var data = block;
        int length = blockPos;
        block = new byte[blockSize];
        blockPos = 0;
        pending.Enqueue(Task.Run(() => Compress(algorithm, data, length), cancellationToken));
        while (pending.Count >= maxThreads)
        {
            await WriteNextAsync(token);
        }
    }

    private async Task WriteNextAsync(CancellationToken token)
    {
        var compressed = await pending.Dequeue();
        await output.WriteAsync(compressed, 0, compressed.Length, token);
    }

    /// <summary>
    /// One block: BlockHeader, then the compressed bytes.
    /// </summary>
    internal static byte[] Compress(Algorithm algorithm, byte[] data, int length)
    {
        using var result = new MemoryStream();
        result.Write(new byte[BlockHeader.Size]);
        switch (algorithm)
        {
            case Algorithm.None:
                result.Write(data, 0, length);
                break;
            case Algorithm.GZipStream:
                using (var gzip = new GZipStream(result, CompressionLevel.Optimal, true))
                {
                    gzip.Write(data, 0, length);
                }
                break;
            case Algorithm.Lzma:
                // The 5 property bytes of the encoder go first; the decoder needs them.
                var packed = new MemoryStream();
                byte[] properties;
                using (var lzma = new LzmaStream(LzmaEncoderProperties.Default, false, packed))
                {
                    properties = lzma.Properties;
                    lzma.Write(data, 0, length);
                }
                result.Write(properties);
                result.Write(packed.ToArray());
                break;
            default:
                throw new ArgumentOutOfRangeException(nameof(algorithm), algorithm, null);
        }
        var bytes = result.ToArray();
        BlockHeader.Write(algorithm, length, bytes.Length - BlockHeader.Size, bytes);
        return bytes;
    }

    /// <summary>
    /// Nothing is written here; FlushAsync writes the rest.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        pending.Clear();
        base.Dispose(disposing);
    }
}
