/*
 * Packages the locally installed bar code application and a chosen set of its profiles into
 * installer content. Installation is detected through a registry subkey named by ApplicationId.
 * ProductInfo, Setup, MakeOffline and Build all rely on that subkey, and Setup, MakeOffline and
 * Build throw when it is missing. MakeOffline copies the chosen profiles from the application's
 * settings file into an offline settings file. Build then prefers profiles found in that offline
 * file and writes a version-1000 tagged record ("BA", "BP", terminated by "XX") that Deserialize
 * reads back. Serialize writes only the older version-0 record of the inclusion flag and profile
 * names, so Equals fills a missing version from the installed application.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CreateInstaller.Common;
using Microsoft.Win32;

namespace CreateInstaller.Modules.WindowsBarCodeGenerator
{
    public class WinBarCodeGenerator : IModule, ISerializable
    {
        internal static string DisplayName => "Bar Code Generator";
        /// <summary>
        /// Guid.ToString yields the hyphenated form without braces, and that string is the registry
        /// subkey name looked up under the vendor key.
        /// </summary>
        private static Guid ApplicationId => new Guid("{37498af9-4a62-4798-8360-9679c8b666c1}");
        public Guid TypeId => new Guid("{436745C2-894B-46CD-86DE-62613A89DEB1}");

        #region Properties

        public string Label => "Windows,Applications";
        public string Category => "Module";

        /// <summary>
        /// For example, with the application included and two profiles the first row reads "Bar
        /// Code Generator, 2 profiles". Excluded with one profile, it reads "No Bar Code Generator,
        /// 1 profile".
        /// </summary>
        public string[][] Description => new[]
            {
                new[] {(IncludeApplication ? DisplayName : "No " + DisplayName) + ", " +
                       ProfileNames.Length + " " + (1 == ProfileNames.Length ? "profile" : "profiles")},
                ProfileNames
            };

        #endregion

        #region Member Variables

        internal bool IncludeApplication = true;
        /// <summary>
        /// Version is null after a version-0 read or when the constructor gets no version. Equals
        /// treats null and empty alike.
        /// </summary>
        internal string Version = string.Empty;
        internal string[] ProfileNames = new string[0];

        #endregion

        #region Constructors|Destructors

        public WinBarCodeGenerator()
        {
        }

        /// <summary>
        /// The profile array is stored by reference, not copied.
        /// </summary>
        public WinBarCodeGenerator(bool includeApplication, string[] profileNames, string version = null)
        {
            IncludeApplication = includeApplication;
            ProfileNames = profileNames;
            Version = version;
        }

        #endregion

        #region Methods

        /// <summary>
        /// For a base installer, profiles are ignored and only the inclusion flag and the version
        /// must match. Otherwise the profile lists must also match.
        /// </summary>
        public bool Equals(IModule module, bool baseInstaller, string productName)
        {
            if (!(module is WinBarCodeGenerator moduleWinBarCodeGenerator)) return false;
            // The other module's Version is filled from the installed application only when it is
            // empty and the application is installed. Each ProductInfo() call reads the registry
            // again.
            if (string.IsNullOrEmpty(moduleWinBarCodeGenerator.Version) && null != ProductInfo())
                moduleWinBarCodeGenerator.Version = ProductInfo().Version;

            if (baseInstaller)
            {
                if (IncludeApplication != moduleWinBarCodeGenerator.IncludeApplication)
                    return false;
                return 0 == string.Compare(Version, moduleWinBarCodeGenerator.Version, StringComparison.CurrentCultureIgnoreCase);
            }

            if (IncludeApplication != moduleWinBarCodeGenerator.IncludeApplication)
                return false;

            if (0 != string.Compare(Version, moduleWinBarCodeGenerator.Version, StringComparison.CurrentCultureIgnoreCase))
                return false;

            if (ProfileNames.Length != moduleWinBarCodeGenerator.ProfileNames.Length)
                return false;

            // Profiles are compared by position and ignoring case, so the same names in a
            // different order do not match.
            for (var profileNamesIndex = 0; profileNamesIndex < ProfileNames.Length; profileNamesIndex++)
                if (0 != string.Compare(ProfileNames[profileNamesIndex], moduleWinBarCodeGenerator.ProfileNames[profileNamesIndex], StringComparison.CurrentCultureIgnoreCase))
                    return false;

            return true;
        }

        public ISerializable Deserialize(TextDeserializer reader)
        {
            const int currentVersion = 1000;

            var version = reader.ReadInt32();
            switch (version)
            {
                case 0:
                    // A version-0 record holds only the flag and the profile names. Version stays
                    // null.
                    return new WinBarCodeGenerator(reader.ReadBoolean(), reader.ReadArrayString());
                case currentVersion:
                    var includeApplication = false;
                    var profileNames = new string[0];
                    string applicationVersion = null;

                    // The targets array leads the version-1000 record, as Build writes it. It is
                    // read only to move past it.
                    reader.ReadArrayString(); // targets
                    string tag;
                    // Sections are read until the "XX" terminator. A tag not listed here consumes
                    // nothing more, so the next string is taken as the next tag.
                    while ("XX" != (tag = reader.ReadString()))
                        switch (tag)
                        {
                            // The six strings follow Build's "BA" order. Only the last one, the
                            // version, is kept, and the presence of the section alone sets
                            // includeApplication.
                            case "BA":
                                includeApplication = true;
                                reader.ReadString(); // name
                                reader.ReadString(); // id
                                reader.ReadString(); // stringId
                                reader.ReadString(); // category
                                reader.ReadString(); // fileName
                                applicationVersion = reader.ReadString();
                                break;
                            case "BP":
                                profileNames = reader.ReadArrayString();
                                break;
                        }

                    return new WinBarCodeGenerator(includeApplication, profileNames, applicationVersion);
                default:
                    throw new Exception("Deserialization: Unexpected version.");
            }
        }

        public void Serialize(TextSerializer writer)
        {
            // Only the flag and profile names are written, under version 0. The version-1000
            // layout is produced by Build.
            const int currentVersion = 0;
            writer.Write(currentVersion);
            writer.Write(IncludeApplication);
            writer.Write(ProfileNames);
        }

        public bool Setup(string profileName, Guid profileId, bool create, string offlineFolder) // doubles as isEquals, isInstalled, isAvailable
        {
            // Installation is checked before the dialog opens, so a missing application throws
            // instead of returning false.
            var productInfo = ProductInfo();
            if (null == productInfo)
                throw new Exceptions.NoMoreException(DisplayName + " is not installed on your system.");

            using (var dialog = new WinBarCodeGeneratorDialog(this, profileName, profileId, create, offlineFolder))
            {
                return DialogResult.OK == dialog.ShowDialog();
            }
        }

        /// <summary>
        /// The parameterless form always asks for DisplayName. The public form returns null for any
        /// other product name.
        /// </summary>
        internal static ProductInfo ProductInfo() => Info(DisplayName);
        public ProductInfo ProductInfo(string productName) => Info(productName);

        private static ProductInfo Info(string productName)
        {
            // Only a case-insensitive match on DisplayName leads to the registry lookup. A missing
            // vendor key or application subkey also yields null.
            if (0 == string.Compare(DisplayName, productName, StringComparison.CurrentCultureIgnoreCase))
                using (var baseKey = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\DorreNia"))
                {
                    if (null != baseKey)
                    {
                        var applicationStringId = ApplicationId.ToString();
                        using (var applicationKey = baseKey.OpenSubKey(applicationStringId))
                        {
                            // InstallLocation names a file here: its file name becomes FileName,
                            // and its file version, read again through
                            // ApplicationInfoInstallLocation, becomes Version. The Targets value
                            // is split on ';', so "a;b" gives ["a", "b"].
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
            var productInfo = ProductInfo();
            if (null == productInfo)
                throw new Exceptions.NoMoreException(DisplayName + " is not installed on your system.");

            // The source is the application's own settings file in its module data directory. The
            // target is <offline folder>\<string id>\<string id>Settings.xml.
            var profilesFile = Path.Combine(Utilities.GetSpecialName(Utilities.SpecialName.ModuleDataDirectory, productInfo.StringId), productInfo.StringId + "Settings.xml");
            var offlineFile = Path.Combine(Path.Combine(offlineFolder, productInfo.StringId), productInfo.StringId + "Settings.xml");

            var profilesDocument = new System.Xml.XmlDocument();
            profilesDocument.Load(profilesFile);
            // Both documents must have the BarCodeGeneratorSettings root, or the call throws
            // before anything is changed.
            if ("BarCodeGeneratorSettings" != profilesDocument.DocumentElement.Name)
                throw new Exceptions.NoMoreException(DisplayName + " Settings.xml: Invalid format.");
            var profilesNameNodes = profilesDocument.SelectNodes("//BarCodeGeneratorSettings/Profiles/I/Name");

            // A missing offline file is first created as an empty settings skeleton, so it can be
            // loaded and extended below.
            if (!File.Exists(offlineFile))
            {
                Utilities.CreateDirectory(Path.GetDirectoryName(offlineFile));
                File.WriteAllLines(offlineFile, new[] { "<BarCodeGeneratorSettings>", "  <Version>0</Version>", "  <Profiles />", "</BarCodeGeneratorSettings>" });
            }

            var offlineDocument = new System.Xml.XmlDocument();
            offlineDocument.Load(offlineFile);
            if ("BarCodeGeneratorSettings" != offlineDocument.DocumentElement.Name)
                throw new Exceptions.NoMoreException(DisplayName + " Settings.xml: Invalid format.");

            var updated = false;
            foreach (var profileName in ProfileNames)
            {
                // The offline names are queried again on every pass, so a profile appended earlier
                // counts as present. A name listed twice in ProfileNames is therefore copied only
                // once.
                var offlineNameNodes = offlineDocument.SelectNodes("//BarCodeGeneratorSettings/Profiles/I/Name");
                var profilesNameNode = profilesNameNodes.Cast<System.Xml.XmlNode>().FirstOrDefault(xmlNode => profileName == xmlNode.InnerText);
                var offlineNameNode = offlineNameNodes.Cast<System.Xml.XmlNode>().FirstOrDefault(xmlNode => profileName == xmlNode.InnerText);
                if (null != profilesNameNode && null == offlineNameNode)
                {
                    offlineDocument.DocumentElement.SelectSingleNode("Profiles")
                        .AppendChild(offlineDocument.ImportNode(profilesNameNode.ParentNode, true));
                    updated = true;
                }
            }

            // The offline file is rewritten only when at least one profile was added.
            if (updated)
                offlineDocument.Save(offlineFile);
        }

        public int Build(string folder, string expressBin, string expressDb, string offlineFolder, ProductInfo productInfo,
            string signProgram, bool signPfxOnDisk, string signPfxFileName, string signPfxPassword, string[] signUsbCommandLine, string signDescription, string signUrl,
            TextSerializer writer)
        {
            var ourProductInfo = ProductInfo();
            if (null == ourProductInfo)
                throw new Exceptions.NoMoreException(DisplayName + " is not installed on your system.");
            // The build refuses to run while a BarCodeGenerator process is open.
            if (0 != Process.GetProcessesByName("BarCodeGenerator").Length)
                throw new Exceptions.NoMoreException("Please close Bar Code Generator and try again.");
            // A build aimed at another product, or one with nothing to pack, returns 0 without
            // writing anything.
            if (null != productInfo && productInfo.Id != ourProductInfo.Id)
                return 0;
            if (!IncludeApplication && 0 == ProfileNames.Length)
                return 0;

            const int currentVersion = 1000;
            writer.Write(currentVersion);

            // Targets come first and the tagged sections follow. This is the order Deserialize
            // expects under version 1000.
            writer.Write(ourProductInfo.Targets);

            if (IncludeApplication)
            {
                writer.Write("BA");
                writer.Write(ourProductInfo.Name);
                writer.Write(ourProductInfo.Id);
                writer.Write(ourProductInfo.StringId);
                writer.Write(ourProductInfo.Category);
                writer.Write(ourProductInfo.FileName);
                writer.Write(ourProductInfo.Version);

                var applicationPath = Path.Combine(folder, "BA");
                Utilities.CreateDirectory(applicationPath);
                // The whole directory containing the installed file is copied into folder\BA. The
                // executable is then signed there, and the uninstaller is removed from the copy.
                Utilities.CopyDirectory(Path.GetDirectoryName(ApplicationInfoInstallLocation), applicationPath, null, true);
                Utilities.Sign(Path.Combine(applicationPath, "BarCodeGenerator.exe"),
                    signProgram, signPfxOnDisk, signPfxFileName, signPfxPassword, signUsbCommandLine, signDescription, signUrl,
                    "program");
                Utilities.DeleteFile(Path.Combine(applicationPath, "uninstaller.exe"), false);
            }

            // Profiles are packed only in a build for all products (productInfo null). A build for
            // this product with the application excluded therefore writes only version, targets
            // and "XX".
            if (null == productInfo && 0 != ProfileNames.Length)
            {
                var profilesFile = Path.Combine(Utilities.GetSpecialName(Utilities.SpecialName.ModuleDataDirectory, ourProductInfo.StringId), ourProductInfo.StringId + "Settings.xml");
                var offlineFile = Path.Combine(Path.Combine(offlineFolder, ourProductInfo.StringId), ourProductInfo.StringId + "Settings.xml");

                var profilesDocument = new System.Xml.XmlDocument();
                profilesDocument.Load(profilesFile);
                if ("BarCodeGeneratorSettings" != profilesDocument.DocumentElement.Name)
                    throw new Exceptions.NoMoreException(DisplayName + " Settings.xml: Invalid format.");
                var profilesNameNodes = profilesDocument.SelectNodes("//BarCodeGeneratorSettings/Profiles/I/Name");

                // As in MakeOffline, a missing offline settings file is created on disk here as a
                // side effect.
                if (!File.Exists(offlineFile))
                {
                    Utilities.CreateDirectory(Path.GetDirectoryName(offlineFile));
                    File.WriteAllLines(offlineFile, new[] { "<BarCodeGeneratorSettings>", "  <Version>0</Version>", "  <Profiles />", "</BarCodeGeneratorSettings>" });
                }

                var offlineDocument = new System.Xml.XmlDocument();
                offlineDocument.Load(offlineFile);
                if ("BarCodeGeneratorSettings" != offlineDocument.DocumentElement.Name)
                    throw new Exceptions.NoMoreException(DisplayName + " Settings.xml: Invalid format.");
                var offlineNameNodes = offlineDocument.SelectNodes("//BarCodeGeneratorSettings/Profiles/I/Name");

                var profilesPath = Path.Combine(folder, "BP");
                var profilesFileName = Path.Combine(profilesPath, "Settings.xml");
                Utilities.CreateDirectory(Path.GetDirectoryName(profilesFileName));
                // folder\BP\Settings.xml is started from an empty skeleton on every build,
                // overwriting any earlier copy.
                File.WriteAllLines(profilesFileName, new[] { "<BarCodeGeneratorSettings>", "  <Version>0</Version>", "  <Profiles />", "</BarCodeGeneratorSettings>" });

                var profilesFileNameDocument = new System.Xml.XmlDocument();
                profilesFileNameDocument.Load(profilesFileName);

                foreach (var profileName in ProfileNames)
                {
                    // An offline copy of a profile wins over the one in the application's own
                    // settings. A name found in neither file stops the build.
                    var profileNodeHit = offlineNameNodes.Cast<System.Xml.XmlNode>().FirstOrDefault(xmlNode => profileName == xmlNode.InnerText);
                    if (null == profileNodeHit)
                        profileNodeHit = profilesNameNodes.Cast<System.Xml.XmlNode>().FirstOrDefault(xmlNode => profileName == xmlNode.InnerText);
                    if (null == profileNodeHit)
                        throw new Exceptions.NoMoreException(DisplayName + " bar code profile not found: " + profileName);

                    profilesFileNameDocument.DocumentElement.SelectSingleNode("Profiles")
                        .AppendChild(profilesFileNameDocument.ImportNode(profileNodeHit.ParentNode, true));
                }

                profilesFileNameDocument.Save(profilesFileName);

                writer.Write("BP");
                // The section repeats the profile names, which Deserialize reads back into
                // ProfileNames.
                writer.Write(ProfileNames.ToArray());
            }

            // "XX" ends the tagged sections, and Deserialize stops reading at it.
            writer.Write("XX");
            return 0;
        }

        #endregion

        #region Property Helpers

        /// <summary>
        /// The registry value is read fresh on each access. A missing vendor key or application
        /// subkey throws instead of returning null.
        /// </summary>
        private static string ApplicationInfoInstallLocation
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
