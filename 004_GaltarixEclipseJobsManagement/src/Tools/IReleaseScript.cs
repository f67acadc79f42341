namespace Galtarix.Eclipse.Tools
{
    public interface IReleaseScript { }
}
