/*
 * Turns a profile definition into a self-contained installer executable. Build stages everything
 * in a temporary folder named after the profile: optional signed uninstaller files, one numbered
 * folder per module, the module settings file, and any runtime files that the modules request
 * through bit flags. The staged tree is copied with Base64-encoded names and zipped. The settings
 * file and the zip are then written as native resources into a copy of the installer template, and
 * that copy is signed if a signing program is given. ProfileDefinition holds the editable profile
 * and its versioned serialization, and its Modules array is what Build iterates.
 */
using System;
using System.IO;
using System.Text;
using CI_Build.Common;
using CI_Build.Modules;
using Microsoft.Win32;

namespace CI_Build
{
	public class BuildProfile 
	{
        /// <summary>
        /// Raised on the building thread with a short status text before each major step.
        /// </summary>
        public event BuildProgressChangedEventHandler BuildProgressChanged;
        public class BuildProgressChangedEventArgs : EventArgs
        {
            public string Message { get; }
            public BuildProgressChangedEventArgs(string message) {Message = message;}
        }
        public delegate void BuildProgressChangedEventHandler(object sender, BuildProgressChangedEventArgs e);

        private void BuildProgress(string message)
        {
            BuildProgressChanged?.Invoke(this, new BuildProgressChangedEventArgs(message));
        }

        #region Build

        /// <summary>
        /// The order of steps matters: module settings must exist before the zip is made, and the
        /// zip must exist before the template is patched. On any failure the partly written output
        /// file is deleted and the exception is rethrown. The temporary folder is removed only when
        /// deleteProfilesFolder is set, and this also happens after a failure.
        /// </summary>
        public void Build(ProductInfo productInfo, bool deleteProfilesFolder, ProfileDefinition profileDefinition, string installerExe, string buildFileName, string offlineFolder, string buildSettings,
            string signProgram, Utilities.Certificate signPfxCertificate, string signPfxFileName, string signPfxPassword, string[] signCommandLine, string signDescription, string signUrl)
        {
            BuildProgress("Initializing...");
            GC.Collect();

            // Deletes any staging folder left by an earlier build of the same profile first, so
            // that stale module folders do not end up in the archive.
            string tempProfile = Path.Combine(@"C:\DorreNia\I", profileDefinition.Name);
            Common.Utilities.DeleteDirectory(tempProfile);

            try
			{
				// Create temp folder structure
				string tempModules = Path.Combine(tempProfile, "Modules");
				Common.Utilities.CreateDirectory(tempModules);
				// Modules64 receives the Base64-named copy of Modules. The settings file and the
				// zip are siblings of these folders, so they stay outside the tree that gets
				// archived.
				string tempModules64 = tempModules + "64";
				Common.Utilities.CreateDirectory(tempModules64);
				string tempSettings = tempModules + ".Settings";
				string zip = tempModules64 + ".Zip";

                // Copy uninstaller
                if (profileDefinition.IncludeUninstaller)
			    {
                    // Uninstaller files go under Modules\U, so they are archived together with the
                    // numbered module folders.
                    string tempUninstaller = Path.Combine(tempModules, "U");
                    Common.Utilities.CreateDirectory(tempUninstaller);

			        foreach (string exe in new[] { "Clean.exe", "Uninstaller.exe" })
			        {
			            string uninstaller = Path.Combine(tempUninstaller, exe);
			            Common.Utilities.CopyFile(@".\" + exe, uninstaller, Common.Utilities.CopyMode.Overwrite, true);
			            if ("Uninstaller.exe" == exe) // must see the profile name within this file:
			            {
			                // 2 marks this file as the uninstaller, not the installer.
                            NativeResources.Update(uninstaller, 100, new byte[] {2});
                            // and write profile name
                            byte[] buffer = Encoding.UTF8.GetBytes(profileDefinition.Name);
                            NativeResources.Update(uninstaller, 101, buffer);

			            }

			            // Both files are signed with the same signing settings as the installer,
			            // with the label "program".
			            Common.Utilities.Sign(uninstaller, signProgram, signPfxCertificate, signPfxFileName, signPfxPassword, signCommandLine, signDescription, signUrl, "program");
			        }
			    }

			    // Save settings file, generate zip content.
				int dataRequirements = Serialize(productInfo, signProgram, signPfxCertificate, signPfxFileName, signPfxPassword,
                    signCommandLine, signDescription, signUrl, tempSettings, profileDefinition, offlineFolder, tempModules);

                // Copy modules dependent resources
				{
				    // Bit 1 of the OR-ed module flags requests the SQLite ODBC driver and bit 2
				    // requests the Access database engine. For example, a value of 3 copies both
				    // into Modules\D. The files are taken from the running assembly's folder, not
				    // from the working directory.
				    if ((dataRequirements & 1) != 0)
				    {
				        string path = Path.Combine(tempModules, @"D\SQLite");
				        Common.Utilities.CreateDirectory(path);
				        foreach (string dll in new[] {"sqlite3odbc.dll"})
				        {
				            Common.Utilities.CopyFile(Path.Combine(Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location), dll), Path.Combine(path, dll),
				                Common.Utilities.CopyMode.Overwrite, true);
				        }
				    }
				    if ((dataRequirements & 2) != 0)
				    {
				        string path = Path.Combine(tempModules, @"D\Access");
				        Common.Utilities.CreateDirectory(path);
				        foreach (string exe in new[] {"AccessDatabaseEngine.exe"})
				        {
				            Common.Utilities.CopyFile(Path.Combine(Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location), exe), Path.Combine(path, exe),
				                Common.Utilities.CopyMode.Overwrite, true);
				        }
				    }
				}

                // Save build settings for troubleshooting
				if (!string.IsNullOrEmpty(buildSettings))
				{
                    // A copy of the settings file is kept at buildSettings, with a BuildHeader
                    // saved beside it as buildSettings + "Header" to record the versions of the
                    // executables used.
                    Common.Utilities.CopyFile(tempSettings, buildSettings, Common.Utilities.CopyMode.Overwrite, true);
					using (Stream writeStream = new FileStream(buildSettings + "Header", FileMode.Create))
					using (TextSerializer writer = new TextSerializer(writeStream))
					{
						new BuildHeader().Serialize(writer);
					}
				}

              	// Create archive
                BuildProgress("Compressing files...");
                // The zip is built from the Base64-named mirror, so every entry name in it is
                // encoded. The Modules folder itself is not archived.
                ToBase64(tempModules, tempModules64);
                System.IO.Compression.ZipFile.CreateFromDirectory(tempModules64, zip);

                // Update installer template
                BuildProgress("Updating installer...");
                Common.Utilities.CreateDirectory(Path.GetDirectoryName(buildFileName));
                Exception lastError = null;
                // Makes up to three attempts, 200 ms apart, and each attempt starts again from a
                // fresh copy of the template. The first error is kept and rethrown if all three
                // attempts fail.
                for (int retries = 0; retries < 3; ++retries)
                    try
                    {
                        Common.Utilities.CopyFile(installerExe, buildFileName, Common.Utilities.CopyMode.Overwrite, true);
                        PatchInstaller(buildFileName, tempSettings, zip);
                        lastError = null;
                        break;
                    }
                    catch (Exception e)
                    {
                        if (null == lastError) lastError = e;
                        System.Threading.Thread.Sleep(200);
                    }

                if (null != lastError) throw lastError;

                // Sign buildFileName
                if (!string.IsNullOrEmpty(signProgram))
                {
                    // The installer is signed only after patching, because updating resources
                    // changes the file's contents.
                    BuildProgress("Signing installer...");
                    Common.Utilities.Sign(buildFileName, signProgram, signPfxCertificate, signPfxFileName, signPfxPassword, signCommandLine, signDescription, signUrl, "installer");
                }
			}
			catch (Exception)
			{
				// Removes the partly written installer so that a failed build leaves no output
				// file.
				Common.Utilities.DeleteFile(buildFileName, false);
				throw;
			}
			finally
			{
			    // Runs after both success and failure.
			    if (deleteProfilesFolder) Common.Utilities.DeleteDirectory(tempProfile);
			}
		}

		/// <summary>
		/// Recursively mirrors sourcePath into destPath, encoding each folder and file name on its
		/// own rather than the whole path. For example, the folder Modules\U becomes
		/// Modules64\VQ==.
		/// </summary>
		private static void ToBase64(string sourcePath, string destPath)
        {
            Directory.CreateDirectory(destPath);

            foreach (string directory in Directory.GetDirectories(sourcePath))
            {
                ToBase64(directory, Path.Combine(destPath, ToBase64(Path.GetFileName(directory))));
            }

            foreach (string file in Directory.GetFiles(sourcePath, @"*.*", SearchOption.TopDirectoryOnly))
            {
                Common.Utilities.CopyFile(file, Path.Combine(destPath, ToBase64(Path.GetFileName(file))), Common.Utilities.CopyMode.Overwrite, true);
            }
        }

        private static string ToBase64(string value)
        {
            // Standard Base64 of the UTF-8 name, with '/' replaced by '-' because '/' cannot
            // appear in a file name; '+' and '=' are kept. For example, "U" gives "VQ==" and "0"
            // gives "MA==".
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(value)).Replace('/', '-');
        }

        /// <summary>
        /// Fills a BuildFile from the profile and from the current user and region, then lets
        /// SerializeModulesSettings queue the module records. It writes the result to tempSettings
        /// and returns the OR of the modules' data-requirement flags.
        /// </summary>
        private int Serialize(ProductInfo productInfo, string signProgram, Utilities.Certificate signPfxCertificate, string signPfxFileName, string signPfxPassword, string[] signCommandLine,
            string signDescription, string signUrl, string tempSettings, ProfileDefinition profileDefinition, string offlineFolder, string tempModules)
        {
            BuildFile temp = new BuildFile
            {
                Name = profileDefinition.Name,
                Version = profileDefinition.Version,
                UserName = Common.Utilities.UserName,
                CountryName = new System.Globalization.RegionInfo(System.Globalization.CultureInfo.CurrentCulture.LCID).Name,
                CountryDisplayName = new System.Globalization.RegionInfo(System.Globalization.CultureInfo.CurrentCulture.LCID).DisplayName,
                DemoFiles = profileDefinition.DemoFiles
            };

            IModule[] modules = profileDefinition.Modules;
            int dataRequirements = SerializeModulesSettings(productInfo, signProgram,
                signPfxCertificate, signPfxFileName, signPfxPassword, signCommandLine, signDescription, signUrl,
                temp, modules, offlineFolder, tempModules);

            // Written only after all modules have been added, because BuildFile.Serialize writes
            // whatever records AddModule has queued at that moment.
            using (Stream stream = new FileStream(tempSettings, FileMode.Create))
            using (TextSerializer writer = new TextSerializer(stream))
            {
                temp.Serialize(writer);
            }
            return dataRequirements;
        }

		/// <summary>
		/// Gives each module its own numbered folder under tempModules and a memory stream for its
		/// settings. It stores each non-empty result in buildFile and ORs together the flags
		/// returned by each module's Build.
		/// </summary>
		private int SerializeModulesSettings(ProductInfo productInfo, string signProgram,
            Utilities.Certificate signPfxCertificate, string signPfxFileName, string signPfxPassword, string[] signCommandLine,
            string signDescription, string signUrl, BuildFile buildFile, IModule[] modules, string offlineFolder, string tempModules)
		{
			// The registry application path and the database connection are passed unchanged to
			// every module's Build.
			string expressInstallPath = Common.Utilities.RegistryValue(@"SOFTWARE\Galtarix\Galtarix Express", "ApplicationPath");
            string expressConnection = Common.Utilities.ExpressDb;

            int i = 0;
            int dataRequirements = 0;
		    foreach (IModule module in modules)
			{
			    BuildProgress("Preparing " + module.Label.Replace(',', ' ') + "...");
                // Folder names count the modules kept so far. A module that writes no settings has
                // its folder deleted and skips i++, so the next module reuses that number; for
                // example, with modules A (empty) and B, B gets folder 0.
                string path = Path.Combine(tempModules, System.Convert.ToString(i));
                Common.Utilities.CreateDirectory(path);
				using (Stream stream = new MemoryStream())
				using (TextSerializer writer = new TextSerializer(stream))
				{
					dataRequirements |= module.Build(path, expressInstallPath, expressConnection, offlineFolder, productInfo, signProgram,
					    signPfxCertificate, signPfxFileName, signPfxPassword, signCommandLine, signDescription, signUrl, writer);
					// An empty stream means the module contributes nothing, so it gets neither a
					// folder nor a record in the settings file.
					if (0 == stream.Length)
					{
						Common.Utilities.DeleteDirectory(path);
						continue;
					}
					// Copies the whole memory stream into the buffer stored as this module's
					// record; the stream is rewound first because writing left it at the end.
					byte[] buffer = new byte[stream.Length];
					stream.Position = 0;
					stream.Read(buffer, 0, buffer.Length);
                    buildFile.AddModule(module.TypeId, buffer);
					// integrity test
					if (!string.IsNullOrEmpty(signProgram))
					{
						// When signing, the bytes just written are read back through the module's
						// own Deserialize. A module whose Serialize and Deserialize disagree
						// therefore stops the build here.
						stream.Position = 0;
						using (TextDeserializer reader = new TextDeserializer(stream))
						{
						    try
						    {
						        module.Deserialize(reader);
						    }
						    catch (Exception)
						    {
                                // Replaces the module's exception with a message that names the
                                // module; the original exception is not kept as the inner
                                // exception.
                                throw new Exception("Module " + module.Label + ": unable to read build information. Ask dev. team to fix this.");
						    }
						}
					}
				}
                i++;
			}
		    return dataRequirements;
		}

		/// <summary>
		/// Marks the copy as an installer by setting resource 100 to {1}, whereas the uninstaller
		/// gets {2}. It then stores the settings file as resource 101 and the zip as resource 102.
		/// Any failure propagates to the retry loop in Build.
		/// </summary>
		private static void PatchInstaller(string installerFileName, string settingsFileName, string zipFileName)
		{
		    try
		    {
		        System.Threading.Thread.Sleep(200);
                NativeResources.Update(installerFileName, 100, new byte[] { 1 });
		        System.Threading.Thread.Sleep(200);
                NativeResources.Update(installerFileName, 101, File.ReadAllBytes(settingsFileName));
		        System.Threading.Thread.Sleep(200);
                NativeResources.Update(installerFileName, 102, File.ReadAllBytes(zipFileName));
		    }
		    finally
		    {
		        GC.Collect();
		    }
		}
        #endregion
	}

	/// <summary>
	/// Profile description that Build consumes through Name, Version, Modules, IncludeUninstaller
	/// and DemoFiles. Description, Offline, Pack and History are only serialized here.
	/// </summary>
	public class ProfileDefinition : ISerializable
	{
		public readonly Guid ProfileId;
		public readonly string Name;
		public string Description;
		public bool Offline;
		public bool Pack;
		public string Version;
	    public IModule[] Modules;
        public bool IncludeUninstaller;
        public bool DemoFiles;

		/// <summary>
		/// Starts as an empty array rather than null when the parameterless constructor is used.
		/// </summary>
		public string[] History = new string[0];

		public Guid TypeId => new Guid("{9E71FEEB-5F4B-4221-B8BE-93730453AF05}");
		public string Label => "Profile";
		public string Category => "Settings";

        /// <summary>
        /// Leaves ProfileId, Name and Modules unset. Deserialize does not fill this instance; it
        /// returns a new one.
        /// </summary>
        public ProfileDefinition() {}
        /// <summary>
        /// Creates a single-module profile with the module name as both name and description and
        /// with the uninstaller included. ProfileId keeps its default value.
        /// </summary>
        public ProfileDefinition(string moduleName, IModule module, string version)
        {
            Name = Description = moduleName;
            Version = version;
            Modules = new[] {module};
            IncludeUninstaller = true;
        }

        /// <summary>
        /// profileCategory is accepted but not stored.
        /// </summary>
        public ProfileDefinition(Guid profileId, string name, string description,
            string profileCategory, bool offline, bool pack, string[] history,
            string version, IModule[] modules, bool includeUninstaller, bool demoFiles)
		{
			ProfileId = profileId;
			Name = name;
			Description = description;
			Offline = offline;
			Pack = pack;
            History = history;
			Version = version;
	        Modules = modules;
	        IncludeUninstaller = includeUninstaller;
	        DemoFiles = demoFiles;
		}

        /// <summary>
        /// Used for formats 0 and 1, which store a download link and two dates; these values are
        /// read from the stream and then dropped.
        /// </summary>
        private ProfileDefinition(Guid profileId, string name, string description,
            string profileCategory, bool offline, bool pack, string[] history,
            string version, string downloadLink, DateTime downloadLinkStart, DateTime downloadLinkStop, IModule[] modules,
            bool includeUninstaller, bool demoFiles) : this(profileId, name, description, profileCategory, offline, pack, history,
            version, modules, includeUninstaller, demoFiles)
        {
        }

		/// <summary>
		/// C# evaluates constructor arguments left to right, so each case's reader calls run in the
		/// order that format stored its fields. Formats 1 and 2 carry a category string, formats 0
		/// and 1 carry a download link with two dates, and only format 4 carries DemoFiles. For the
		/// other formats DemoFiles is false.
		/// </summary>
		public ISerializable Deserialize(TextDeserializer reader)
		{
			switch (reader.ReadInt32())
			{
				case 0: // First published version
					return new ProfileDefinition(
						reader.ReadGuid(), reader.ReadString(), reader.ReadString(), "", reader.ReadBoolean(), reader.ReadBoolean(),
						reader.ReadArrayString(), reader.ReadString(), reader.ReadString(), reader.ReadDate(), reader.ReadDate(), DeserializeModules(reader),
                        reader.ReadBoolean(), false);
				case 1:
					return new ProfileDefinition(
						reader.ReadGuid(), reader.ReadString(), reader.ReadString(), reader.ReadString(), reader.ReadBoolean(), reader.ReadBoolean(),
						reader.ReadArrayString(), reader.ReadString(), reader.ReadString(), reader.ReadDate(), reader.ReadDate(), DeserializeModules(reader),
						reader.ReadBoolean(), false);
				case 2:
					return new ProfileDefinition(
						reader.ReadGuid(), reader.ReadString(), reader.ReadString(), reader.ReadString(), reader.ReadBoolean(),
						reader.ReadBoolean(), reader.ReadArrayString(), reader.ReadString(), DeserializeModules(reader),
						reader.ReadBoolean(), false);
				case 3:
					return new ProfileDefinition(
						reader.ReadGuid(), reader.ReadString(), reader.ReadString(), "", reader.ReadBoolean(),
						reader.ReadBoolean(), reader.ReadArrayString(), reader.ReadString(), DeserializeModules(reader),
						reader.ReadBoolean(), false);
				case 4:
					return new ProfileDefinition(
						reader.ReadGuid(), reader.ReadString(), reader.ReadString(), "", reader.ReadBoolean(),
						reader.ReadBoolean(), reader.ReadArrayString(), reader.ReadString(), DeserializeModules(reader),
						reader.ReadBoolean(), reader.ReadBoolean());
				default:
					throw new Exception("Deserialization: Unexpected version.");
			}
		}

	    private static IModule[] DeserializeModules(TextDeserializer reader)
	    {
	        // Unlike BuildFile, the module list here starts with a count instead of ending with an
	        // empty Guid. Each module is looked up by GUID among BuildFile.AllModules.
	        IModule[] result = new IModule[reader.ReadInt32()];
	        for (int i = 0; i < result.Length; i++)
	        {
	            result[i] = DeserializeModule(reader, BuildFile.AllModules, reader.ReadGuid());
	        }

	        return result;
	    }

        /// <summary>
        /// Throws when no prototype in allModules has a matching TypeId.
        /// </summary>
        internal static IModule DeserializeModule(TextDeserializer reader, IModule[] allModules, Guid moduleId)
        {
            foreach (IModule module in allModules)
            {
                if (moduleId.Equals(module.TypeId)) return (IModule) module.Deserialize(reader);
            }

            throw new Exception(string.Format("Unable to deserialize module with Id: {0}", moduleId));
        }

		public void Serialize(TextSerializer writer)
		{
			// Writes format 4, in exactly the field order that case 4 of Deserialize reads.
			writer.Write(4);
			writer.Write(ProfileId);
			writer.Write(Name);
			writer.Write(Description);
			writer.Write(Offline);
			writer.Write(Pack);
			writer.Write(History);
			writer.Write(Version);
		    SerializeModules(writer, Modules);
            writer.Write(IncludeUninstaller);
            writer.Write(DemoFiles);
        }

	    /// <summary>
	    /// Writes the module count, then for each module its TypeId followed by the module's own
	    /// serialized data.
	    /// </summary>
	    private void SerializeModules(TextSerializer writer, IModule[] modules)
	    {
	        writer.Write(modules.Length);
	        foreach (IModule module in modules)
	        {
	            writer.Write(module.TypeId);
	            module.Serialize(writer);
	        }
	    }

	    public override string ToString()
		{
			return Name;
		}
	}
}
