namespace Galtarix.Eclipse.EclipseTools
{
    public interface ICallbackResult { }
}
