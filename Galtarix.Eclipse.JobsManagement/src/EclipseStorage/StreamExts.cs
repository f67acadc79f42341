using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace Galtarix.Eclipse.EclipseStorage
{
    /// <summary>
    /// Stream helpers of the storage: several typed streams combined into one and split again,
    /// streams saved to files, and objects written to and read from streams.
    /// </summary>
    public static class StreamExts
    {
        /// <summary>
        /// Writes the streams one after another, each as its type, its length and its bytes.
        /// </summary>
        public static Stream CombineToStream(Dictionary<int, StreamItem> streams)
        {
            MemoryStream combined = new MemoryStream();
            BinaryWriter writer = new BinaryWriter(combined);
            writer.Write(streams.Count);
            foreach (StreamItem item in streams.Values)
            {
                byte[] data = ReadAll(item.StreamData);
                writer.Write(item.Type);
                writer.Write(data.Length);
                writer.Write(data);
            }
            writer.Flush();
            combined.Position = 0;
            return combined;
        }

        /// <summary>
        /// Splits a stream made by CombineToStream back into its parts, by type.
        /// </summary>
        public static Dictionary<int, byte[]> SplitStream(Stream stream)
        {
            Dictionary<int, byte[]> parts = new Dictionary<int, byte[]>();
            BinaryReader reader = new BinaryReader(stream);
            int count = reader.ReadInt32();
            for (int i = 0; i < count; i++)
            {
                int type = reader.ReadInt32();
                int length = reader.ReadInt32();
                parts[type] = reader.ReadBytes(length);
            }
            return parts;
        }

        public static void SaveStreamToFile(Stream stream, string fileName, bool closeStream)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(fileName)));
            using (FileStream file = File.Create(fileName))
                stream.CopyTo(file);
            if (closeStream)
                stream.Close();
        }

        internal static byte[] ReadAll(Stream stream)
        {
            if (stream.CanSeek)
                stream.Position = 0;
            using (MemoryStream memory = new MemoryStream())
            {
                stream.CopyTo(memory);
                return memory.ToArray();
            }
        }

        internal static Stream Serialize(object value)
        {
            MemoryStream stream = new MemoryStream();
            new BinaryFormatter().Serialize(stream, value);
            stream.Position = 0;
            return stream;
        }

        /// <summary>
        /// The object written in the stream, or null for a missing or empty stream.
        /// </summary>
        internal static T Deserialize<T>(Stream stream) where T : class
        {
            if (stream == null || stream == Stream.Null || (stream.CanSeek && stream.Length == 0))
                return null;
            return (T)new BinaryFormatter().Deserialize(stream);
        }
    }
}
