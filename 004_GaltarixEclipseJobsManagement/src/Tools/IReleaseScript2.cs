namespace Galtarix.Eclipse.Tools
{
    public interface IReleaseScript2 : IReleaseScript { }
}
