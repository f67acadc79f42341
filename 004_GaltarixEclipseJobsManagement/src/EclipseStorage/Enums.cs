namespace Galtarix.Eclipse.EclipseStorage
{
    public enum IndexFieldSettingChangedType { CurrentIndexChanged, Label, FieldType, Format, Require, ReadOnly, Sticky, MinimumLength, DefaultValue, AvailableValues, ShowInDocTitle, Zone, Offset, ZoomScale, OnPage }
    public enum StorageMode { Default, Disk }
    public enum AppMode { Standalone, Client, KCNetwork }
    public enum ScriptType { JobValidationScript }
    public enum JobMetaData { Header, JobProfile, JobSession, ScanSettings, ValidationScript }
    public enum PageMetaData { MasterImage, OutputImage }
    public enum BatchMetaData { Profile }
    public enum BatchStatus { Empty }
    public enum BatchExportState { NotStarted }
    public enum ExportType { AutoExport, Background }
    public enum EclipseZoomMode { None, Normal }
}
