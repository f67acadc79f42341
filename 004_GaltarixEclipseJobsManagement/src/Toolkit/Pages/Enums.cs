namespace Galtarix.Eclipse.Toolkit.Pages
{
    public enum BarcodeType { Code128_GS1128 }
}
