using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using Galtarix.VRS.UI.Common.IOCR;

namespace Galtarix.VRS.UI.Common.OCR
{
    /// <summary>
    /// The OCR engine: hands each image on to Debian's tesseract command and reads back its words
    /// with their positions and confidences (tesseract's TSV output).
    /// </summary>
    internal class TesseractOCREngine : IOCREngine
    {
        private const string Digits = "0123456789";
        private const string Letters = "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz";

        /// <summary>
        /// The resolution assumed for an image that names none, as scanned pages mostly have.
        /// </summary>
        private const int DefaultDpi = 300;

        private readonly OCREngineSettings m_Settings = new OCREngineSettings();
        private readonly OCREngineCapabilities m_Capabilities;

        internal TesseractOCREngine(OCREngineCapabilities capabilities)
        {
            m_Capabilities = capabilities;
        }

        public OCREngineSettings Settings
        {
            get { return m_Settings; }
        }

        public OCREngineCapabilities Capabilities
        {
            get { return m_Capabilities; }
        }

        public OCRResultValues ProcessOCRZone(string fileName, Rectangle[] zones, bool clip)
        {
            using (Bitmap bmp = new Bitmap(fileName))
            {
                return ProcessOCRZone(bmp, zones, clip);
            }
        }

        public OCRResultValues ProcessOCRZone(Bitmap bmp, Rectangle[] zones, bool clip)
        {
            string[] texts = new string[zones.Length];
            int[] confidences = new int[zones.Length];
            Rectangle bounds = new Rectangle(0, 0, bmp.Width, bmp.Height);
            List<Word> pageWords = null;

            for (int i = 0; i < zones.Length; i++)
            {
                Rectangle zone = Rectangle.Intersect(zones[i], bounds);
                List<Word> words;
                if (zone.Width <= 0 || zone.Height <= 0)
                {
                    words = new List<Word>();
                }
                else if (clip)
                {
                    words = Read(bmp, zone, 6);
                }
                else
                {
                    // Without clipping the whole page is read once, and each zone takes every
                    // word whose box it touches.
                    if (pageWords == null)
                    {
                        pageWords = Read(bmp, bounds, 3);
                    }
                    words = pageWords.Where(w => w.Box.IntersectsWith(zone)).ToList();
                }

                texts[i] = string.Join(" ", words.Select(w => w.Text));
                confidences[i] = words.Count == 0 ? 0 : (int)Math.Round(words.Average(w => w.Confidence));
            }

            return new OCRResultValues(texts, confidences);
        }

        /// <summary>
        /// Reads the area of the bitmap with tesseract's page segmentation mode psm, telling it the
        /// bitmap's resolution; word boxes are returned in the bitmap's coordinates.
        /// </summary>
        private List<Word> Read(Bitmap bmp, Rectangle area, int psm)
        {
            string imageFile = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".png");
            try
            {
                using (Bitmap part = new Bitmap(area.Width, area.Height, PixelFormat.Format24bppRgb))
                {
                    using (Graphics g = Graphics.FromImage(part))
                    {
                        g.Clear(Color.White);
                        g.DrawImage(bmp, new Rectangle(0, 0, area.Width, area.Height), area, GraphicsUnit.Pixel);
                    }
                    part.Save(imageFile, ImageFormat.Png);
                }

                string tsv = Run(BuildArguments(imageFile, psm, bmp.HorizontalResolution > 0 ? (int)bmp.HorizontalResolution : DefaultDpi));
                return ParseWords(tsv, area.Location);
            }
            finally
            {
                if (File.Exists(imageFile))
                {
                    File.Delete(imageFile);
                }
            }
        }

        private string BuildArguments(string imageFile, int psm, int dpi)
        {
            StringBuilder args = new StringBuilder();
            args.AppendFormat("\"{0}\" stdout --psm {1} --dpi {2}", imageFile, psm, dpi);

            List<OCRLanguage> languages = m_Settings.Languages.Count > 0 ? m_Settings.Languages : new List<OCRLanguage> { m_Capabilities.DefaultLanguage };
            args.AppendFormat(" -l {0}", string.Join("+", languages.Select(l => l.Name)));

            string whitelist = GetWhitelist();
            if (whitelist != null)
            {
                args.AppendFormat(" -c tessedit_char_whitelist={0}", whitelist);
            }
            args.Append(" tsv");
            return args.ToString();
        }

        /// <summary>
        /// The characters the settings allow, or null for any.
        /// </summary>
        private string GetWhitelist()
        {
            if (m_Settings.MICR_CMC7 || m_Settings.MICR_E13B)
            {
                return Digits;
            }
            switch (m_Settings.OCRContent)
            {
                case OCRContentType.Numeric:
                    return Digits;
                case OCRContentType.Alphabetic:
                    return Letters;
                case OCRContentType.Alphanumeric:
                    return Digits + Letters;
                default:
                    return null;
            }
        }

        /// <summary>
        /// Reads the word rows (level 5) of tesseract's TSV output: level, page, block, paragraph,
        /// line, word, left, top, width, height, confidence, text.
        /// </summary>
        private static List<Word> ParseWords(string tsv, Point offset)
        {
            List<Word> words = new List<Word>();
            foreach (string line in tsv.Split('\n').Skip(1))
            {
                string[] cols = line.TrimEnd('\r').Split('\t');
                if (cols.Length < 12 || cols[0] != "5" || string.IsNullOrWhiteSpace(cols[11]))
                {
                    continue;
                }
                Rectangle box = new Rectangle(int.Parse(cols[6]) + offset.X, int.Parse(cols[7]) + offset.Y, int.Parse(cols[8]), int.Parse(cols[9]));
                double confidence = double.Parse(cols[10], CultureInfo.InvariantCulture);
                words.Add(new Word(cols[11].Trim(), box, Math.Max(0, Math.Min(100, confidence))));
            }
            return words;
        }

        /// <summary>
        /// Runs tesseract with the arguments and returns what it wrote; throws with its error
        /// output when it fails.
        /// </summary>
        internal static string Run(string arguments)
        {
            ProcessStartInfo psi = new ProcessStartInfo("tesseract", arguments)
            {
                UseShellExecute = false,
                CreateNoWindow = true,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
                StandardOutputEncoding = Encoding.UTF8
            };
            using (Process process = Process.Start(psi))
            {
                // The error output is read on another thread so neither pipe can fill and block.
                var error = process.StandardError.ReadToEndAsync();
                string output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                if (process.ExitCode != 0)
                {
                    throw new InvalidOperationException(string.Format("tesseract {0} failed: {1}", arguments, error.Result.Trim()));
                }
                return output;
            }
        }

        private class Word
        {
            public Word(string text, Rectangle box, double confidence)
            {
                Text = text;
                Box = box;
                Confidence = confidence;
            }

            public string Text { get; private set; }

            public Rectangle Box { get; private set; }

            public double Confidence { get; private set; }
        }
    }
}
