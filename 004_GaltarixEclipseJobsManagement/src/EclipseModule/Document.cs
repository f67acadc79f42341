namespace Galtarix.EclipseModule
{
    public interface Document { string ClassName { get; } int IndexFieldCount { get; } }
}
