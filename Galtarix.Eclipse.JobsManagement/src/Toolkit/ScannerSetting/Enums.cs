namespace Galtarix.Eclipse.Toolkit.ScannerSetting
{
    /// <summary>
    /// Whether the master image (as scanned) is kept beside the output image.
    /// </summary>
    public enum SaveMasterImage { SaveMasterImage_No, Yes }

    /// <summary>
    /// Where sheets to be rescanned are fed: the front feeder (ADF), the rear feeder or by hand.
    /// </summary>
    public enum Feeder { Front, Rear, Manual }

    /// <summary>
    /// The sides scanned of each sheet; the value plus one is the number of pages a sheet gives.
    /// </summary>
    public enum Sides { Single, Duplex }
}
