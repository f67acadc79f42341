namespace Galtarix.Eclipse.Tools
{
    public class EclipseViewerState { }
}
