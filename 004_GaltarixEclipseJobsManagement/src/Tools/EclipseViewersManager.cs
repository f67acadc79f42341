namespace Galtarix.Eclipse.Tools
{
    public class EclipseViewersManager { }
}
