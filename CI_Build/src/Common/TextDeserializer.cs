/*
 * Reads values back from a stream written by the matching TextSerializer, where each value is a
 * line of UTF-8 text: a decimal byte count, a comma, the escaped text and CR LF. ReadString is the
 * only primitive. Every typed reader parses a string from it with the invariant culture, and
 * composite values, arrays and dictionaries are read as a fixed sequence of such strings. Calls
 * must therefore follow exactly the order in which the values were written. CheckCount bounds each
 * length taken from the data before it is used to allocate or read.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Text;

namespace CI_Build.Common
{
    public class TextDeserializer : IDisposable
    {
        /// <summary>
        /// Wraps the stream given to the constructor, so closing the reader in Dispose also closes
        /// that stream.
        /// </summary>
        readonly BinaryReader m_Reader;

        /// <summary>
        /// Opens the file read-only, creates a T through its parameterless constructor and lets it
        /// pull its own fields from a deserializer over the file; both the stream and the
        /// deserializer are disposed when this returns or throws.
        /// </summary>
        public static T FromFile<T>(String fileName) where T : ISerializable, new()
        {
            using (var stream = new FileStream(fileName, FileMode.Open, FileAccess.Read))
            using (var deserializer = new TextDeserializer(stream))
            {
                var result = Activator.CreateInstance<T>();
                // Deserialize's result is cast to T through object, so a result of any other type
                // throws InvalidCastException.
                return (T)(object)result.Deserialize(deserializer);
            }
        }

        /// <summary>
        /// Placeholder for an escaped tilde, so the "~~" pairs are set aside before the other
        /// escapes are decoded.
        /// </summary>
        readonly string ControlA = "\x1";

        public TextDeserializer(Stream stream)
        {
            m_Reader = new BinaryReader(stream);
        }

        ~TextDeserializer() { Dispose(false); }

        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(Boolean disposing)
        {
            // Runs from both Dispose and the finalizer, and closes the reader in either case.
            m_Reader?.Close();
        }

        private Int32 CheckCount(Int32 count)
        {
            var stream = m_Reader.BaseStream;
            // A negative count, or one larger than the bytes left on a seekable stream, cannot
            // describe real data and is rejected before any allocation; on a stream that cannot
            // seek, only the sign is checked.
            if (count < 0 || (stream.CanSeek && count > stream.Length - stream.Position))
                throw new InvalidDataException("Deserialization failed.");
            return count;
        }

        public String ReadString()
        {
            // Reads the length prefix one byte at a time until the comma (byte 44), allowing at
            // most 19 digit bytes; if there is no comma in the first 20 bytes the loop ends with i
            // at 20 and the read fails.
            var bytes = new Byte[20];
            var i = 0;
            do {
                m_Reader.Read(bytes, i, 1);
                if(44 == bytes[i]) break;
            } while(20 != ++i);
            if(20 == i) throw new InvalidDataException("Deserialization failed.");
            // For the line "4,a~~b\r\n" the comma is found at i = 1, so the prefix is "4" and the
            // count is 4.
            var count = CheckCount(Convert.ToInt32(Encoding.UTF8.GetString(bytes, 0, i)));
            bytes = m_Reader.ReadBytes(count);
            // Skips the CR LF that ends every line.
            m_Reader.ReadBytes(2);
            // Decoding "~~" first keeps a literal "~n" intact: it is stored as "~~n", becomes
            // "\x1n", is left alone by the "~n" rule and is restored to "~n" at the end.
            return Encoding.UTF8.GetString(bytes).Replace("~~", ControlA).Replace("~l", "\r\n").Replace("~r", "\r").Replace("~n", "\n").Replace(ControlA, "~");
        }
        public bool ReadBoolean() { return Convert.ToBoolean(ReadString(), CultureInfo.InvariantCulture); }
        public byte ReadByte() { return Convert.ToByte(ReadString(), CultureInfo.InvariantCulture); }
        public int ReadInt32() { return Convert.ToInt32(ReadString(), CultureInfo.InvariantCulture); }
        public float ReadSingle() { return Convert.ToSingle(ReadString(), CultureInfo.InvariantCulture); }
        public double ReadDouble() { return Convert.ToDouble(ReadString(), CultureInfo.InvariantCulture); }
        public decimal ReadDecimal() { return Convert.ToDecimal(ReadString(), CultureInfo.InvariantCulture); }
        /// <summary>
        /// The time uses hyphens and five fraction digits, the same format as
        /// TextSerializer.Write(DateTime).
        /// </summary>
        public DateTime ReadDate() { return DateTime.ParseExact(ReadString(), "yyyy-MM-dd HH-mm-ss-fffff", CultureInfo.InvariantCulture); }
        public Guid ReadGuid() { return new Guid(ReadString()); }
        /// <summary>
        /// X is read before Y because C# evaluates arguments left to right, matching the order in
        /// which they were written.
        /// </summary>
        public Point ReadPoint() { return new Point(ReadInt32(), ReadInt32()); }
        public PointF ReadPointF() { return new PointF(ReadSingle(), ReadSingle()); }
        public Size ReadSize() { return new Size(ReadInt32(), ReadInt32()); }
        public SizeF ReadSizeF() { return new SizeF(ReadSingle(), ReadSingle()); }
        public RectangleF ReadRectangleF() { return new RectangleF(ReadPointF(), ReadSizeF()); }
        /// <summary>
        /// Reads alpha, red, green and blue in that order.
        /// </summary>
        public Color ReadColor() { return Color.FromArgb(ReadInt32(), ReadInt32(), ReadInt32(), ReadInt32()); }
        public Font ReadFont() { return new Font(ReadString(), ReadSingle(), (FontStyle)ReadInt32()); }
        public String ReadPassword()
        {
            // The leading number selects the encoding; only 0 is decoded, from Base64 of UTF-8
            // text, and any other value yields an empty string after the data line is still
            // consumed.
            var encoding = ReadInt32();
            var data = ReadString();
            return (0 == encoding) ? FromPassword(data) : String.Empty;
        }
        public String ReadPath() { return ExpandPathTag(ReadString()); }
        public Int32[] ReadArrayInt32()
        {
            // Every array is a count line followed by that many element values; nested arrays
            // repeat the same layout for each inner array.
            var array = new Int32[CheckCount(ReadInt32())];
            for(var i = 0; i < array.Length; ++i) array[i] = ReadInt32();
            return array;
        }
        public Int32[][] ReadArrayArrayInt32()
        {
            var array = new Int32[CheckCount(ReadInt32())][];
            for(var i = 0; i < array.Length; ++i) array[i] = ReadArrayInt32();
            return array;
        }
        public String[] ReadArrayString()
        {
            var array = new String[CheckCount(ReadInt32())];
            for(var i = 0; i < array.Length; ++i) array[i] = ReadString();
            return array;
        }
        public String[][] ReadArrayArrayString()
        {
            var array = new String[CheckCount(ReadInt32())][];
            for(var i = 0; i < array.Length; ++i) array[i] = ReadArrayString();
            return array;
        }
        public Point[] ReadArrayPoint()
        {
            var array = new Point[CheckCount(ReadInt32())];
            for(var i = 0; i < array.Length; ++i) array[i] = ReadPoint();
            return array;
        }
        public Guid[] ReadArrayGuid()
        {
            var array = new Guid[CheckCount(ReadInt32())];
            for(var i = 0; i < array.Length; ++i) array[i] = ReadGuid();
            return array;
        }
        public IDictionary<Guid, String> ReadDictionaryGuidString()
        {
            var array = new Dictionary<Guid, String>();
            var count = ReadInt32();
            // Pre-decrementing runs the body exactly count times; a count of zero or less returns
            // an empty dictionary, and a repeated key makes Add throw.
            while(0 <= --count) {
                var key = ReadGuid();
                array.Add(key, ReadString());
            }
            return array;
        }
        public IDictionary<Guid, Byte[]> ReadDictionaryGuidArrayByte()
        {
            var array = new Dictionary<Guid, Byte[]>();
            var count = ReadInt32();
            while(0 <= --count) {
                var key = ReadGuid();
                // The byte values are raw, not text: the length comes on its own line and is
                // checked, then exactly that many bytes are read without unescaping.
                array.Add(key, m_Reader.ReadBytes(CheckCount(ReadInt32())));
                // Skips the CR LF written after the raw bytes.
                m_Reader.ReadBytes(2);
            }
            return array;
        }

        /// <summary>
        /// Reverses TextSerializer.ToPassword; input that is not valid Base64 throws
        /// FormatException.
        /// </summary>
        public static String FromPassword(String password) { return Encoding.UTF8.GetString(Convert.FromBase64String(password)); }
        /// <summary>
        /// Undoes TextSerializer.TagPath by trying every Environment.SpecialFolder name as a
        /// "%Name%" tag, compared case-insensitively; because the tag includes its closing percent
        /// sign, only a whole name can match. For example, "%Personal%\a.txt" becomes the Personal
        /// folder path followed by "\a.txt". A path starting with '%' that matches no tag throws,
        /// and any other path, including an empty one, is returned unchanged.
        /// </summary>
        public static String ExpandPathTag(String taggedPath)
        {
            // check if the tagged path begins with a tag
            if (0 < taggedPath.Length && '%' == taggedPath[0])
            {
                // get all possible tags
                foreach (var sf in (Environment.SpecialFolder[])Enum.GetValues(typeof(Environment.SpecialFolder)))
                {
                    // build a tag
                    var tag = String.Format("%{0}%", sf);
                    // check if the tagged path begins with the tag
                    if (0 < tag.Length && String.Compare(tag, 0, taggedPath, 0, tag.Length, true) == 0)
                        return Environment.GetFolderPath(sf) + taggedPath.Substring(tag.Length); // get folder path for the tag and concatenate the remaining path parts to get the full path
                }
                // throw if tag begins with unknown tag
                throw new Exception("Unexpected path tag: " + taggedPath);
            }
            // path starts without a tag
            return taggedPath;
        }
    }
}
