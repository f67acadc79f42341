using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using CI_Build.Common;

namespace CI_Build.Modules.WindowsMetaServer
{
    /// <summary>
    /// Installer module for the admin client: always packs the whole application; it has no item
    /// lists.
    /// </summary>
    public class WinMetaServerAdmin : IModule, ISerializable
    {
        public static string DisplayName { get { return "MetaServer - Admin Client"; } }
        public string Name { get { return DisplayName; } }
        public static Guid ApplicationId { get { return (new Guid("{f7f2f5db-2920-4df8-8a0c-550dbf83c428}")); } }
        public Guid TypeId { get { return (new Guid("{40C8834B-D573-406A-87CF-3F6D86E47E60}")); } }
        public string Label { get { return ("Windows,Applications"); } }
        public string Category { get { return ("Module"); } }
        public string[][] Description { get
            {
                return (new string[][] {
                    new string[] { DisplayName },
                    new string[] { } });
            } 
        }

        public string Version = string.Empty;
        public WinMetaServerAdmin() { }
        /// <summary>
        /// Version holds the product version read from a built record; it stays empty for modules
        /// made from settings.
        /// </summary>
        public WinMetaServerAdmin(string version = null) { Version = version; }
        public ISerializable Deserialize(TextDeserializer reader)
        {
            int version = reader.ReadInt32();
            switch (version)
            {
            case 0: return (new WinMetaServerAdmin());
            // Reads the "MA" record from Build: skips name, id, string id, category and file name,
            // keeps the version, then skips the targets.
            case 1000: // DorreNia installers
                string productVersion = null;
                for (; ; )
                {
                    // Tags other than "MA" and "XX" are ignored; only "XX" ends the loop.
                    switch (reader.ReadString())
                    {
                    case "MA":
                        // application
                        reader.ReadString();
                        reader.ReadString();
                        reader.ReadString();
                        reader.ReadString();
                        reader.ReadString();
                        productVersion = reader.ReadString();
                        reader.ReadArrayString();
                        break;
                    case "XX":
                        return (new WinMetaServerAdmin(productVersion));
                    }
                }
            default: throw (new Exception("Deserialization: Unexpected version."));
            }
        }

        public void Serialize(TextSerializer writer)
        {
            // The settings hold only the version number, since there are no options to save.
            writer.Write(0);  // version number
        }

        /// <summary>
        /// Only the versions are compared, case-insensitively; an empty version on the other module
        /// is first filled from the installed product.
        /// </summary>
        public bool Equals(IModule module, bool baseInstaller, string productName)
        {
            var that = module as WinMetaServerAdmin;
            if (null == that)
                return false;
            if (string.IsNullOrEmpty(that.Version))
            {
                var info = ProductInfo();
                if (null != info)
                    that.Version = info.Version;
            }
            if (string.Compare(Version, that.Version, StringComparison.CurrentCultureIgnoreCase) != 0)
                return false;
            return true;
        }

        public static ProductInfo ProductInfo() { return (Info(DisplayName)); }

        public ProductInfo ProductInfo(string productName) { return (Info(productName)); }

        private static ProductInfo Info(string productName)
        {
            if (string.Compare(DisplayName, productName, System.StringComparison.CurrentCultureIgnoreCase) == 0 ||
                string.Compare("Admin", productName, System.StringComparison.CurrentCultureIgnoreCase) == 0)
                return (Utilities.RegistryProductInfo(ApplicationId, DisplayName));
            return (null);
        }

        public int Build(string folder, string expressBin, string expressDb, string offlineFolder, ProductInfo productInfo,
            string signProgram, Utilities.Certificate signPfxCertificate, string signPfxFileName, string signPfxPassword, string[] signCommandLine, string signDescription, string signUrl,
            TextSerializer writer)
        {
            // get product info
            ProductInfo productInfo2 = ProductInfo();
            if (null == productInfo2)
                throw (new CI_Build.Common.Exceptions.NoMoreException(DisplayName + " is not installed on your system."));

            // check for installer in use
            var applicationFileName = Utilities.ApplicationInfoInstallLocation(ApplicationId, DisplayName);
            // Reading MainModule of a process this tool cannot access throws, which stops the
            // build instead of skipping that process.
            if (Process.GetProcessesByName(@"Admin").Any(process => process.MainModule.FileName == applicationFileName))
                throw (new CI_Build.Common.Exceptions.NoMoreException("Please close the MetaServer Admin Client and try again."));

            // base installer must be for product itself
            if (null != productInfo && productInfo.Id != productInfo2.Id)
                return (0);

            // version number
            writer.Write(1000);

            // signature
            writer.Write(@"MA");
            // This field order is what the "MA" case in Deserialize skips through; the id is
            // written after the name.
            writer.Write(productInfo2.Name);
            writer.Write(productInfo2.Id);
            writer.Write(productInfo2.StringId);
            writer.Write(productInfo2.Category);
            writer.Write(productInfo2.FileName);
            writer.Write(productInfo2.Version);

            // targets
            writer.Write(productInfo2.Targets);

            // main Admin Client
            var adminFolder = Path.Combine(folder, "MA");
            Utilities.CreateDirectory(adminFolder);
            Utilities.CopyDirectory(Path.GetDirectoryName(Utilities.ApplicationInfoInstallLocation(ApplicationId, DisplayName)), adminFolder);
            Utilities.DeleteVrsFiles(adminFolder);

            // sign executables
            foreach (string fileName in Directory.GetFiles(adminFolder, "*.exe", SearchOption.TopDirectoryOnly))
            {
                var shortName = Path.GetFileName(fileName).ToLower();
                // Only executables with these name prefixes are signed; other top-level
                // executables are left as they are.
                if (shortName.StartsWith("admin.") || shortName.StartsWith("machineinfo.") || shortName.StartsWith("ms_") || shortName.StartsWith("tocr"))
                    CI_Build.Common.Utilities.Sign(fileName, signProgram, signPfxCertificate, signPfxFileName, signPfxPassword, signCommandLine, signDescription, signUrl);
            }

            // common files
            var commonFolder = Path.Combine(Path.GetDirectoryName(folder), "MC");
            Utilities.CreateDirectory(adminFolder);
            Utilities.DeleteFile(Path.Combine(adminFolder, "uninstaller.exe"), false);
            // Shares the "MC" folder beside folder with the server module.
            Utilities.MoveToCommonDirectory(adminFolder, commonFolder);

            // actions
            var actionsFolder = Path.Combine(folder, "AC");
            Utilities.CreateDirectory(actionsFolder);
            Utilities.CopyDirectory(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), @"DorreNia\Programs\Admin\Data\Actions"), actionsFolder);

            // sign executables
            foreach (string fileName in Directory.GetFiles(actionsFolder, "*.exe", SearchOption.AllDirectories))
                if ("vcredist_x86.exe" != Path.GetFileName(fileName).ToLower())
                    CI_Build.Common.Utilities.Sign(fileName, signProgram, signPfxCertificate, signPfxFileName, signPfxPassword, signCommandLine, signDescription, signUrl);

            writer.Write(@"XX");
            return (0);
        }
    }
}
