namespace Galtarix.VRS.UI.Common.IOCR.Exceptions
{
    public class LoadEngineException : System.Exception { }
}
