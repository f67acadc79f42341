namespace Galtarix.Eclipse.EclipseStorage
{
    public class StreamItem { }
}
