namespace Galtarix.Eclipse.EclipseTools
{
    public static class StreamExtension { }
}
