/*
 * Packages the searchable PDF product, controlled by two settings: whether to include the
 * application (IncludeApplication) and a list of language names (Languages). Setup checks that the
 * product is installed, then opens a dialog given this instance; it returns true only when that
 * dialog closes with OK. Serialize stores the settings as a version-0 record. Build writes a
 * version-1000 record: product id and targets, an optional "SP" section for the application, an
 * optional "LG" section naming the languages whose files were copied, then "XX". Build also fills
 * the "SP", "RQ" and "LG" folders under the build folder. Deserialize accepts either record and
 * rebuilds a new module from it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using CreateInstaller.Common;
using CreateInstaller.Common.Exceptions;
using Microsoft.Win32;

namespace CreateInstaller.Modules.WindowsMetaServer
{
    public class WinMetaServerSearchablePdf : IModule
    {
        internal static string DisplayName
        {
            get { return "MetaServer - Searchable PDF"; }
        }

        private static Guid ApplicationId
        {
            get { return new Guid(@"{9940EFC6-2CD5-4BD1-B635-A21401F912B1}"); }
        }

        // internal variables
        internal bool IncludeApplication = true;
        internal string Version = String.Empty;
        /// <summary>
        /// Each name is matched against tessdata file names as a prefix during Build. Equals
        /// compares the names in order.
        /// </summary>
        internal string[] Languages = new string[0];

        // IModule interface
        public Guid TypeId
        {
            get { return new Guid(@"{2B9154A0-E631-4E1D-9DE3-9AB30E48520D}"); }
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
            // The first row summarises the settings, for example "MetaServer - Searchable PDF, 2
            // languages". The row reads "1 language" for a single entry and starts with "No " when
            // the application is excluded. The second row is the language list itself.
            get
            {
                return new[]
                {
                    new[]
                    {
                        (IncludeApplication ? DisplayName : "No " + DisplayName) + ", " + Languages.Length + " " +
                        (1 == Languages.Length ? "language" : "languages")
                    },
                    Languages
                };
            }
        }

        public bool Equals(IModule module, bool baseInstaller, string productName)
        {
            // A null argument or one of another type is unequal. productName is not used.
            WinMetaServerSearchablePdf winMetaServerSearchablePdf = module as WinMetaServerSearchablePdf;

            if (null == winMetaServerSearchablePdf)
                return false;

            // As in the admin module, an empty Version on the other module is overwritten with the
            // installed version before comparing.
            if (String.IsNullOrEmpty(winMetaServerSearchablePdf.Version) && null != ProductInfo())
                winMetaServerSearchablePdf.Version = ProductInfo()
                    .Version;

            // For a base installer only IncludeApplication and Version are compared, and languages
            // are ignored.
            if (baseInstaller)
            {
                if (IncludeApplication != winMetaServerSearchablePdf.IncludeApplication)
                {
                    return false;
                }
                else if (0 != String.Compare(Version, winMetaServerSearchablePdf.Version,
                             StringComparison.CurrentCultureIgnoreCase))
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }

            if (IncludeApplication != winMetaServerSearchablePdf.IncludeApplication)
            {
                return false;
            }

            if (0 != String.Compare(Version, winMetaServerSearchablePdf.Version,
                    StringComparison.CurrentCultureIgnoreCase))
            {
                return false;
            }

            // Otherwise languages must match in count and in order, ignoring case, so
            // ["eng","deu"] and ["deu","eng"] are unequal.
            if (Languages.Length != winMetaServerSearchablePdf.Languages.Length)
                return false;
            for (var i = 0; i < Languages.Length; i++)
            {
                if (0 != String.Compare(Languages[i], winMetaServerSearchablePdf.Languages[i],
                        StringComparison.CurrentCultureIgnoreCase))
                {
                    return false;
                }
            }

            return true;
        }

        public WinMetaServerSearchablePdf()
        {
        }

        /// <summary>
        ///     Constructor
        /// </summary>
        /// <param name="includeApplication"></param>
        /// <param name="languageNames">languages to display, empty array if not for this installer type.</param>
        public WinMetaServerSearchablePdf(bool includeApplication, string[] languageNames,
            string version = null)
        {
            // The array reference and version are stored as given, and version defaults to null.
            IncludeApplication = includeApplication;
            Languages = languageNames;
            Version = version;
        }

        // ISerializable interface
        public ISerializable Deserialize(TextDeserializer reader)
        {
            // Version 0 holds only the flag and languages, in Serialize's order, so Version stays
            // null.
            var version = reader.ReadInt32();
            switch (version)
            {
                case 0:
                    return new WinMetaServerSearchablePdf(reader.ReadBoolean(), reader.ReadArrayString());
                case 1000:
                    // A 1000 record starts with the id and targets, then sections until "XX". The
                    // presence of "SP" alone marks the application as included. Sections that are
                    // absent leave includeApplication false and languages empty.
                    var includeApplication = false;
                    var languages = new string[0];
                    string releaseVersion = null;

                    reader.ReadString(); // id
                    reader.ReadArrayString(); // targets
                    for (string id; @"XX" != (id = reader.ReadString());)
                        switch (id)
                        {
                            case @"SP":
                                includeApplication = true;
                                // Five values in the order Build writes them after the "SP" tag;
                                // only the version, the fifth value, is kept.
                                reader.ReadString(); // name
                                reader.ReadString(); // id
                                reader.ReadString(); // category
                                reader.ReadString(); // filename
                                releaseVersion = reader.ReadString();
                                break;
                            case @"LG":
                                // The copied-language list written by Build replaces the default
                                // empty array.
                                languages = reader.ReadArrayString();
                                break;
                            default:
                                break;
                        }

                        return new WinMetaServerSearchablePdf(includeApplication, languages, releaseVersion);
                default:
                    throw new Exception(@"Deserialization: Unexpected version.");
            }
        }

        public void Serialize(TextSerializer writer)
        {
            // Version is not persisted; only the two settings follow the marker.
            writer.Write(0); // version
            writer.Write(IncludeApplication);
            writer.Write(Languages);
        }

        // IModule interface
        public bool Setup(string workflowName, Guid profileId, bool create, string offlineFolder)
        {
            // An uninstalled product throws NoMoreException before the dialog opens.
            var productInfo = ProductInfo();

            if (null == productInfo)
                throw new NoMoreException(DisplayName + @" is not installed on your system.");

            using (var dialog = new WinMetaServerSearchablePdfDialog(this, workflowName, profileId, create, offlineFolder))
            {
                return DialogResult.OK == dialog.ShowDialog();
            }
        }

        internal static ProductInfo ProductInfo()
        {
            // This passes DisplayName, so the name check in Info always succeeds and only the
            // registry decides the result.
            return Info(DisplayName);
        }

        // IModule interface
        public ProductInfo ProductInfo(string productName)
        {
            return Info(productName);
        }

        private static ProductInfo Info(string productName)
        {
            // Accepts the display name or "Searchable PDF", ignoring case. Unlike the admin
            // module, the version is read from the registry's "Version" value rather than from the
            // executable.
            if (0 == String.Compare(DisplayName, productName, StringComparison.CurrentCultureIgnoreCase) ||
                0 == String.Compare(@"Searchable PDF", productName, StringComparison.CurrentCultureIgnoreCase))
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
                                        (string) key.GetValue(@"Version"),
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
            // An uninstalled product stops the build. A request for another product returns 0
            // without writing anything.
            var searchablepdfInfo = ProductInfo();
            if (null == searchablepdfInfo)
                throw new NoMoreException(DisplayName + @" is not installed on your system.");

            if (null != productInfo && productInfo.Id != searchablepdfInfo.Id)
                return 0;
            // With no application and no languages, no record is written at all, not even the "XX"
            // terminator.
            if (!IncludeApplication && 0 == Languages.Length)
                return 0;

            // write common information
            writer.Write(1000); // version
            // Deserialize reads these two values before its section loop, so they must come first.
            writer.Write(searchablepdfInfo.Id); // id
            writer.Write(searchablepdfInfo.Targets); // targets

            // installation files
            if (IncludeApplication)
            {
                writer.Write(@"SP"); // id
                writer.Write(searchablepdfInfo.Name);
                writer.Write(searchablepdfInfo.StringId);
                writer.Write(searchablepdfInfo.Category);
                writer.Write(searchablepdfInfo.FileName);
                writer.Write(searchablepdfInfo.Version);

                // The install folder is copied into folder\SP. The "configs" and "tessconfigs"
                // subfolders of its tessdata folder are then copied separately into SP\tessdata.
                var sourceFolder = Path.Combine(folder, @"SP");
                Utilities.CreateDirectory(sourceFolder);

                var tessdataSourceFolder = Path.GetDirectoryName(ApplicationInfoInstallLocation);
                Utilities.CopyDirectory(tessdataSourceFolder, sourceFolder, null, false);

                tessdataSourceFolder = Path.Combine(tessdataSourceFolder, @"tessdata");
                sourceFolder = Path.Combine(sourceFolder, @"tessdata");
                foreach (var directory in new[] {@"configs", @"tessconfigs"})
                    Utilities.CopyDirectory(Path.Combine(tessdataSourceFolder, directory),
                        Path.Combine(sourceFolder, directory), null, true);
            }

            var copiedLanguages = new List<string>();
            // Language and required files are read from a fixed tessdata path under Program Files,
            // not from the registry's InstallLocation.
            var tessdataFolder = Path.Combine(
                Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles),
                @"DorreNia\Programs\SearchablePdf\tessdata");

            // These two files go into folder\RQ whenever a record is written, whatever
            // IncludeApplication and Languages hold.
            foreach (var file in new[] {@"pdf.ttf", @"osd.traineddata"})
                Utilities.CopyFile(Path.Combine(tessdataFolder, file), Path.Combine(Path.Combine(folder, @"RQ"), file), Utilities.CopyMode.Overwrite, true);
            // Language files are copied only when every product is being built (productInfo null).
            // Each language is matched against every top-level file by the prefix "language.", so
            // "eng" picks "eng.traineddata" but not "engx.traineddata".
            if (null == productInfo)
                if (0 < Languages.Length)
                    foreach (var language in Languages)
                        foreach (var file in Directory.GetFiles(tessdataFolder, @"*.*", SearchOption.TopDirectoryOnly))
                        {
                            var extractFileName = Path.GetFileName(file);

                            if (extractFileName.StartsWith(language + @"."))
                            {
                                Utilities.CopyFile(file, Path.Combine(Path.Combine(folder, @"LG"), extractFileName), Utilities.CopyMode.Overwrite, true);   // since we have multiple LG folders, but a single rq folder, we need to force the copy here.
                                // Each language is recorded once, in Languages order, and only if
                                // at least one of its files was found.
                                if (!copiedLanguages.Contains(language))
                                    copiedLanguages.Add(language);
                            }
                        }

            // Languages with no files are left out. When productInfo is non-null, no "LG" section
            // is written, so the reloaded module has an empty language list.
            if (0 < copiedLanguages.Count)
            {
                writer.Write("LG"); // id
                writer.Write(copiedLanguages.ToArray());
            }

            // Ends the section list that Deserialize loops over.
            writer.Write(@"XX"); // id

            return 0;
        }

        private static string ApplicationInfoInstallLocation
        {
            // Reads the InstallLocation value from the same registry key as Info. When either key
            // is missing, it throws NoMoreException instead of returning null.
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
