using Galtarix.Eclipse.EclipseScanManagement;

namespace Galtarix.Eclipse.Toolkit.ScannerSetting
{
    /// <summary>
    /// The settings the scanner device is run with, as the scan settings manager holds them.
    /// </summary>
    public class ScannerSettings
    {
        private readonly EScanSettingsManager m_SettingsManager;

        internal ScannerSettings(EScanSettingsManager settingsManager)
        {
            m_SettingsManager = settingsManager;
        }

        public Sides Sides
        {
            get { return m_SettingsManager.Sides.Value; }
        }
    }
}
