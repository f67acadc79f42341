namespace Galtarix.Eclipse.Toolkit.Pages
{
    /// <summary>
    /// Names of the barcode types, indexed by BarcodeType.
    /// </summary>
    public static class VrsSettingsManager
    {
        public static readonly string[] BarCodeTypeNames =
        {
            "Code 39", "Code 128 / GS1-128", "EAN-13", "EAN-8", "Interleaved 2 of 5", "MaxiCode", "PDF417", "PDF417",
            "Pharmacode", "PosiCode", "POSTNET", "QR Code", "UPC-A", "UPC-E"
        };
    }
}
