namespace Galtarix.Eclipse.EclipseStorage.Remote
{
    public class BatchRenamedCallBackArgs : System.EventArgs { }
}
