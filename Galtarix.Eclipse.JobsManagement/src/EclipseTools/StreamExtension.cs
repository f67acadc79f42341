using System.IO;

namespace Galtarix.Eclipse.EclipseTools
{
    public static class StreamExtension
    {
        /// <summary>
        /// Reads length bytes from the stream's position, fewer when the stream ends first, into a
        /// stream of their own.
        /// </summary>
        public static Stream ReadStream(Stream stream, long length)
        {
            MemoryStream copy = new MemoryStream();
            byte[] buffer = new byte[81920];
            long left = length;
            int count;
            while (left > 0 && (count = stream.Read(buffer, 0, (int)System.Math.Min(buffer.Length, left))) > 0)
            {
                copy.Write(buffer, 0, count);
                left -= count;
            }
            copy.Position = 0;
            return copy;
        }
    }
}
