namespace Galtarix.Eclipse.EclipseTools
{
    public enum BatchState { Unknown, Unavailable, Ready, Indexing, Verifying }
    public enum EclipseWorkingMode { NONE, EclipseWorkingModeNone }
    public enum EclipseImageViewerID { }
    public enum OCRPrintType { Auto, ICR, E13B, CMC7 }
}
