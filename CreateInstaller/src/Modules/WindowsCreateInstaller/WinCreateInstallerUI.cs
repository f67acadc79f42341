/*
 * Setup hook for the installer-creation module: it needs the product installed but has no dialog
 * to show and no offline data to export.
 */
using System;
using System.Windows.Forms;
using CI_Build.Common.Exceptions;
using Module = CI_Build.Modules.WindowsCreateInstaller.WinCreateInstaller;

namespace CreateInstaller.Modules.WindowsCreateInstaller
{
    public class WinCreateInstallerUI : IModuleUI
    {
        public Guid ModuleTypeId
        {
            get
            {
                return new Module().TypeId;
            }
        }

        public bool Setup(string profileName, Guid profileId, bool create, string offlineFolder, CI_Build.Modules.IModule module)
        {
            if ( null == Module.ProductInfo() )
            {
                throw new NoMoreException( module.Description[0][0] + " is not installed on your system.");
            }
            // With no dialog to show, setup reports success only when a new profile is being
            // created.
            return create;
        }

        /// <summary>
        /// Nothing needs copying for offline use.
        /// </summary>
        public void MakeOffline( string expressBin, string expressDb, string offlineFolder, CI_Build.Modules.IModule module )
        {
        }
    }
}
