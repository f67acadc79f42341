namespace Galtarix.Eclipse.EclipseStorage.Remote
{
    public class ConnectionIncompatibleArgs : System.EventArgs { }
}
