namespace Galtarix.Eclipse.Tools
{
    public enum ReleaseResult { Failure, Error }
}
