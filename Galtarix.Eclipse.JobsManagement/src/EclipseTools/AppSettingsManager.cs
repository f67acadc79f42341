using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using System.Xml;

using DevExpress.XtraBars.Ribbon;

namespace Galtarix.Eclipse.EclipseTools
{
    /// <summary>
    /// The application's settings, kept in Settings.xml in the user's application data folder
    /// (ApplicationData/Galtarix/Eclipse). They are read when the instance is first asked for and
    /// written by SaveSettings or Exit, so they survive a restart. A setting missing from the file
    /// has its default value.
    /// </summary>
    public class AppSettingsManager
    {
        private const string SettingsFileName = "Settings.xml";
        private const string RootElement = "Settings";
        private const string SettingElement = "Setting";
        private const string NameAttribute = "Name";

        private static readonly Lazy<AppSettingsManager> Instance = new Lazy<AppSettingsManager>(() => new AppSettingsManager());

        private readonly object _valuesLock = new object();
        private readonly Dictionary<string, string> _values = new Dictionary<string, string>();
        private readonly string _settingsFilePath;

        /// <summary>
        /// The folder the application keeps its own files in (settings, log).
        /// </summary>
        public static string DefaultAppDataPath
        {
            get
            {
                return Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Galtarix"), "Eclipse");
            }
        }

        public static AppSettingsManager GetInstance()
        {
            return Instance.Value;
        }

        private AppSettingsManager()
        {
            AppDataPath = DefaultAppDataPath;
            _settingsFilePath = Path.Combine(AppDataPath, SettingsFileName);
            LoadSettings();
        }

        #region Settings

        public string AppDataPath { get; private set; }

        /// <summary>
        /// The signed-in user.
        /// </summary>
        public string UserName
        {
            get { return Environment.UserName; }
        }

        public RoleType RoleType
        {
            get { return GetEnum("RoleType", RoleType.Administrator); }
            set { SetValue("RoleType", value.ToString()); }
        }

        /// <summary>
        /// What the current role may do.
        /// </summary>
        public AppRole Role
        {
            get { return new AppRole(RoleType); }
        }

        /// <summary>
        /// The batch state the batches list is filtered on; All shows every batch.
        /// </summary>
        public BatchState BatchFilterState
        {
            get { return GetEnum("BatchFilterState", BatchState.All); }
            set { SetValue("BatchFilterState", value.ToString()); }
        }

        /// <summary>
        /// Whether the next batch to export is looked for among the batches of all users.
        /// </summary>
        public bool AllUsers
        {
            get { return GetBool("AllUsers", false); }
            set { SetValue("AllUsers", value); }
        }

        /// <summary>
        /// Whether the batch is saved every AutoSaveBatchPerScanningPages scanned pages.
        /// </summary>
        public bool AutoSaveBatchPerPages
        {
            get { return GetBool("AutoSaveBatchPerPages", true); }
            set { SetValue("AutoSaveBatchPerPages", value); }
        }

        /// <summary>
        /// At least 1, since the scanned page count is taken modulo this value.
        /// </summary>
        public int AutoSaveBatchPerScanningPages
        {
            get { return Math.Max(1, GetInt("AutoSaveBatchPerScanningPages", 25)); }
            set { SetValue("AutoSaveBatchPerScanningPages", Math.Max(1, value)); }
        }

        /// <summary>
        /// The confidence, in percent, a zone classification must reach.
        /// </summary>
        public double Classifier_MinimumConfidence
        {
            get { return GetDouble("Classifier_MinimumConfidence", 70.0); }
            set { SetValue("Classifier_MinimumConfidence", value); }
        }

        /// <summary>
        /// The thumbnail size, in pixels, a new job starts with.
        /// </summary>
        public int DefaultThumbnailDisplaySize
        {
            get { return GetInt("DefaultThumbnailDisplaySize", 128); }
            set { SetValue("DefaultThumbnailDisplaySize", value); }
        }

        /// <summary>
        /// The JPEG quality (0 to 100) of images in exported PDF files.
        /// </summary>
        public int JpegQualityForExportPDF
        {
            get { return GetInt("JpegQualityForExportPDF", 75); }
            set { SetValue("JpegQualityForExportPDF", value); }
        }

        public string LastJobUsed
        {
            get { return GetString("LastJobUsed", string.Empty); }
            set { SetValue("LastJobUsed", value ?? string.Empty); }
        }

        /// <summary>
        /// Whether the OCR engine is set to the defaults of its version 9.
        /// </summary>
        public bool UseFre9Defaults
        {
            get { return GetBool("UseFre9Defaults", false); }
            set { SetValue("UseFre9Defaults", value); }
        }

        /// <summary>
        /// How much of a barcode, in percent, must lie in a zone for the zone to take its value.
        /// </summary>
        public int ZonalBarcodeThreshold
        {
            get { return GetInt("ZonalBarcodeThreshold", 50); }
            set { SetValue("ZonalBarcodeThreshold", value); }
        }

        #endregion

        #region Main window settings

        /// <summary>
        /// Whether the job used last is opened at start.
        /// </summary>
        public bool OpenLastUsedJob
        {
            get { return GetBool("OpenLastUsedJob", true); }
            set { SetValue("OpenLastUsedJob", value); }
        }

        public FormWindowState WindowState
        {
            get { return GetEnum("WindowState", FormWindowState.Normal); }
            set { SetValue("WindowState", value.ToString()); }
        }

        public bool IsRibbonMinimized
        {
            get { return GetBool("IsRibbonMinimized", false); }
            set { SetValue("IsRibbonMinimized", value); }
        }

        /// <summary>
        /// Where the quick access toolbar stands: above or below the ribbon.
        /// </summary>
        public RibbonQuickAccessToolbarLocation ToolbarLocation
        {
            get { return GetEnum("ToolbarLocation", RibbonQuickAccessToolbarLocation.Default); }
            set { SetValue("ToolbarLocation", value.ToString()); }
        }

        /// <summary>
        /// The look and feel (skin) of the main window; empty for the default one.
        /// </summary>
        public string ThemeName
        {
            get { return GetString("ThemeName", string.Empty); }
            set { SetValue("ThemeName", value ?? string.Empty); }
        }

        /// <summary>
        /// The ribbon items the user added to the quick access toolbar, as the main form writes
        /// them.
        /// </summary>
        public string AdditionalQATButtons
        {
            get { return GetString("AdditionalQATButtons", string.Empty); }
            set { SetValue("AdditionalQATButtons", value ?? string.Empty); }
        }

        /// <summary>
        /// The recent jobs' names, separated by commas.
        /// </summary>
        public string RecentJobsChecked
        {
            get { return GetString("RecentJobsChecked", string.Empty); }
            set { SetValue("RecentJobsChecked", value ?? string.Empty); }
        }

        /// <summary>
        /// Milliseconds before a tooltip shows.
        /// </summary>
        public int TooltipInitialDelay
        {
            get { return GetInt("TooltipInitialDelay", 500); }
            set { SetValue("TooltipInitialDelay", value); }
        }

        /// <summary>
        /// Milliseconds a tooltip stays.
        /// </summary>
        public int TooltipDelay
        {
            get { return GetInt("TooltipDelay", 5000); }
            set { SetValue("TooltipDelay", value); }
        }

        /// <summary>
        /// The state of the batches list panel.
        /// </summary>
        public PanelState BatchesListState
        {
            get { return new PanelState(this, "BatchesListState"); }
        }

        /// <summary>
        /// Whether a ribbon item is shown: every item is, but those named in the setting
        /// HiddenRibbonItems (names separated by commas).
        /// </summary>
        public bool GetRibbonItemVisible(EclipseRibbonItemID ribbonItemID)
        {
            return !IsNamedIn("HiddenRibbonItems", ribbonItemID.ToString());
        }

        public bool GetRibbonPageVisible(EclipseRibbonTabID ribbonTabID)
        {
            return !IsNamedIn("HiddenRibbonPages", ribbonTabID.ToString());
        }

        public bool GetRibbonPageGroupVisible(EclipseRibbonTabGroupID ribbonTabGroupID)
        {
            return !IsNamedIn("HiddenRibbonPageGroups", ribbonTabGroupID.ToString());
        }

        private bool IsNamedIn(string listSetting, string name)
        {
            return Array.IndexOf(GetString(listSetting, string.Empty).Split(','), name) >= 0;
        }

        /// <summary>
        /// A docking panel's state, kept in the settings under the panel's name.
        /// </summary>
        public class PanelState
        {
            private readonly AppSettingsManager _settings;
            private readonly string _name;

            internal PanelState(AppSettingsManager settings, string name)
            {
                _settings = settings;
                _name = name;
            }

            public bool Collapsed
            {
                get { return _settings.GetBool(_name + ".Collapsed", false); }
                set { _settings.SetValue(_name + ".Collapsed", value); }
            }
        }

        #endregion

        #region Load and save

        /// <summary>
        /// Writes the settings to the settings file.
        /// </summary>
        public void SaveSettings()
        {
            // Kept as written, so that an empty value is not indented into white space.
            XmlDocument document = new XmlDocument { PreserveWhitespace = true };
            XmlElement root = document.CreateElement(RootElement);
            document.AppendChild(root);
            lock (_valuesLock)
            {
                foreach (KeyValuePair<string, string> setting in _values)
                {
                    XmlElement element = document.CreateElement(SettingElement);
                    element.SetAttribute(NameAttribute, setting.Key);
                    element.InnerText = setting.Value;
                    root.AppendChild(element);
                }
            }
            Directory.CreateDirectory(AppDataPath);
            document.Save(_settingsFilePath);
        }

        /// <summary>
        /// Saves the settings when the application ends.
        /// </summary>
        public void Exit()
        {
            SaveSettings();
        }

        /// <summary>
        /// A missing or unreadable file leaves every setting at its default.
        /// </summary>
        private void LoadSettings()
        {
            if (!File.Exists(_settingsFilePath))
                return;

            XmlDocument document = new XmlDocument();
            try
            {
                document.Load(_settingsFilePath);
            }
            catch (XmlException)
            {
                return;
            }

            lock (_valuesLock)
            {
                foreach (XmlNode node in document.DocumentElement.ChildNodes)
                {
                    XmlElement element = node as XmlElement;
                    if (element != null && element.Name == SettingElement && element.HasAttribute(NameAttribute))
                        _values[element.GetAttribute(NameAttribute)] = element.InnerText;
                }
            }
        }

        #endregion

        #region Values

        private string GetString(string name, string defaultValue)
        {
            lock (_valuesLock)
            {
                string value;
                return _values.TryGetValue(name, out value) ? value : defaultValue;
            }
        }

        private void SetValue(string name, string value)
        {
            lock (_valuesLock)
            {
                _values[name] = value;
            }
        }

        private void SetValue(string name, IConvertible value)
        {
            SetValue(name, value.ToString(CultureInfo.InvariantCulture));
        }

        private bool GetBool(string name, bool defaultValue)
        {
            bool value;
            return bool.TryParse(GetString(name, null), out value) ? value : defaultValue;
        }

        private int GetInt(string name, int defaultValue)
        {
            int value;
            return int.TryParse(GetString(name, null), NumberStyles.Integer, CultureInfo.InvariantCulture, out value) ? value : defaultValue;
        }

        private double GetDouble(string name, double defaultValue)
        {
            double value;
            return double.TryParse(GetString(name, null), NumberStyles.Float, CultureInfo.InvariantCulture, out value) ? value : defaultValue;
        }

        private TEnum GetEnum<TEnum>(string name, TEnum defaultValue) where TEnum : struct
        {
            TEnum value;
            return Enum.TryParse(GetString(name, null), out value) ? value : defaultValue;
        }

        #endregion
    }
}
