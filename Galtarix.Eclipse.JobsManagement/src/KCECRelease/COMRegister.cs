using System;
using Galtarix.Eclipse.EclipseStorage.Metadata;
using Microsoft.Win32;

namespace Galtarix.Eclipse.JobsManagement.KCECRelease
{
    /// <summary>
    /// Registers a connector's setup and release scripts as COM servers of the current user: each
    /// ProgID gets a key under HKEY_CURRENT_USER\Software\Classes holding its class id, which
    /// stands as the script's GUID.
    /// </summary>
    public static class COMRegister
    {
        private const string ClassesKey = "Software\\Classes\\";

        /// <summary>
        /// The class id of the release script of the last connector registered.
        /// </summary>
        public static Guid LastInstalledReleaseScriptGUID { get; private set; }

        /// <summary>
        /// The class id of the setup script of the last connector registered.
        /// </summary>
        public static Guid LastInstalledSetupScriptGUID { get; private set; }

        /// <summary>
        /// With register, writes the ProgID keys (a ProgID already registered keeps its class id);
        /// without, removes them.
        /// </summary>
        public static void RegisterConnector(ExportConnectorInfo connector, bool register)
        {
            if (register)
            {
                LastInstalledSetupScriptGUID = Register(connector.SetupProgID);
                LastInstalledReleaseScriptGUID = Register(connector.ReleaseProgID);
            }
            else
            {
                Registry.CurrentUser.DeleteSubKeyTree(ClassesKey + connector.SetupProgID, false);
                Registry.CurrentUser.DeleteSubKeyTree(ClassesKey + connector.ReleaseProgID, false);
            }
        }

        /// <summary>
        /// Whether the ProgID is registered as a COM server with a class id.
        /// </summary>
        public static bool IsRegistered(string progID)
        {
            if (string.IsNullOrEmpty(progID))
            {
                return false;
            }
            using (RegistryKey clsidKey = Registry.CurrentUser.OpenSubKey(ClassesKey + progID + "\\CLSID"))
            {
                return clsidKey != null && !string.IsNullOrEmpty(clsidKey.GetValue(null) as string);
            }
        }

        private static Guid Register(string progID)
        {
            if (string.IsNullOrEmpty(progID))
            {
                return Guid.Empty;
            }
            using (RegistryKey clsidKey = Registry.CurrentUser.CreateSubKey(ClassesKey + progID + "\\CLSID"))
            {
                string clsid = clsidKey.GetValue(null) as string;
                if (string.IsNullOrEmpty(clsid))
                {
                    clsid = Guid.NewGuid().ToString("B").ToUpperInvariant();
                    clsidKey.SetValue(null, clsid);
                }
                return new Guid(clsid);
            }
        }
    }
}
