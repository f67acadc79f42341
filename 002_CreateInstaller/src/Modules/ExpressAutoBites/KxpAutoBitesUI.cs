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

            // Each profile name is a backslash-separated path whose first segment is taken as the
            // process name.
            foreach (string fqp in ((KxpAutoBites)module).ProfileNames)
            {
                string processName = fqp.Split(new[] { '\\' })[0];
                // For "System Jobs" entries only that process's shared "Source Folder" is copied.
                // For example, "System Jobs\A" copies Data\System Jobs\Source Folder into
                // AutoBites\System Jobs\Source Folder.
                bool bSystemjob = "System Jobs" == processName;

                string source;
                string parent = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
                    "DorreNia\\Express\\Programs\\" + pInfo.StringId + "\\Data");
                string target;
                string parentsource = Path.Combine(offlineFolder, "AutoBites");

                if (bSystemjob)
                {
                    source = Path.Combine(Path.Combine(parent, processName), @"Source Folder");
                    target = Path.Combine(Path.Combine(parentsource, processName), @"Source Folder");
                }
                else
                {
                    source = Path.Combine(parent, fqp);
                    target = Path.Combine(parentsource, fqp);
                }

                // An existing target is never overwritten, so a folder shared by several profiles
                // is copied once. A missing source is skipped.
                if (!Directory.Exists(target) && Directory.Exists(source))
                {
                    Utilities.CopyDirectory(source, target, null, true);
                }
            }
        }
    }
}
