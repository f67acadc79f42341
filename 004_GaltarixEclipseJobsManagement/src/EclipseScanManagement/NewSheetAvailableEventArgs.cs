namespace Galtarix.Eclipse.EclipseScanManagement
{
    public class NewSheetAvailableEventArgs : System.EventArgs { }
}
