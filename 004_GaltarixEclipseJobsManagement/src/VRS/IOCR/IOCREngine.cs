namespace Galtarix.VRS.UI.Common.IOCR
{
    public interface IOCREngine { }
}
