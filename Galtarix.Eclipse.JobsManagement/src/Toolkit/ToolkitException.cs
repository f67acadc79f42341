using System;

namespace Galtarix.Eclipse.Toolkit
{
    /// <summary>
    /// An error of the toolkit (scanning, image processing, settings); InnerException tells the
    /// cause, for example a DeserializationVersionMismatchException.
    /// </summary>
    public class ToolkitException : Exception
    {
        public ToolkitException()
        {
        }

        public ToolkitException(string message)
            : base(message)
        {
        }

        public ToolkitException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
