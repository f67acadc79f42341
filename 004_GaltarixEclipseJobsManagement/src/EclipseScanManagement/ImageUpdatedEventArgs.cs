namespace Galtarix.Eclipse.EclipseScanManagement
{
    public class ImageUpdatedEventArgs : System.EventArgs { }
}
