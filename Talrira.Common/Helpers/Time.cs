/*
 * Converts between DateTime values and whole seconds since 1970-01-01 00:00. Fractions are
 * floored, so 90.9 seconds becomes 90, and DateTimeKind is ignored both ways.
 */
using System;
using System.Runtime.CompilerServices;

namespace Talrira.Common.Helpers
{
    public static class Time
    {
        private static readonly DateTime UNIX_EPOCH_START = new DateTime(1970, 1, 1, 0, 0, 0);
        public static long DateToUnixEpochTime(DateTime date) => (long)Math.Floor(date.Subtract(UNIX_EPOCH_START).TotalSeconds);
        public static DateTime UnixEpochTimeToDate(long time) => new DateTime(time * TimeSpan.TicksPerSecond + UNIX_EPOCH_START.Ticks);
    }
}
