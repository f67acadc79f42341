/*
 * Builds a PDF by hand, writing each object in turn and recording its byte offset for the
 * cross-reference table at the end. Objects 1 and 2 are the catalog and the page tree. Every image
 * then adds three objects: the page, its content stream and the image itself. Black-and-white
 * pixels go through Deflate with a zlib wrapper, while JPEG data is embedded unchanged and its
 * colour space is picked by JpegComponents.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;

namespace Galtarix.Eclipse.Toolkit
{
    /// <summary>
    /// Writes pages as one PDF file, a page per image at the image's size and resolution:
    /// black-and-white images deflated at 1 bit a pixel, others as JPEG.
    /// </summary>
    public class PdfOutputConverter : OutputConverter
    {
        protected override void Write(IList<string> imageFiles, string outputFileName)
        {
            using (FileStream file = File.Create(outputFileName))
            {
                List<long> offsets = new List<long>();
                Action<int, string, byte[]> writeObject = (number, dictionary, stream) =>
                {
                    // Offsets are appended in writing order, so objects must be written in number
                    // order 1, 2, 3 and so on for entry k of the xref table to belong to object k.
                    offsets.Add(file.Position);
                    WriteText(file, string.Format("{0} 0 obj\n{1}\n", number, dictionary));
                    if (stream != null)
                    {
                        WriteText(file, "stream\n");
                        file.Write(stream, 0, stream.Length);
                        WriteText(file, "\nendstream\n");
                    }
                    WriteText(file, "endobj\n");
                };

                WriteText(file, "%PDF-1.4\n");
                writeObject(1, "<< /Type /Catalog /Pages 2 0 R >>", null);
                // Page objects are numbered 3 + 3i: for three images the kids are 3, 6 and 9.
                string kids = string.Join(" ", imageFiles.Select((f, i) => string.Format("{0} 0 R", 3 + 3 * i)));
                writeObject(2, string.Format("<< /Type /Pages /Kids [{0}] /Count {1} >>", kids, imageFiles.Count), null);

                for (int i = 0; i < imageFiles.Count; i++)
                {
                    RasterPage page = RasterPage.Read(imageFiles[i], true);
                    // Page i uses the numbers pageNumber to pageNumber + 2, e.g. i = 1 gives page
                    // 6, content 7 and image 8.
                    int pageNumber = 3 + 3 * i;
                    string width = Points(page.Width, page.DpiX);
                    string height = Points(page.Height, page.DpiY);

                    writeObject(pageNumber, string.Format(
                        "<< /Type /Page /Parent 2 0 R /MediaBox [0 0 {0} {1}] /Resources << /XObject << /Im0 {2} 0 R >> >> /Contents {3} 0 R >>",
                        width, height, pageNumber + 2, pageNumber + 1), null);

                    // Scales the image's unit square to the full page size, so the image fills the
                    // MediaBox.
                    byte[] content = Encoding.ASCII.GetBytes(string.Format("q {0} 0 0 {1} 0 0 cm /Im0 Do Q", width, height));
                    writeObject(pageNumber + 1, string.Format("<< /Length {0} >>", content.Length), content);

                    // Black-and-white pixels are deflated and tagged FlateDecode; other pages
                    // embed the JPEG bytes unchanged with DCTDecode, as grey or RGB by the JPEG's
                    // component count.
                    byte[] image = page.BlackAndWhite ? Deflate(page.Pixels) : page.Jpeg;
                    string format = page.BlackAndWhite
                        ? "/ColorSpace /DeviceGray /BitsPerComponent 1 /Filter /FlateDecode"
                        : string.Format("/ColorSpace /{0} /BitsPerComponent 8 /Filter /DCTDecode", JpegComponents(page.Jpeg) == 1 ? "DeviceGray" : "DeviceRGB");
                    writeObject(pageNumber + 2, string.Format("<< /Type /XObject /Subtype /Image /Width {0} /Height {1} {2} /Length {3} >>",
                                                              page.Width, page.Height, format, image.Length), image);
                }

                long xref = file.Position;
                StringBuilder table = new StringBuilder();
                // Entry 0 is the required free head. Each entry is exactly 20 bytes: a ten-digit
                // offset, a generation, a type, a space and a newline.
                table.AppendFormat("xref\n0 {0}\n0000000000 65535 f \n", offsets.Count + 1);
                foreach (long offset in offsets)
                {
                    table.AppendFormat("{0:D10} 00000 n \n", offset);
                }
                // Size also counts object 0; startxref points at the "xref" keyword, whose
                // position was recorded before the table was written.
                table.AppendFormat("trailer\n<< /Size {0} /Root 1 0 R >>\nstartxref\n{1}\n%%EOF\n", offsets.Count + 1, xref);
                WriteText(file, table.ToString());
            }
        }

        private static string Points(int pixels, float dpi)
        {
            // Converts pixels at a resolution into points at 72 per inch: 2550 pixels at 300 dpi
            // give 612. The invariant culture keeps "." as the decimal mark.
            return (pixels * 72.0 / dpi).ToString("0.##", CultureInfo.InvariantCulture);
        }

        private static void WriteText(Stream stream, string text)
        {
            byte[] bytes = Encoding.ASCII.GetBytes(text);
            stream.Write(bytes, 0, bytes.Length);
        }

        /// <summary>
        /// Compresses in the zlib format that PDF's FlateDecode reads: a header, the deflated
        /// data and the Adler-32 checksum of the original.
        /// </summary>
        private static byte[] Deflate(byte[] data)
        {
            using (MemoryStream output = new MemoryStream())
            {
                // A zlib header for default compression is needed, because DeflateStream writes
                // raw deflate data only.
                output.WriteByte(0x78);
                output.WriteByte(0x9C);
                // The stream is left open so the checksum can follow it; disposing the stream
                // first flushes the last compressed block.
                using (DeflateStream deflate = new DeflateStream(output, CompressionMode.Compress, true))
                {
                    deflate.Write(data, 0, data.Length);
                }
                uint a = 1, b = 0;
                foreach (byte value in data)
                {
                    a = (a + value) % 65521;
                    b = (b + a) % 65521;
                }
                // Adler-32 over the uncompressed data, written big-endian as zlib requires.
                uint adler = (b << 16) | a;
                output.Write(new[] { (byte)(adler >> 24), (byte)(adler >> 16), (byte)(adler >> 8), (byte)adler }, 0, 4);
                return output.ToArray();
            }
        }

        /// <summary>
        /// The number of colour components of a JPEG, read from its frame header.
        /// </summary>
        private static int JpegComponents(byte[] jpeg)
        {
            // Starts after the two-byte start-of-image marker and walks from segment to segment by
            // their length fields.
            int i = 2;
            while (i + 9 < jpeg.Length)
            {
                byte marker = jpeg[i + 1];
                // Start-of-frame markers are 0xC0 to 0xCF except 0xC4, 0xC8 and 0xCC, which are
                // other segment types. The component count follows the marker, length, precision,
                // height and width, at offset 9.
                if (marker >= 0xC0 && marker <= 0xCF && marker != 0xC4 && marker != 0xC8 && marker != 0xCC)
                {
                    return jpeg[i + 9];
                }
                i += 2 + (jpeg[i + 2] << 8 | jpeg[i + 3]);
            }
            // When no frame header is found, three components (RGB) are assumed.
            return 3;
        }
    }
}
