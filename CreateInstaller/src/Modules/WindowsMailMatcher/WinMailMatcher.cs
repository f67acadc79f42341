/*
 * Packages one desktop application, found through the registry, as an installer module.
 * ProductInfo reads the product's subkey under the vendor key in HKLM SOFTWARE and returns null if
 * it is missing; ApplicationInfoInstallLocation reads the same subkey but throws instead. Build
 * copies the install directory into the build folder and writes a tagged record to the installer
 * stream, and Deserialize reads that record back to get the installed version. Serialize stores
 * only a format number, and Equals compares modules by version, first filling an empty version
 * from the installed product.
 */
using CreateInstaller.Common;
using CreateInstaller.Common.Exceptions;
using CreateInstaller.Common.KeyVault;
using Microsoft.Win32;
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;

namespace CreateInstaller.Modules.WindowsMailMatcher
{
    public class WinMailMatcher : IModule, ISerializable
    {

        /// <summary>
        /// Used as the only product name that ProductInfo(string) accepts, and in the not-installed
        /// error messages.
        /// </summary>
        internal static string DisplayName { get { return "Mail Matcher"; } }

        /// <summary>
        /// Registry subkey name of the product. ToString() gives the lowercase form without braces;
        /// that form is looked up and is also returned as the ProductInfo id.
        /// </summary>
        static Guid ApplicationId { get { return new Guid("{9006f149-aa49-4b8e-ba69-386d945fa738}"); } }

        #region IModule Members

        /// <summary>
        /// Installed version this module refers to. It is empty after the parameterless constructor
        /// and null when the other constructor gets no argument; Equals treats null and empty
        /// alike.
        /// </summary>
        internal string Version = string.Empty;

        public WinMailMatcher()
        {
        }

        /// <summary>
        /// Deserialize calls this for the 1000 format, passing the version string read from Build's
        /// record.
        /// </summary>
        public WinMailMatcher(string version = null)
        {
            this.Version = version;
        }

        public Guid TypeId
        {
            get
            {
                // Fixed for every instance of this type and separate from ApplicationId, which
                // names the registry subkey.
                return new Guid("{A9F5C18C-8E60-4A6B-8FAB-E1E35D1D853E}");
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
                // Two rows: a heading row holding only the display name, and an empty detail row
                // because this module has no selectable items.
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
            // A null argument or any other module type makes the cast yield null, so the result is
            // false.
            WinMailMatcher rhs = module as WinMailMatcher;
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
            // 0 is what Serialize writes; 1000 is the record that Build writes into the installer
            // stream.
            int version = reader.ReadInt32();
            switch (version)
            {
                case 0:
                    return new WinMailMatcher();

                // Reads tags until the XX terminator. Only the MM section carries data, laid out
                // as Build writes it: Name, Id, StringId, Category, FileName, Version, Targets.
                case 1000:
                    string applicationDisplayName = null;
                    string tag;
                    while ("XX" != (tag = reader.ReadString()))
                        if ("MM" == tag)
                        {
                            reader.ReadString();     //  Name
                            reader.ReadString();     //  Id
                            reader.ReadString();     //  StringId
                            reader.ReadString();     //  Category
                            reader.ReadString();     //  File Name
                            // This position holds the Version written by Build, and it becomes the
                            // new module's Version.
                            applicationDisplayName = reader.ReadString();
                            // Targets are read only so the reader stays aligned for the next tag.
                            reader.ReadArrayString();
                        }
                    return new WinMailMatcher(applicationDisplayName);
            }
            // Any format number other than 0 or 1000 ends here.
            throw new Exception("Deserialization: Unexpected version.");
        }

        /// <summary>
        /// Serializes the specified writer.
        /// </summary>
        /// <param name="writer">The writer.</param>
        public void Serialize(TextSerializer writer)
        {
            // Only the format number is stored, so a reloaded module has an empty Version until
            // Equals fills it from the installed product.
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
        /// <exception cref="NoMoreException">Mail Matcher is not installed on your system.</exception>
        public bool Setup(string profileName, Guid profileId, bool create, string offlineFolder)
        {

            // No dialog is shown: the only check is that the product is installed, and the create
            // flag is returned unchanged.
            ProductInfo productInfo = this.ProductInfo();
            if (null == productInfo)
                throw new NoMoreException(DisplayName + " is not installed on your system.");

            return create;
        }

        internal ProductInfo ProductInfo()
        {
            return this.ProductInfo(DisplayName);
        }

        public ProductInfo ProductInfo(string productName)
        {
            // Any other product name, a missing vendor key or a missing product subkey returns
            // null. InstallLocation holds the executable path: its file name becomes FileName, and
            // its file version becomes Version. Targets is split on semicolons, so "a;b" gives two
            // targets.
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

        /// <summary>
        /// This module has no offline data, so there is nothing to prepare.
        /// </summary>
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
        /// <exception cref="NoMoreException">Mail Matcher is not installed on your system.</exception>
        public int Build(string folder, string expressBin, string expressDb, string offlineFolder, ProductInfo productInfo, string signProgram, bool signPfxOnDisk, string signPfxFileName, string signPfxPassword,
            string[] signUsbCommandLine, string signDescription, string signUrl, TextSerializer writer)
        {
            // Build fails before any copying if the product is missing or its process is running.
            ProductInfo productInfoInstalled = this.ProductInfo();
            if (null == productInfoInstalled)
                throw new NoMoreException(DisplayName + " is not installed on your system.");

            if (0 != Process.GetProcessesByName("MailMatcher").Length)
                throw new NoMoreException("Please close Mail Matcher and try again.");

            // A non-null productInfo selects one product; for any other id, nothing is written to
            // the stream and 0 is returned.
            if (null != productInfo && productInfo.Id != productInfoInstalled.Id)
                return 0;

            // Layout matches the 1000 case of Deserialize: format number, MM tag, then seven
            // product fields. XX follows once the files are copied.
            writer.Write(1000);
            writer.Write("MM");
            writer.Write(productInfoInstalled.Name);
            writer.Write(productInfoInstalled.Id);
            writer.Write(productInfoInstalled.StringId);
            writer.Write(productInfoInstalled.Category);
            writer.Write(productInfoInstalled.FileName);
            writer.Write(productInfoInstalled.Version);
            writer.Write(productInfoInstalled.Targets);

            // The whole install directory goes into the MM subfolder. Only the main executable is
            // signed, and the uninstaller is deleted from the copy.
            string folderWip = Path.Combine(folder, "MM");
            Utilities.CreateDirectory(folderWip);
            Utilities.CopyDirectory(Path.GetDirectoryName(this.ApplicationInfoInstallLocation), folderWip, null, true);
            Utilities.Sign(Path.Combine(folderWip, "MailMatcher.exe"), signProgram, signPfxOnDisk, signPfxFileName, signPfxPassword, signUsbCommandLine, signDescription, signUrl, "program");
            Utilities.DeleteFile(Path.Combine(folderWip, "uninstaller.exe"), false);

            // Terminator that ends the tag loop in Deserialize.
            writer.Write("XX");

            return 0;
        }

        /// <summary>
        /// Throws rather than returning null when either key is missing. ProductInfo only reaches
        /// it after the product key has opened.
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
