namespace Galtarix.EclipseModule
{
    public interface SuggestedValue { }
}
