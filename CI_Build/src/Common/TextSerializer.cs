/*
 * Writes values to a stream as length-prefixed lines of UTF-8 text, the format that
 * TextDeserializer reads back. WriteLine is the single primitive: it escapes tildes and line
 * breaks, then writes the byte count, a comma, the bytes and CR LF. Every other overload turns its
 * value into invariant-culture text or into a fixed sequence of such lines. Collections start with
 * a count line, so the reader must use the matching method in the same order.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace CI_Build.Common
{
    public class TextSerializer : IDisposable
    {
        /// <summary>
        /// Public so callers can add raw bytes; anything written through it directly bypasses the
        /// line framing.
        /// </summary>
        public readonly BinaryWriter Writer;

        public TextSerializer(Stream stream) { Writer = new BinaryWriter(stream); }

        ~TextSerializer() { Dispose(false); }

        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(Boolean disposing)
        {
            Writer?.Close();
        }

        void WriteLine(String value)
        {
            // Tildes are escaped first so the tildes added by the later escapes are not doubled,
            // and "\r\n" is replaced before "\r" so the pair becomes "~l" rather than "~r~n". With
            // the escapes in place the text holds no raw line breaks. A null value throws here.
            value = value.Replace("~", "~~").Replace("\r\n", "~l").Replace("\r", "~r").Replace("\n", "~n");
            var bytes = Encoding.UTF8.GetBytes(value);
            // The prefix counts UTF-8 bytes after escaping, not characters: "a~b" is written as
            // "4,a~~b" followed by CR LF.
            Writer.Write(Encoding.UTF8.GetBytes(String.Format("{0}", bytes.Length)));
            // BinaryWriter writes this char in its UTF-8 encoding as the single byte 44, which
            // TextDeserializer.ReadString looks for.
            Writer.Write(',');
            Writer.Write(bytes);
            Writer.Write('\r');
            Writer.Write('\n');
        }
        /// <summary>
        /// Writes the bytes with no length or line end, so a reader must know their size in
        /// advance.
        /// </summary>
        public void WriteAsIs(Byte[] value) { Writer.Write(value); }
        public void Write(String value) { WriteLine(value); }
        public void Write(Boolean value) { Write(value.ToString(CultureInfo.InvariantCulture)); }
        public void Write(Int32 value) { Write(value.ToString(CultureInfo.InvariantCulture)); }
        public void Write(Single value) { Write(value.ToString(CultureInfo.InvariantCulture)); }
        public void Write(Double value) { Write(value.ToString(CultureInfo.InvariantCulture)); }
        public void Write(Decimal value) { Write(value.ToString(CultureInfo.InvariantCulture)); }
        /// <summary>
        /// Uses hyphens in the time and five fraction digits; TextDeserializer.ReadDate parses
        /// exactly this format.
        /// </summary>
        public void Write(DateTime value) { Write(value.ToString("yyyy-MM-dd HH-mm-ss-fffff", CultureInfo.InvariantCulture)); }
        public void Write(Guid value) { Write(value.ToString()); }
        public void Write(Point value)
        {
            Write(value.X);
            Write(value.Y);
        }
        public void Write(PointF value)
        {
            Write(value.X);
            Write(value.Y);
        }
        public void Write(Size value)
        {
            Write(value.Width);
            Write(value.Height);
        }
        public void Write(SizeF value)
        {
            Write(value.Width);
            Write(value.Height);
        }
        public void Write(RectangleF value)
        {
            Write(value.Location);
            Write(value.Size);
        }
        public void Write(Color value)
        {
            // The byte components resolve to the Int32 overload, so each is written as a decimal
            // integer line, which is what TextDeserializer.ReadColor expects.
            Write(value.A);
            Write(value.R);
            Write(value.G);
            Write(value.B);
        }
        public void Write(Font value)
        {
            Write(value.Name);
            // Size is a float, so it is written in the invariant-culture Single format.
            Write(value.Size);
            Write((Int32)value.Style);
        }
        public void WritePassword(String value)
        {
            // The leading 0 marks Base64 encoding; TextDeserializer.ReadPassword decodes only this
            // value.
            Write(0); // encoding
            Write(ToPassword(value));
        }
        public void WritePath(String value) { Write(TagPath(value)); }
        public void Write(Int32[] values)
        {
            // The count is written before the elements so the reader can size the array before
            // reading them.
            Write(values.Length);
            foreach (var value in values) Write(value);
        }
        public void Write(Int32[][] values)
        {
            Write(values.Length);
            foreach (var value in values) Write(value);
        }
        public void Write(String[] values)
        {
            Write(values.Length);
            foreach (var value in values) Write(value);
        }
        public void Write(String[][] values)
        {
            Write(values.Length);
            foreach (var value in values) Write(value);
        }
        public void Write(Point[] values)
        {
            Write(values.Length);
            foreach (var value in values) Write(value);
        }
        public void Write(Guid[] values)
        {
            Write(values.Length);
            foreach (var value in values) Write(value);
        }
        public void Write(NumberFormatInfo currencyFormat)
        {
            // Writes a leading 0 and then six currency settings in a fixed order, each on its own
            // line.
            Write(0);
            Write(currencyFormat.CurrencySymbol);
            Write(currencyFormat.CurrencyDecimalSeparator);
            Write(currencyFormat.CurrencyDecimalDigits);
            Write(currencyFormat.CurrencyGroupSeparator);
            Write(currencyFormat.CurrencyPositivePattern);
            Write(currencyFormat.CurrencyNegativePattern);
        }
        public void Write(ICollection<KeyValuePair<Guid, String>> value)
        {
            Write(value.Count);
            foreach (var kvp in value)
            {
                Write(kvp.Key);
                Write(kvp.Value);
            }
        }
        public void Write(ICollection<KeyValuePair<Guid, Byte[]>> value)
        {
            Write(value.Count);
            foreach (var kvp in value)
            {
                Write(kvp.Key);
                // The bytes are written raw after a separate length line and ended with CR LF, so
                // they are not escaped and may contain any byte.
                Write(kvp.Value.Length);
                Writer.Write(kvp.Value);
                Writer.Write('\r');
                Writer.Write('\n');
            }
        }

        /// <summary>
        /// Base64 of the UTF-8 bytes, reversed by TextDeserializer.FromPassword.
        /// </summary>
        public static String ToPassword(String value) { return Convert.ToBase64String(Encoding.UTF8.GetBytes(value)); }
        /// <summary>
        /// Replaces a leading special-folder path with a "%Name%" tag, checking the four folders in
        /// the listed order and compared case-insensitively; the first match wins. Folders that do
        /// not exist on the machine give an empty path and are skipped. For example, if Personal
        /// resolves to C:\Docs, then "C:\Docs\a.txt" becomes "%Personal%\a.txt".
        /// </summary>
        public static String TagPath(String value)
        {
            // get special folders in the order from the most specific to the least
            foreach (var sf in new[] { Environment.SpecialFolder.CommonApplicationData, Environment.SpecialFolder.DesktopDirectory, Environment.SpecialFolder.Personal, Environment.SpecialFolder.ProgramFiles })
            {
                // get special folder path
                var ssf = Environment.GetFolderPath(sf);
                // check if the path begins with the special folder path
                if (0 < ssf.Length && String.Compare(ssf, 0, value, 0, ssf.Length, true) == 0) 
                    return String.Format("%{0}%", sf) + value.Substring(ssf.Length); // return a tagget path
            }
            // no tag found, return the untouched path
            return value;
        }
        public static StringCollection ToStringCollection(String[] value)
        {
            var sc = new StringCollection();
            // The ToArray call copies the array before it is added to the collection, so the
            // collection holds the strings in the same order.
            sc.AddRange(value.ToArray());
            return sc;
        }
    }
}
