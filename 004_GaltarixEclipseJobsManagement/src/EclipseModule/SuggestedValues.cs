namespace Galtarix.EclipseModule
{
    public interface SuggestedValues { }
}
