using Galtarix.VRS.UI.Common.OCR;

namespace Galtarix.Eclipse.Tools
{
    public static class EclipseUtilities
    {
        /// <summary>
        /// Lets the OCR engine go when the application ends.
        /// </summary>
        public static void DisposeOCR()
        {
            OCREngineLoader.GetInstance().Unload();
        }
    }
}
