namespace Galtarix.Eclipse.CommonException
{
    /// <summary>
    /// Carries a message already made for the user, with no error code of its own.
    /// </summary>
    public class EclipseExceptionEx : EclipseCommonException
    {
        public const int NoErrorCode = 0;

        public EclipseExceptionEx(string message)
            : base(NoErrorCode, message)
        {
        }
    }
}
