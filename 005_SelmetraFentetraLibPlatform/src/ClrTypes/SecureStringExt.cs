/*
 * Converts a SecureString to an ordinary string by copying it into an unmanaged Unicode buffer and
 * reading that buffer. The buffer is zeroed and freed in finally, even when reading throws.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;

namespace Selmetra.Fentetra.Lib.Platform.ClrTypes {
    public static class SecureStringExt {

        public static string ToPlainString( this SecureString secureString ) {
            var intPtr = IntPtr.Zero;
            try {
                intPtr = Marshal.SecureStringToGlobalAllocUnicode( secureString );
                return Marshal.PtrToStringUni( intPtr );
            }
            finally {
                Marshal.ZeroFreeGlobalAllocUnicode( intPtr );
            }
        }
    }
}
