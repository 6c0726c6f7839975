using System;
using System.IO;
using System.IO.Compression;
using SharpCompress.Compressors.LZMA;

namespace Selmetra.Fentetra.PqTranslator.Compression;

/// <summary>
/// Takes a stream written by CompressorStream in pieces of any size and writes the original data to
/// the output, block by block.
/// </summary>
public class Decompressor : IDisposable
{
    private readonly Stream output;
    private byte[] pending = new byte[65536];
    private int pendingLength;

    public Decompressor(Stream output)
    {
        this.output = output;
    }

    public void Write(byte[] buffer, int offset, int count)
    {
        if (pendingLength + count > pending.Length)
        {
            Array.Resize(ref pending, Math.Max(pending.Length * 2, pendingLength + count));
        }
        Array.Copy(buffer, offset, pending, pendingLength, count);
        int length = pendingLength + count;
        // Nothing counts as pending until the blocks are read, so when a block fails, Dispose does
        // not hide that error behind a cut-short one.
        pendingLength = 0;

        int pos = 0;
        while (length - pos >= BlockHeader.Size)
        {
            var (algorithm, originalLength, compressedLength) = BlockHeader.Read(pending, pos);
            if (length - pos - BlockHeader.Size < compressedLength)
            {
                break;
            }
            DecompressBlock(algorithm, pending, pos + BlockHeader.Size, compressedLength, originalLength);
            pos += BlockHeader.Size + compressedLength;
        }
        Array.Copy(pending, pos, pending, 0, length - pos);
        pendingLength = length - pos;
    }

    private void DecompressBlock(Algorithm algorithm, byte[] buf, int offset, int length, int originalLength)
    {
        switch (algorithm)
        {
            case Algorithm.None:
                output.Write(buf, offset, length);
                break;
            case Algorithm.GZipStream:
                using (var gzip = new GZipStream(new MemoryStream(buf, offset, length), CompressionMode.Decompress))
                {
                    CopyExactly(gzip, originalLength);
                }
                break;
            case Algorithm.Lzma:
                var properties = new byte[5];
                Array.Copy(buf, offset, properties, 0, properties.Length);
                var input = new MemoryStream(buf, offset + properties.Length, length - properties.Length);
                using (var lzma = new LzmaStream(properties, input, length - properties.Length, originalLength))
                {
                    CopyExactly(lzma, originalLength);
                }
                break;
        }
    }

    private void CopyExactly(Stream decoder, int originalLength)
    {
        var data = new byte[originalLength];
        decoder.ReadExactly(data, 0, originalLength);
        output.Write(data, 0, originalLength);
    }

    /// <summary>
    /// Flushes the output; bytes of an unfinished block mean the input was cut short.
    /// </summary>
    public void Dispose()
    {
        output.Flush();
        if (pendingLength > 0)
        {
            throw new InvalidDataException($"compressed fel stream ends inside a block ({pendingLength}B left)");
        }
    }
}
