namespace Galtarix.Eclipse.EclipseStorage.Remote
{
    public class ConnectionRecoveredArgs : System.EventArgs { }
}
