using System.IO;

namespace Galtarix.Eclipse.EclipseStorage
{
    /// <summary>
    /// One part of a job's metadata: its type (a JobMetaData value) and its data.
    /// </summary>
    public class StreamItem
    {
        public int Type { get; set; }

        public Stream StreamData { get; set; }
    }
}
