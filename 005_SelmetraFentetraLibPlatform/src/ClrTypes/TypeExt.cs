/*
 * Converts a boxed value between types. Assignable types go through Convert.ChangeType, and the
 * int/uint and short/ushort pairs are reinterpreted by casting.
 */
using System;

namespace Selmetra.Fentetra.Lib.Platform.ClrTypes {
    public static class TypeExt {
        // convert int<->uint and short<->ushort
        public static object ChangeType( this Type srcType, object value, Type dstType ) {
            // general
            if( dstType.IsAssignableFrom( srcType ) ) {
                return Convert.ChangeType( value, dstType );
            }
            else
            // int <-> uint
            if( srcType == typeof( int ) && dstType == typeof( uint ) ) {
                // Unboxing needs value to be exactly an int, so srcType must match its runtime
                // type. In an unchecked context -1 becomes 4294967295.
                return (uint)(int)value;
            }
            else if( srcType == typeof( uint ) && dstType == typeof( int ) ) {
                return (int)(uint)value;
            }
            else
            // short <-> ushort
            if( srcType == typeof( short ) && dstType == typeof( ushort ) ) {
                return (ushort)(short)value;
            }
            else if( srcType == typeof( ushort ) && dstType == typeof( short ) ) {
                return (short)(ushort)value;
            }
            else {
                // Widening such as int to long also ends here, because IsAssignableFrom is false
                // for those pairs.
                throw new NotSupportedException( $"don't know how to convert {srcType} to {dstType}" );
            }
        }
    }
}
