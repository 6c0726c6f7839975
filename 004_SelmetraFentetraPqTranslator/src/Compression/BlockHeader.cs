using System;

namespace Selmetra.Fentetra.PqTranslator.Compression;

/// <summary>
/// Head of each block of a compressed fel stream: algorithm (1 byte), original length (int32) and
/// compressed length (int32), little-endian.
/// </summary>
internal static class BlockHeader
{
    public const int Size = 9;

    public static void Write(Algorithm algorithm, int originalLength, int compressedLength, byte[] buf)
    {
        buf[0] = (byte)algorithm;
        BitConverter.TryWriteBytes(buf.AsSpan(1, 4), originalLength);
        BitConverter.TryWriteBytes(buf.AsSpan(5, 4), compressedLength);
    }

    public static (Algorithm algorithm, int originalLength, int compressedLength) Read(byte[] buf, int offset)
    {
        var algorithm = (Algorithm)buf[offset];
        if (algorithm != Algorithm.None && algorithm != Algorithm.GZipStream && algorithm != Algorithm.Lzma)
        {
            throw new InvalidOperationException($"unknown block algorithm {buf[offset]}");
        }
        return (algorithm, BitConverter.ToInt32(buf, offset + 1), BitConverter.ToInt32(buf, offset + 5));
    }
}
