using System;

namespace CreateInstaller.Common
{
    /// <summary>
    /// Used to display a date/time and age together, and sort correctly.
    /// </summary>
    internal class DateWithAge : IComparable
    {
        /// <summary>
        /// The date/time.
        /// </summary>
        public readonly DateTime Date;

        /// <summary>
        /// Converts a date/time to a DateWithAge.
        /// </summary>
        /// <param name="date">The date/time.</param>
        internal DateWithAge(DateTime? date)
        {
            // A null date falls back to the time of construction, so its age starts at zero.
            Date = date ?? DateTime.Now;
        }

        /// <summary>
        /// Converts the value to a string.
        /// </summary>
        /// <returns>A string representation of the value.</returns>
        public override string ToString()
        {
            // The age is recomputed against the current time on every call, so the same value's
            // text changes as time passes.
            return Date + " (" + new ReadableTimeSpan(DateTime.Now - Date) + ")";
        }

        /// <summary>
        /// Compares this instance to a specified object and returns an 
        /// indication of their relative values.
        /// </summary>
        /// <param name="obj">An object to compare, or null.</param>
        /// <returns>
        /// A signed number indicating the relative values of this instance 
        /// and <paramref name="obj"/>.
        /// </returns>
        public int CompareTo(object obj)
        {
            var d = obj as DateWithAge;
            // A null or non-DateWithAge argument compares as equal rather than throwing.
            if (d == null) return 0;
            // Sorting uses the date alone, never the displayed text, so order stays chronological
            // whatever the age reads.
            return Date.CompareTo(d.Date);
        }
    }
}
