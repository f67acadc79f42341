namespace Galtarix.VRS.UI.Common.IOCR
{
    public enum OCRLanguage { }
    public enum PrintTypeEnum { Machine }
    public enum FieldMarkingType { Unknown }
}
