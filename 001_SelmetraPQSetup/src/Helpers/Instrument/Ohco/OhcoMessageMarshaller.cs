using System;
using System.Runtime.InteropServices;

namespace Selmetra.PQSetup.Helpers.Instrument.Ohco
{
    /// <summary>
    /// Turns Ohco messages and headers (sequential, packed layouts) into bytes and back.
    /// </summary>
    internal static class OhcoMessageMarshaller
    {
        internal static byte[] GetBytes(object message)
        {
            int size = Marshal.SizeOf(message);
            byte[] bytes = new byte[size];
            IntPtr buffer = Marshal.AllocHGlobal(size);
            try
            {
                Marshal.StructureToPtr(message, buffer, false);
                Marshal.Copy(buffer, bytes, 0, size);
            }
            finally
            {
                Marshal.FreeHGlobal(buffer);
            }
            return bytes;
        }

        /// <summary>
        /// Reads a T from the start of the bytes; fewer bytes than T needs throw ArgumentException.
        /// </summary>
        internal static T GetObject<T>(byte[] bytes)
        {
            int size = Marshal.SizeOf<T>();
            if (bytes == null || bytes.Length < size)
                throw new ArgumentException($"{typeof(T).Name} needs {size} bytes.", nameof(bytes));

            GCHandle handle = GCHandle.Alloc(bytes, GCHandleType.Pinned);
            try
            {
                return Marshal.PtrToStructure<T>(handle.AddrOfPinnedObject());
            }
            finally
            {
                handle.Free();
            }
        }
    }
}
