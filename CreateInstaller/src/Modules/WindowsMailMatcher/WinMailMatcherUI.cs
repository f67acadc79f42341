/*
 * Setup hook for the mail matcher module: it checks that the product is installed, shows no dialog
 * and exports nothing for offline use.
 */
using System;
using System.Windows.Forms;
using CI_Build.Common.Exceptions;
using Module = CI_Build.Modules.WindowsMailMatcher.WinMailMatcher;

namespace CreateInstaller.Modules.WindowsMailMatcher
{
    public class WinMailMatcherUI : IModuleUI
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
            // Success is reported only when a profile is being created, since there is nothing to
            // configure.
            return create;
        }

        /// <summary>
        /// The mail matcher keeps no data that must be copied offline.
        /// </summary>
        public void MakeOffline( string expressBin, string expressDb, string offlineFolder, CI_Build.Modules.IModule module )
        {
        }
    }
}
