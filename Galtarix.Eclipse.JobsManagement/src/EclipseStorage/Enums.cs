using System;

namespace Galtarix.Eclipse.EclipseStorage
{
    public enum IndexFieldSettingChangedType { CurrentIndexChanged, Label, FieldType, Format, Require, ReadOnly, Sticky, MinimumLength, DefaultValue, AvailableValues, ShowInDocTitle, Zone, Offset, ZoomScale, OnPage }

    /// <summary>
    /// Where storage keeps its data. Every mode is served by the disk storage in this program.
    /// </summary>
    public enum StorageMode { Default, Disk, Local, Original, File, DBMode }

    /// <summary>
    /// The mode the program runs in. It starts in Standalone; the others need a capture server.
    /// </summary>
    public enum AppMode { Standalone, Client, Capture, KCNetwork, Desktop, Batch, DiskInfinity, EclipseSDK, FileMode, Offline, Validation }

    public enum ScriptType { JobValidationScript }

    /// <summary>
    /// The parts of a job's metadata; a save writes a combination of them.
    /// </summary>
    [Flags]
    public enum JobMetaData { Header = 1, JobProfile = 2, JobSession = 4, ScanSettings = 8, ValidationScript = 16 }

    /// <summary>
    /// The images kept for a page, and what GetPageImage returns.
    /// </summary>
    public enum PageMetaData { Empty, MasterImage, OutputImage, Thumbnail, Enhanced, File, AllData }

    public enum BatchMetaData { Profile }

    public enum BatchStatus { Empty }

    public enum BatchExportState { NotStarted }

    public enum ExportType { Normal, AutoExport, Background }

    public enum EclipseZoomMode { None, Normal }
}
