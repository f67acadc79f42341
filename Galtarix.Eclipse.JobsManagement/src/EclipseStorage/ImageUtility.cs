using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace Galtarix.Eclipse.EclipseStorage
{
    /// <summary>
    /// Makes the thumbnails of page images.
    /// </summary>
    public static class ImageUtility
    {
        private const int ThumbnailSize = 160;

        /// <summary>
        /// The image scaled to fit the thumbnail size, as PNG bytes.
        /// </summary>
        public static byte[] CreateThumbnailBuffer(string outputFileName)
        {
            using (Image image = Image.FromFile(outputFileName))
            {
                double scale = Math.Min((double)ThumbnailSize / image.Width, (double)ThumbnailSize / image.Height);
                using (Bitmap thumbnail = new Bitmap(image, Math.Max(1, (int)(image.Width * scale)), Math.Max(1, (int)(image.Height * scale))))
                using (MemoryStream stream = new MemoryStream())
                {
                    thumbnail.Save(stream, ImageFormat.Png);
                    return stream.ToArray();
                }
            }
        }

        /// <summary>
        /// Thumbnails are made when asked for; there is nothing to release.
        /// </summary>
        public static void Close()
        {
        }
    }
}
