namespace Galtarix.VRS.UI.Common.OCR
{
    public class OCREngineLoader { }
}
