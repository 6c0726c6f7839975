/*
 * Converts a single boxed value: assignable types go through Convert.ChangeType, and int/uint and
 * short/ushort are reinterpreted with unchecked-width casts. Every other pair throws
 * NotSupportedException.
 */
using System;

namespace Selmetra.Fentetra.Lib.ClrTypeHelper
{
    public static class TypeExt
    {
        /// <summary>
        /// srcType is taken from the caller rather than read from value, so value must be boxed
        /// exactly as srcType; otherwise the unboxing casts throw InvalidCastException. For
        /// example, int -1 becomes uint 4294967295.
        /// </summary>
        public static object ChangeType(this Type srcType, object value, Type dstType)
        {
            if (dstType.IsAssignableFrom(srcType))
            {
                return Convert.ChangeType(value, dstType);
            }

            if (srcType == typeof(int) && dstType == typeof(uint))
            {
                return (uint)(int)value;
            }

            if (srcType == typeof(uint) && dstType == typeof(int))
            {
                return (int)(uint)value;
            }


            if (srcType == typeof(short) && dstType == typeof(ushort))
            {
                return (ushort)(short)value;
            }

            if (srcType == typeof(ushort) && dstType == typeof(short))
            {
                return (short)(ushort)value;
            }

            throw new NotSupportedException($"don't know how to convert {srcType} to {dstType}");
        }
    }
}
