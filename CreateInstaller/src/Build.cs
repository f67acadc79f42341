/*
 * Builds an installer executable from a profile definition. BuildProfile stages the files in a
 * temporary folder. Serialize and SerializeModulesSettings let each module write its files and
 * settings and return flags for extra database components. ToBase64 copies the staged tree under
 * encoded names, and the result is zipped. PatchInstaller then embeds the zip and settings as
 * native resources in a copy of Installer.exe, which is optionally signed. BuildFile is the
 * settings record stored in the installer, BuildHeader records the bundled executables' versions,
 * and InstallerFileNames works out where built and published installers go.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using CreateInstaller.Common;
using CreateInstaller.Evaluate.FileName;
using CreateInstaller.Evaluate.MasterFilename;
using CreateInstaller.Modules;
using CreateInstaller.Modules.ExpressAutoBites;
using CreateInstaller.Modules.ExpressCommander;
using CreateInstaller.Modules.ExpressConnectors;
using CreateInstaller.Modules.ExpressJobsBatches;
using CreateInstaller.Modules.ExpressScannerProfiles;
using CreateInstaller.Modules.InstallFiles;
using CreateInstaller.Modules.InstallFolders;
using CreateInstaller.Modules.GaltarixConnectors;
using CreateInstaller.Modules.WindowsBarCodeGenerator;
using CreateInstaller.Modules.WindowsCreateInstaller;
using CreateInstaller.Modules.WindowsMailMatcher;
using CreateInstaller.Modules.WindowsMetaServer;

namespace CreateInstaller
{
    //-------------------------------------------------------------
    internal class Build
    {
        /// <summary>
        /// Runs the whole build in order: stage the uninstaller, serialize modules, add database
        /// components, optionally export settings, encode, zip, patch, and sign. Any failure
        /// deletes buildFileName so no half-built installer remains, and the staging folder is
        /// removed afterwards unless keepFilesOnDisk is set.
        /// </summary>
        internal static void BuildProfile(
            IWaitDialog waitDialog,
            ProductInfo productInfo,
            bool keepFilesOnDisk,
            ProfileDefinition profileDefinition,
            string offlineFolder,
            string buildFileName,
            string buildSettings,
            string signProgram,
            bool signPfxOnDisk,
            string signPfxFileName,
            string signPfxPassword,
            string[] signUsbCommandLine,
            string signDescription,
            string signUrl
            )
        {
            waitDialog.Progress = "Initializing...";
            // Forces a collection before the build starts, so memory left over from earlier work
            // is freed before large files are read.
            GC.Collect();

            // Staging lives under a fixed, short root plus the profile name, which keeps the
            // nested module paths short.
            var shortTempPath = Path.Combine(@"C:\DorreNia\I", profileDefinition.Name);
            var shortPath     = shortTempPath;
            // Clears anything left by an earlier run of the same profile, so stale files are not
            // packaged and the zip file created later does not already exist.
            Utilities.DeleteDirectory(shortPath);

            try
            {
                // Modules holds the staged files, and Modules64 gets the same tree with
                // Base64-encoded names. The settings file and the zip sit beside these folders,
                // not inside them, so the zip never contains itself.
                var tempModules   = Path.Combine(shortPath, "Modules");        Utilities.CreateDirectory(tempModules);
                var tempModules64 = tempModules   + "64";                      Utilities.CreateDirectory(tempModules64);
                var tempSettings  = tempModules   + ".Settings";
                var tempZipFile   = tempModules64 + ".Zip";

                // The uninstaller and cleaner are staged under the folder named U, which ToBase64
                // later renames to "VQ==".
                if (profileDefinition.IncludeUninstaller)
                {
                    //   U\*.*
                    var unUserDataFiles = Path.Combine(tempModules, "U");      Utilities.CreateDirectory(unUserDataFiles);
                    foreach (var unFileName in new[] {"Clean.exe", "Uninstaller.exe"})
                    {
                        var unTempFileName = Path.Combine(unUserDataFiles, unFileName);
                        // Each copy comes from the current working directory, not from
                        // Application.StartupPath as the database components do.
                        Utilities.CopyFile(@".\" + unFileName, unTempFileName, Utilities.CopyMode.Overwrite, true);
                        if ("Uninstaller.exe" == unFileName)
                        {
                            // Stamps the staged uninstaller with a one-byte value in resource 100
                            // and the profile name as UTF-8 in resource 101. These are the same
                            // resource slots that PatchInstaller fills in the main installer.
                            NativeResources.Update(unTempFileName, 100, new byte[]{ 2 });
                            var bytes = Encoding.UTF8.GetBytes(profileDefinition.Name);
                            NativeResources.Update(unTempFileName, 101, bytes);
                        }
                        // Signing happens after the resource update, because changing resources
                        // afterwards would invalidate the signature.
                        Utilities.Sign(unTempFileName, signProgram, signPfxOnDisk, signPfxFileName, signPfxPassword, signUsbCommandLine, signDescription, signUrl, "program");
                    }
                }

                // Writes tempSettings and fills one numbered subfolder per module. The returned
                // flags say which extra database components the modules need.
                var use = Serialize(waitDialog, productInfo, signProgram, signPfxOnDisk, signPfxFileName, signPfxPassword, signUsbCommandLine, signDescription, signUrl, tempSettings, profileDefinition, offlineFolder, tempModules);

                //D\
                if (0 != (use & 0x0001))
                {
                    var dbDll = Path.Combine(tempModules, @"D\SQLite");
                    Utilities.CreateDirectory(dbDll);
                    foreach (var dbFileName in new[] { "sqlite3odbc.dll" })
                    {                           
                        Utilities.CopyFile(Path.Combine(Application.StartupPath, dbFileName), Path.Combine(dbDll, dbFileName), Utilities.CopyMode.Overwrite, true);
                    }
                }
                if (0 != (use & 0x0002))
                {
                    var dbDll = Path.Combine(tempModules, @"D\Access");
                    Utilities.CreateDirectory(dbDll);
                    foreach (var dbFileName in new[] { "AccessDatabaseEngine.exe" })
                    {                           
                        Utilities.CopyFile(Path.Combine(Application.StartupPath, dbFileName), Path.Combine(dbDll, dbFileName), Utilities.CopyMode.Overwrite, true);
                    }
                }

                //Build settings
                if (!string.IsNullOrEmpty(buildSettings))
                {
                    // When a build settings path is given, the serialized BuildFile is exported
                    // there. A sibling file with the suffix "Header" receives the versions of
                    // Installer.exe, Clean.exe and Uninstaller.exe.
                    Utilities.CopyFile(tempSettings, buildSettings, Utilities.CopyMode.Overwrite, true);
                    using (Stream stream = new FileStream(buildSettings + "Header", FileMode.Create))
                    using (var writer = new TextSerializer(stream))
                    {
                        new BuildHeader().Serialize(writer);
                    }
                }

                //Prepare and compress
                waitDialog.Progress = "Compressing files...";
                // Every folder and file name in the staged tree is re-encoded. For example, a
                // module folder named "0" becomes "MA==" inside Modules64.
                ToBase64(tempModules, tempModules64);

                // Zips only the encoded tree. The unencoded Modules folder is never packaged.
                ZipFile.CreateFromDirectory(tempModules64, tempZipFile);

                //Create
                waitDialog.Progress = "Updating installer...";
                Utilities.CreateDirectory(Path.GetDirectoryName(buildFileName));

                // Tries the copy-and-patch step up to three times, 200 ms apart. Each attempt
                // starts again from a fresh copy of Installer.exe, so a partly patched file is
                // overwritten.
                Exception exLastError = null;
                for (var i = 0; 3 > i; i++)
                {
                    try
                    {
                        Utilities.CopyFile(@".\Installer.exe", buildFileName, Utilities.CopyMode.Overwrite, true);
                        PatchInstaller(buildFileName, tempSettings, tempZipFile);
                        // Clearing the error on success stops an exception from an earlier failed
                        // attempt from being thrown after a later attempt worked.
                        exLastError = null;
                        break;
                    }
                    catch (Exception ex)
                    {
                        // Only the first exception is kept. If all three attempts fail, that first
                        // failure is the one rethrown, not the last.
                        if (null == exLastError)
                            exLastError = ex;
                    }
                    Thread.Sleep(200);
                }
                if (null != exLastError)
                    throw exLastError;

                // The installer is signed only after all resources are written. With no signing
                // program set, this step is skipped.
                if (!string.IsNullOrEmpty(signProgram))
                {
                    waitDialog.Progress = "Signing installer...";
                    Utilities.Sign(buildFileName, signProgram, signPfxOnDisk, signPfxFileName, signPfxPassword, signUsbCommandLine, signDescription, signUrl, "installer");
                }
            }
            catch (Exception)
            {
                // Removes the possibly incomplete output and rethrows the original exception
                // unchanged.
                Utilities.DeleteFile(buildFileName, false);
                throw;
            }
            finally
            {
                if (!keepFilesOnDisk)
                    Utilities.DeleteDirectory(shortTempPath);
            }
        }

        /// <summary>
        /// Recursively mirrors sourcePath into destPath, encoding each folder and file name with
        /// the string overload of ToBase64. File contents are copied unchanged.
        /// </summary>
        private static void ToBase64(string sourcePath, string destPath)
        {
            Directory.CreateDirectory(destPath);
            foreach (var dir in Directory.GetDirectories(sourcePath))
                ToBase64(dir, Path.Combine(destPath, ToBase64(Path.GetFileName(dir))));
            
            foreach (var fileName in Directory.GetFiles(sourcePath, "*.*", SearchOption.TopDirectoryOnly))
                Utilities.CopyFile(fileName, Path.Combine(destPath, ToBase64(Path.GetFileName(fileName))), Utilities.CopyMode.Overwrite, true);
        }

        private static string ToBase64(string value)
        {
            // Standard Base64 may contain '/', which is a path separator, so it is swapped for
            // '-'. Padding '=' is left as is. For example, "U" becomes the UTF-8 byte 0x55, which
            // encodes to "VQ==".
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(value)).Replace('/', '-');
        }

        /// <summary>
        /// Builds the BuildFile record, lets every module add its settings to it, then writes the
        /// record to tempSettings. The module pass must come first, because BuildFile.Serialize
        /// writes only modules already added through AddModule.
        /// </summary>
        private static int Serialize(
            IWaitDialog waitDialog,
            ProductInfo productInfo,
            string signProgram,
            bool signPfxOnDisk,
            string signPfxFileName,
            string signPfxPassword,
            string[] signUsbCommandLine,
            string signDescription,
            string signUrl,
            string tempSettings,
            ProfileDefinition profileDefinition,
            string offlineFolder,
            string tempModules
            )
        {
            var buildFile = new BuildFile
            {
                Name                = profileDefinition.Name,
                Version             = profileDefinition.Version,
                UserName            = Utilities.UserName,
                CountryName         = new RegionInfo(CultureInfo.CurrentCulture.LCID).Name,
                CountryDisplayName  = new RegionInfo(CultureInfo.CurrentCulture.LCID).DisplayName,
                DemoFiles           = profileDefinition.DemoFiles
            };
            // Passes the flag bits from the modules straight through to BuildProfile.
            var result = SerializeModulesSettings(waitDialog, productInfo, signProgram, signPfxOnDisk, signPfxFileName, signPfxPassword, signUsbCommandLine, signDescription, signUrl, buildFile, profileDefinition.Modules, offlineFolder, tempModules);
            using (Stream stream = new FileStream(tempSettings, FileMode.Create))
            using (var writer = new TextSerializer(stream))
                buildFile.Serialize(writer);
            return result;
        }

        //int SerializeModulesSettings
        //b1: Db-Sqlite, b2: Db-Access
        private static int SerializeModulesSettings(
            IWaitDialog waitDialog,
            ProductInfo productInfo,
            string signProgram,
            bool signPfxOnDisk,
            string signPfxFileName,
            string signPfxPassword,
            string[] signUsbCommandLine,
            string signDescription,
            string signUrl,
            BuildFile buildFile,
            IModule[] modules,
            string offlineFolder,
            string tempModules
            )
        {
            // The application path and database are read once and handed to every module's Build
            // call.
            var expressPath = Utilities.RegistryValue(@"SOFTWARE\Galtarix\Galtarix Express", "ApplicationPath");
            var db          = Utilities.ExpressDb;

            // index numbers the staging subfolders, and use collects the OR of every module's flag
            // bits.
            var index = 0;
            var use   = 0;
            foreach (var module in modules)
            {
                waitDialog.Progress = "Preparing " + module.Label.Replace(',', ' ') + "...";

                // Each module stages into a folder named after index, such as "0", "1", and so on.
                var tempModule = Path.Combine(tempModules, Convert.ToString(index));
                Utilities.CreateDirectory(tempModule);

                using (Stream stream = new MemoryStream())
                using (var writer = new TextSerializer(stream))
                {
                    // The module copies its files into tempModule and writes its settings through
                    // writer. Its flags are combined even when it writes nothing.
                    use |= module.Build(tempModule, expressPath, db, offlineFolder, productInfo, signProgram, signPfxOnDisk, signPfxFileName, signPfxPassword, signUsbCommandLine, signDescription, signUrl, writer);
                    // A module that wrote no settings is dropped. Its folder is deleted and index
                    // is not advanced, so the next module reuses the number. Folder numbers stay
                    // contiguous and line up with the order of AddModule entries.
                    if (0 == stream.Length)
                    {
                        Utilities.DeleteDirectory(tempModule);
                        continue;
                    }

                    // Copies the whole memory stream into a byte array, which BuildFile later
                    // writes raw after the module's type id.
                    var moduleSettings = new byte[stream.Length];
                    stream.Position    = 0;
                    stream.Read(moduleSettings, 0, moduleSettings.Length);
                    buildFile.AddModule(module.TypeId, moduleSettings);

                    // When a signing program is set, the settings just written are read back
                    // through the module's own Deserialize. A module whose output cannot be read
                    // back fails the build here, with its label in the message.
                    if (!string.IsNullOrEmpty(signProgram))
                    {
                        stream.Position = 0;
                        using (var reader = new TextDeserializer(stream))
                        {
                            try
                            {
                                module.Deserialize(reader);
                            }
                            catch (Exception)
                            {
                                throw new Exception("Module " + module.Label + ": unable to read build information. Ask dev. team to fix this.");
                            }
                        }
                    }

                    // index advances only for modules that were kept.
                    index++;
                }
            }
            return use;
        }
        
        //private static void PatchInstaller
        private static void PatchInstaller(string installerFileName, string settingsFileName, string zipFileName)
        {
            // Writes three native resources into the installer copy: a one-byte value in 100, the
            // serialized BuildFile in 101, and the zipped module tree in 102. There is a 200 ms
            // pause before each update.
            try
            {
                Thread.Sleep(200);
                NativeResources.Update(installerFileName, 100, new byte[]{1});
                Thread.Sleep(200);
                NativeResources.Update(installerFileName, 101, File.ReadAllBytes(settingsFileName));
                Thread.Sleep(200);
                NativeResources.Update(installerFileName, 102, File.ReadAllBytes(zipFileName));
            }
            finally
            {
                // Collects garbage after patching, whether it succeeded or failed, because the
                // settings and zip byte arrays read here can be large.
                GC.Collect();
            }
        }

        //string[] InstallerFileNames
        internal static string[] InstallerFileNames(AppSettings settings, ProfileDefinition profileDefinition)
        {
            // Returns three paths in fixed order: the build output, the published master copy, and
            // the published base copy. Either published entry is an empty string when it does not
            // apply.
            var profileName        = profileDefinition.Name;
            var profileDescription = profileDefinition.Description;

            // The build file name comes from the BuildInstaller pattern, filled with the profile's
            // name, description and version plus the current user and computer names.
            var evaluate = new EvaluateFileName(settings.BuildInstaller, EvaluateText.Syntax.WindowsPath)
            {
                ProfileName        = profileName,
                ProfileDescription = profileDescription,
                ProfileVersion     = profileDefinition.Version
            };

            var masterFileName = string.Empty;
            var baseFileName   = string.Empty;
            // Published names are produced only for a master user. If no module reports product
            // information, only a Pack profile gets a master name, with the category "Pack", and
            // the base name stays empty.
            if (settings.MasterUser)
            {
                var productInfo = ProductInfo(profileDefinition);
                if (null != productInfo)
                {
                    var masterEvaluate = new EvaluateMasterFileName(settings.CopyInstaller, EvaluateText.Syntax.WindowsPath);
                    masterEvaluate.ProfileName        = profileName;
                    masterEvaluate.ProfileDescription = profileDescription;
                    masterEvaluate.ProfileVersion     = profileDefinition.Version;
                    // Only the first comma-separated category is used. For example, "Tools,Extras"
                    // gives "Tools".
                    masterEvaluate.ProfileCategory    = productInfo.Category.Split(',')[0];
                    masterFileName                    = masterEvaluate.Evaluate(Utilities.UserName, Utilities.ComputerName);

                    // The base name uses the BaseInstaller pattern with the same values as the
                    // master name, only when product information exists.
                    var baseEvaluate = new EvaluateMasterFileName(settings.BaseInstaller, EvaluateText.Syntax.WindowsPath);
                    baseEvaluate.ProfileName          = profileName;
                    baseEvaluate.ProfileDescription   = profileDescription;
                    baseEvaluate.ProfileVersion       = profileDefinition.Version;
                    baseEvaluate.ProfileCategory      = productInfo.Category.Split(',')[0];
                    baseFileName                      = baseEvaluate.Evaluate(Utilities.UserName, Utilities.ComputerName);
                }
                else if (profileDefinition.Pack)
                {
                    var masterEvaluate = new EvaluateMasterFileName(settings.CopyInstaller, EvaluateText.Syntax.WindowsPath);
                    masterEvaluate.ProfileName        = profileName;
                    masterEvaluate.ProfileDescription = profileDescription;
                    masterEvaluate.ProfileVersion     = profileDefinition.Version;
                    masterEvaluate.ProfileCategory    = "Pack";
                    masterFileName                    = masterEvaluate.Evaluate(Utilities.UserName, Utilities.ComputerName);
                }
            }

            return new[]
                   {
                       ExeName(settings.BuildFolder,     evaluate.Evaluate(Utilities.UserName, Utilities.ComputerName)),
                       ExeName(settings.PublishedFolder, masterFileName),
                       ExeName(settings.PublishedFolder, baseFileName)
                   };
        }

        //ProductInfo ProductInfo
        private static ProductInfo ProductInfo(ProfileDefinition profileDefinition)
        {
            // Asks each module in order for product information based on the profile description
            // and returns the first non-null answer, or null if every module returns null.
            return profileDefinition.Modules.Select(module => module.ProductInfo(profileDefinition.Description)).
                   FirstOrDefault(productInfo => null != productInfo);
        }

        //string ExeName
        private static string ExeName(string folder, string fileName)
        {
            // An empty name stays empty, so InstallerFileNames can return "" for outputs that do
            // not apply instead of a bare folder path.
            if (string.IsNullOrEmpty(fileName))
                return string.Empty;

            var fullName = Path.Combine(folder, fileName + ".exe");
            // Only the final file name has spaces replaced; the folder part is kept as is. For
            // example, folder "C:\My Out" and name "Demo Setup" give "C:\My Out\Demo_Setup.exe".
            return Path.Combine(Path.GetDirectoryName(fullName), Path.GetFileName(fullName).Replace(' ', '_'));
        }
    }

    //-------------------------------------------------------------
    internal class BuildFile : ISerializable
    {
        //string Name
        public string Name = string.Empty;
    
        //string Version
        public string Version = string.Empty;
    
        //string UserName
        public string UserName = string.Empty;
    
        //string CountryName
        public string CountryName = string.Empty;
    
        //string CountryDisplayName
        public string CountryDisplayName = string.Empty;
    
        //bool DemoFiles
        public bool DemoFiles = false;
    
        //IModule[] Modules
        public IModule[] Modules = new IModule[0];
    
        //List m_Modules
        private readonly List<object[]> m_Modules = new List<object[]>();

        //Guid TypeId
        public Guid TypeId
        {
            // A fixed id for this record type. Module entries are told apart by their own TypeId
            // values.
            get
            {
                return new Guid("{A3AF1025-2AED-4426-9490-F9E473D866EC}");
            }
        }

        //string Label
        public string Label
        {
            get
            {
                return "BuildFile";
            }
        }

        //string Category
        public string Category
        {
            get
            {
                return "Settings";
            }
        }

        //void AddModule(Guid typeId, byte[] buffer)
        internal void AddModule(Guid typeId, byte[] buffer)
        {
            // Each entry is a pair: the module's type id and its already serialized settings
            // bytes.
            m_Modules.Add(new object[] { typeId, buffer });
        }

        #region ISerializable Members

        //ISerializable Deserialize(TextDeserializer reader)
        public ISerializable Deserialize(TextDeserializer reader)
        {
            // Version 1 matches what Serialize writes. Version 0 data has no DemoFiles field, so
            // that flag stays false.
            var version = reader.ReadInt32();
            switch (version)
            {
                case 0:
                    // The fields are read in the same order as they are written. The modules are
                    // rebuilt into Modules, and m_Modules of the returned object stays empty.
                    return new BuildFile
                    {
                        Name               = reader.ReadString(),
                        Version            = reader.ReadString(),
                        UserName           = reader.ReadString(),
                        CountryName        = reader.ReadString(),
                        CountryDisplayName = reader.ReadString(),
                        Modules            = DeserializeModules(reader)
                    };
                case 1:
                    return new BuildFile
                    {
                        Name               = reader.ReadString(),
                        Version            = reader.ReadString(),
                        UserName           = reader.ReadString(),
                        CountryName        = reader.ReadString(),
                        CountryDisplayName = reader.ReadString(),
                        DemoFiles          = reader.ReadBoolean(),
                        Modules            = DeserializeModules(reader)
                    };
            }
            throw new Exception("Deserialization: Unexpected version.");
        }

        //IModule[] DeserializeModules
        private static IModule[] DeserializeModules(TextDeserializer reader)
        {
            // Reads type ids until the empty Guid that Serialize writes as a terminator. Each id
            // is followed by that module's own serialized data, which is read in place.
            var modules = new List<IModule>();
            while (true)
            {
                var id = reader.ReadGuid();
                if (default(Guid) == id)
                    break;
                modules.Add(DeserializeModule(reader, id));
            }
            return modules.ToArray();
        }

        //IModule DeserializeModule
        internal static IModule DeserializeModule(TextDeserializer reader, Guid moduleId)
        {
            // New instances are created only so their TypeId can be compared. The matching
            // instance's Deserialize returns the actual object.
            var modules = new IModule[]
            {
                new InstFiles()            ,
                new InstFolders()          ,
                new KcConnectors()         ,
                new KxpAutoBites()         ,
                new KxpCommander()         ,
                new KxpConnectors()        ,
                new KxpJobsBatches()       ,
                new KxpScannerProfiles()   ,
                new WinBarCodeGenerator()  ,
                new WinCreateInstaller()   ,
                new WinMailMatcher()       ,
                new WinMetaServerAdmin()   ,
                new WinMetaServerSearchablePdf(),
                new WinMetaServerServer()  ,
                new WinMetaServerValidate(),
            };
            foreach (var module in modules)
            {
                if (!moduleId.Equals(module.TypeId))
                    continue;
                return (IModule)module.Deserialize(reader);
            }
            // An id that matches none of the listed modules aborts deserialization, because the
            // length of its data is unknown and the rest of the stream cannot be read.
            throw new Exception(string.Format("Unable to deserialize module with Id: {0}", moduleId));
        }

        //void Serialize(TextSerializer writer)
        public void Serialize(TextSerializer writer)
        {
            // The layout is the format version, five strings, the DemoFiles flag, then a type id
            // and raw settings bytes for each module, ending with an empty Guid.
            writer.Write(1);
            writer.Write(Name);
            writer.Write(Version);
            writer.Write(UserName);
            writer.Write(CountryName);
            writer.Write(CountryDisplayName);
            writer.Write(DemoFiles);
            foreach (var module in m_Modules)
            {
                writer.Write((Guid)module[0]);
                // The bytes are written without a length prefix. The reader relies on the module's
                // Deserialize to consume exactly what its Build wrote.
                writer.WriteAsIs((byte[])module[1]);
            }
            writer.Write(default(Guid));
        }
        #endregion
    }

    //-------------------------------------------------------------
    internal class BuildHeader
    {
        //string[] Versions
        internal string[] Versions;

        //bool Equals
        public bool Equals(BuildHeader buildHeader)
        {
            // Compares version strings in order, so two headers are equal only when every
            // executable's version matches at the same position.
            return Versions.SequenceEqual(buildHeader.Versions);
        }

        //BuildHeader()
        internal BuildHeader()
        {
            // Reads the file versions of the three executables bundled by BuildProfile from the
            // current working directory, in this fixed order.
            var fileNames = new[] { "Installer.exe", "Clean.exe", "Uninstaller.exe" };
            Versions      = new string[fileNames.Length];
            for (var i = 0; i < fileNames.Length; i++)
            {
                var fileInfo = System.Diagnostics.FileVersionInfo.GetVersionInfo(@".\" + fileNames[i]);
                Versions[i]  = fileInfo.FileVersion;
            }
        }

        //BuildHeader(string[] versions)
        internal BuildHeader(string[] versions)
        {
            Versions = versions;
        }

        //BuildHeader Deserialize
        public static BuildHeader Deserialize(TextDeserializer reader)
        {
            // Only format version 0 exists, holding a single string array.
            var version = reader.ReadInt32();
            if (0 == version)
                return new BuildHeader(reader.ReadArrayString());
            throw new Exception("Deserialization: Unexpected version.");
        }

        //void Serialize(TextSerializer writer)
        internal void Serialize(TextSerializer writer)
        {
            writer.Write(0);
            writer.Write(Versions);
        }

        //string ToString
        public override string ToString()
        {
            return string.Join(", ", Versions);
        }
    }
}
