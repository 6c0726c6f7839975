/*
 * Converts between byte arrays and ushort or float arrays by copying raw memory, so the bytes must
 * already be in little-endian order and the host must be little-endian. The single-array methods
 * do the copy, and the array-of-arrays versions convert each row on its own. The endianness check
 * runs only when there is something to copy, so empty input returns an empty array on any host.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Selmetra.Fentetra.Lib.Platform.Endian;

public class LittleEndianBitConverter
{
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    private static void ValidateEndianess()
    {
        if (!BitConverter.IsLittleEndian)
        {
            throw new Exception("little-endian architecture required");
        }
    }


    public static unsafe ushort[] ToUInt16Array(byte[] bytes)
    {
        // Bytes beyond a multiple of two are dropped. Example: 0x34, 0x12 gives 0x1234, and five
        // bytes give two words.
        var arrayOut = new ushort[bytes.Length / 2];
        if (arrayOut.Length != 0)
        {
            ValidateEndianess();
            // fixed pins the destination array, so the garbage collector cannot move it while
            // Marshal.Copy writes through the pointer.
            fixed (ushort* p = &arrayOut[0])
                Marshal.Copy(bytes, 0, (IntPtr)p, arrayOut.Length * 2);
        }
        return arrayOut;
    }

    /// <summary>
    /// Converts words (ushort) to bytes using little endian arch.
    /// </summary>
    /// <returns>Data in Little Endian arch.</returns>
    public static unsafe byte[] GetBytes(ushort[] values)
    {
        var cntBytesToMove = values.Length * 2;
        var bytesOut = new byte[cntBytesToMove];
        if (cntBytesToMove > 0)
        {
            ValidateEndianess();
            fixed (ushort* p = &values[0])
                Marshal.Copy((IntPtr)p, bytesOut, 0, cntBytesToMove);
        }
        return bytesOut;
    }

    public static ushort[][] ToUInt16Array2(byte[][] bytes)
    {
        var arrays = new ushort[bytes.Length][];
        for (int i = 0; i < bytes.Length; i++)
        {
            arrays[i] = ToUInt16Array(bytes[i]);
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

    /// <summary>
    /// Bytes to Single Float Array
    /// </summary>
    /// <param name="bytes">bytes in little-endian word-order!</param>
    public static unsafe float[] ToSingleArray(byte[] bytes)
    {
        // Each float is read from four bytes in IEEE 754 layout: 00 00 80 3F gives 1.0f. Bytes
        // beyond a multiple of four are dropped.
        var arrayOut = new float[bytes.Length / 4];
        if (arrayOut.Length != 0)
        {
            ValidateEndianess();
            fixed (float* p = &arrayOut[0])
                Marshal.Copy(bytes, 0, (IntPtr)p, arrayOut.Length * 4);
        }
        return arrayOut;
    }

    /// <summary>
    /// Converts floats to bytes using little endian arch.
    /// </summary>
    /// <returns>Data in Little Endian arch.</returns>
    public static unsafe byte[] GetBytes(float[] values)
    {
        // The source array is pinned for the copy, and each float becomes four bytes with the
        // lowest byte first.
        var cntBytesToMove = values.Length * 4;
        var bytesOut = new byte[cntBytesToMove];
        if (cntBytesToMove > 0)
        {
            ValidateEndianess();
            fixed (float* p = &values[0])
                Marshal.Copy((IntPtr)p, bytesOut, 0, cntBytesToMove);
        }
        return bytesOut;
    }

    public static float[][] ToSingleArray2(byte[][] bytes)
    {
        var arrays = new float[bytes.Length][];
        for (int i = 0; i < bytes.Length; i++)
        {
            arrays[i] = ToSingleArray(bytes[i]);
        }
        return arrays;
    }

    public static byte[][] GetBytes(float[][] values)
    {
        var byteArrays = new byte[values.Length][];
        for (int i = 0; i < values.Length; i++)
        {
            byteArrays[i] = GetBytes(values[i]);
        }
        return byteArrays;
    }
}
