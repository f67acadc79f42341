namespace Galtarix.Eclipse.EclipseStorage.Remote
{
    public static class ActionExecutor { }
}
