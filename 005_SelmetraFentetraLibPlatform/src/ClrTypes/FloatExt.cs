/*
 * Float checks for finiteness and near-zero, and a multiply that returns NaN when either operand
 * is NaN.
 */
using System;

namespace Selmetra.Fentetra.Lib.Platform.ClrTypes {
public static class FloatExt {
    public static bool IsNumber( this float value ) => !float.IsNaN( value ) && !float.IsInfinity( value );

    public static bool IsNanOrZero( this float value ) => float.IsNaN( value ) || value.IsZero();

    /// <summary>
    /// The comparison is strict: with the default tolerance 0.00005 counts as zero but 0.0001 does
    /// not. IsNanOrZero always uses this default.
    /// </summary>
    public static bool IsZero( this float value, float diff = 0.0001f ) => Math.Abs( value ) < diff;

    public static float Mul( this float a, float b ) {
        if (float.IsNaN (a) || float.IsNaN( b )) {
            return float.NaN;
        }

        return a * b;
    }
}
}
