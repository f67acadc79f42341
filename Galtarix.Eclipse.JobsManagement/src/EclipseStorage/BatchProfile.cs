using System;
using System.Collections.Generic;
using System.IO;
using Galtarix.Eclipse.EclipseStorage.Metadata;

namespace Galtarix.Eclipse.EclipseStorage
{
    /// <summary>
    /// The index fields of a batch's job as they were when the batch was last saved, which an
    /// export reads the values by.
    /// </summary>
    [Serializable]
    public class BatchProfile
    {
        public const string FileName = "Profile.dat";

        /// <summary>
        /// The number of the first document of a batch.
        /// </summary>
        public static readonly int DefaultDocumentNumber = 1;

        public List<IndexFieldInfo> IndexFields { get; set; } = new List<IndexFieldInfo>();

        public Stream Stream { get { return StreamExts.Serialize(this); } }

        public static BatchProfile Load(Stream stream)
        {
            return StreamExts.Deserialize<BatchProfile>(stream) ?? new BatchProfile();
        }
    }
}
