/*
 * Extension and static helpers for DateTime: truncating to a time unit, formatting as ISO-like
 * text, round-trip ISO 8601 serialization with nullable variants, and picking the earlier or later
 * of several values. FromOptionalIso8601String delegates to FromIso8601String, so both share one
 * parse format and Kind handling.
 */
using System;
using System.Globalization;

namespace Selmetra.Fentetra.Lib.Platform.ClrTypes {
public static class DateTimeExt {
    /// <summary>
    /// Keeps hour and minute only; seconds and fractions are dropped, so 13:45:59 becomes 13:45.
    /// </summary>
    public static TimeOnly ToTimeOnly( this DateTime dt )
        => new( dt.Hour, dt.Minute );

    /// <summary>
    /// Each Trim method rebuilds the value from its parts and passes Kind through, so a UTC value
    /// stays UTC after truncation.
    /// </summary>
    public static DateTime TrimToHours( this DateTime date ) => new( date.Year, date.Month, date.Day, date.Hour, 0, 0, date.Kind );

    public static DateTime TrimToMinutes( this DateTime date ) => new( date.Year, date.Month, date.Day, date.Hour, date.Minute, 0, date.Kind );

    public static DateTime TrimToSeconds( this DateTime date ) => new( date.Year, date.Month, date.Day, date.Hour, date.Minute, date.Second, 0, date.Kind );

    public static string ToQuasiIsoDateString( this DateTime date ) => date.ToString( "yyyy-MM-dd" );

    /// <summary>
    /// The format is built up step by step; with both flags it is "yyyy-MM-ddTHH:mm:ss.fffK", where
    /// K writes "Z" for UTC, an offset for Local and nothing for Unspecified.
    /// </summary>
    public static string ToQuasiIsoString( this DateTime date, bool milliseconds, bool zone ) {
        var format = "yyyy-MM-ddTHH:mm:ss";
        if ( milliseconds ) format += ".fff";
        if ( zone ) format += "K";
        return date.ToString( format );
    }

    // 1. Serialization
    public static string ToIso8601String( this DateTime date )
        => date.ToString( "o", CultureInfo.InvariantCulture );

    public static string? ToOptionalIso8601String( this DateTime? date )
        => date?.ToString( "o", CultureInfo.InvariantCulture );

    // 2. Deserialization
    public static DateTime FromIso8601String( string str )
        => DateTime.ParseExact( str, "o", CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind );

    /// <summary>
    /// null maps to null. Any other string is parsed exactly as "o" with RoundtripKind, so Kind is
    /// restored, and a string in another form throws FormatException.
    /// </summary>
    public static DateTime? FromOptionalIso8601String( string? str )
        => str is not null
            ? FromIso8601String( str )
            : null;

    /// <summary>
    /// On a tie b is returned, because a &lt; b is false.
    /// </summary>
    public static DateTime Min( this DateTime a, DateTime b ) => a < b ? a : b;

    /// <summary>
    /// With no extra arguments the loop does not run and a itself is returned.
    /// </summary>
    public static DateTime Max( this DateTime a, params DateTime[] bs ) {
        var max = a;
        foreach ( var b in bs ) {
            if ( b > max ) max = b;
        }
        return max;
    }

    /// <summary>
    /// Nulls are skipped, so the result is null only when every entry is null or the array is
    /// empty.
    /// </summary>
    public static DateTime? Max( params DateTime?[] bs ) {
        DateTime? max = null;
        foreach ( var b in bs ) {
            if ( b is not { } dateTime )
                continue;
            if ( max is not { } maxv )
                max = dateTime;
            else if ( dateTime > maxv )
                max = dateTime;
        }
        return max;
    }
}
}
