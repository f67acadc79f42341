using System;
using System.Collections.Generic;

namespace CreateInstaller.Common.Extensions
{
    internal static class TimeSpanExtensions
    {
        /// <summary>
        /// Days, hours, minutes and seconds that are not zero, for example "2 days, 1 hour, 5
        /// seconds"; a span under one second gives "0 seconds".
        /// </summary>
        internal static string ToReadableString(this TimeSpan span)
        {
            var parts = new List<string>();
            if (0 != span.Days) parts.Add(Count(span.Days, "day"));
            if (0 != span.Hours) parts.Add(Count(span.Hours, "hour"));
            if (0 != span.Minutes) parts.Add(Count(span.Minutes, "minute"));
            if (0 != span.Seconds) parts.Add(Count(span.Seconds, "second"));
            return 0 == parts.Count ? "0 seconds" : string.Join(", ", parts);
        }

        private static string Count(int value, string unit)
        {
            return value + " " + unit + (1 == Math.Abs(value) ? "" : "s");
        }
    }
}
