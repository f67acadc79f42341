/*
 * Packages an installed searchable-PDF application and its language data into a build folder, and
 * records the choice in a tagged stream. Serialize saves the selection (IncludeApplication and
 * Languages) as version 0. Build writes version 1000: the product id and targets, an optional "SP"
 * application record, an optional "LG" language list, and "XX"; Deserialize reads either form.
 * Build copies the application into "SP", two required files into "RQ" and the matching language
 * files into "LG". Equals decides whether two selections match, with the version filled in from
 * the installed product.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using CI_Build.Common;
using System.Collections.Generic;

namespace CI_Build.Modules.WindowsMetaServer
{
    public class WinMetaServerSearchablePdf : IModule, ISerializable
    {
        public static string DisplayName { get { return "MetaServer - Searchable PDF"; } }
        public string Name { get { return DisplayName; } }
        public static Guid ApplicationId { get { return (new Guid("{9940EFC6-2CD5-4BD1-B635-A21401F912B1}")); } }
        public Guid TypeId { get { return (new Guid("{2B9154A0-E631-4E1D-9DE3-9AB30E48520D}")); } }
        public string Label { get { return ("Windows,Applications"); } }
        public string Category { get { return ("Module"); } }
        /// <summary>
        /// Example: IncludeApplication false and Languages {"eng","deu"} give "No " + display name
        /// + ", 2 languages" as the first row; the second row is the Languages array itself.
        /// </summary>
        public string[][] Description { get
            { 
                return (new string[][] { new string[] {
                    (IncludeApplication ? DisplayName : "No " + DisplayName) + ", " + Languages.Length  + " " + (1 == Languages.Length ? "language" : "languages") }, Languages }); }
        }

        public bool IncludeApplication = true;
        public string Version = string.Empty;
        /// <summary>
        /// Each name is a file-name prefix in the tessdata folder; Build copies every file named
        /// that name, a dot, and any ending.
        /// </summary>
        public string[] Languages = new string[0];
        public WinMetaServerSearchablePdf() { }
        /// <summary>
        /// The array passed in is stored as the field itself; a null languageNames makes
        /// Description, Equals and Build throw on Length.
        /// </summary>
        public WinMetaServerSearchablePdf(bool includeApplication, string[] languageNames, string version = null) { IncludeApplication = includeApplication; Languages = languageNames; Version = version; }
        public ISerializable Deserialize(TextDeserializer reader)
        {
            int version = reader.ReadInt32();
            switch (version)
            {
            // Version 0 is the saved selection: the flag, then the languages; the version stays
            // null.
            case 0: return (new WinMetaServerSearchablePdf(reader.ReadBoolean(), reader.ReadArrayString()));
            case 1000:
                bool includeApplication = false;
                string[] languageNames = new string[] { };
                string productVersion = null;

                // These reads skip the product id and targets that Build writes before any tag.
                reader.ReadString();
                reader.ReadArrayString();

                for (; ; )
                {
                    // Tags may come in any order; a tag that matches no case consumes only itself,
                    // and reading goes on with the next string.
                    switch (reader.ReadString())
                    {
                    case "SP":
                        // application
                        includeApplication = true;
                        // These reads skip name, string id, category and file name in Build's
                        // order; the fifth string is the version.
                        reader.ReadString();
                        reader.ReadString();
                        reader.ReadString();
                        reader.ReadString();
                        productVersion = reader.ReadString();
                        break;
                    case "LG":
                        // languages
                        languageNames = reader.ReadArrayString();
                        break;
                    case "XX":
                        // Without an "SP" record, the application is marked as not included and
                        // the version is null; without "LG", the language list is empty.
                        return (new WinMetaServerSearchablePdf(includeApplication, languageNames, productVersion));
                    }
                }

            default: throw (new Exception("Deserialization: Unexpected version."));
            }
        }

        public void Serialize(TextSerializer writer)
        {
            writer.Write(0);  // version number
            writer.Write(IncludeApplication);
            // Version is not saved, so a read-back selection has none until Equals fills it in.
            writer.Write(Languages);
        }

        public bool Equals(IModule module, bool baseInstaller, string productName)
        {
            var that = module as WinMetaServerSearchablePdf;
            if (null == that)
                return false;
            // An empty version on the other module is replaced, on that object, by the installed
            // product's version; the registry lookup runs twice for this.
            if (string.IsNullOrEmpty(that.Version) && null != ProductInfo())
                that.Version = ProductInfo().Version;
            // For a base installer only the application flag and the version matter, so two
            // selections with different languages still match.
            if (baseInstaller)
            {
                if (IncludeApplication != that.IncludeApplication)
                    return false;
                return string.Compare(Version, that.Version, StringComparison.CurrentCultureIgnoreCase) == 0;
            }
            if (IncludeApplication != that.IncludeApplication)
                return false;
            if (string.Compare(Version, that.Version, StringComparison.CurrentCultureIgnoreCase) != 0)
                return false;
            if (Languages.Length != that.Languages.Length)
                return false;
            // Languages are compared by position, so {"eng","deu"} and {"deu","eng"} do not match.
            for (int i = 0; i < Languages.Length; i++)
                if (string.Compare(Languages[i], that.Languages[i], StringComparison.CurrentCultureIgnoreCase) != 0)
                    return false;
            return true;
        }

        public static ProductInfo ProductInfo() { return (Info(DisplayName)); }

        public ProductInfo ProductInfo(string productName) { return (Info(productName)); }

        private static ProductInfo Info(string productName)
        {
            // Accepts the display name or "Searchable PDF", ignoring case; any other name gives
            // null.
            if (string.Compare(DisplayName, productName, System.StringComparison.CurrentCultureIgnoreCase) == 0 ||
                string.Compare(@"Searchable PDF", productName, System.StringComparison.CurrentCultureIgnoreCase) == 0)
                return (Utilities.RegistryProductInfo(ApplicationId, null));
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

            // product installer
            if (null != productInfo && productInfo.Id != productInfo2.Id)
                return (0);

            // this product
            if (!IncludeApplication && Languages.Length == 0)
                return (0);

            // version number
            writer.Write(1000);

            // signature
            writer.Write(productInfo2.Id);

            // targets
            writer.Write(productInfo2.Targets);

            // Searchable PDF application
            if (IncludeApplication)
            {
                // The record holds name, string id, category, file name and version, matching the
                // four skips and the version read in Deserialize's "SP" case.
                writer.Write(@"SP");
                writer.Write(productInfo2.Name);
                writer.Write(productInfo2.StringId);
                writer.Write(productInfo2.Category);
                writer.Write(productInfo2.FileName);
                writer.Write(productInfo2.Version);

                // application
                var toolsFolder = Path.Combine(folder, "SP");
                Utilities.CreateDirectory(toolsFolder);
                var applicationRootFolder = Path.GetDirectoryName(Utilities.ApplicationInfoInstallLocation(ApplicationId, DisplayName));
                Utilities.CopyDirectory(applicationRootFolder, toolsFolder, null, false);
                var tessdataFolder = Path.Combine(applicationRootFolder, "tessdata");

                // sign executables
                foreach (string fileName in Directory.GetFiles(toolsFolder, "*.exe", SearchOption.TopDirectoryOnly))
                    if (Path.GetFileName(fileName).ToLower().StartsWith("tesseract"))
                        Utilities.Sign(fileName, signProgram, signPfxCertificate, signPfxFileName, signPfxPassword, signCommandLine, signDescription, signUrl);

                // tessdata folder
                toolsFolder = Path.Combine(toolsFolder, "tessdata");
                // Copies the configs and tessconfigs subfolders of the installed tessdata folder
                // into SP\tessdata.
                foreach (var folderName in new string[] { "configs", "tessconfigs" })
                    Utilities.CopyDirectory(Path.Combine(tessdataFolder, folderName), Path.Combine(toolsFolder, folderName));
            }

            // root folder
            var languageNames2List = new List<string>();
            // The required files and languages come from a fixed Program Files path, not from the
            // install location found above. Made absolute, as in the dialog's Tesseract.Languages:
            // Mono has no Program Files folder, and misses a relative path with backslashes.
            var tessdataFolder2 = Path.GetFullPath(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles), @"DorreNia\Programs\SearchablePdf\tessdata"));
            // Both files go to "RQ" on every build that gets this far, even when only languages
            // are chosen; CopyMode.Overwrite replaces any earlier copy.
            foreach (string fileName in new string[] { "pdf.ttf", "osd.traineddata" })
                Utilities.CopyFile(Path.Combine(tessdataFolder2, fileName), Path.Combine(Path.Combine(folder, "RQ"), fileName), Utilities.CopyMode.Overwrite);

            // languages
            if (null == productInfo && Languages.Length != 0)
            {
                foreach (var languageName in Languages)
                    foreach (var fileName in Directory.GetFiles(tessdataFolder2, "*.*", SearchOption.TopDirectoryOnly))
                    {
                        var shortName = Path.GetFileName(fileName);
                        // A file matches when its name begins with the language name and a dot,
                        // with case sensitivity: "eng" takes "eng.traineddata" but not
                        // "eng_best.traineddata" or "enm.traineddata".
                        if (shortName.StartsWith(languageName + "."))
                        {
                            Utilities.CopyFile(fileName, Path.Combine(Path.Combine(folder, "LG"), shortName), Utilities.CopyMode.Overwrite);
                            // Each language appears once in the written list, in Languages order,
                            // and only if at least one file matched; a language with no files is
                            // dropped without an error.
                            if (!languageNames2List.Contains(languageName))
                                languageNames2List.Add(languageName);
                        }
                    }

                // The "LG" tag is left out when no language file was found, so Deserialize then
                // returns an empty language list.
                if (0 < languageNames2List.Count)
                {
                    writer.Write(@"LG");
                    writer.Write(languageNames2List.ToArray());
                }
            }

            // Ends the tag loop in Deserialize; Build returns 0 on every path that does not throw.
            writer.Write(@"XX");
            return (0);
        }
    }
}
