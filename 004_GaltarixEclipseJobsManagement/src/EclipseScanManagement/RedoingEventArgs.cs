namespace Galtarix.Eclipse.EclipseScanManagement
{
    public class RedoingEventArgs : System.EventArgs { }
}
