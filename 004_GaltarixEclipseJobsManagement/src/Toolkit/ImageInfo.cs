namespace Galtarix.Eclipse.Toolkit
{
    public class ImageInfo { }
}
