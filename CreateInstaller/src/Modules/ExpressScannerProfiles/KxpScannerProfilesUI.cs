/*
 * Gives the setup side of the scanner-profiles module. ModuleTypeId ties it to its module type.
 * Setup checks Utilities.ExpressVersion and, with an offline folder, that no process of the
 * checked name runs, then shows the setup dialog. MakeOffline copies the module's profiles from an
 * offline folder into the database folder.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using CI_Build.Common;
using CI_Build.Common.Exceptions;
using CI_Build.Modules;
using CI_Build.Modules.ExpressScannerProfiles;

namespace CreateInstaller.Modules.ExpressScannerProfiles
{
    public class KxpScannerProfilesUI : IModuleUI
    {
        public Guid ModuleTypeId
        {
            // Built from a new module instance on each read, so it always matches that type's
            // TypeId.
            get { return new KxpScannerProfiles().TypeId; }
        }

        public bool Setup(string profileName, Guid profileId, bool create, string offlineFolder, IModule module)
        {
            // Setup needs Express installed, and with an offline folder it also needs Express
            // closed.
            if (string.IsNullOrEmpty(Utilities.ExpressVersion()))
            {
                throw new NoMoreException("Galtarix Express is not installed on your system.");
            }
            if (!string.IsNullOrEmpty(offlineFolder) && 0 != Process.GetProcessesByName("GaltarixExpress").Length)
            {
                throw new NoMoreException("Please close Galtarix Express and try again.");
            }

            // The module must be a KxpScannerProfiles, or the cast throws. The result is true only
            // when the dialog closes with OK.
            using (var dlg = new KxpScannerProfilesDialog((KxpScannerProfiles)module, profileName, profileId, create, offlineFolder))
            {
                return DialogResult.OK == dlg.ShowDialog();
            }
        }

        public void MakeOffline(string expressBin, string expressDb, string offlineFolder, IModule module)
        {
            // Copies each profile from the offline folder back into the Express database, never
            // overwriting an existing one.
            foreach (string name in ((KxpScannerProfiles)module).ProfileNames)
            {
                // Source and target differ only in their base folder; a source missing on disk is
                // skipped without error.
                string source = Path.Combine(Path.Combine(offlineFolder, "Scanners\\Profiles"), name + ".ScannerProfile");
                string target = Path.Combine(Path.Combine(expressDb, "Scanners/Profiles"), name + ".ScannerProfile");
                if (!File.Exists(target) && File.Exists(source))
                {
                    KxpScannerProfiles.CopyProfile(source, target);
                }
            }
        }
    }
}
