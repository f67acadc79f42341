namespace Galtarix.EclipseModule
{
    public interface IndexField { }
}
