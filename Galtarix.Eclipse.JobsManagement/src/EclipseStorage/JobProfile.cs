/*
 * Holds a job's definition and turns it into a stream and back through StreamExts. Collections
 * start empty, so a new profile never has null lists, and Load falls back to a new profile when
 * deserializing gives null. Stream serializes anew on every read. IsChanged is a flag callers set
 * to mark edits; its field is NonSerialized, so it is not stored with the profile.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Galtarix.Eclipse.EclipseStorage.Metadata;

namespace Galtarix.Eclipse.EclipseStorage
{
    /// <summary>
    /// A job's definition: its index fields, OCR settings, validation scripts, release script and
    /// export choices.
    /// </summary>
    [Serializable]
    public class JobProfile
    {
        [NonSerialized]
        private bool _isChanged;

        public string Name { get; set; }

        public string UserName { get; set; }

        public string Language { get; set; }

        public string Template { get; set; }

        public List<IndexFieldInfo> IndexFields { get; set; } = new List<IndexFieldInfo>();

        public int CurrentIndexFieldPosition { get; set; }

        public ZonalOCRSettings OCRSettings { get; set; } = new ZonalOCRSettings();

        public List<ValidationScript> ValidationScripts { get; set; } = new List<ValidationScript>();

        public Guid CurrentReleaseScriptId { get; set; }

        /// <summary>
        /// Settings per release script, keyed by script ID, so a job can keep settings for scripts
        /// other than its current one.
        /// </summary>
        public Dictionary<Guid, ReleaseScriptData> ReleaseScriptDataList { get; set; } = new Dictionary<Guid, ReleaseScriptData>();

        public PDFOptionsType PDFOptions { get; set; }

        public bool DeleteFirstPageWhenReleasing { get; set; }

        public bool DeleteBatchAfterExport { get; set; }

        public bool IsCreateBatchAfterExport { get; set; }

        /// <summary>
        /// Whether the job's batches are exported in the background, while work goes on.
        /// </summary>
        public bool IsBackgroundExport { get; set; }

        public bool IsChanged { get { return _isChanged; } set { _isChanged = value; } }

        public Stream Stream { get { return StreamExts.Serialize(this); } }

        public static JobProfile Load(Stream stream)
        {
            return StreamExts.Deserialize<JobProfile>(stream) ?? new JobProfile();
        }
    }
}
