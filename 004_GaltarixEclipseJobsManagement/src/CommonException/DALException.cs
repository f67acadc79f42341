namespace Galtarix.Eclipse.CommonException
{
    public class DALException : EclipseCommonException { }
}
