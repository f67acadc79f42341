using System;

namespace Galtarix.Eclipse.Toolkit
{
    /// <summary>
    /// Settings were written by a version of the program that this one cannot read.
    /// </summary>
    public class DeserializationVersionMismatchException : Exception
    {
        public DeserializationVersionMismatchException()
        {
        }

        public DeserializationVersionMismatchException(string message)
            : base(message)
        {
        }

        public DeserializationVersionMismatchException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
