/*
 * Installer module for AutoBites: whether to ship the application itself and which job profiles to
 * ship. Product data comes from the HKLM registry key SOFTWARE\DorreNia, under a subkey named by
 * the application GUID. Setup opens a dialog, MakeOffline copies profile data into an offline
 * folder, and Build copies files into a build folder and writes a version-1000 record. Deserialize
 * reads either that record or the shorter version-0 record that Serialize writes. Equals matches
 * modules and fills an empty version from the installed product.
 */
#region Using Directives

using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using CreateInstaller.Common;
using CreateInstaller.Common.Exceptions;
using Microsoft.Win32;

#endregion

namespace CreateInstaller.Modules.ExpressAutoBites
{
    public class KxpAutoBites : IModule, ISerializable
    {
        #region Public Members - Constants

        internal const string LocalizedNameBySourceFolder = "{Auto Job-Switching}";

        #endregion

        #region Internal Constants

        /// <summary>
        /// The same name serves as the text in messages, the process name Build checks for, and the
        /// only product name Info accepts.
        /// </summary>
        internal static string DisplayName => "AutoBites";

        #endregion

        #region Internal Variables

        /// <summary>
        /// These defaults apply to instances made with the parameterless constructor: include the
        /// application, no profiles, and an empty version.
        /// </summary>
        internal bool IncludeApplication = true;

        /// <summary>
        /// An empty or null version means unknown. Equals fills it from the installed product
        /// before comparing.
        /// </summary>
        internal string Version = string.Empty;

        internal string[] ProfileNames = new string[] { };

        #endregion

        #region Internal Properties

        /// <summary>
        /// Guid.ToString gives the hyphenated form without braces, and that form is used as the
        /// registry subkey name.
        /// </summary>
        private static Guid ApplicationId => new Guid("{53cdbf86-b8be-47e1-9ee2-8ed2c053c2ba}");

        #endregion

        #region Constructor(s)

        public KxpAutoBites()
        {
        }

        /// <summary>
        /// A version left at its null default is treated like an empty one by Equals.
        /// </summary>
        public KxpAutoBites(bool includeApplication, string[] profileNames, string version = null)
        {
            IncludeApplication = includeApplication;
            ProfileNames = profileNames;
            Version = version;
        }

        #endregion

        #region Public Properties

        public Guid TypeId => new Guid("{A121DB81-5CE3-4DE9-85A8-607D0F799D59}");

        public string Label => "Express,Applications";

        public string Category => "Module";

        /// <summary>
        /// Only exactly one profile takes the singular, so zero profiles read "0 job profiles".
        /// </summary>
        public string[][] Description => new[]
        {
            // Line 0: One of the following:
            //   "No AutoBites, N job profile(s)"
            // or
            //   "AutoBites, N job profile(s)"
            new[] {$"{(IncludeApplication ? DisplayName : ("No " + DisplayName))}, {ProfileNames.Length} {(1 == ProfileNames.Length ? "job profile" : "job profiles")}"},
            // Lines 1 through N: Job profiles.
            ProfileNames
        };

        /// <summary>
        /// Has a side effect: an unknown version on the other module is overwritten with the
        /// installed version. Versions and profile names are compared case-insensitively under the
        /// current culture.
        /// </summary>
        public bool Equals(IModule module, bool baseInstaller, string productName)
        {
            var part = module as KxpAutoBites;
            if (null == part)
            {
                return false;
            }

            // If its version is empty, it comes from an offline installer
            // and its version should equal the current product version.
            if (string.IsNullOrEmpty(part.Version))
            {
                // If AutoBites is not installed, an unversioned module cannot be matched, so the
                // result is false.
                var productInfo = ProductInfo();
                if (null == productInfo)
                {
                    return false;
                }

                // The filled version is written into the other module itself, so later comparisons
                // with it see the installed version.
                part.Version = productInfo.Version;
            }

            // For a base installer, only the inclusion flag and the version decide the match; the
            // profile lists are not compared.
            if (baseInstaller)
            {
                if (IncludeApplication != part.IncludeApplication)
                {
                    return false;
                }

                return 0 == string.Compare(Version, part.Version, StringComparison.CurrentCultureIgnoreCase);
            }

            if (IncludeApplication != part.IncludeApplication)
            {
                return false;
            }

            if (0 != string.Compare(Version, part.Version, StringComparison.CurrentCultureIgnoreCase))
            {
                return false;
            }

            // Profiles are compared in order, so the same names in a different order do not match.
            if (ProfileNames.Length != part.ProfileNames.Length)
            {
                return false;
            }

            for (var iProfileName = 0; iProfileName < ProfileNames.Length; iProfileName++)
            {
                if (0 != string.Compare(ProfileNames[iProfileName], part.ProfileNames[iProfileName], StringComparison.CurrentCultureIgnoreCase))
                {
                    return false;
                }
            }

            return true;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Reads the format number first. Format 0 is the layout Serialize writes and leaves
        /// Version null. Format 1000 is the layout Build writes.
        /// </summary>
        public ISerializable Deserialize(TextDeserializer reader)
        {
            var version = reader.ReadInt32();
            switch (version)
            {
                case 0:
                {
                    var includeApplication = reader.ReadBoolean();
                    var profileNames = reader.ReadArrayString();

                    return new KxpAutoBites(includeApplication,
                        profileNames);
                }

                case 1000:
                {
                    var includeApplication = false;
                    var profileNames = new string[] { };
                    string version1 = null;

                    // The targets array comes before the signatures in Build's record and must be
                    // read to reach them.
                    var targets = reader.ReadArrayString();

                    string signature;
                    // Reads signatures until "XX". An unknown signature reads no data, so the next
                    // string is taken as the next signature.
                    while ("XX" != (signature = reader.ReadString()))
                    {
                        switch (signature)
                        {
                            case "AB":
                            {
                                // The "AB" block holds the six strings Build writes after it, in
                                // that order, and they must all be read; the sixth is the version.
                                // The block's presence alone marks the application as included.
                                includeApplication = true;
                                var name = reader.ReadString();
                                var id = reader.ReadString();
                                var stringId = reader.ReadString();
                                var category = reader.ReadString();
                                var fileName = reader.ReadString();
                                version1 = reader.ReadString();
                                break;
                            }

                            case "JP":
                            {
                                profileNames = reader.ReadArrayString();
                                break;
                            }
                        }
                    }

                    return new KxpAutoBites(includeApplication,
                        profileNames, version1);
                }

                default:
                    // Any other format number stops deserialization with an exception.
                    throw new Exception("Deserialization: Unexpected version.");
            }
        }

        /// <summary>
        /// Writes format 0: the flag, then the profile names. Version is not written, so a round
        /// trip yields a null Version that Equals later fills.
        /// </summary>
        public void Serialize(TextSerializer writer)
        {
            writer.Write(0);

            writer.Write(IncludeApplication);
            writer.Write(ProfileNames);
        }

        /// <summary>
        /// Fails with NoMoreException before showing the dialog if AutoBites is not installed.
        /// Returns true only when the dialog closes with OK.
        /// </summary>
        public bool Setup(string profileName, Guid profileId, bool create, string offlineFolder)
        {
            var productInfo = ProductInfo();
            if (null == productInfo)
            {
                throw new NoMoreException($"{DisplayName} is not installed on your system.");
            }

            using (var setupDlg = new KxpAutoBitesDialog(
                this,
                profileName,
                profileId,
                create,
                offlineFolder))
            {
                return DialogResult.OK == setupDlg.ShowDialog();
            }
        }

        /// <summary>
        /// Always looks up the AutoBites entry. The public overload returns null for any other
        /// product name.
        /// </summary>
        internal static ProductInfo ProductInfo()
        {
            return Info(DisplayName);
        }

        public ProductInfo ProductInfo(string productName)
        {
            return Info(productName);
        }

        /// <summary>
        /// Returns null unless productName equals "AutoBites" case-insensitively and both registry
        /// keys exist. A missing Targets value throws NullReferenceException at Split. Every value
        /// read here must be a string.
        /// </summary>
        private static ProductInfo Info(string productName)
        {
            if (0 == string.Compare(DisplayName,
                                    productName, StringComparison.CurrentCultureIgnoreCase))
            {
                using (var uninstallKey = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\DorreNia"))
                {
                    if (null != uninstallKey)
                    {
                        var id = ApplicationId.ToString();
                        using (var productKey = uninstallKey.OpenSubKey(id))
                        {
                            if (null != productKey)
                            {
                                return new ProductInfo(id,
                                                       (string)productKey.GetValue("DisplayName"),
                                                       (string)productKey.GetValue("Name"),
                                                       (string)productKey.GetValue("Category"),
                                                       Path.GetFileName((string)productKey.GetValue("InstallLocation")),
                                                       FileVersionInfo.GetVersionInfo(ApplicationInfoInstallLocation).FileVersion,
                                                       ((string)productKey.GetValue("Targets")).Split(new[] {';'}));
                            }
                        }
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// For each profile, copies its data from the common application data folder into
        /// offlineFolder\AutoBites, at the same relative path. The copy is skipped when the target
        /// already exists, so an existing offline copy is not refreshed. It is also skipped when
        /// the source is missing, silently here, whereas Build throws.
        /// </summary>
        public void MakeOffline(string expressBin, string expressDb, string offlineFolder)
        {
            var productInfo = ProductInfo();
            if (null == productInfo)
            {
                throw new NoMoreException($"{DisplayName} is not installed on your system.");
            }

            foreach (var profileName in ProfileNames)
            {
                var folder = profileName.Split('\\')[0];

                // The first path segment decides the case. "System Jobs\Nightly" copies
                // Data\System Jobs\Source Folder whatever follows the first segment, so several
                // System Jobs profiles share one copy. "Team\Nightly" copies Data\Team\Nightly.
                var isSystemJobs = ("System Jobs" == folder);

                string outputFolder;
                string sourceOutputFolder;

                var sourceCbOutputFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
                                                        @"DorreNia\Express\Programs\" + productInfo.StringId + @"\Data");

                var cbOfflineFolder = Path.Combine(offlineFolder,
                                                   "AutoBites");

                if (isSystemJobs)
                {
                    outputFolder = Path.Combine(Path.Combine(cbOfflineFolder,
                                                             folder), "Source Folder");
                    sourceOutputFolder = Path.Combine(Path.Combine(sourceCbOutputFolder,
                                                                   folder), "Source Folder");
                }
                else
                {
                    outputFolder = Path.Combine(cbOfflineFolder,
                                                profileName);
                    sourceOutputFolder = Path.Combine(sourceCbOutputFolder,
                                                      profileName);
                }

                if (!Directory.Exists(outputFolder) &&
                    Directory.Exists(sourceOutputFolder))
                {
                    Utilities.CopyDirectory(sourceOutputFolder,
                                            outputFolder,
                                            null,
                                            true);
                }
            }
        }

        /// <summary>
        /// Checks in order that AutoBites and Galtarix Express are installed and that no AutoBites
        /// process is running; each failure throws NoMoreException. Every path that returns gives
        /// 0.
        /// </summary>
        public int Build(string folder, string expressBin, string expressDb, string offlineFolder,
                         ProductInfo productInfo,
                         string signProgram,
                         bool signPfxOnDisk,
                         string signPfxFileName,
                         string signPfxPassword,
                         string[] signUsbCommandLine,
                         string signDescription,
                         string signUrl,
                         TextSerializer writer)
        {
            var appProductInfo = ProductInfo();
            if (null == appProductInfo)
            {
                throw new NoMoreException($"{DisplayName} is not installed on your system.");
            }

            if (string.IsNullOrEmpty(Utilities.ExpressVersion()))
            {
                throw new NoMoreException("Galtarix Express is not installed on your system.");
            }

            if (0 < Process.GetProcessesByName(DisplayName).Length)
            {
                throw new NoMoreException($"Please close {DisplayName} and try again.");
            }

            // When a product filter names another product, or there is nothing to include, no
            // record is written at all.
            if (null != productInfo &&
                productInfo.Id != appProductInfo.Id)
            {
                return 0;
            }

            if (!IncludeApplication &&
                0 == ProfileNames.Length)
            {
                return 0;
            }

            // The record is written as 1000, the targets, an optional "AB" block, an optional "JP"
            // block and a closing "XX". This is the order Deserialize's format 1000 reads.
            writer.Write(1000);


            writer.Write(appProductInfo.Targets);


            if (IncludeApplication)
            {
                writer.Write("AB");
                writer.Write(appProductInfo.Name);
                writer.Write(appProductInfo.Id);
                writer.Write(appProductInfo.StringId);
                writer.Write(appProductInfo.Category);
                writer.Write(appProductInfo.FileName);
                writer.Write(appProductInfo.Version);

                // The install directory is copied into folder\AB. The four executables in the copy
                // are signed, and uninstaller.exe is removed from it.
                var innerFolder = Path.Combine(folder, "AB");
                Utilities.CreateDirectory(innerFolder);
                Utilities.CopyDirectory(Path.GetDirectoryName(ApplicationInfoInstallLocation),
                                        innerFolder,
                                        null,
                                        true);
                foreach (var file in new string[]
                {
                    "AutoBites.exe",
                    "AutoBites_MsgHandler.exe",
                    "AutoBites_Restart.exe",
                    "CB_AutoBites_Ext.exe"
                })
                {
                    Utilities.Sign(Path.Combine(innerFolder,
                                                file),
                                   signProgram,
                                   signPfxOnDisk,
                                   signPfxFileName,
                                   signPfxPassword,
                                   signUsbCommandLine,
                                   signDescription,
                                   signUrl,
                                   "program");
                }

                Utilities.DeleteFile(Path.Combine(innerFolder,
                                                  @"uninstaller.exe"), false);

                // folder\FP gets the File Processing data, from a path fixed to "AutoBites" rather
                // than built from StringId.
                var expressInnerFolder = Path.Combine(folder, "FP");

                Utilities.CreateDirectory(expressInnerFolder);
                Utilities.CopyDirectory(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
                                                     @"DorreNia\Express\Programs\AutoBites\Data\File Processing"),
                                        expressInnerFolder,
                                        null,
                                        true);
            }


            // Profiles are packaged only when no product filter is given. Each profile is copied
            // into folder\<index>, so {"System Jobs\A", "Team\B"} lands in folder\0 and folder\1.
            // The index matches the name's position in the "JP" list.
            if (null == productInfo &&
                0 < ProfileNames.Length)
            {
                var profileNames = new System.Collections.Generic.List<string>();
                for (var i = 0; i < ProfileNames.Length; i++)
                {
                    var profileName = ProfileNames[i];
                    profileNames.Add(profileName);
                    var profileFolder = profileName.Split('\\')[0];

                    var isSystemJobs = ("System Jobs" == profileFolder);

                    string sourceFolder;
                    string outputFolder;

                    var cbOutputFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
                                                      @"DorreNia\Express\Programs\" + appProductInfo.StringId + @"\Data");

                    var cbOfflineFolder = Path.Combine(offlineFolder,
                                                       "AutoBites");

                    if (isSystemJobs)
                    {

                        sourceFolder = Path.Combine(Path.Combine(cbOutputFolder,
                                                                 profileFolder), "Source Folder");

                        outputFolder = Path.Combine(Path.Combine(cbOfflineFolder,
                                                                 profileFolder), "Source Folder");
                    }
                    else
                    {
                        sourceFolder = Path.Combine(cbOutputFolder,
                                                    profileName);

                        outputFolder = Path.Combine(cbOfflineFolder,
                                                    profileName);
                    }

                    // The offline copy made by MakeOffline is preferred, then the live data. A
                    // profile found in neither place stops the build.
                    if (!Directory.Exists(outputFolder))
                    {
                        outputFolder = sourceFolder;
                        if (!Directory.Exists(outputFolder))
                        {
                            throw new NoMoreException(DisplayName + " job profile not found: " + profileName);
                        }
                    }

                    Utilities.CopyDirectory(outputFolder,
                                            Path.Combine(folder, i.ToString()),
                                            null,
                                            true);
                }

                if (0 < profileNames.Count)
                {
                    writer.Write("JP");
                    writer.Write(profileNames.ToArray());
                }
            }


            // The "XX" closing signature ends Deserialize's read loop and must always be written.
            writer.Write("XX");

            return 0;
        }

        #endregion

        #region Internal Properties

        /// <summary>
        /// Reopens the same registry keys as Info. It throws NoMoreException instead of returning
        /// null, so callers need no null check.
        /// </summary>
        private static string ApplicationInfoInstallLocation
        {
            get
            {
                using (var uninstallKey = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\DorreNia"))
                {
                    if (null != uninstallKey)
                    {
                        var id = ApplicationId.ToString();
                        using (var productKey = uninstallKey.OpenSubKey(id))
                        {
                            if (null != productKey)
                            {
                                return (string)productKey.GetValue("InstallLocation");
                            }
                        }
                    }
                }

                throw new NoMoreException($"{DisplayName} is not installed on your system.");
            }
        }

        #endregion
    }
}
