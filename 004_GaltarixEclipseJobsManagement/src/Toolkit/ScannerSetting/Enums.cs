namespace Galtarix.Eclipse.Toolkit.ScannerSetting
{
    public enum SaveMasterImage { SaveMasterImage_No, Yes }
    public enum Feeder { Front, Rear, Manual }
    public enum Sides { Single }
}
