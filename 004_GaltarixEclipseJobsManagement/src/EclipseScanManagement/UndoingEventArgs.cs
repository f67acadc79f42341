namespace Galtarix.Eclipse.EclipseScanManagement
{
    public class UndoingEventArgs : System.EventArgs { }
}
