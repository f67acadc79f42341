using System;

namespace CreateInstaller.Modules
{
    /// <summary>
    /// The program's side of a build module: its settings dialog and its offline copy.
    /// </summary>
    public interface IModuleUI
    {
        Guid ModuleTypeId { get; }
        bool Setup(string profileName, Guid profileId, bool create, string offlineFolder, CI_Build.Modules.IModule module);
        void MakeOffline(string expressBin, string expressDb, string offlineFolder, CI_Build.Modules.IModule module);
    }
}
