namespace Galtarix.Eclipse.Tools
{
    public interface IMainForm { }
}
