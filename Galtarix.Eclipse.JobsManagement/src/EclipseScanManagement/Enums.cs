namespace Galtarix.Eclipse.EclipseScanManagement
{
    /// <summary>
    /// The image corrections: the current page and the corrections reset (CurPage,
    /// Corrections), the output colour mode (ColorMode, or OUTPUT_IMAGE_COLOR_MODE in the
    /// background), automatic rotation and the turns clockwise by 90, 180 and 270 degrees.
    /// </summary>
    public enum CorrectionsSettingsID { CurPage, Corrections, ColorMode, OUTPUT_IMAGE_COLOR_MODE, AUTO_ROTATE, Rotate90, Rotate180, Rotate270 }

    /// <summary>
    /// What the scanner is doing: nothing, a scan appended to the current document, a rescan of
    /// selected sheets, a scan inserted before a page, or a multifeed rescan.
    /// </summary>
    public enum ScanMode { NONE, Append, Rescan, Insert, Multifeed }

    public enum ScanSettingsID
    {
        ColorMode,
        Sides,
        RescanFeeder,
        DocumentSeparationEnable,
        DocumentSeparationMode,
        DocumentSeparationSheetCount,
        PatchCodeType,
        DeleteSheetWithPatchCode,
        BarcodeIndex,
        CaptureMode,
        CurPage,
        ScanElementsFolderPath
    }

    /// <summary>
    /// The groups of scan settings. Settings of the Session group belong to the running program
    /// and are not kept with a job.
    /// </summary>
    public enum ScanSettingsCategoryID { Corrections, InputImage, Scanner, DocumentSeparation, Session }

    public enum ScanStatus { ScanSuccess, ScanDevicesNotFound }

    /// <summary>
    /// How a scan ended.
    /// </summary>
    public enum EclipseScanStatus { Canceled, ErrorInScan, Stopped, StoppedByBatchingSize, ErrorScanDeviceBusyOpen, ErrorScanNoScanner }

    public enum DocumentSeparationMode { NumbersOfSheets, NoMoreImage, BarCodeSeparator, PatchCode }

    public enum PatchCodeType { Off, Patch1, Patch2, Patch3, Patch4, Patch6, PatchT }
}
