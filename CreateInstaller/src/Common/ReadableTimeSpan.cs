/*
 * Wraps a TimeSpan so that it prints through the ToReadableString extension while still sorting by
 * duration when compared as an object.
 */
using CreateInstaller.Common.Extensions;
using System;

namespace CreateInstaller.Common
{
    class ReadableTimeSpan : IComparable
    {
        public readonly TimeSpan Span;

        public ReadableTimeSpan(TimeSpan span)
        {
            this.Span = span;
        }

        public override string ToString()
        {
            return Span.ToReadableString();
        }

        public int CompareTo(object obj)
        {
            if (obj is ReadableTimeSpan)
                return Span.CompareTo(((ReadableTimeSpan)obj).Span);
            // Comparing with anything else, including null, throws ArgumentException.
            throw new ArgumentException();
        }
    }
}
