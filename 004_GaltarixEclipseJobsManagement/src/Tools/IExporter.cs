namespace Galtarix.Eclipse.Tools
{
    public interface IExporter { }
}
