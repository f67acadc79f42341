namespace Galtarix.Eclipse.CommonException
{
    public class EclipseExceptionEx : EclipseCommonException { }
}
