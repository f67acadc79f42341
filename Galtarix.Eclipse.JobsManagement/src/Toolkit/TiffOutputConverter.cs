/*
 * Writes a little-endian baseline TIFF by hand, with one image file directory per page. For each
 * page it first writes the pixel strip and the out-of-line values (bits per sample and
 * resolutions), then the directory that points back at them. It then patches the previous
 * next-directory link with this directory's offset. The last directory's link stays zero, which
 * ends the page chain.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace Galtarix.Eclipse.Toolkit
{
    /// <summary>
    /// Writes pages as one uncompressed TIFF file, a page per image: black-and-white pages as 1
    /// bit a pixel, others as RGB.
    /// </summary>
    public class TiffOutputConverter : OutputConverter
    {
        /// <summary>
        /// TIFF field types: a SHORT is 2 bytes, a LONG 4, and a RATIONAL two LONGs.
        /// </summary>
        private const ushort Short = 3;
        private const ushort Long = 4;
        private const ushort Rational = 5;

        protected override void Write(IList<string> imageFiles, string outputFileName)
        {
            using (BinaryWriter writer = new BinaryWriter(File.Create(outputFileName)))
            {
                // Little-endian header; the offset of the first page's directory is filled in
                // below, like each directory's offset of the next one.
                writer.Write(new byte[] { (byte)'I', (byte)'I', 42, 0 });
                long nextOffsetPosition = writer.BaseStream.Position;
                writer.Write(0u);

                foreach (string imageFile in imageFiles)
                {
                    RasterPage page = RasterPage.Read(imageFile, false);

                    uint pixelsOffset = (uint)writer.BaseStream.Position;
                    writer.Write(page.Pixels);
                    uint bitsOffset = (uint)writer.BaseStream.Position;
                    // Three 8-bit samples for RGB need six bytes, more than a directory value
                    // field holds, so they are stored here and referenced by offset.
                    for (int i = 0; i < 3; i++)
                    {
                        writer.Write((ushort)8);
                    }
                    uint resolutionOffset = (uint)writer.BaseStream.Position;
                    WriteRational(writer, page.DpiX);
                    WriteRational(writer, page.DpiY);
                    // Directories must start on an even offset, so one pad byte follows odd-length
                    // data.
                    if (writer.BaseStream.Position % 2 != 0)
                    {
                        writer.Write((byte)0);
                    }

                    uint directoryOffset = (uint)writer.BaseStream.Position;
                    // Back-patches the link in the header or in the previous directory, then
                    // returns here to write this directory.
                    writer.BaseStream.Position = nextOffsetPosition;
                    writer.Write(directoryOffset);
                    writer.BaseStream.Position = directoryOffset;

                    // Entries stay in ascending tag order, as TIFF requires: size, bits per
                    // sample, no compression, photometric (1 black-is-zero, 2 RGB), one strip
                    // covering all rows with its offset and byte count, the resolutions, and the
                    // unit inch (2).
                    List<uint[]> entries = new List<uint[]>
                    {
                        new uint[] { 256, Long, 1, (uint)page.Width },
                        new uint[] { 257, Long, 1, (uint)page.Height },
                        page.BlackAndWhite ? new uint[] { 258, Short, 1, 1 } : new uint[] { 258, Short, 3, bitsOffset },
                        new uint[] { 259, Short, 1, 1 },
                        new uint[] { 262, Short, 1, page.BlackAndWhite ? 1u : 2u },
                        new uint[] { 273, Long, 1, pixelsOffset },
                        new uint[] { 277, Short, 1, page.BlackAndWhite ? 1u : 3u },
                        new uint[] { 278, Long, 1, (uint)page.Height },
                        new uint[] { 279, Long, 1, (uint)page.Pixels.Length },
                        new uint[] { 282, Rational, 1, resolutionOffset },
                        new uint[] { 283, Rational, 1, resolutionOffset + 8 },
                        new uint[] { 296, Short, 1, 2 }
                    };
                    writer.Write((ushort)entries.Count);
                    foreach (uint[] entry in entries)
                    {
                        writer.Write((ushort)entry[0]);
                        writer.Write((ushort)entry[1]);
                        writer.Write(entry[2]);
                        // A single SHORT value sits in the first two bytes of the value field.
                        if (entry[1] == Short && entry[2] == 1)
                        {
                            writer.Write((ushort)entry[3]);
                            writer.Write((ushort)0);
                        }
                        else
                        {
                            // Larger values and offsets fill the whole four-byte field.
                            writer.Write(entry[3]);
                        }
                    }
                    // Remembers where this directory's next link is written, so the next page can
                    // patch it.
                    nextOffsetPosition = writer.BaseStream.Position;
                    writer.Write(0u);
                }
            }
        }

        private static void WriteRational(BinaryWriter writer, float value)
        {
            // Stored as hundredths: 300 dpi becomes 30000/100, and 72.5 becomes 7250/100.
            writer.Write((uint)Math.Round(value * 100));
            writer.Write(100u);
        }
    }
}
