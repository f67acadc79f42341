using System;

namespace Galtarix.Eclipse.EclipseStorage.Metadata
{
    public enum PDFOptionsType { Flate, CHECK_BOTH, OUTPUT_BOTH }

    /// <summary>
    /// Barcode symbologies that a page's barcode reading can report.
    /// </summary>
    [Flags]
    public enum BarcodeTypeFlags
    {
        None = 0, Code39 = 1, Code128_GS1128 = 2, EAN13 = 4, EAN8 = 8, I2OF5 = 16, MaxiCode = 32, PDF147 = 64,
        PDF417 = 128, Pharmacode = 256, PosiCode = 512, PostNet = 1024, QRCode = 2048, UPCA = 4096, UPCE = 8192
    }
}
