/*
 * Compares two SecureString values by copying each into an unmanaged BSTR, checking the length
 * prefixes and then comparing the bytes one by one. IsEqualTo passes its arguments to the static
 * isEqualTo through static fields, so all instances share them. Both BSTRs are zeroed and freed in
 * the finally block on every exit path.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;

namespace Selmetra.PQSetup.Models
{
    class CompareSecureString
    {
        private static SecureString _ssToCompare;
        private static SecureString _ssCompareWith;

        public bool IsEqualTo(SecureString ssToCompare, SecureString ssCompareWith)
        {
            _ssToCompare = ssToCompare;
            _ssCompareWith = ssCompareWith;
            return isEqualTo();
        }

        private static bool isEqualTo()
        {
            // Two nulls count as equal, while a single null counts as unequal.
            if (_ssToCompare == null && _ssCompareWith == null)
            {
                return true;
            }
            else if (_ssToCompare == null || _ssCompareWith == null)
            {
                return false;
            }

            IntPtr pUnmanagedStringToCompare = IntPtr.Zero;
            IntPtr pUnmanagedStringCompareWith = IntPtr.Zero;
            try
            {
                pUnmanagedStringToCompare = Marshal.SecureStringToBSTR(_ssToCompare);
                pUnmanagedStringCompareWith = Marshal.SecureStringToBSTR(_ssCompareWith);

                // The four bytes before a BSTR pointer hold its length in bytes, not characters,
                // so the loop covers every byte of the UTF-16 text.
                int LengthToCompare = Marshal.ReadInt32(pUnmanagedStringToCompare, -4);
                int LengthCompareWith = Marshal.ReadInt32(pUnmanagedStringCompareWith, -4);
                if (LengthToCompare == LengthCompareWith)
                {
                    for (int x = 0; x < LengthToCompare; ++x)
                    {
                        byte ToCompareByte = Marshal.ReadByte(pUnmanagedStringToCompare, x);
                        byte CompareWithByte = Marshal.ReadByte(pUnmanagedStringCompareWith, x);
                        if (ToCompareByte != CompareWithByte)
                        {
                            // short-circuit at the first inequality
                            return false;
                        }
                    }
                }
                else
                {
                    return false;
                }
                return true;
            }
            finally
            {
                // Only pointers that were actually allocated are released; ZeroFreeBSTR clears the
                // memory before freeing it.
                if (pUnmanagedStringCompareWith != IntPtr.Zero)
                    Marshal.ZeroFreeBSTR(pUnmanagedStringCompareWith);
                if (pUnmanagedStringToCompare != IntPtr.Zero)
                    Marshal.ZeroFreeBSTR(pUnmanagedStringToCompare);
            }
        }
    }
}
