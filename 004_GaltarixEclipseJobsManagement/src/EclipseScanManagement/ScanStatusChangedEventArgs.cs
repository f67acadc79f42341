namespace Galtarix.Eclipse.EclipseScanManagement
{
    public class ScanStatusChangedEventArgs : System.EventArgs { }
}
