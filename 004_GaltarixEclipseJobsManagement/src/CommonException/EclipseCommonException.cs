namespace Galtarix.Eclipse.CommonException
{
    public class EclipseCommonException : System.Exception { }
}
