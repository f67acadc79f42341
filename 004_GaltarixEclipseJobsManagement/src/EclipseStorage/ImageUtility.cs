namespace Galtarix.Eclipse.EclipseStorage
{
    public static class ImageUtility { }
}
