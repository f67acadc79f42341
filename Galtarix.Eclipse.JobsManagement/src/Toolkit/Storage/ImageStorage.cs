using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;
using Galtarix.Eclipse.Toolkit.Pages;

namespace Galtarix.Eclipse.Toolkit.Storage
{
    /// <summary>
    /// Work on page image files: colour conversion and clipping. Images are kept as 24-bit
    /// pixels; a black and white or grey image is one whose pixels are only black and white or
    /// only grey.
    /// </summary>
    public static class ImageStorage
    {
        /// <summary>
        /// Held while an image file is converted, so that two conversions don't overlap.
        /// </summary>
        public static readonly object Lock = new object();

        /// <summary>
        /// Files are converted when asked for; there is nothing to set up or release.
        /// </summary>
        public static void Initialize()
        {
        }

        public static void Terminate()
        {
        }

        /// <summary>
        /// Writes the page's output image in the colour its correction settings ask for (2 grey,
        /// 3 black and white) beside it, and gives the new file's name.
        /// </summary>
        public static void ConvertPageToColorMode(Page page, out string newPath)
        {
            string source = page.OutputImage.Filename;
            newPath = Path.Combine(Path.GetDirectoryName(source), Path.GetFileNameWithoutExtension(source) + "_c.tif");
            using (Bitmap bitmap = ReadRgb(source))
            {
                if (page.VrsCmdSettings.ColorMode == 2)
                    ToGray(bitmap);
                else if (page.VrsCmdSettings.ColorMode == 3)
                    ToBlackAndWhite(bitmap);
                Save(bitmap, newPath);
            }
        }

        public static void ConvertToBW(string sourceFile, string destFile)
        {
            using (Bitmap bitmap = ReadRgb(sourceFile))
            {
                ToBlackAndWhite(bitmap);
                Save(bitmap, destFile);
            }
        }

        /// <summary>
        /// Writes the zone of the image as a BMP file.
        /// </summary>
        public static void ClipFileToBMP(string fileName, string clippedImage, Rectangle zone)
        {
            using (Bitmap bitmap = ReadRgb(fileName))
            {
                zone.Intersect(new Rectangle(0, 0, bitmap.Width, bitmap.Height));
                using (Bitmap clip = bitmap.Clone(zone, PixelFormat.Format24bppRgb))
                    clip.Save(clippedImage, ImageFormat.Bmp);
            }
        }

        /// <summary>
        /// The colour mode the image's pixels show.
        /// </summary>
        public static ColorMode ColorModeOf(string fileName)
        {
            using (Bitmap bitmap = ReadRgb(fileName))
            {
                bool blackAndWhite = true;
                bool gray = true;
                ForEachPixel(bitmap, (ref byte b, ref byte g, ref byte r) =>
                {
                    if (r != g || g != b)
                        gray = blackAndWhite = false;
                    else if (r != 0 && r != 255)
                        blackAndWhite = false;
                });
                return blackAndWhite ? ColorMode.Bw : gray ? ColorMode.Gray : ColorMode.Color;
            }
        }

        internal static Bitmap ReadRgb(string fileName)
        {
            using (Image image = Image.FromFile(fileName))
            {
                Bitmap bitmap = new Bitmap(image.Width, image.Height, PixelFormat.Format24bppRgb);
                if (image.HorizontalResolution > 0 && image.VerticalResolution > 0)
                    bitmap.SetResolution(image.HorizontalResolution, image.VerticalResolution);
                using (Graphics graphics = Graphics.FromImage(bitmap))
                    graphics.DrawImage(image, 0, 0, image.Width, image.Height);
                return bitmap;
            }
        }

        /// <summary>
        /// Saves the image as TIFF, or as BMP for a .bmp file.
        /// </summary>
        internal static void Save(Bitmap bitmap, string fileName)
        {
            bool bmp = String.Equals(Path.GetExtension(fileName), ".bmp", StringComparison.OrdinalIgnoreCase);
            bitmap.Save(fileName, bmp ? ImageFormat.Bmp : ImageFormat.Tiff);
        }

        internal static void ToGray(Bitmap bitmap)
        {
            ForEachPixel(bitmap, (ref byte b, ref byte g, ref byte r) => r = g = b = Luminance(r, g, b));
        }

        internal static void ToBlackAndWhite(Bitmap bitmap)
        {
            ForEachPixel(bitmap, (ref byte b, ref byte g, ref byte r) => r = g = b = Luminance(r, g, b) < 128 ? (byte)0 : (byte)255);
        }

        private static byte Luminance(byte r, byte g, byte b)
        {
            return (byte)((r * 299 + g * 587 + b * 114) / 1000);
        }

        private delegate void PixelAction(ref byte b, ref byte g, ref byte r);

        private static void ForEachPixel(Bitmap bitmap, PixelAction action)
        {
            BitmapData data = bitmap.LockBits(new Rectangle(0, 0, bitmap.Width, bitmap.Height), ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb);
            try
            {
                byte[] row = new byte[bitmap.Width * 3];
                for (int y = 0; y < bitmap.Height; y++)
                {
                    IntPtr line = IntPtr.Add(data.Scan0, y * data.Stride);
                    Marshal.Copy(line, row, 0, row.Length);
                    for (int x = 0; x < row.Length; x += 3)
                        action(ref row[x], ref row[x + 1], ref row[x + 2]);
                    Marshal.Copy(row, 0, line, row.Length);
                }
            }
            finally
            {
                bitmap.UnlockBits(data);
            }
        }
    }
}
