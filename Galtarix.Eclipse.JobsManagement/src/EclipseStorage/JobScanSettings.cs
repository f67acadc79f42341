/*
 * Holds a job's scan settings and the name of its associated scan profile, serialized through
 * StreamExts. Load gives a new instance when deserializing yields null, but that instance's
 * ScanSettings stays null. IsChanged is a flag kept out of serialization.
 */
using System;
using System.IO;
using Galtarix.Eclipse.EclipseScanManagement;

namespace Galtarix.Eclipse.EclipseStorage
{
    /// <summary>
    /// A job's scan settings, and the scan profile the job uses.
    /// </summary>
    [Serializable]
    public class JobScanSettings
    {
        [NonSerialized]
        private bool _isChanged;

        public JobSettings ScanSettings { get; set; }

        public string AssociatedProfile { get; set; }

        public bool IsChanged { get { return _isChanged; } set { _isChanged = value; } }

        public Stream Stream { get { return StreamExts.Serialize(this); } }

        public static JobScanSettings Load(Stream stream)
        {
            return StreamExts.Deserialize<JobScanSettings>(stream) ?? new JobScanSettings();
        }
    }
}
