namespace Galtarix.Eclipse.Toolkit.Pages
{
    /// <summary>
    /// Barcode symbologies, in the order of VrsSettingsManager.BarCodeTypeNames.
    /// </summary>
    public enum BarcodeType { Code39, Code128_GS1128, EAN13, EAN8, I2OF5, MaxiCode, PDF147, PDF417, Pharmacode, PosiCode, PostNet, QRCode, UPCA, UPCE }
}
