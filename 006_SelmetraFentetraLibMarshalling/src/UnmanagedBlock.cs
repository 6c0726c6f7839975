using System;
using System.Runtime.InteropServices;

namespace Selmetra.Fentetra.Lib.Marshalling
{
    /// <summary>
    /// A view of bytes held in unmanaged memory owned by a marshaller; it stays valid only until the
    /// owner's next read. The default value is the empty block.
    /// </summary>
    public readonly struct UnmanagedBlock
    {
        public readonly IntPtr Pointer;
        public readonly int Length;

        public UnmanagedBlock(IntPtr pointer, int length)
        {
            Pointer = pointer;
            Length = length;
        }

        public unsafe ReadOnlySpan<byte> Span =>
            Length == 0 ? ReadOnlySpan<byte>.Empty : new ReadOnlySpan<byte>((void*)Pointer, Length);

        /// <summary>
        /// Copies the bytes out, so they outlive the owner's next read.
        /// </summary>
        public byte[] Export() => Span.ToArray();
    }
}
