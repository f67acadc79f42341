/*
 * Backs the AutoBites module in the installer. Setup and MakeOffline both stop with a
 * NoMoreException when ProductInfo returns null, meaning the product is not installed. Setup then
 * shows a modal dialog and reports whether it closed with OK. MakeOffline copies each profile's
 * data from the common application data tree into an AutoBites folder under the offline folder.
 */
using System;
using System.IO;
using CI_Build.Modules;
using CI_Build.Modules.ExpressAutoBites;
using CI_Build.Common;
using CI_Build.Common.Exceptions;
using CreateInstaller.Common;
using System.Windows.Forms;

namespace CreateInstaller.Modules.ExpressAutoBites
{
    public class KxpAutoBitesUI : IModuleUI
    {
        public Guid ModuleTypeId
        {
            // The id comes from a new KxpAutoBites instance, so it always matches that module
            // class.
            get { return new KxpAutoBites().TypeId; }
        }

        public bool Setup(string profileName, Guid profileId, bool create, string offlineFolder, IModule module)
        {
            // source
            ProductInfo pInfo = KxpAutoBites.ProductInfo();
            if (null == pInfo)
            {
                throw new NoMoreException(module.Description[0][0] + " is not installed on your system.");
            }

            // The cast requires the module to be a KxpAutoBites, and the using block disposes the
            // dialog once ShowDialog returns.
            using (var dlg = new KxpAutoBitesDialog((KxpAutoBites)module, profileName, profileId, create, offlineFolder))
            {
                return DialogResult.OK == dlg.ShowDialog();
            }
        }

        public void MakeOffline(string expressBin, string expressDb, string offlineFolder, IModule module)
        {
            // source
            ProductInfo pInfo = KxpAutoBites.ProductInfo();
            if (null == pInfo)
            {
                throw new NoMoreException(KxpAutoBites.DisplayName + " is not installed on your system.");
            }

            // Each profile name is a backslash-separated path whose first segment is the job type,
            // "System Jobs" or "Jobs".
            foreach (string profileName in ((KxpAutoBites)module).ProfileNames)
            {
                // A name with no backslash gives the whole name as the job type, so it takes the
                // per-profile branch.
                string jobType = profileName.Split(new[] { '\\' })[0];
                // For "System Jobs" entries only that job type's shared "Source Folder" is copied.
                // For example, "System Jobs\A" copies Data\System Jobs\Source Folder into
                // AutoBites\System Jobs\Source Folder.
                bool isSystemJobs = "System Jobs" == jobType;

                string source;
                // The data root comes from CommonApplicationData and the product's StringId, and
                // is rebuilt on each pass.
                string dataFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
                    "DorreNia\\Express\\Programs\\" + pInfo.StringId + "\\Data");
                string target;
                string offlineAutoBitesFolder = Path.Combine(offlineFolder, "AutoBites");

                if (isSystemJobs)
                {
                    source = Path.Combine(Path.Combine(dataFolder, jobType), @"Source Folder");
                    target = Path.Combine(Path.Combine(offlineAutoBitesFolder, jobType), @"Source Folder");
                }
                else
                {
                    source = Path.Combine(dataFolder, profileName);
                    target = Path.Combine(offlineAutoBitesFolder, profileName);
                }

                // An existing target is never overwritten, and a missing source is skipped without
                // error. Several "System Jobs" profiles share one target, so only the first one
                // copies.
                if (!Directory.Exists(target) && Directory.Exists(source))
                {
                    Utilities.CopyDirectory(source, target, null, true);
                }
            }
        }
    }
}
