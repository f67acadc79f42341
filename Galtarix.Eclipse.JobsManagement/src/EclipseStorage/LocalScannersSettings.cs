using System;
using System.Collections.Generic;
using Galtarix.Eclipse.Toolkit.Controllers;

namespace Galtarix.Eclipse.EclipseStorage
{
    /// <summary>
    /// The scanner choices a user makes on this workstation: the folder-scan settings and the scan
    /// profiles shown.
    /// </summary>
    [Serializable]
    public class LocalScannersSettings
    {
        public FolderScan FolderScan { get; set; }

        public Dictionary<string, bool> IsScanProfileAPredefined { get; set; } = new Dictionary<string, bool>();

        public Dictionary<string, string> ScanProfileNameList { get; set; } = new Dictionary<string, string>();
    }
}
