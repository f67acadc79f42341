namespace Galtarix.Eclipse.Toolkit.Storage
{
    public static class ImageStorage { }
}
