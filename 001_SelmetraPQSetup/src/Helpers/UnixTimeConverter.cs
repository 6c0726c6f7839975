using System;

namespace Selmetra.PQSetup.Helpers
{
    /// <summary>
    /// Converts the device times (milliseconds since the Unix epoch, UTC) to and from local time.
    /// </summary>
    internal static class UnixTimeConverter
    {
        /// <summary>
        /// Milliseconds since 1970-01-01 UTC to local time.
        /// </summary>
        internal static DateTime ToWindowsLocalTime(this long unixTimeMsec)
        {
            return DateTimeOffset.FromUnixTimeMilliseconds(unixTimeMsec).LocalDateTime;
        }

        /// <summary>
        /// A time to milliseconds since 1970-01-01 UTC; an unspecified kind counts as local time.
        /// </summary>
        internal static long ToUnixTimeMsec(this DateTime dateTime)
        {
            return new DateTimeOffset(dateTime.Kind == DateTimeKind.Utc ? dateTime : DateTime.SpecifyKind(dateTime, DateTimeKind.Local)).ToUnixTimeMilliseconds();
        }
    }
}
