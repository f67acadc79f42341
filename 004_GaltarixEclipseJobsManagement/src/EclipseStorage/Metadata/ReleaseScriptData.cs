namespace Galtarix.Eclipse.EclipseStorage.Metadata
{
    public class ReleaseScriptData { }
}
