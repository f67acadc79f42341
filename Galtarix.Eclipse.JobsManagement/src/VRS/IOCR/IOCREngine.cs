using System.Drawing;

namespace Galtarix.VRS.UI.Common.IOCR
{
    /// <summary>
    /// An OCR engine that reads the text of zones of an image, using the settings it holds.
    /// </summary>
    public interface IOCREngine
    {
        OCREngineSettings Settings { get; }

        OCREngineCapabilities Capabilities { get; }

        /// <summary>
        /// Reads each zone of the bitmap. With clip the text is read from the zone alone;
        /// without, every word touching the zone is read whole.
        /// </summary>
        OCRResultValues ProcessOCRZone(Bitmap bmp, Rectangle[] zones, bool clip);

        /// <summary>
        /// As the bitmap overload, on the first page of an image file.
        /// </summary>
        OCRResultValues ProcessOCRZone(string fileName, Rectangle[] zones, bool clip);
    }
}
