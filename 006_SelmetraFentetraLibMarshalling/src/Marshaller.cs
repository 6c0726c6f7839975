/*
 * Hands out typed values from an UnmanagedBlock in order. Every read first reserves its bytes
 * through Take, which checks the bounds and advances the position, and then converts the value
 * from the reserved pointer. Integer and float reads use the machine's byte order.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;

namespace Selmetra.Fentetra.Lib.Marshalling
{
    /// <summary>
    /// A forward cursor over one payload. Structs are read with Marshal.PtrToStructure, so their
    /// ByValArray fields work, and the cursor moves by Marshal.SizeOf of the type. Reading past the
    /// end of the payload throws EndOfStreamException.
    /// </summary>
    public class Marshaller
    {
        private readonly UnmanagedBlock block;
        private int position;

        public Marshaller(UnmanagedBlock block)
        {
            this.block = block;
        }

        public int Position => position;

        public int Remaining => block.Length - position;

        private IntPtr Take(int count)
        {
            // The check comes before the position moves, so a failed read leaves the position
            // unchanged. A negative count is rejected as well.
            if (count < 0 || count > Remaining)
                throw new EndOfStreamException($"cannot read {count}B at {position}, {Remaining}B remaining");
            var ptr = block.Pointer + position;
            position += count;
            return ptr;
        }

        public T Read<T>() where T : struct => Marshal.PtrToStructure<T>(Take(Marshal.SizeOf<T>()));

        public byte ReadByte() => Marshal.ReadByte(Take(1));

        public ushort ReadUInt16() => (ushort)Marshal.ReadInt16(Take(2));

        public short ReadInt16() => Marshal.ReadInt16(Take(2));

        public uint ReadUInt32() => (uint)Marshal.ReadInt32(Take(4));

        public int ReadInt32() => Marshal.ReadInt32(Take(4));

        /// <summary>
        /// The four bytes are read as an int and reinterpreted bit for bit, with no numeric
        /// conversion.
        /// </summary>
        public float ReadSingle() => BitConverter.Int32BitsToSingle(Marshal.ReadInt32(Take(4)));

        public T[] ReadArray<T>(int count) where T : struct
        {
            var size = Marshal.SizeOf<T>();
            // The whole array is checked up front in 64-bit arithmetic, so a large count cannot
            // overflow and nothing is consumed before a failure. For example, 3 elements of a
            // 12-byte struct with 30 bytes left need 36 bytes, so the call throws at once.
            if (count < 0 || (long)count * size > Remaining)
                throw new EndOfStreamException($"cannot read {count} x {size}B at {position}, {Remaining}B remaining");
            var result = new T[count];
            for (var i = 0; i < count; i++)
                result[i] = Read<T>();
            return result;
        }

        public byte[] ReadByteArray(int count)
        {
            var ptr = Take(count);
            var result = new byte[count];
            // Take(0) succeeds at any position, so a zero count returns an empty array without
            // copying.
            if (count > 0)
                Marshal.Copy(ptr, result, 0, count);
            return result;
        }
    }
}
