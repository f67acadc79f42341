namespace Galtarix.Eclipse.EclipseStorage.Metadata
{
    public enum PDFOptionsType { Flate }
    public enum BarcodeTypeFlags { None }
}
