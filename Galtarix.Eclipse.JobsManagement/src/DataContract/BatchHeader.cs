using System;
using System.IO;
using System.Xml.Serialization;
using Galtarix.Eclipse.JobsManagement;
using Galtarix.Eclipse.Toolkit;

namespace Galtarix.Eclipse.DataContract
{
    /// <summary>
    /// What is known of a batch without reading its documents: its names, state, who holds it and
    /// its totals. Stored as XML in the batch folder.
    /// </summary>
    [Serializable]
    public class BatchHeader
    {
        public const string FileName = "Batch.xml";

        public static readonly string DefaultBatchName = "Batch 001";

        public BatchHeader()
        {
            State = BatchHeaderState.Ready;
            Owner = Workstation = String.Empty;
        }

        public BatchHeader(string jobName, string batchName) : this()
        {
            JobName = jobName;
            BatchName = batchName;
            CreationTime = DateTime.Now;
        }

        public string JobName { get; set; }

        public string BatchName { get; set; }

        public BatchHeaderState State { get; set; }

        public EclipseStorage.BatchStatus Status { get; set; }

        public EclipseStorage.BatchExportState ExportState { get; set; }

        public string Owner { get; set; }

        public string Workstation { get; set; }

        public int DocumentCount { get; set; }

        public int PageCount { get; set; }

        public DateTime CreationTime { get; set; }

        public DateTime LastWriteTime { get; set; }

        /// <summary>
        /// Another user may not open a batch that is held; at the demo licence level a batch past
        /// the demo limits is not opened.
        /// </summary>
        public bool IsAccessible(EclipseLicenseLevel licenseLevel, string userName)
        {
            if (licenseLevel == EclipseLicenseLevel.Demo
                && (DocumentCount > JobsManager.MaximumDemoDocuments || PageCount > JobsManager.MaximumDemoPages))
                return false;
            return String.IsNullOrEmpty(Owner) || String.Equals(Owner, userName, StringComparison.OrdinalIgnoreCase)
                || String.Equals(Owner, EclipseStorage.Storage.UserName, StringComparison.OrdinalIgnoreCase);
        }

        public BatchHeader Clone()
        {
            return (BatchHeader)MemberwiseClone();
        }

        public Stream GetStream()
        {
            MemoryStream stream = new MemoryStream();
            new XmlSerializer(typeof(BatchHeader)).Serialize(stream, this);
            stream.Position = 0;
            return stream;
        }

        /// <summary>
        /// The header kept in the batch folder, or null when the folder holds none.
        /// </summary>
        internal static BatchHeader Read(string jobName, string batchPath)
        {
            string file = Path.Combine(batchPath, FileName);
            if (!File.Exists(file))
                return null;
            using (Stream stream = File.OpenRead(file))
                return Load(jobName, Path.GetFileName(batchPath), stream);
        }

        internal void Write(string batchPath)
        {
            LastWriteTime = DateTime.Now;
            using (Stream stream = File.Create(Path.Combine(batchPath, FileName)))
                GetStream().CopyTo(stream);
        }

        public static BatchHeader Load(string jobName, string batchName, Stream batchHeaderXml)
        {
            BatchHeader header = (BatchHeader)new XmlSerializer(typeof(BatchHeader)).Deserialize(batchHeaderXml);
            header.JobName = jobName;
            header.BatchName = batchName;
            return header;
        }
    }
}
