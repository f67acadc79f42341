namespace Galtarix.Eclipse.EclipseScanManagement
{
    public class NextRescanEventArgs : System.EventArgs { }
}
