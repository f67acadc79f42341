namespace Galtarix.Eclipse.EclipseTools
{
    /// <summary>
    /// What a long operation reports to its progress callback after each item.
    /// </summary>
    public interface ICallbackResult
    {
    }
}
