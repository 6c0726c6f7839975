/*
 * Pairs a byte count with an unmanaged pointer and copies that many bytes into managed arrays; a
 * zero length skips the copy, so the empty result's null pointer is never read.
 */
using System;
using System.Runtime.InteropServices;

namespace Selmetra.Fentetra.Lib.Marshalling
{
    public struct ReadResult
    {
        public readonly int Length;
        public readonly IntPtr RawData;

        public ReadResult(int length, IntPtr rawData)
        {
            Length = length;
            RawData = rawData;
        }

        public static ReadResult Empty()
        {
            return new ReadResult(0, IntPtr.Zero);
        }

        public Byte[] Export()
        {
            var bytes = new byte[Length];
            if (Length == 0)
                return bytes;

            Marshal.Copy(RawData, bytes, 0, Length);

            return bytes;
        }

        /// <summary>
        /// Fills the caller's array from index 0 and returns the count copied, so the array needs
        /// at least Length elements.
        /// </summary>
        public int Export(byte[] bytes)
        {
            if (Length == 0)
                return 0;

            Marshal.Copy(RawData, bytes, 0, Length);

            return Length;
        }
    }
}
