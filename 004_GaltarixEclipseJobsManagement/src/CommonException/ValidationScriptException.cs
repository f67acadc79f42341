namespace Galtarix.Eclipse.CommonException
{
    public class ValidationScriptException : EclipseCommonException { }
}
