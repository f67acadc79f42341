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

        public List<bool> IsScanProfileAPredefined { get; set; } = new List<bool>();

        public List<string> ScanProfileNameList { get; set; } = new List<string>();
    }
}
