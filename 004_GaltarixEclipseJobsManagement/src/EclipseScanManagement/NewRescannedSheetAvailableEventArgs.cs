namespace Galtarix.Eclipse.EclipseScanManagement
{
    public class NewRescannedSheetAvailableEventArgs : System.EventArgs { }
}
