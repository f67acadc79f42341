/*
 * Contract for a serializable build module with a name and description table: it looks up product
 * info, runs a build with signing settings and an output writer, and compares modules.
 */
using CI_Build.Common;

namespace CI_Build.Modules {
    public interface IModule : ISerializable {
        string[][] Description { get; }
        string Name { get; }

        ProductInfo ProductInfo(string productName);
	    int Build(string folder, string expressBin, string expressDb, string offlineFolder, ProductInfo productInfo, string signProgram, Utilities.Certificate signPfxCertificate, string signPfxFileName, string signPfxPassword, string[] signCommandLine, string signDescription, string signUrl, TextSerializer writer);

        bool Equals(IModule other, bool baseInstaller, string productName);
    };
}
