using System;
using System.IO;
using System.Xml.Serialization;

namespace Galtarix.Eclipse.DataContract
{
    /// <summary>
    /// What is known of a job without reading its profile: its name and ID, where its batches
    /// are, the name of its next batch and its totals. Stored as XML with the job.
    /// </summary>
    [Serializable]
    public class JobHeader
    {
        public JobHeader()
        {
            NextBatchName = BatchHeader.DefaultBatchName;
        }

        public string JobName { get; set; }

        public int JobID { get; set; }

        public string JobsBatchesPath { get; set; }

        public string NextBatchName { get; set; }

        public int BatchCount { get; set; }

        public int DocumentCount { get; set; }

        public int PageCount { get; set; }

        public DateTime LastWriteTime { get; set; }

        public Stream GetStream(bool rewind)
        {
            MemoryStream stream = new MemoryStream();
            new XmlSerializer(typeof(JobHeader)).Serialize(stream, this);
            if (rewind)
                stream.Position = 0;
            return stream;
        }

        /// <summary>
        /// The header read from the stream; with newIfEmpty, an empty stream gives a new header.
        /// </summary>
        public static JobHeader Load(string jobName, Stream stream, bool newIfEmpty)
        {
            JobHeader header;
            if (newIfEmpty && (stream == null || stream == Stream.Null || (stream.CanSeek && stream.Length == 0)))
                header = new JobHeader();
            else
                header = (JobHeader)new XmlSerializer(typeof(JobHeader)).Deserialize(stream);
            header.JobName = jobName;
            return header;
        }
    }
}
