/*
 * Converts between bytes and 16-bit words with the high byte first, independent of the host's byte
 * order, for single arrays and for arrays of arrays.
 */
namespace Selmetra.Fentetra.Lib.Platform.Endian;

public class BigEndianBitConverter
{
    public static ushort[] ToUInt16Array(byte[] bytes, int startIndex, int count)
    {
        var arrayOut = new ushort[count];
        var i = startIndex;
        for (int c = 0; c < count; c++)
        {
            // C# evaluates operands left to right, so the first i++ reads the high byte: the bytes
            // 0x12, 0x34 give 0x1234.
            arrayOut[c] = (ushort)((bytes[i++] << 8) | bytes[i++]);
        }
        return arrayOut;
    }

    public static byte[] GetBytes(ushort[] values)
    {
        var bytesOut = new byte[values.Length * 2];
        var i = 0;
        for (int c = 0; c < values.Length; c++)
        {
            var value = values[c];
            bytesOut[i++] = (byte)(value >> 8);
            bytesOut[i++] = (byte)(value & 0xff);
        }
        return bytesOut;
    }

    public static ushort[][] ToUInt16Array2(byte[][] bytes)
    {
        var arrays = new ushort[bytes.Length][];
        for (int i = 0; i < bytes.Length; i++)
        {
            var b = bytes[i];
            // An odd trailing byte in a row is ignored.
            var numShorts = b.Length / 2;
            arrays[i] = ToUInt16Array(b, 0, numShorts);
        }
        return arrays;
    }

    public static byte[][] GetBytes(ushort[][] values)
    {
        var byteArrays = new byte[values.Length][];
        for (int i = 0; i < values.Length; i++)
        {
            byteArrays[i] = GetBytes(values[i]);
        }
        return byteArrays;
    }

}
