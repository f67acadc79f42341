using System;
using System.Collections.Generic;
using Galtarix.Eclipse.Toolkit.Controllers;

namespace Galtarix.Eclipse.EclipseScanManagement
{
    /// <summary>
    /// The scan settings a job keeps: the saved value of each of its scan settings, the folder
    /// scanner's settings, and per scanner the scan profile chosen and whether it is one that
    /// comes with the scanner. Serializable (with BinaryFormatter) with the job's settings.
    /// </summary>
    [Serializable]
    public class JobSettings
    {
        private readonly Dictionary<ScanSettingsID, ControllerState> m_ControllerStates = new Dictionary<ScanSettingsID, ControllerState>();
        private Dictionary<string, bool> m_IsScanProfileAPredefined = new Dictionary<string, bool>();
        private Dictionary<string, string> m_ScanProfileNameList = new Dictionary<string, string>();
        private List<LoadAction> m_NextOpenActionList = new List<LoadAction>();

        public Dictionary<ScanSettingsID, ControllerState> JobSettingsControllerStates
        {
            get { return m_ControllerStates; }
        }

        public FolderScan FolderScan { get; set; }

        /// <summary>True for the settings of a job template.</summary>
        public bool IsTemplateSettings { get; private set; }

        public void Template_SetTemplateSettings(bool isTemplateSettings)
        {
            IsTemplateSettings = isTemplateSettings;
        }

        /// <summary>Per scanner name, whether its chosen scan profile comes with the scanner.</summary>
        public Dictionary<string, bool> GetIsScanProfileAPredefined()
        {
            return new Dictionary<string, bool>(m_IsScanProfileAPredefined);
        }

        public void SetIsScanProfileAPredefined(Dictionary<string, bool> isScanProfileAPredefined)
        {
            m_IsScanProfileAPredefined = new Dictionary<string, bool>(isScanProfileAPredefined);
        }

        /// <summary>Per scanner name, the name of its chosen scan profile.</summary>
        public Dictionary<string, string> GetScanProfileNameList()
        {
            return new Dictionary<string, string>(m_ScanProfileNameList);
        }

        public void SetScanProfileNameList(Dictionary<string, string> scanProfileNameList)
        {
            m_ScanProfileNameList = new Dictionary<string, string>(scanProfileNameList);
        }

        public void SetNextOpenActionList(List<LoadAction> nextOpenActionList)
        {
            m_NextOpenActionList = new List<LoadAction>(nextOpenActionList);
        }

        /// <summary>Records the scan profile chosen for a scanner.</summary>
        internal void SetScanProfile(ScanProfileInfo profile)
        {
            m_ScanProfileNameList[profile.ScannerName] = profile.ProfileName;
            m_IsScanProfileAPredefined[profile.ScannerName] = profile.IsPredefined;
        }
    }
}
