using System;
using CI_Build.Common.Exceptions;
using Module = CI_Build.Modules.WindowsMetaServer.WinMetaServerAdmin;

namespace CreateInstaller.Modules.WindowsMetaServer
{
    /// <summary>
    /// Setup handler for the MetaServer Admin Client, which has no settings; it only checks that
    /// the product is installed.
    /// </summary>
    public class WinMetaServerAdminUI : IModuleUI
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
                throw new NoMoreException( Module.DisplayName + " is not installed on your system." );
            }
            // Nothing to configure; the result simply reports whether a new module was requested.
            return create;
        }

        public void MakeOffline( string expressBin, string expressDb, string offlineFolder, CI_Build.Modules.IModule module )
        {
        }
    }
}
