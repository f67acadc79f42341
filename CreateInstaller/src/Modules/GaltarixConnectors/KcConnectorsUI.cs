using CI_Build.Common.Exceptions;
using CI_Build.Modules;
using CI_Build.Modules.GaltarixConnectors;
using System;
using System.Diagnostics;
using System.Windows.Forms;

namespace CreateInstaller.Modules.GaltarixConnectors
{
    /// <summary>
    /// Setup UI for the Galtarix export connectors module; the dialog writes the chosen connectors
    /// back into the module.
    /// </summary>
    public class KcConnectorsUI : IModuleUI
    {
        public Guid ModuleTypeId
        {
            get { return new KcConnectors().TypeId; }
        }

        public bool Setup(string profileName, Guid profileId, bool create, string offlineFolder, IModule module)
        {
            // Express has to be closed only when an offline folder is in use.
            if (!string.IsNullOrEmpty(offlineFolder) && 0 != Process.GetProcessesByName("GaltarixExpress").Length)
            {
                throw new NoMoreException("Please close Galtarix Express and try again.");
            }

            using (var dlg = new KcConnectorsDialog((KcConnectors)module, profileName, profileId, create, offlineFolder))
            {
                return DialogResult.OK == dlg.ShowDialog();
            }
        }

        public void MakeOffline(string expressBin, string expressDb, string offlineFolder, IModule module)
        {
        }
    }
}
