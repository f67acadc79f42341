using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Text;

namespace Galtarix.Eclipse.Toolkit
{
    /// <summary>
    /// Colour mode rules and the image operations of the toolkit. Images are converted, rotated
    /// and split into pages by ImageMagick's convert; sizes and page counts are read with
    /// System.Drawing.
    /// </summary>
    public static class Utils
    {
        private const string ConvertProgram = "convert";

        /// <summary>
        /// The service pack of the toolkit installed (0: none).
        /// </summary>
        public static int ServicePackNumber
        {
            get { return 0; }
        }

        /// <summary>
        /// How the program is installed: the storage mode it runs in, in capitals (STANDALONE).
        /// </summary>
        public static string GetInstallationType()
        {
            return Galtarix.Eclipse.EclipseStorage.Storage.AppMode.ToString().ToUpperInvariant();
        }

        /// <summary>
        /// The colour modes an image in the given mode can be output in: colour gives all three,
        /// grayscale gives grayscale and black and white, black and white only itself.
        /// </summary>
        public static List<ColorMode> GetAvailableColors(ColorMode colorMode)
        {
            List<ColorMode> colors = new List<ColorMode>();
            switch (colorMode)
            {
                case ColorMode.Color:
                    colors.Add(ColorMode.Color);
                    colors.Add(ColorMode.Gray);
                    colors.Add(ColorMode.Bw);
                    break;
                case ColorMode.Gray:
                    colors.Add(ColorMode.Gray);
                    colors.Add(ColorMode.Bw);
                    break;
                case ColorMode.Bw:
                    colors.Add(ColorMode.Bw);
                    break;
            }
            return colors;
        }

        public static bool IsAvailableFromColor(ColorMode newColorMode, ColorMode fromColorMode)
        {
            return GetAvailableColors(fromColorMode).Contains(newColorMode);
        }

        /// <summary>
        /// The number of pages of an image file (1 for formats without pages), or 0 when it is not
        /// an image that can be read.
        /// </summary>
        internal static int GetPageCount(string imageFile)
        {
            try
            {
                using (Image image = Image.FromFile(imageFile))
                {
                    try
                    {
                        return Math.Max(1, image.GetFrameCount(FrameDimension.Page));
                    }
                    catch (Exception)
                    {
                        return 1;
                    }
                }
            }
            catch (Exception)
            {
                return 0;
            }
        }

        /// <summary>
        /// The size in pixels of the first page of an image file.
        /// </summary>
        internal static Size GetImageSize(string imageFile)
        {
            using (Image image = Image.FromFile(imageFile))
            {
                return image.Size;
            }
        }

        /// <summary>
        /// Writes page pageIndex (0 for the first) of source to destination, in the format its
        /// extension names, in the given colour mode (Undefined keeps the image's own). TIFF output
        /// is compressed: Group 4 for black and white, LZW otherwise. The resolution is written per
        /// inch, as the image's readers take it, also for a source that keeps it per metre (PNG).
        /// </summary>
        internal static void ConvertImage(string source, int pageIndex, string destination, ColorMode colorMode)
        {
            List<string> arguments = new List<string>();
            arguments.Add(string.Format("{0}[{1}]", source, pageIndex));
            arguments.AddRange(ColorModeArguments(colorMode));
            arguments.AddRange(new[] { "-units", "PixelsPerInch" });
            string extension = Path.GetExtension(destination).ToLowerInvariant();
            if (extension == ".tif" || extension == ".tiff")
            {
                arguments.Add("-compress");
                arguments.Add(colorMode == ColorMode.Bw ? "Group4" : "LZW");
            }
            arguments.Add(destination);
            RunConvert(arguments);
        }

        /// <summary>
        /// Converts an image file, in place, to the given colour mode.
        /// </summary>
        internal static void ConvertImage(string imageFile, ColorMode colorMode)
        {
            ReplaceFile(imageFile, temporaryFile => ConvertImage(imageFile, 0, temporaryFile, colorMode));
        }

        /// <summary>
        /// Turns an image file, in place, clockwise by degrees (a multiple of 90).
        /// </summary>
        internal static void RotateImage(string imageFile, int degrees)
        {
            degrees = ((degrees % 360) + 360) % 360;
            if (degrees == 0)
            {
                return;
            }
            ReplaceFile(imageFile, temporaryFile => RunConvert(new List<string> { imageFile, "-rotate", degrees.ToString(), temporaryFile }));
        }

        private static IEnumerable<string> ColorModeArguments(ColorMode colorMode)
        {
            switch (colorMode)
            {
                case ColorMode.Color:
                    return new[] { "-type", "TrueColor" };
                case ColorMode.Gray:
                    return new[] { "-colorspace", "Gray", "-type", "Grayscale" };
                case ColorMode.Bw:
                    return new[] { "-colorspace", "Gray", "-threshold", "50%", "-type", "Bilevel" };
                default:
                    return new string[0];
            }
        }

        /// <summary>
        /// Writes the new content to a temporary file beside imageFile (same extension, so the same
        /// format), then puts it in imageFile's place.
        /// </summary>
        private static void ReplaceFile(string imageFile, Action<string> write)
        {
            string temporaryFile = Path.Combine(Path.GetDirectoryName(Path.GetFullPath(imageFile)),
                Path.GetFileNameWithoutExtension(imageFile) + "." + Guid.NewGuid().ToString("N") + Path.GetExtension(imageFile));
            try
            {
                write(temporaryFile);
                File.Copy(temporaryFile, imageFile, true);
            }
            finally
            {
                if (File.Exists(temporaryFile))
                {
                    File.Delete(temporaryFile);
                }
            }
        }

        private static void RunConvert(IEnumerable<string> arguments)
        {
            StringBuilder commandLine = new StringBuilder();
            foreach (string argument in arguments)
            {
                if (commandLine.Length > 0)
                {
                    commandLine.Append(' ');
                }
                commandLine.Append(Quote(argument));
            }
            ProcessStartInfo startInfo = new ProcessStartInfo(ConvertProgram, commandLine.ToString());
            startInfo.UseShellExecute = false;
            startInfo.CreateNoWindow = true;
            startInfo.RedirectStandardError = true;
            try
            {
                using (Process process = Process.Start(startInfo))
                {
                    string errors = process.StandardError.ReadToEnd();
                    process.WaitForExit();
                    if (process.ExitCode != 0)
                    {
                        throw new ToolkitException(string.Format("The image could not be processed ({0} {1}): {2}", ConvertProgram, commandLine, errors.Trim()));
                    }
                }
            }
            catch (Win32Exception ex)
            {
                throw new ToolkitException("ImageMagick's convert, which processes the images, could not be started.", ex);
            }
        }

        /// <summary>
        /// Quotes one argument of a command line: backslashes are doubled only before a quote
        /// (and at the end), quotes are escaped.
        /// </summary>
        private static string Quote(string argument)
        {
            StringBuilder quoted = new StringBuilder("\"");
            int backslashes = 0;
            foreach (char c in argument)
            {
                if (c == '\\')
                {
                    backslashes++;
                    continue;
                }
                quoted.Append('\\', c == '"' ? backslashes * 2 + 1 : backslashes);
                quoted.Append(c);
                backslashes = 0;
            }
            quoted.Append('\\', backslashes * 2);
            return quoted.Append('"').ToString();
        }
    }
}
