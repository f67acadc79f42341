/*
 * Contract for installer modules, adding to ISerializable's text serialization the steps of
 * describing, setting up, taking offline, building and comparing a module.
 */
using CreateInstaller.Common;

namespace CreateInstaller.Modules
{
    public interface IModule : ISerializable
    {
        string[][] Description { get; }
        bool Setup(string profileName,
                   System.Guid profileId,
                   bool create,
                   string offlineFolder);
        void MakeOffline(string expressBin,
                         string expressDb,
                         string offlineFolder);
        ProductInfo ProductInfo(string productName);
        /// <summary>
        /// The seven signing parameters have the same names, types and order as those of
        /// Utilities.Sign.
        /// </summary>
        int Build(string folder,
                  string expressBin,
                  string expressDb,
                  string offlineFolder,
                  ProductInfo productInfo,
                  string signProgram,
                  bool signPfxOnDisk,
                  string signPfxFileName,
                  string signPfxPassword,
                  string[] signUsbCommandLine,
                  string signDescription,
                  string signUrl,
                  TextSerializer writer);
        bool Equals(IModule other,
                    bool baseInstaller,
                    string productName);
    }
}
