namespace Galtarix.Eclipse.EclipseStorage.Shared
{
    public static class Paths { }
}
