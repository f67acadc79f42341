namespace Galtarix.Eclipse.Toolkit
{
    public class BarcodeDetected { }
}
