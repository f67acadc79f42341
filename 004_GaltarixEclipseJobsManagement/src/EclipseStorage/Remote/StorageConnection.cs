namespace Galtarix.Eclipse.EclipseStorage.Remote
{
    public class StorageConnection { }
}
