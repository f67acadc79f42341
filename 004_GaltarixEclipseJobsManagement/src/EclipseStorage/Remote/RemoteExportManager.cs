namespace Galtarix.Eclipse.EclipseStorage.Remote
{
    public class RemoteExportManager { }
}
