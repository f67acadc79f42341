namespace Galtarix.EclipseModule
{
    public class IndexFields { }
}
