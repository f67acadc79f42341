using System.IO;

namespace Galtarix.Eclipse.EclipseTools
{
    public static class StreamExtension
    {
        /// <summary>
        /// Reads length bytes from the stream's position; fewer when the stream ends first.
        /// </summary>
        public static byte[] ReadStream(Stream stream, long length)
        {
            byte[] buffer = new byte[length];
            long read = 0;
            while (read < length)
            {
                int count = stream.Read(buffer, (int)read, (int)(length - read));
                if (count == 0)
                    break;
                read += count;
            }
            if (read < length)
            {
                byte[] shorter = new byte[read];
                System.Array.Copy(buffer, shorter, read);
                return shorter;
            }
            return buffer;
        }
    }
}
