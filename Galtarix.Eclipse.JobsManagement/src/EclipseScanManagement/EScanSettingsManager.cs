using System;
using System.Collections.Generic;
using System.Linq;
using Galtarix.Eclipse.Toolkit;
using Galtarix.Eclipse.Toolkit.Controllers;
using Galtarix.Eclipse.Toolkit.Pages;
using Galtarix.Eclipse.Toolkit.ScannerSetting;
using Galtarix.Scanner;

namespace Galtarix.Eclipse.EclipseScanManagement
{
    /// <summary>
    /// The scan settings: one Setting per ScanSettingsID, the scanner and its scan profiles. The
    /// settings of the current job are loaded from, and every change written back into, the job's
    /// JobSettings.
    /// </summary>
    public class EScanSettingsManager
    {
        private const string PredefinedProfileName = "Default";

        private readonly EclipseScanManager m_Owner;
        private readonly Dictionary<ScanSettingsID, EclipseController<ScanSettingsID>> m_Controllers = new Dictionary<ScanSettingsID, EclipseController<ScanSettingsID>>();
        private readonly Dictionary<ScanSettingsID, ScanSettingsCategoryID> m_Categories = new Dictionary<ScanSettingsID, ScanSettingsCategoryID>();
        private List<ScanProfileInfo> m_ScanProfiles = new List<ScanProfileInfo>();
        private JobSettings m_JobSettings;
        private bool m_IsNotMatch;
        private Page m_LastPageScanned;

        internal EScanSettingsManager(EclipseScanManager owner)
        {
            m_Owner = owner;
            ScanColorMode = Add(new Setting<ColorMode>(ScanSettingsID.ColorMode, Toolkit.ColorMode.Color), ScanSettingsCategoryID.InputImage);
            Sides = Add(new Setting<Sides>(ScanSettingsID.Sides, Toolkit.ScannerSetting.Sides.Single), ScanSettingsCategoryID.InputImage);
            RescanFeeder = Add(new Setting<Feeder>(ScanSettingsID.RescanFeeder, Feeder.Rear), ScanSettingsCategoryID.Scanner);
            DocumentSeparationEnable = Add(new Setting<bool>(ScanSettingsID.DocumentSeparationEnable, false), ScanSettingsCategoryID.DocumentSeparation);
            DocumentSeparationMode = Add(new Setting<DocumentSeparationMode>(ScanSettingsID.DocumentSeparationMode, EclipseScanManagement.DocumentSeparationMode.NumbersOfSheets), ScanSettingsCategoryID.DocumentSeparation);
            DocumentSeparationSheetCount = Add(new Setting<int>(ScanSettingsID.DocumentSeparationSheetCount, 1), ScanSettingsCategoryID.DocumentSeparation);
            PatchCodeType = Add(new Setting<PatchCodeType>(ScanSettingsID.PatchCodeType, EclipseScanManagement.PatchCodeType.Off), ScanSettingsCategoryID.DocumentSeparation);
            DeleteSheetWithPatchCode = Add(new Setting<bool>(ScanSettingsID.DeleteSheetWithPatchCode, false), ScanSettingsCategoryID.DocumentSeparation);
            BarcodeIndex = Add(new Setting<bool>(ScanSettingsID.BarcodeIndex, false), ScanSettingsCategoryID.Session);
            CaptureMode = Add(new Setting<object>(ScanSettingsID.CaptureMode, null), ScanSettingsCategoryID.Session);
            CurPage = Add(new Setting<Page>(ScanSettingsID.CurPage, null), ScanSettingsCategoryID.Session);
            ScanElementsFolderPath = Add(new Setting<string>(ScanSettingsID.ScanElementsFolderPath, ToolkitManager.FolderScanFolderPath), ScanSettingsCategoryID.Session);
            CurrentScanProfileName = PredefinedProfileName;
            RefreshScanProfilesList();
        }

        /// <summary>Raised when the settings stop (or start again) matching the job's saved ones.</summary>
        public event EventHandler IsNotMatchChanged;

        /// <summary>Raised when a setting changes; sender's Control is the Setting.</summary>
        public event EventHandler<ChangedEventArgs> ControllerChanged;

        #region Settings

        /// <summary>The colour mode pages are scanned in.</summary>
        public Setting<ColorMode> ScanColorMode { get; private set; }

        public Setting<Sides> Sides { get; private set; }

        public Setting<Feeder> RescanFeeder { get; private set; }

        public Setting<bool> DocumentSeparationEnable { get; private set; }

        public Setting<DocumentSeparationMode> DocumentSeparationMode { get; private set; }

        public Setting<int> DocumentSeparationSheetCount { get; private set; }

        public Setting<PatchCodeType> PatchCodeType { get; private set; }

        public Setting<bool> DeleteSheetWithPatchCode { get; private set; }

        /// <summary>Whether the current job has barcode index fields, so barcodes are read.</summary>
        internal Setting<bool> BarcodeIndex { get; private set; }

        internal Setting<object> CaptureMode { get; private set; }

        internal Setting<Page> CurPage { get; private set; }

        /// <summary>The folder the folder scanner feeds.</summary>
        internal Setting<string> ScanElementsFolderPath { get; private set; }

        #endregion Settings

        public ScanManager ScannerSettingsManager
        {
            get { return m_Owner.ScanManager; }
        }

        public string CurrentScannerName
        {
            get { return FolderScanner.ScannerName; }
        }

        public string CurrentScanProfileName { get; private set; }

        /// <summary>
        /// The value of the last barcode that separated documents; cleared when a batch opens.
        /// </summary>
        public string LastBarcodeDetectedForSeparation { get; set; }

        public ScanSettingsCategoryID GetControllerCategory(ScanSettingsID scanSettingsID)
        {
            return m_Categories[scanSettingsID];
        }

        /// <summary>
        /// Sets a setting; the value is converted to the setting's type (null gives its type's
        /// default).
        /// </summary>
        public void SetValue(ScanSettingsID scanSettingsID, object value)
        {
            m_Controllers[scanSettingsID].ObjectValue = value;
        }

        /// <summary>
        /// New scan settings for a job: every setting kept with a job at its default value, the
        /// default folder-scan folder and the scanner's predefined profile.
        /// </summary>
        public JobSettings JobsSettings_Create(out ScanStatus scanStatus)
        {
            JobSettings settings = new JobSettings();
            foreach (EclipseController<ScanSettingsID> controller in JobControllers())
            {
                settings.JobSettingsControllerStates[controller.SettingsType] = controller.GetDefaultState();
            }
            settings.FolderScan = new FolderScan { FolderPath = ToolkitManager.FolderScanFolderPath };
            settings.SetScanProfile(m_ScanProfiles.First(profile => profile.IsPredefined));
            scanStatus = ScanStatus.ScanSuccess;
            return settings;
        }

        /// <summary>
        /// Makes settings the current job's (null: no job) and loads its values; a setting the job
        /// has no value for takes its default, which is written into the job's settings.
        /// </summary>
        public void SetCurrentJobSettings(JobSettings settings)
        {
            m_JobSettings = settings;
            if (settings != null)
            {
                foreach (EclipseController<ScanSettingsID> controller in JobControllers())
                {
                    ControllerState state;
                    if (!settings.JobSettingsControllerStates.TryGetValue(controller.SettingsType, out state))
                    {
                        state = controller.GetDefaultState();
                        settings.JobSettingsControllerStates[controller.SettingsType] = state;
                    }
                    controller.SetState(state);
                }
                if (settings.FolderScan == null)
                {
                    settings.FolderScan = new FolderScan { FolderPath = ToolkitManager.FolderScanFolderPath };
                }
                m_Owner.ScanManager.FolderScan = settings.FolderScan;
                string profileName;
                if (settings.GetScanProfileNameList().TryGetValue(CurrentScannerName, out profileName))
                {
                    CurrentScanProfileName = profileName;
                }
            }
            SetIsNotMatch(false);
        }

        /// <summary>
        /// Applies the scan settings of a job template to the current job.
        /// </summary>
        public void Template_ApplyTemplate(JobSettings templateSettings)
        {
            if (templateSettings == null)
            {
                return;
            }
            foreach (EclipseController<ScanSettingsID> controller in JobControllers())
            {
                ControllerState state;
                if (templateSettings.JobSettingsControllerStates.TryGetValue(controller.SettingsType, out state))
                {
                    controller.SetState(state);
                    if (m_JobSettings != null)
                    {
                        m_JobSettings.JobSettingsControllerStates[controller.SettingsType] = state;
                    }
                }
            }
            if (m_JobSettings != null && templateSettings.FolderScan != null)
            {
                m_JobSettings.FolderScan = templateSettings.FolderScan.Clone();
                m_Owner.ScanManager.FolderScan = m_JobSettings.FolderScan;
            }
            SetIsNotMatch(true);
        }

        #region Scan profiles

        /// <summary>
        /// Reads again the scan profiles of the scanner: the folder scanner has one, which comes
        /// with it.
        /// </summary>
        public void RefreshScanProfilesList()
        {
            m_ScanProfiles = new List<ScanProfileInfo> { new ScanProfileInfo(CurrentScannerName, PredefinedProfileName, true) };
        }

        public List<ScanProfileInfo> GetScanProfileNameList(string scannerName)
        {
            return m_ScanProfiles.Where(profile => profile.ScannerName == scannerName).ToList();
        }

        /// <summary>
        /// Whether the profile must be loaded (again): it is not the one loaded for the scanner.
        /// </summary>
        public bool IsScanProfileUpdated(string scannerName, string profileName)
        {
            return scannerName == CurrentScannerName && CurrentScanProfileName != profileName;
        }

        /// <summary>
        /// Makes a profile of the current scanner the current one, and records it as the current
        /// job's choice for that scanner.
        /// </summary>
        public void LoadScanProfile(string profileName, string scannerName)
        {
            ScanProfileInfo profile = m_ScanProfiles.FirstOrDefault(item => item.ScannerName == scannerName && item.ProfileName == profileName);
            if (profile == null)
            {
                throw new ToolkitException(string.Format("The scanner {0} has no scan profile named {1}.", scannerName, profileName));
            }
            CurrentScanProfileName = profile.ProfileName;
            if (m_JobSettings != null)
            {
                m_JobSettings.SetScanProfile(profile);
            }
        }

        #endregion Scan profiles

        /// <summary>
        /// Forgets the last page scanned, which also clears the scan preview.
        /// </summary>
        public void ClearLastPageScanned()
        {
            if (m_LastPageScanned != null)
            {
                m_LastPageScanned = null;
                m_Owner.OnPreviewImageUpdated(new ImageUpdatedEventArgs(null, ImageStatus.None, ECGMIDs.EV_OUTPUT_IMAGE_UPDATED));
            }
        }

        internal void SetLastPageScanned(Page page)
        {
            m_LastPageScanned = page;
        }

        private Setting<T> Add<T>(Setting<T> setting, ScanSettingsCategoryID category)
        {
            m_Controllers.Add(setting.SettingsType, setting);
            m_Categories.Add(setting.SettingsType, category);
            setting.Changed += Controller_Changed;
            return setting;
        }

        /// <summary>The settings kept with a job: all but those of the Session group.</summary>
        private IEnumerable<EclipseController<ScanSettingsID>> JobControllers()
        {
            return m_Controllers.Values.Where(controller => m_Categories[controller.SettingsType] != ScanSettingsCategoryID.Session);
        }

        private void Controller_Changed(object sender, ChangedEventArgs e)
        {
            EclipseController<ScanSettingsID> controller = (EclipseController<ScanSettingsID>)e.Control;
            if (m_JobSettings != null)
            {
                if (m_Categories[controller.SettingsType] != ScanSettingsCategoryID.Session)
                {
                    m_JobSettings.JobSettingsControllerStates[controller.SettingsType] = controller.GetState();
                    SetIsNotMatch(true);
                }
                else if (controller.SettingsType == ScanSettingsID.ScanElementsFolderPath && m_JobSettings.FolderScan != null)
                {
                    m_JobSettings.FolderScan.FolderPath = ScanElementsFolderPath.Value;
                }
            }
            EventHandler<ChangedEventArgs> handler = ControllerChanged;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        private void SetIsNotMatch(bool isNotMatch)
        {
            if (m_IsNotMatch != isNotMatch)
            {
                m_IsNotMatch = isNotMatch;
                EventHandler handler = IsNotMatchChanged;
                if (handler != null)
                {
                    handler(this, EventArgs.Empty);
                }
            }
        }
    }
}
