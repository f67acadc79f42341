namespace Galtarix.Eclipse.CommonException
{
    /// <summary>
    /// An error of the script project data access: the script generator throws it with one of
    /// the codes below.
    /// </summary>
    public class DALException : EclipseCommonException
    {
        /// <summary>
        /// The script project could not be created.
        /// </summary>
        public const int Get_DALProject_FailedScriptCreate = 10000;

        public DALException(int errorCode, string message)
            : base(errorCode, message)
        {
        }
    }
}
