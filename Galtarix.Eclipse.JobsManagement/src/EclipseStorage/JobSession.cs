/*
 * Holds one workstation's view of a job, serialized through StreamExts into the session part that
 * DiskStorage keeps per workstation. Workstation defaults to this machine's name at construction,
 * and collections start empty. CopySettings fills gaps in this workstation's scanner choices from
 * the shared ones without overwriting anything already set. Load has no fallback, so it returns
 * whatever deserializing gives, null included.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Galtarix.Eclipse.EclipseStorage.Metadata;
using Galtarix.Eclipse.EclipseTools;
using Galtarix.Eclipse.Tools;

namespace Galtarix.Eclipse.EclipseStorage
{
    /// <summary>
    /// What a job keeps for this workstation between runs: the last batch, the viewers, zoom and
    /// zones of the user, the scanner choices and the validation scripts seen.
    /// </summary>
    [Serializable]
    public class JobSession
    {
        public string Workstation { get; set; } = Environment.MachineName;

        public string LastBatchOpened { get; set; } = String.Empty;

        public string ScanningDocument { get; set; } = String.Empty;

        public EclipseWorkingMode CurrentWorkingMode { get; set; }

        public List<EclipseViewerState> ViewersState { get; set; } = new List<EclipseViewerState>();

        public EclipseZoomMode SingleImageViewer_ZoomMode { get; set; }

        public int SingleImageViewer_ZoomScale { get; set; }

        public int ThumbnailDisplaySize { get; set; }

        public LocalScannersSettings LocalScannersSettings { get; set; } = new LocalScannersSettings();

        public Dictionary<Guid, ZonalOCRSettings> OCRSettings { get; set; } = new Dictionary<Guid, ZonalOCRSettings>();

        public Dictionary<Guid, OCRZoneInfo> OCRZonesInfo { get; set; } = new Dictionary<Guid, OCRZoneInfo>();

        public List<ValidationScript> ValidationScripts { get; set; } = new List<ValidationScript>();

        /// <summary>
        /// Takes the shared scanner choices where this workstation has none of its own.
        /// </summary>
        public void CopySettings(JobScanSettings settings, LocalScannersSettings sharedSettings)
        {
            // FolderScan is cloned and the dictionaries are copied into new ones, so later edits
            // here do not reach the shared settings. Each piece is filled on its own, so an empty
            // name list is filled even when FolderScan is already set. sharedSettings must not be
            // null.
            if (LocalScannersSettings.FolderScan == null && sharedSettings.FolderScan != null)
                LocalScannersSettings.FolderScan = sharedSettings.FolderScan.Clone();
            if (LocalScannersSettings.IsScanProfileAPredefined.Count == 0)
                LocalScannersSettings.IsScanProfileAPredefined = new Dictionary<string, bool>(sharedSettings.IsScanProfileAPredefined);
            if (LocalScannersSettings.ScanProfileNameList.Count == 0)
                LocalScannersSettings.ScanProfileNameList = new Dictionary<string, string>(sharedSettings.ScanProfileNameList);
        }

        public Stream Stream { get { return StreamExts.Serialize(this); } }

        public static JobSession Load(Stream stream)
        {
            return StreamExts.Deserialize<JobSession>(stream);
        }
    }
}
