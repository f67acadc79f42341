namespace Galtarix.Eclipse.Toolkit
{
    public static class ImageIO { public enum FileType { TIFF } public enum TIFFCompressionType { AUTO } }
}
