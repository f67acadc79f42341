namespace Galtarix.Eclipse.Toolkit
{
    /// <summary>
    /// The image file types and TIFF compressions the image converter writes.
    /// </summary>
    public static class ImageIO
    {
        public enum FileType { TIFF = 1 }

        public enum TIFFCompressionType { AUTO = 0 }
    }
}
