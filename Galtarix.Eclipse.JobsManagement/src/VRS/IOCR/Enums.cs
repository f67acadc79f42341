namespace Galtarix.VRS.UI.Common.IOCR
{
    public enum PrintTypeEnum { Machine }
    public enum FieldMarkingType { Unknown }

    /// <summary>
    /// The characters a zone may hold; the engine reads nothing else in it.
    /// </summary>
    public enum OCRContentType { Any, Numeric, Alphabetic, Alphanumeric }
}
