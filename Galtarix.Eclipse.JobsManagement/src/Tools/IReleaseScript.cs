using System;
using System.Collections.Generic;
using System.IO;
using Galtarix.Eclipse.EclipseStorage;
using Galtarix.Eclipse.JobsManagement;

namespace Galtarix.Eclipse.Tools
{
    /// <summary>
    /// A release script: what a job's batches are exported through. Its settings are kept with
    /// the job as the text it serializes.
    /// </summary>
    public interface IReleaseScript
    {
        Guid Id { get; }

        string Name { get; }

        /// <summary>
        /// Lets the user set the script up for a job with these index fields.
        /// </summary>
        void Setup(List<IExporter> exporters, IIndexField[] indexFields, ExportLicenseData licenseData);

        void SerializeSettings(Stream stream);

        void DeserializeSettings(Stream stream);

        /// <summary>
        /// Releases every document of the batch, with the settings last deserialized; throws when
        /// the release fails.
        /// </summary>
        ReleaseResult Release(DiskBatch batch, List<IExporter> exporters, IIndexField[] indexFields, Dictionary<string, string> settings);
    }
}
