/*
 * Packages the installed Create Installer application, together with its HTML templates, into
 * installer content. The installation is found under a registry subkey named by ApplicationId, and
 * ProductInfo, Setup and Build depend on it. Build writes a version-1000 record with a single "CI"
 * section, from which Deserialize keeps only the product version. Serialize writes just the
 * version number 0, so that record comes back with an empty Version, which Equals fills from the
 * installed application during comparison.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using CreateInstaller.Common;
using Microsoft.Win32;

namespace CreateInstaller.Modules.WindowsCreateInstaller
{
    public class WinCreateInstaller : IModule, ISerializable
    {
        internal static string DisplayName => "Create Installer";
        private static Guid ApplicationId => new Guid("{ae43f3f1-0a37-4cbe-bd30-40f0db243411}");
        public Guid TypeId => new Guid("{5A41BEE5-BE59-4116-9C75-8770C7B514C1}");

        #region Properties

        public string Label => "Windows,Applications";
        public string Category => "Module";

        /// <summary>
        /// The summary row holds only the display name; the second row is always empty.
        /// </summary>
        public string[][] Description => new string[2][] { new[] { DisplayName }, new string[0] };

        #endregion

        #region Member Variables

        internal string Version = string.Empty;

        #endregion

        #region Constructors|Destructors

        public WinCreateInstaller()
        {
        }

        /// <summary>
        /// A call written as new WinCreateInstaller() binds to the parameterless constructor, so
        /// Version stays string.Empty. Passing null, as Deserialize can, stores null. Equals treats
        /// both as missing.
        /// </summary>
        public WinCreateInstaller(string version = null)
        {
            Version = version;
        }

        #endregion

        #region Methods

        /// <summary>
        /// baseInstaller and productName play no part here. Two modules match when their versions
        /// are equal ignoring case, after an empty version on the other module is filled from the
        /// installation.
        /// </summary>
        public bool Equals(IModule module, bool baseInstaller, string productName)
        {
            if (!(module is WinCreateInstaller moduleWinCreateInstaller)) return false;
            if (string.IsNullOrEmpty(moduleWinCreateInstaller.Version) && null != ProductInfo())
                moduleWinCreateInstaller.Version = ProductInfo().Version;
            return 0 == string.Compare(Version, moduleWinCreateInstaller.Version, StringComparison.CurrentCultureIgnoreCase);
        }

        public ISerializable Deserialize(TextDeserializer reader)
        {
            const int currentVersion = 1000;

            var version = reader.ReadInt32();
            switch (version)
            {
                case 0:
                    // A version-0 record carries no data, so the module comes back with an empty
                    // Version.
                    return new WinCreateInstaller();
                case currentVersion:
                    string productVersion = null;

                    string tag;
                    while ("XX" != (tag = reader.ReadString()))
                        switch (tag)
                        {
                            // The strings follow Build's "CI" order, with the targets array last.
                            // Only the version is kept.
                            case "CI":
                                reader.ReadString(); // displayName
                                reader.ReadString(); // id
                                reader.ReadString(); // stringId
                                reader.ReadString(); // category
                                reader.ReadString(); // fileName
                                productVersion = reader.ReadString();
                                reader.ReadArrayString(); // targets
                                break;
                        }

                    return new WinCreateInstaller(productVersion);
                default:
                    throw new Exception("Deserialization: Unexpected version.");
            }
        }

        public void Serialize(TextSerializer writer)
        {
            // Only the version number is written. The version-1000 layout is produced by Build.
            const int currentVersion = 0;
            writer.Write(currentVersion);
        }

        public bool Setup(string profileName, Guid profileId, bool create, string offlineFolder) // doubles as isEquals, isInstalled, isAvailable
        {
            // No dialog is shown. After the installation check, the result is simply the create
            // argument.
            var productInfo = ProductInfo();
            if (null == productInfo)
                throw new Exceptions.NoMoreException(DisplayName + " is not installed on your system.");

            return create;
        }

        internal ProductInfo ProductInfo() => ProductInfo(DisplayName);

        public ProductInfo ProductInfo(string productName)
        {
            // Only a case-insensitive match on DisplayName reaches the registry. The version is
            // the file version of the InstallLocation file.
            if (0 == string.Compare(DisplayName, productName, StringComparison.CurrentCultureIgnoreCase))
                using (var baseKey = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\DorreNia"))
                {
                    if (null != baseKey)
                    {
                        var applicationStringId = ApplicationId.ToString();
                        using (var applicationKey = baseKey.OpenSubKey(applicationStringId))
                        {
                            if (null != applicationKey)
                                return new ProductInfo(applicationStringId,
                                    (string)applicationKey.GetValue("DisplayName"),
                                    (string)applicationKey.GetValue("Name"),
                                    (string)applicationKey.GetValue("Category"),
                                    Path.GetFileName((string)applicationKey.GetValue("InstallLocation")),
                                    FileVersionInfo.GetVersionInfo(ApplicationInfoInstallLocation).FileVersion,
                                    ((string)applicationKey.GetValue("Targets")).Split(';'));
                        }
                    }
                }

            return null;
        }

        public void MakeOffline(string expressBin, string expressDb, string offlineFolder)
        {
        }

        public int Build(string folder, string expressBin, string expressDb, string offlineFolder, ProductInfo productInfo,
            string signProgram, bool signPfxOnDisk, string signPfxFileName, string signPfxPassword, string[] signUsbCommandLine, string signDescription, string signUrl,
            TextSerializer writer)
        {
            var ourProductInfo = ProductInfo();
            if (null == ourProductInfo)
                throw new Exceptions.NoMoreException(DisplayName + " is not installed on your system.");
            // A build aimed at another product returns 0 with nothing written. A null productInfo
            // always packs this module.
            if (null != productInfo && productInfo.Id != ourProductInfo.Id)
                return 0;

            const int currentVersion = 1000;
            writer.Write(currentVersion);

            // The "CI" fields are written in the order Deserialize skips them, with the version
            // sixth and the targets array last.
            writer.Write("CI");
            writer.Write(ourProductInfo.Name);
            writer.Write(ourProductInfo.Id);
            writer.Write(ourProductInfo.StringId);
            writer.Write(ourProductInfo.Category);
            writer.Write(ourProductInfo.FileName);
            writer.Write(ourProductInfo.Version);
            writer.Write(ourProductInfo.Targets);

            var modulePath = Path.Combine(folder, "CI");
            Utilities.CreateDirectory(modulePath);
            // The whole directory containing the installed file is copied into folder\CI.
            Utilities.CopyDirectory(Path.GetDirectoryName(ApplicationInfoInstallLocation), modulePath, null, true);

            // Path.Combine with an empty second part returns modulePath unchanged. The four listed
            // executables, two of them in subfolders, are then signed in the copy.
            var executablePrefix = Path.Combine(modulePath, "");
            foreach (var executable in new[] { "CreateInstaller.exe", @"Clean.exe", @"3.1\CB_ListExpCo.exe", @"3.3\CB_ListExpCo.exe" })
                Utilities.Sign(Path.Combine(executablePrefix, executable),
                    signProgram, signPfxOnDisk, signPfxFileName, signPfxPassword, signUsbCommandLine, signDescription, signUrl,
                    "program");

            var htmlTemplatesPath = Path.Combine(folder, "HT");
            Utilities.CreateDirectory(htmlTemplatesPath);
            // The templates come from the "HTML Templates" folder in the CreateInstaller module
            // data directory and go to folder\HT.
            Utilities.CopyDirectory(Path.Combine(Utilities.GetSpecialName(Utilities.SpecialName.ModuleDataDataDirectory, "CreateInstaller"),
                "HTML Templates"), htmlTemplatesPath, null, true);

            writer.Write("XX");

            return 0;
        }

        #endregion

        #region Property Helpers

        /// <summary>
        /// The registry value is read fresh on each access. A missing vendor key or application
        /// subkey throws instead of returning null.
        /// </summary>
        private string ApplicationInfoInstallLocation
        {
            get
            {
                using (var baseKey = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\DorreNia"))
                {
                    if (null != baseKey)
                    {
                        var applicationStringId = ApplicationId.ToString();
                        using (var applicationKey = baseKey.OpenSubKey(applicationStringId))
                        {
                            if (null != applicationKey)
                                return (string)applicationKey.GetValue("InstallLocation");
                        }
                    }
                }

                throw new Exceptions.NoMoreException(DisplayName + " is not installed on your system.");
            }
        }

        #endregion
    }
}
