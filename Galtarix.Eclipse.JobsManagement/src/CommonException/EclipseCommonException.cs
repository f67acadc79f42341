using System;

namespace Galtarix.Eclipse.CommonException
{
    /// <summary>
    /// An error of the application with the code callers test: the value of the enum member it
    /// was made from (see ExceptionFactory).
    /// </summary>
    public class EclipseCommonException : Exception
    {
        public EclipseCommonException(int errorCode, string message)
            : this(errorCode, message, null)
        {
        }

        public EclipseCommonException(int errorCode, string message, Exception innerException)
            : base(message, innerException)
        {
            ErrorCode = errorCode;
        }

        public int ErrorCode { get; private set; }
    }
}
