namespace Galtarix.Eclipse.CommonException
{
    /// <summary>
    /// An error about a job's validation script; ExceptionFactory makes one for every
    /// ValidationScriptExceptionEnum code.
    /// </summary>
    public class ValidationScriptException : EclipseCommonException
    {
        public const int CompileScriptRequired = (int)ValidationScriptExceptionEnum.CompileScriptRequired;

        public ValidationScriptException(int errorCode, string message)
            : base(errorCode, message)
        {
        }
    }
}
