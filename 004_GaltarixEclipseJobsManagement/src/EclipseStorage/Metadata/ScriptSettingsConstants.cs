namespace Galtarix.Eclipse.EclipseStorage.Metadata
{
    public static class ScriptSettingsConstants { }
}
