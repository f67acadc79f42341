namespace Galtarix.Eclipse.Tools
{
    /// <summary>
    /// How the release of a batch ended: released, stopped without an error (nothing or not all
    /// released), or stopped by an error.
    /// </summary>
    public enum ReleaseResult { Success, Failure, Error }
}
