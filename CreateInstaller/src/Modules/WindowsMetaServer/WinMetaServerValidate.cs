using CreateInstaller.Common;
using CreateInstaller.Common.Exceptions;
using CreateInstaller.Common.KeyVault;
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Microsoft.Win32;

namespace CreateInstaller.Modules.WindowsMetaServer
{

    /// <summary>
    /// Module that packages the installed MetaServer operator client. It has no settings of its own
    /// beyond the version used for comparison.
    /// </summary>
    public class WinMetaServerValidate : IModule, ISerializable
    {

        internal static string DisplayName { get { return "MetaServer - Operator Client"; } }

        static Guid ApplicationId { get { return new Guid("{f05e7c90-b40b-418a-a9df-56689067f10a}"); } }

        #region IModule Members

        internal string Version = string.Empty;

        public WinMetaServerValidate()
        {
        }

        /// <summary>
        /// A null version means "match the installed version" in Equals.
        /// </summary>
        public WinMetaServerValidate(string version = null)
        {
            this.Version = version;
        }

        public Guid TypeId
        {
            get
            {
                return new Guid("{D1A31DB6-D223-48B7-B646-2FE943896395}");
            }
        }

        /// <summary>
        /// Gets the label.
        /// </summary>
        /// <value>The label.</value>
        public string Label
        {
            get
            {
                return "Windows,Applications";
            }
        }

        /// <summary>
        /// Gets the category.
        /// </summary>
        /// <value>The category.</value>
        public string Category
        {
            get
            {
                return "Module";
            }
        }

        /// <summary>
        /// Gets the description.
        /// </summary>
        /// <returns></returns>
        public string[][] Description
        {
            get
            {
                return new string[][]
                {
                    new string[] { DisplayName },
                    new string[] { },
                };
            }
        }

        /// <summary>
        /// Determines whether the specified module is equal to this instance.
        /// </summary>
        /// <param name="module"></param>
        /// <param name="baseInstaller">if set to <c>true</c> [base installer].</param>
        /// <returns></returns>
        public bool Equals(IModule module, bool baseInstaller, string productName)
        {
            WinMetaServerValidate rhs = module as WinMetaServerValidate;
            if (null == rhs)
                return false;

            // Fills in a missing version on the argument itself from the installed product. If the
            // product is not installed, ProductInfo() returns null and the version stays empty.
            if (String.IsNullOrEmpty(rhs.Version) && null != this.ProductInfo())
                rhs.Version = this.ProductInfo().Version;

            if (0 != String.Compare(this.Version, rhs.Version, StringComparison.CurrentCultureIgnoreCase))
                return false;

            return true;
        }

        #endregion

        #region ISerializable Members

        /// <summary>
        /// Deserializes from the specified reader.
        /// </summary>
        /// <param name="reader">The reader.</param>
        /// <returns></returns>
        /// <exception cref="System.Exception">Deserialization: Unexpected version.</exception>
        public ISerializable Deserialize(TextDeserializer reader)
        {
            // Version 0 is the empty settings record. Version 1000 is the tagged record from
            // Build.
            int version = reader.ReadInt32();
            switch (version)
            {
                case 0:
                    return new WinMetaServerValidate();

                // Unlike the server record, Id and Targets sit inside the "MV" section. The read
                // order must match the write order in Build: Name, Id, StringId, Category,
                // FileName, Version, Targets.
                case 1000:
                    string applicationDisplayName = null;
                    string tag;
                    while ("XX" != (tag = reader.ReadString()))
                        if ("MV" == tag)
                        {
                            reader.ReadString();     //  Name
                            reader.ReadString();     //  Id
                            reader.ReadString();     //  StringId
                            reader.ReadString();     //  Category
                            reader.ReadString();     //  File Name
                            applicationDisplayName = reader.ReadString();
                            reader.ReadArrayString();
                        }
                    return new WinMetaServerValidate(applicationDisplayName);
            }
            throw new Exception("Deserialization: Unexpected version.");
        }

        /// <summary>
        /// Serializes the specified writer.
        /// </summary>
        /// <param name="writer">The writer.</param>
        public void Serialize(TextSerializer writer)
        {
            // Nothing is stored except the version marker, because the module has no settings.
            writer.Write(0);
        }

        #endregion

        #region IModule

        /// <summary>
        /// Setups the specified create.
        /// </summary>
        /// <param name="profileName"></param>
        /// <param name="profileId"></param>
        /// <param name="create">if set to <c>true</c> [create].</param>
        /// <returns></returns>
        /// <exception cref="NoMoreException">MetaServer - Operator Client is not installed on your system.</exception>
        public bool Setup(string profileName, Guid profileId, bool create, string offlineFolder)
        {

            ProductInfo productInfo = this.ProductInfo();
            if (null == productInfo)
                throw new NoMoreException(DisplayName + " is not installed on your system.");

            // No dialog is shown. The caller's create flag is passed straight back as the result.
            return create;
        }

        internal ProductInfo ProductInfo()
        {
            return this.ProductInfo(DisplayName);
        }

        public ProductInfo ProductInfo(string productName)
        {
            // Only the exact display name matches, ignoring case. Anything else returns null.
            if (0 == String.Compare(DisplayName, productName, StringComparison.CurrentCultureIgnoreCase))
                using (RegistryKey appsKey = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\DorreNia"))
                    if (null != appsKey)
                    {
                        string appGuid = ApplicationId.ToString();
                        using (RegistryKey key = appsKey.OpenSubKey(appGuid))
                            if (null != key)
                                return new ProductInfo(
                                        appGuid,
                                        (string)key.GetValue("DisplayName"),
                                        (string)key.GetValue("Name"),
                                        (string)key.GetValue("Category"),
                                        Path.GetFileName((string)key.GetValue("InstallLocation")),
                                        FileVersionInfo.GetVersionInfo(this.ApplicationInfoInstallLocation).FileVersion,
                                        ((string)key.GetValue("Targets")).Split(new char[] { ';' })
                                        );
                    }
            return null;
        }

        public void MakeOffline(string expressBin, string expressDb, string offlineFolder)
        {
        }

        /// <summary>
        /// Builds the specified folder.
        /// </summary>
        /// <param name="folder"></param>
        /// <param name="productInfo"></param>
        /// <param name="signProgram"></param>
        /// <param name="signPfxOnDisk"></param>
        /// <param name="signPfxFileName"></param>
        /// <param name="signPfxPassword"></param>
        /// <param name="signDescription"></param>
        /// <param name="signUrl"></param>
        /// <param name="writer"></param>
        /// <returns></returns>
        /// <exception cref="NoMoreException">MetaServer - Operator Client is not installed on your system.</exception>
        public int Build(string folder, string expressBin, string expressDb, string offlineFolder, ProductInfo productInfo, string signProgram, bool signPfxOnDisk, string signPfxFileName, string signPfxPassword,
            string[] signUsbCommandLine, string signDescription, string signUrl, TextSerializer writer)
        {
            ProductInfo productInfoInstalled = this.ProductInfo();
            if (null == productInfoInstalled)
                throw new NoMoreException(DisplayName + " is not installed on your system.");

            string applicationFileName = this.ApplicationInfoInstallLocation;
            // Blocks the build only when the running Validate process was started from this
            // install's file. Reading MainModule can throw for processes the current user cannot
            // inspect.
            if (Process.GetProcessesByName("Validate").Any(process => process.MainModule.FileName == applicationFileName))
                throw new NoMoreException("Please close the MetaServer Operator Client and try again.");

            // A build for a different product writes no record.
            if (null != productInfo && productInfo.Id != productInfoInstalled.Id)
                return 0;

            writer.Write(1000);
            writer.Write("MV");
            writer.Write(productInfoInstalled.Name);
            writer.Write(productInfoInstalled.Id);
            writer.Write(productInfoInstalled.StringId);
            writer.Write(productInfoInstalled.Category);
            writer.Write(productInfoInstalled.FileName);
            writer.Write(productInfoInstalled.Version);
            writer.Write(productInfoInstalled.Targets);

            string folderWip = Path.Combine(folder, "MV");
            Utilities.CreateDirectory(folderWip);
            // Copies the whole install folder but signs only executables whose names match these
            // prefixes.
            Utilities.CopyDirectory(Path.GetDirectoryName(this.ApplicationInfoInstallLocation), folderWip, null, true);
            foreach (string fileName in Directory.GetFiles(folderWip, "*.exe", SearchOption.TopDirectoryOnly))
            {
                string target = Path.GetFileName(fileName);
                if (target.ToLower().StartsWith("admin.") || target.ToLower().StartsWith("validate.") || target.ToLower().StartsWith("ms_") || target.ToLower().StartsWith("tocr"))
                    Utilities.Sign(fileName, signProgram, signPfxOnDisk, signPfxFileName, signPfxPassword, signUsbCommandLine, signDescription, signUrl, "program");
            }

            string folderCommon = Path.Combine(Path.GetDirectoryName(folder), "MC");
            // Shared files go to the sibling "MC" folder, the same one the server module uses, so
            // identical files are stored once.
            Utilities.CreateDirectory(folderWip);
            Utilities.DeleteFile(Path.Combine(folderWip, "uninstaller.exe"), false);
            Utilities.MoveToCommonDirectory(folderWip, folderCommon);

            writer.Write("XX");

            return 0;
        }

        /// <summary>
        /// Registry install path of the client program. Throws when the product is not registered.
        /// </summary>
        string ApplicationInfoInstallLocation
        {
            get
            {
                using (RegistryKey appsKey = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\DorreNia"))
                    if (null != appsKey)
                    {
                        string appGuid = ApplicationId.ToString();
                        using (RegistryKey key = appsKey.OpenSubKey(appGuid))
                            if (null != key)
                                return (string)key.GetValue("InstallLocation");
                    }
                throw new NoMoreException(DisplayName + " is not installed on your system.");
            }
        }

        #endregion

    }
}
