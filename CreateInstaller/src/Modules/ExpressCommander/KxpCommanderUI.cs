/*
 * Backs the Commander module in the installer. Setup only checks that the product is installed,
 * throwing NoMoreException otherwise. MakeOffline copies nothing.
 */
using CI_Build.Common;
using CI_Build.Common.Exceptions;
using CI_Build.Modules;
using CI_Build.Modules.ExpressCommander;
using System;

namespace CreateInstaller.Modules.ExpressCommander
{
    public class KxpCommanderUI : IModuleUI
    {
        public Guid ModuleTypeId
        {
            get { return new KxpCommander().TypeId; }
        }

        public bool Setup(string profileName, Guid profileId, bool create, string offlineFolder, IModule module)
        {
            // source
            ProductInfo pInfo = KxpCommander.ProductInfo();
            if (null == pInfo)
            {
                throw new NoMoreException(module.Description[0][0] + " is not installed on your system.");
            }

            // No dialog is shown, so Setup succeeds only when a profile is being created.
            return create;
        }

        public void MakeOffline(string expressBin, string expressDb, string offlineFolder, IModule module)
        {
        }
    }
}
