namespace Galtarix.Eclipse.EclipseScanManagement
{
    public enum CorrectionsSettingsID { CurPage, Corrections, ColorMode, OUTPUT_IMAGE_COLOR_MODE, AUTO_ROTATE, Rotate90, Rotate180, Rotate270 }
    public enum ScanMode { NONE, Append }
    public enum ScanSettingsID { ColorMode }
    public enum ScanSettingsCategoryID { Corrections, InputImage }
    public enum ScanStatus { ScanSuccess, ScanDevicesNotFound }
    public enum EclipseScanStatus { Canceled }
    public enum DocumentSeparationMode { PatchCode }
    public enum PatchCodeType { Off }
}
