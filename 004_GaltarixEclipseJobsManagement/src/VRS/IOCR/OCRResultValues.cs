namespace Galtarix.VRS.UI.Common.IOCR
{
    public class OCRResultValues { }
}
