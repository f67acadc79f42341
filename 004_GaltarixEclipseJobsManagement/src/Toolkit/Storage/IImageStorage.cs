namespace Galtarix.Eclipse.Toolkit.Storage
{
    public interface IImageStorage { }
}
