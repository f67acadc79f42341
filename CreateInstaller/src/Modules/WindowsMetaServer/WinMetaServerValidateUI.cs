/*
 * Setup hook for the meta server validation module, which only checks that the product is
 * installed and has no dialog or offline data.
 */
using System;
using System.Windows.Forms;
using CI_Build.Common.Exceptions;
using Module = CI_Build.Modules.WindowsMetaServer.WinMetaServerValidate;

namespace CreateInstaller.Modules.WindowsMetaServer
{
    public class WinMetaServerValidateUI : IModuleUI
    {
        public Guid ModuleTypeId
        {
            get
            {
                return new Module().TypeId;
            }
        }

        public bool Setup( string profileName, Guid profileId, bool create, string offlineFolder, CI_Build.Modules.IModule module )
        {
            if ( null == Module.ProductInfo() )
            {
                throw new NoMoreException( module.Description[0][0] + " is not installed on your system." );
            }
            // Without a dialog, setup succeeds exactly when a new profile is being created.
            return create;
        }

        /// <summary>
        /// Left empty because this module has nothing to copy into the offline folder.
        /// </summary>
        public void MakeOffline( string expressBin, string expressDb, string offlineFolder, CI_Build.Modules.IModule module )
        {
        }
    }
}
