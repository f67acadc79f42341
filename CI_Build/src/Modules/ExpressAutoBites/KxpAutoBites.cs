using CI_Build.Common;
using CI_Build.Common.Exceptions;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;

namespace CI_Build.Modules.ExpressAutoBites
{
    /// <summary>
    /// CI Build module.
    /// </summary>
    public class KxpAutoBites : IModule, ISerializable
    {
        /// <summary>
        /// Gets the display name.
        /// </summary>
        public static string DisplayName { get { return "AutoBites"; } }

        #region IModule Implementation

        /// <summary>
        /// Gets the module name.
        /// </summary>
        public string Name { get { return DisplayName; } }

        /// <summary>
        /// Product GUID for the module.
        /// </summary>
        private static Guid ApplicationId { get { return new Guid("{53cdbf86-b8be-47e1-9ee2-8ed2c053c2ba}"); } }

        /// <summary>
        /// Installer GUID for the module.
        /// </summary>
        public Guid TypeId { get { return new Guid("{A121DB81-5CE3-4DE9-85A8-607D0F799D59}"); } }

        /// <summary>
        /// Default module label(s) for the module's check box.
        /// </summary>
        public string Label { get { return "Express,Applications"; } }

        /// <summary>
        /// Category, one of: 'Designer,Plug-ins', 'Designer,Tools', 'Module,Designer', 'Module', 'Plug-in', 'Print Plug-in', 'Remote Plug-in', 'Tool'
        /// </summary>
        public string Category { get { return "Module"; } }

        /// <summary>
        /// Gets the module description.
        /// </summary>
        public string[][] Description
        {
            get
            {
                // The first row is a one-line summary, for example "AutoBites, 1 job profile" or
                // "No AutoBites, 3 job profiles"; the second row lists the profile names
                // themselves.
                return new string[][]
                {
                    new string[]{(IncludeApplication ? DisplayName : "No "+DisplayName)+", "+ProfileNames.Length+" "+(1==ProfileNames.Length?"job profile":"job profiles")},
                    ProfileNames
                };
            }
        }

        /// <summary>
        /// Determines whether the specified module is the same as this module, or not.
        /// </summary>
        /// <param name="module">The module.</param>
        /// <param name="baseInstaller">Whether the caller is a base installer, or not.</param>
        /// <param name="productName">Product name; ignored except by a base installer.</param>
        /// <returns>True if the modules are the same.</returns>
        public bool Equals(IModule module, bool baseInstaller, string productName)
        {
            var mod = module as KxpAutoBites;
            if (null == mod) return false;
            // A module read back without a version takes the installed product's version, if the
            // product is installed, so the comparison below is against what would be packaged now.
            // This writes into the other module.
            if (string.IsNullOrEmpty(mod.Version)) { var info = ProductInfo(); if (null != info) mod.Version = info.Version; }
            if (baseInstaller)
            {
                // A base installer compares only the application flag and the version; profiles
                // are ignored because a base installer never packages them.
                if (IncludeApplication != mod.IncludeApplication) return false;
                return 0 == string.Compare(Version, mod.Version, StringComparison.CurrentCultureIgnoreCase);
            }
            if (IncludeApplication != mod.IncludeApplication) return false;
            if (0 != string.Compare(Version, mod.Version, StringComparison.CurrentCultureIgnoreCase)) return false;
            // Profiles must match in count and in order, case-insensitively; the same names in a
            // different order count as a different module.
            if (ProfileNames.Length != mod.ProfileNames.Length) return false;
            for (int i = 0; i < ProfileNames.Length; i++)
                if (0 != string.Compare(ProfileNames[i], mod.ProfileNames[i], StringComparison.CurrentCultureIgnoreCase)) return false;
            return true;
        }

        #endregion IModule Implementation

        #region Data

        public bool IncludeApplication = true; ///< Whether to include the application.
        public string Version = string.Empty; ///< Version to include
        public string[] ProfileNames = new string[] { }; ///< Profile names, relative to folder where AutoBites stores job data. Cannot include job profile font.

        /// <summary>
        /// Default constructor.
        /// Needed for IConfigurable and ISerializable.
        /// </summary>
        public KxpAutoBites() { }

        /// <summary>
        /// Convenience constructor.
        /// </summary>
        /// <param name="includeApplication">Whether to include the application.</param>
        /// <param name="profileNames">Profile names, relative to folder where AutoBites stores job data. Cannot include job profile font.</param>
        public KxpAutoBites(bool includeApplication, string[] profileNames, string version = null)
        {
            // When version is omitted, Version becomes null rather than empty; Equals treats null
            // and empty alike because it uses IsNullOrEmpty.
            IncludeApplication = includeApplication;
            ProfileNames = profileNames;
            Version = version;
        }

        #endregion Data

        #region ISerializable Implementation

        /// <summary>
        /// Deserializes the configuration from a text file.
        /// </summary>
        /// <param name="reader">TextReader.</param>
        /// <returns>Deserialized ISerializable.</returns>
        public ISerializable Deserialize(TextDeserializer reader)
        {
            // Two layouts are readable: version 0 is what Serialize writes, and version 1000 is
            // what Build writes into the build script.
            int version = reader.ReadInt32();
            switch (version)
            {
                // This layout holds no application version, so Version stays null and Equals later
                // fills it in from the installed product.
                case 0: // 2.0.0 and above
                    return new KxpAutoBites
                        (
                        reader.ReadBoolean(), // IncludeApplication
                        reader.ReadArrayString()  // ProfileNames
                        );
                case 1000: // 2.0.69 and above
                    // In this layout the application counts as included only when an "AB" record
                    // is present; otherwise it stays false.
                    bool includeApplication = false;
                    string[] profileNames = new string[] { };
                    string applicationVersion = null;
                    reader.ReadArrayString(); // Targets - unused
                    string key;
                    // Records are read until the "XX" marker. An unknown key matches no case and
                    // consumes nothing, so the next read treats its data as a key.
                    while ("XX" != (key = reader.ReadString()))
                        switch (key)
                        {
                            // The five reads after "AB" must stay in the order Build writes them
                            // (Name, Id, StringId, Category, FileName), so the version is the
                            // sixth string.
                            case "AB":
                                includeApplication = true;
                                reader.ReadString(); // Name - unused
                                reader.ReadString(); // Id - unused
                                reader.ReadString(); // StringId - unused
                                reader.ReadString(); // Category - unused
                                reader.ReadString(); // FileName - unused
                                applicationVersion = reader.ReadString();
                                break;
                            case "JP":
                                profileNames = reader.ReadArrayString();
                                break; // "XX" terminates
                        }
                    return new KxpAutoBites
                        (
                        includeApplication,
                        profileNames,
                        applicationVersion
                        );
                default:
                    // An unknown layout fails outright rather than returning a partly read module.
                    throw new Exception("Deserialization: Unexpected version.");
            }
        }

        /// <summary>
        /// Serializes the configuration to a text file.
        /// </summary>
        /// <param name="writer">TextWriter.</param>
        public void Serialize(TextSerializer writer)
        {
            // This writes the older version-0 layout, which has no version and no "XX" marker;
            // only Deserialize's case 0 reads it.
            writer.Write(0); // version 2.0.0 and above
            writer.Write(IncludeApplication);
            writer.Write(ProfileNames);
        }

        #endregion ISerializable Implementation

        #region Public methods

        /// <summary>
        /// Whether installed or not.
        /// </summary>
        /// <returns>null if this module is not installed; or ProductInfo if it is installed.</returns>
        public static ProductInfo ProductInfo()
        {
            return Info(DisplayName);
        }

        /// <summary>
        /// Whether installed or not.
        /// </summary>
        /// <param name="productName">Must be non-null for a base installer.</param>
        /// <returns>Product GUID if installed; or null if not installed.</returns>
        public ProductInfo ProductInfo(string productName)
        {
            return Info(productName);
        }

        private static ProductInfo Info(string productName)
        {
            // Only the product's own display name, in any case, resolves to registry information;
            // any other name returns null.
            if (0 == string.Compare(DisplayName, productName, StringComparison.CurrentCultureIgnoreCase))
            {
                return Utilities.RegistryProductInfo(ApplicationId, DisplayName);
            }
            return null;
        }

        /// <summary>
        /// Builds the module installer and outputs data to a text file.
        /// </summary>
        /// <param name="folder">Folder where installer files are built.</param>
        /// <param name="expressBin">Express bin folder.</param>
        /// <param name="expressDb">Express Database folder.</param>
        /// <param name="offlineFolder">Folder that contains additional files to package.</param>
        /// <param name="productInfo">Product information about the base installer; or else null.</param>
        /// <param name="signProgram">Program file name + space + arguments ending with "%1", then the program file name of the "program" to sign with, defaults to empty string.  Defaults to empty string, in which case no signing is done.</param>
        /// <param name="signPfxCertificate">A certificate containing a private key or else null.  If specified, the signPfxFileName and signPfxPassword arguments are unused.</param>
        /// <param name="signPfxFileName">Specifies the name of a file containing a PFX certificate.  If that file doesn't exist then the registry is checked as below.</param>
        /// <param name="signPfxPassword">Specifies the password associated with the PFX certificate</param>
        /// <param name="signCommandLine">SignTool command line.</param>
        /// <param name="signDescription">Signature description or else null.</param>
        /// <param name="signUrl">Signature URL or else null.</param>
        /// <param name="writer">Output stream for build script.</param>
        /// <returns>Exit code; zero for OK, else error code on error.</returns>
        public int Build(string folder, string expressBin, string expressDb, string offlineFolder, ProductInfo productInfo, string signProgram, Utilities.Certificate signPfxCertificate, string signPfxFileName, string signPfxPassword, string[] signCommandLine, string signDescription, string signUrl, TextSerializer writer)
        {
            // The installation checks and the check that AutoBites is not running happen before
            // any early return, so they fail even when there is nothing to package.
            var productInfoAb = ProductInfo();
            if (null == productInfoAb) throw new NoMoreException(DisplayName + " is not installed on your system.");
            if (string.IsNullOrEmpty(Utilities.ExpressVersion())) throw new NoMoreException("Galtarix Express is not installed on your system.");
            // AutoBites must be closed before its program folder is copied.
            if (0 != Process.GetProcessesByName("AutoBites").Length) throw new NoMoreException("Please close AutoBites and try again.");
            // When building for a base installer of a different product, nothing is written, not
            // even the "XX" marker.
            if (null != productInfo && productInfo.Id != productInfoAb.Id) return 0;
            // With no application and no profiles, the build script gets no record for this
            // module.
            if (!IncludeApplication && 0 == ProfileNames.Length) return 0;

            // The record layout written here is the one read by Deserialize case 1000; the field
            // order must match exactly.
            writer.Write(1000); // module version 2.0.69 and above
            writer.Write(productInfoAb.Targets);
            if (IncludeApplication)
            {
                writer.Write("AB");
                writer.Write(productInfoAb.Name);
                writer.Write(productInfoAb.Id);
                writer.Write(productInfoAb.StringId);
                writer.Write(productInfoAb.Category);
                writer.Write(productInfoAb.FileName);
                writer.Write(productInfoAb.Version);
                string applicationFolder = Path.Combine(folder, "AB");
                Utilities.CreateDirectory(applicationFolder);
                // The whole install folder, including subfolders, is copied into "AB" before
                // signing, so the signed executables are the copies and not the installed files.
                Utilities.CopyDirectory(Path.GetDirectoryName(Utilities.ApplicationInfoInstallLocation(ApplicationId, DisplayName)), applicationFolder, null, true);
                foreach (string exe in new string[] { "AutoBites.exe", "AutoBites_MsgHandler.exe", "AutoBites_Restart.exe", "CB_AutoBites_Ext.exe" })
                    Utilities.Sign(Path.Combine(applicationFolder, exe), signProgram, signPfxCertificate, signPfxFileName, signPfxPassword, signCommandLine, signDescription, signUrl, "program");
                // The installed uninstaller is removed from the packaged copy.
                Utilities.DeleteFile(Path.Combine(applicationFolder, "uninstaller.exe"), false);
                { // File Processing Files
                    string directory = Path.Combine(folder, "FP");
                    Utilities.CreateDirectory(directory);
                    Utilities.CopyDirectory(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), @"DorreNia\Express\Programs\AutoBites\Data\File Processing"), directory, null, true);
                }
            }
            // Add any Profiles
            if (null == productInfo && 0 < ProfileNames.Length)
            {
                var names = new List<string>();
                for (int n = 0; n < ProfileNames.Length; n++)
                {
                    string profileName = ProfileNames[n]; // Job Profile\Submodule etc
                    names.Add(profileName);
                    string[] split = profileName.Split('\\');
                    string name = split[0];
                    // "System Jobs" is special: whatever follows the first segment is ignored, and
                    // only its "Source Folder" is packaged.
                    bool isSysJobs = @"System Jobs" == name;
                    string directory = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), @"DorreNia\Express\Programs\" + productInfoAb.StringId + @"\Data");
                    string directoryOffline = Path.Combine(offlineFolder, "AutoBites");
                    string profile; string profileOffline;
                    if (isSysJobs)
                    {
                        profile = Path.Combine(Path.Combine(directory, name), @"Source Folder");
                        profileOffline = Path.Combine(Path.Combine(directoryOffline, name), @"Source Folder");
                    }
                    else
                    {
                        profile = Path.Combine(directory, profileName);
                        profileOffline = Path.Combine(directoryOffline, profileName);
                    }
                    // A copy under the offline folder takes priority; the installed data folder is
                    // used only when no offline copy exists, and a missing profile stops the
                    // build.
                    if (!Directory.Exists(profileOffline))
                    {
                        profileOffline = profile;
                        if (!Directory.Exists(profileOffline)) throw new NoMoreException(DisplayName + " job profile not found: " + profileName);
                    }
                    // Each profile goes into a folder named after its index, for example "0", "1";
                    // the "JP" name list keeps the same order so the two can be matched up.
                    var directoryTarget = Path.Combine(folder, n.ToString());
                    Utilities.CopyDirectory(profileOffline, directoryTarget, null, true);
                }
                if (0 < names.Count)
                {
                    writer.Write("JP");
                    writer.Write(names.ToArray());
                }
            }
            // "XX" ends the record list that Deserialize loops over; it must be written last on
            // every path that wrote the version 1000 header.
            writer.Write("XX");
            return 0;
        }
        #endregion Public methods
    }
}
