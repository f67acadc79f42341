/*
 * Sets up the searchable-PDF module in a modal dialog, but only when ProductInfo finds the
 * product; otherwise Setup throws before any dialog opens. ModuleTypeId comes from a new module
 * instance on each read.
 */
using System;
using System.Windows.Forms;

using CI_Build.Common.Exceptions;
using CI_Build.Modules;
using CI_Build.Modules.WindowsMetaServer;

namespace CreateInstaller.Modules.WindowsMetaServer
{
    /// <summary>
    /// Setup for the MetaServer Searchable PDF module. Fails with NoMoreException when the product
    /// is not installed.
    /// </summary>
    public class WinMetaServerSearchablePdfUI : IModuleUI
    {
        #region Public Methods

        public Guid ModuleTypeId
        {
            get { return new WinMetaServerSearchablePdf().TypeId; }
        }

        public bool Setup(string profileName, Guid profileId, bool create, string offlineFolder, IModule module)
        {
            if (null == WinMetaServerSearchablePdf.ProductInfo())
            {
                throw new NoMoreException(WinMetaServerSearchablePdf.DisplayName + " is not installed on your system.");
            }

            // The module passed in must be a WinMetaServerSearchablePdf or the cast throws. The
            // dialog edits that module in place and is disposed on return.
            using (WinMetaServerSearchablePdfDialog dlg = new WinMetaServerSearchablePdfDialog((WinMetaServerSearchablePdf)module, profileName, profileId, create, offlineFolder))
            {
                return DialogResult.OK == dlg.ShowDialog();
            }
        }

        public void MakeOffline(string expressBin, string expressDb, string offlineFolder, IModule module)
        {
        }

        #endregion
    }
}
