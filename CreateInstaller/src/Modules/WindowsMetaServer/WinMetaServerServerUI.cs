/*
 * Lets a user configure the WinMetaServer server module through a dialog, and copies its workflow
 * files into an offline folder. Setup and MakeOffline both throw NoMoreException when the product
 * lookup returns null, before touching the module.
 */
using System;
using System.IO;
using System.Windows.Forms;

using CI_Build.Common;
using CI_Build.Common.Exceptions;
using CI_Build.Modules;
using CI_Build.Modules.WindowsMetaServer;

namespace CreateInstaller.Modules.WindowsMetaServer
{
    public class WinMetaServerServerUI : IModuleUI
    {
        #region Public Methods

        public Guid ModuleTypeId
        {
            // Creates a fresh server instance only to read its TypeId.
            get { return new WinMetaServerServer().TypeId; }
        }

        public bool Setup(string profileName, Guid profileId, bool create, string offlineFolder, IModule module)
        {
            ProductInfo info = WinMetaServerServer.ProductInfo();

            if (null == info)
            {
                throw new NoMoreException(module.Description[0][0] + " is not installed on your system.");
            }

            // The cast throws if the module passed in is not a WinMetaServerServer; the using
            // block disposes the dialog once it closes.
            using (WinMetaServerServerDialog dlg = new WinMetaServerServerDialog((WinMetaServerServer)module, profileName, profileId, create, offlineFolder))
            {
                // Returns true only when the dialog closes with OK; any other result gives false.
                return DialogResult.OK == dlg.ShowDialog();
            }
        }

        public void MakeOffline(string expressBin, string expressDb, string offlineFolder, IModule module)
        {
            ProductInfo info = WinMetaServerServer.ProductInfo();

            if (null == info)
            {
                throw new NoMoreException(module.Description[0][0] + " is not installed on your system.");
            }

            foreach (string name in ((WinMetaServerServer)module).WorkflowNames)
            {
                // The fixed folder wins whenever it exists; otherwise the common application data
                // path is used.
                string wfFolder = @"C:\DorreNia\MsData";
                if (!Directory.Exists(wfFolder))
                {
                    wfFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), @"DorreNia\Programs\MetaServer\Data");
                }

                string localWorkflow = Path.Combine(wfFolder, "Workflows");
                string offlineWorkflow = Path.Combine(offlineFolder, "Workflows");

                string localFile = Path.Combine(localWorkflow, name + ".CBMSWorkflow");
                string offlineFile = Path.Combine(offlineWorkflow, name + ".CBMSWorkflow");

                // An existing offline file is never overwritten, and a missing local file is
                // skipped without error.
                if (!File.Exists(offlineFile) && File.Exists(localFile))
                {
                    Utilities.CopyFile(localFile, offlineFile, Utilities.CopyMode.CopyIfNewer, true);
                }
            }
        }

        #endregion
    }
}
