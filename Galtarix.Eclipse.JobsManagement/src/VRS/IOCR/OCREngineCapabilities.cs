namespace Galtarix.VRS.UI.Common.IOCR
{
    /// <summary>
    /// What an OCR engine offers.
    /// </summary>
    public class OCREngineCapabilities
    {
        public OCREngineCapabilities(OCRLanguage defaultLanguage)
        {
            DefaultLanguage = defaultLanguage;
        }

        /// <summary>
        /// The language read when no other is chosen.
        /// </summary>
        public OCRLanguage DefaultLanguage { get; private set; }
    }
}
