using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CreateInstaller.Common;
using CreateInstaller.Common.Exceptions;
using Microsoft.Win32;

namespace CreateInstaller.Modules.WindowsMetaServer
{
    public class WinMetaServerAdmin : IModule
    {
        internal static string DisplayName
        {
            get { return "MetaServer - Admin Client"; }
        }

        private static Guid ApplicationId
        {
            get { return new Guid(@"{f7f2f5db-2920-4df8-8a0c-550dbf83c428}"); }
        }

        // IModule interface
        public Guid TypeId
        {
            get { return new Guid(@"{40C8834B-D573-406A-87CF-3F6D86E47E60}"); }
        }

        public string Label
        {
            get { return "Windows,Applications"; }
        }

        public string Category
        {
            get { return "Module"; }
        }

        public string[][] Description
        {
            get
            {
                return new[]
                {
                    new[] {DisplayName},
                    new string[0] // no details
                };
            }
        }

        public bool Equals(IModule module, bool baseInstaller, string productName)
        {
            WinMetaServerAdmin winMetaServerAdmin = module as WinMetaServerAdmin;

            if (null == winMetaServerAdmin)
                return false;

            // A profile without a recorded version adopts the installed one, mutating the other
            // module, so an unversioned profile compares equal to whatever is installed now.
            if (String.IsNullOrEmpty(winMetaServerAdmin.Version) && null != ProductInfo())
                winMetaServerAdmin.Version = ProductInfo()
                    .Version;
            if (0 != String.Compare(Version, winMetaServerAdmin.Version, StringComparison.CurrentCultureIgnoreCase))
                return false;

            return true;
        }

        // internals
        internal string Version = String.Empty;

        public WinMetaServerAdmin()
        {
        }

        /// <summary>
        ///     Constructor
        /// </summary>
        /// <param name="version">release version</param>
        public WinMetaServerAdmin(string version = null)
        {
            Version = version;
        }

        // from ISerializable interface
        public ISerializable Deserialize(TextDeserializer reader)
        {
            // Version 0 is the profile form written by Serialize and carries no fields; version
            // 1000 is the build record written by Build.
            switch (reader.ReadInt32())
            {
                case 0:
                    return new WinMetaServerAdmin();
                case 1000:
                    string version = null;
                    // The 1000 layout is a sequence of tagged records ended by "XX"; unknown tags
                    // are skipped without reading their fields, so a new tag with fields would
                    // desynchronise the stream.
                    for (string id; @"XX" != (id = reader.ReadString());)
                        switch (id)
                        {
                            // Field order here must match Build exactly: name, id, string id,
                            // category, filename, version, targets; only the version is kept.
                            case @"MA":
                                reader.ReadString(); // name
                                reader.ReadString(); // id
                                reader.ReadString(); // string id
                                reader.ReadString(); // category
                                reader.ReadString(); // filename
                                version = reader.ReadString();
                                reader.ReadArrayString(); // targets
                                break;
                            default:
                                break;
                        }

                        return new WinMetaServerAdmin(version);
                default:
                    throw new Exception(@"Deserialization: Unexpected version.");
            }
        }

        public void Serialize(TextSerializer writer)
        {
            writer.Write(0); // version
        }

        public bool Setup(string profileName, Guid profileId, bool create, string offlineFolder)
        {
            // is there anything to do here?
            var productInfo = ProductInfo();

            if (null == productInfo)
                throw new NoMoreException(DisplayName + @" is not installed on your system.");

            // Nothing to configure; the result simply reports whether a new profile was requested.
            return create;
        }

        internal ProductInfo ProductInfo()
        {
            return ProductInfo(DisplayName);
        }

        // IModule interface
        public ProductInfo ProductInfo(string productName)
        {
            // Matches both the full display name and the short name "Admin", ignoring case.
            if (0 == String.Compare(DisplayName, productName, StringComparison.CurrentCultureIgnoreCase) ||
                0 == String.Compare(@"Admin", productName, StringComparison.CurrentCultureIgnoreCase))
                using (var baseKey = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\DorreNia"))
                {
                    if (null != baseKey)
                    {
                        var productId = ApplicationId.ToString();
                        using (var key = baseKey.OpenSubKey(productId))
                        {
                            if (null != key)
                                return
                                    new ProductInfo(productId, (string) key.GetValue(@"DisplayName"),
                                        (string) key.GetValue(@"Name"),
                                        (string) key.GetValue(@"Category"),
                                        Path.GetFileName((string) key.GetValue(@"InstallLocation")),
                                        FileVersionInfo.GetVersionInfo(ApplicationInfoInstallLocation).FileVersion,
                                        ((string) key.GetValue(@"Targets")).Split(';'));
                        }
                    }
                }

            return null;
        }

        /// <summary>
        ///     Copy files for make offline installer.
        /// </summary>
        /// <param name="expressBin">source files</param>
        /// <param name="expressDb">source files</param>
        /// <param name="offlineFolder">folder for offline files</param>
        /// <exception cref="NoMoreException"></exception>
        public void MakeOffline(string expressBin, string expressDb, string offlineFolder)
        {
            // nothing to do here, we already have the files we need for the online installer
        }

        // IModule interface
        public int Build(string folder, string expressBin, string expressDb, string offlineFolder,
            ProductInfo productInfo, string signProgram, bool signPfxOnDisk, string signPfxFileName,
            string signPfxPassword, string[] signUsbCommandLine, string signDescription, string signUrl,
            TextSerializer writer)
        {
            var productInformation = ProductInfo();
            if (null == productInformation)
                throw new NoMoreException(DisplayName + @" is not installed on your system.");

            var applicationFileName = ApplicationInfoInstallLocation;
            // Files of a running client may be locked or inconsistent, so copying stops when the
            // installed Admin executable is open; MainModule can throw for processes this tool
            // cannot inspect.
            if (Process.GetProcessesByName(@"Admin")
                .Any(process => process.MainModule.FileName == applicationFileName))
                throw new NoMoreException(@"Please close the MetaServer Admin Client and try again.");

            // When building for one specific product, other products contribute nothing and write
            // no record.
            if (null != productInfo && productInfo.Id != productInformation.Id)
                return 0;

            // Write order must match the case 1000 reader in Deserialize.
            writer.Write(1000); // version
            writer.Write(@"MA"); // id
            writer.Write(productInformation.Name);
            writer.Write(productInformation.Id);
            writer.Write(productInformation.StringId);
            writer.Write(productInformation.Category);
            writer.Write(productInformation.FileName);
            writer.Write(productInformation.Version);
            writer.Write(productInformation.Targets);

            var adminFolder = Path.Combine(folder, @"MA");

            Utilities.CreateDirectory(adminFolder);
            // For the Admin folder.
            Utilities.CopyDirectory(Path.GetDirectoryName(ApplicationInfoInstallLocation), adminFolder, null, true);
            // Strip VRS files before signing so they are not shipped.
            Utilities.DeleteVrsFiles(adminFolder);

            foreach (var file in Directory.GetFiles(adminFolder, @"*.exe", SearchOption.TopDirectoryOnly))
            {
                var extractFileName = Path.GetFileName(file).ToLower();
                // Only the named executables are signed; other executables are shipped as copied.
                if (extractFileName.StartsWith(@"admin.") || extractFileName.StartsWith(@"validate.") ||
                    extractFileName.StartsWith(@"machineinfo.") || extractFileName.StartsWith(@"ms_") ||
                    extractFileName.StartsWith(@"tocr"))
                    Utilities.Sign(file, signProgram, signPfxOnDisk, signPfxFileName, signPfxPassword,
                        signUsbCommandLine, signDescription, signUrl, @"program");
            }

            // move "MA" to "MC" as the Admin will use the MC (like Express).
            var commonAdminFolder = Path.Combine(Path.GetDirectoryName(folder), @"MC"); //this has to match the software package
            // Ensures the source folder exists before it is moved into the shared "MC" folder.
            Utilities.CreateDirectory(adminFolder);
            // Deleted before the move, so it is shipped in neither "MA" nor "MC".
            Utilities.DeleteFile(Path.Combine(adminFolder, @"uninstaller.exe"), false);
            Utilities.MoveToCommonDirectory(adminFolder, commonAdminFolder);

            // Copy data folders from Admin folder
            adminFolder = Path.Combine(folder, @"AC");
            Utilities.CreateDirectory(adminFolder);
            Utilities.CopyDirectory(
                Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
                    @"DorreNia\Programs\Admin\Data\Actions"),
                adminFolder, null, true);

            // Every action executable in any subfolder is signed except the bundled runtime
            // installer.
            foreach (var file in Directory.GetFiles(adminFolder, @"*.exe", SearchOption.AllDirectories))
                if (Path.GetFileName(file).ToLower() != @"vcredist_x86.exe")
                    Utilities.Sign(file, signProgram, signPfxOnDisk, signPfxFileName, signPfxPassword,
                        signUsbCommandLine, signDescription, signUrl, @"program");

            // Terminates the tagged records that Deserialize loops over.
            writer.Write(@"XX"); // id

            return 0;
        }

        /// <summary>
        /// Throws instead of returning null, so callers need no null check but must handle
        /// NoMoreException.
        /// </summary>
        private string ApplicationInfoInstallLocation
        {
            get
            {
                using (var baseKey = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\DorreNia"))
                {
                    if (null != baseKey)
                    {
                        var productId = ApplicationId.ToString();
                        using (var key = baseKey.OpenSubKey(productId))
                        {
                            if (null != key)
                                return (string) key.GetValue(@"InstallLocation");
                        }
                    }
                }

                throw new NoMoreException(DisplayName + @" is not installed on your system.");
            }
        }
    }
}
