namespace Galtarix.Eclipse.EclipseStorage.Remote
{
    public class BatchCallBackArgs : System.EventArgs { }
}
