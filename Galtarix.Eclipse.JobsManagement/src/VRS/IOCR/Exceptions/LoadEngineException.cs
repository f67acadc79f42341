namespace Galtarix.VRS.UI.Common.IOCR.Exceptions
{
    /// <summary>
    /// The OCR engine could not be loaded.
    /// </summary>
    public class LoadEngineException : System.Exception
    {
        public LoadEngineException(string message)
            : base(message)
        {
        }
    }
}
