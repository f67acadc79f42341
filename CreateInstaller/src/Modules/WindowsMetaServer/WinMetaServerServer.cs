using CreateInstaller.Common;
using CreateInstaller.Common.Exceptions;
using CreateInstaller.Common.KeyVault;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace CreateInstaller.Modules.WindowsMetaServer
{

    /// <summary>
    /// Module that packages the installed MetaServer server, plus any chosen workflows, databases
    /// and tasks. Setup edits its settings, Serialize stores those settings, and Build writes a
    /// separate tagged record that Deserialize version 1000 reads back.
    /// </summary>
    public class WinMetaServerServer : IModule, ISerializable
    {
        internal static string DisplayName { get { return "MetaServer - Server"; } }

        /// <summary>
        /// Registry subkey name under SOFTWARE\DorreNia that identifies this product. Info and
        /// ApplicationInfoInstallLocation both look it up through ToString(), which gives the
        /// lowercase form without braces.
        /// </summary>
        static Guid ApplicationId { get { return new Guid("{5edc4fab-79b3-4c13-8323-66275af10535}"); } }

        #region IModule Members

        /// <summary>
        /// Settings chosen in the dialog. Empty arrays stand for "none selected", and Description
        /// and Equals read the arrays without null checks.
        /// </summary>
        internal bool IncludeApplication = true;
        internal string Version = string.Empty;
        internal string[] WorkflowNames = new string[0];
        internal string[] TaskNames = new string[0];
        internal ServerDatabase[] Databases = new ServerDatabase[0];

        public WinMetaServerServer()
        {
        }

        /// <summary>
        /// Callers must pass non-null arrays. A null version leaves Version null, and Equals then
        /// treats it as "use the installed version".
        /// </summary>
        public WinMetaServerServer(bool includeApplication, string[] workflowNames, string[] taskNames, ServerDatabase[] databases, string version = null)
        {
            this.IncludeApplication = includeApplication;
            this.WorkflowNames = workflowNames;
            this.TaskNames = taskNames;
            this.Databases = databases;
            // On the version 1000 read path this receives the version string written by Build.
            this.Version = version;
        }

        public Guid TypeId
        {
            get
            {
                return new Guid("{80EFBAF5-0D50-40A7-9898-9C15A67D3735}");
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
            // Returns a summary row and a detail row. With 2 workflows, 1 database and 0 tasks the
            // summary reads "MetaServer - Server, 2 workflows 1 database 0 tasks". Only a count of
            // exactly 1 takes the singular.
            get
            {
                List<string> detailLines = new List<string>();

                detailLines.AddRange(this.WorkflowNames.Select(workflowName => "Workflow: " + workflowName));
                detailLines.AddRange(this.Databases.Select(database => "Database: " + database.Name));
                detailLines.AddRange(this.TaskNames.Select(taskName => "Task: " + taskName));

                return new string[][]
                {
                    new string[] { (this.IncludeApplication ? DisplayName : "No " + DisplayName) + ", " + this.WorkflowNames.Length.ToString() + " " + (1 == this.WorkflowNames.Length ? "workflow" : "workflows") + " " + this.Databases.Length.ToString() + " " + (1 == this.Databases.Length ? "database" : "databases") + " " + this.TaskNames.Length.ToString() + " " + (1 == this.TaskNames.Length ? "task" : "tasks") },
                    detailLines.ToArray()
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
            // Comparison is by position and ignores culture-sensitive case, so the same names in a
            // different order count as different.
            WinMetaServerServer rhs = module as WinMetaServerServer;
            if (null == rhs)
                return false;

            // A module read without a version is given the installed version. This writes into the
            // argument, so the change persists on rhs. ProductInfo() returns null when the product
            // is missing, and the version then stays empty.
            if (String.IsNullOrEmpty(rhs.Version) && null != ProductInfo())
                rhs.Version = ProductInfo().Version;

            // For a base installer only the application flag and the version count. Workflows,
            // tasks and databases are ignored.
            if (baseInstaller)
            {
                if (this.IncludeApplication != rhs.IncludeApplication)
                    return false;
                else
                    return 0 == String.Compare(this.Version, rhs.Version, StringComparison.CurrentCultureIgnoreCase);
            }

            if (this.IncludeApplication != rhs.IncludeApplication)
                return false;

            if (0 != String.Compare(this.Version, rhs.Version, StringComparison.CurrentCultureIgnoreCase))
                return false;

            if (this.WorkflowNames.Length != rhs.WorkflowNames.Length)
                return false;

            for (int i = 0; i < this.WorkflowNames.Length; i++)
                if (0 != String.Compare(this.WorkflowNames[i], rhs.WorkflowNames[i], StringComparison.CurrentCultureIgnoreCase))
                    return false;

            if (this.TaskNames.Length != rhs.TaskNames.Length)
                return false;

            for (int i = 0; i < this.TaskNames.Length; i++)
                if (0 != String.Compare(this.TaskNames[i], rhs.TaskNames[i], StringComparison.CurrentCultureIgnoreCase))
                    return false;

            if (this.Databases.Length != rhs.Databases.Length)
                return false;

            for (int i = 0; i < this.Databases.Length; i++)
                if (!this.Databases[i].Equals(rhs.Databases[i]))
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
            // Versions 0 to 2 are the settings layout written by Serialize, and each later version
            // adds one trailing field. Version 1000 is the tagged record written by Build.
            int version = reader.ReadInt32();
            switch (version)
            {
                case 0:
                    return new WinMetaServerServer(reader.ReadBoolean(), reader.ReadArrayString(), new string[0], new ServerDatabase[0]);

                case 1:
                    return new WinMetaServerServer(reader.ReadBoolean(), reader.ReadArrayString(), reader.ReadArrayString(), new ServerDatabase[0]);

                case 2:
                    return new WinMetaServerServer(reader.ReadBoolean(), reader.ReadArrayString(), reader.ReadArrayString(), DeserializeDatabases(reader));

                // The fields follow the order Build writes: Id, Targets, then tagged sections up
                // to "XX". Unknown tags are skipped without consuming their data, so any new tag
                // has to be handled here before it is written.
                case 1000:
                    bool includeApplication = false;
                    string[] workflowNames = new string[0];
                    string[] taskNames = new string[0];
                    ServerDatabase[] databases = new ServerDatabase[0];
                    string applicationDisplayName = null;
                    reader.ReadString();                //  Id
                    reader.ReadArrayString();           //  Targets
                    string tag;
                    while ("XX" != (tag = reader.ReadString()))
                        switch (tag)
                        {
                            case "MS":
                                includeApplication = true;
                                reader.ReadString();     //  Name
                                reader.ReadString();     //  StringId
                                reader.ReadString();     //  Category
                                reader.ReadString();     //  File Name
                                // This field is the product version written by Build, even though
                                // the variable name says display name. It becomes the module's
                                // Version.
                                applicationDisplayName = reader.ReadString();
                                break;

                            case "WF":
                                workflowNames = reader.ReadArrayString();
                                break;

                            case "DB":
                                databases = DeserializeDatabases(reader);
                                break;

                            case "TK":
                                taskNames = reader.ReadArrayString();
                                break;

                        }
                    return new WinMetaServerServer(includeApplication, workflowNames, taskNames, databases, applicationDisplayName);
            }
            throw new Exception("Deserialization: Unexpected version.");
        }

        static ServerDatabase[] DeserializeDatabases(TextDeserializer reader)
        {
            // Count prefix followed by that many ServerDatabase records, matching
            // SerializeDatabases. A count of zero gives an empty array.
            ServerDatabase[] databases = new ServerDatabase[reader.ReadInt32()];
            for (int i = 0; i < databases.Length; i++)
                databases[i] = (ServerDatabase)new ServerDatabase().Deserialize(reader);
            return databases;
        }

        /// <summary>
        /// Serializes the specified writer.
        /// </summary>
        /// <param name="writer">The writer.</param>
        public void Serialize(TextSerializer writer)
        {
            // Must stay in step with the case 2 branch in Deserialize. If fields are added, raise
            // the version number and add a case for it.
            writer.Write(2);
            writer.Write(this.IncludeApplication);
            writer.Write(this.WorkflowNames);
            writer.Write(this.TaskNames);
            SerializeDatabases(writer, this.Databases);
        }

        static void SerializeDatabases(TextSerializer writer, ServerDatabase[] databases)
        {
            writer.Write(databases.Length);
            foreach (ServerDatabase database in databases)
                database.Serialize(writer);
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
        /// <exception cref="NoMoreException">MetaServer - Server is not installed on your system.</exception>
        public bool Setup(string profileName, Guid profileId, bool create, string offlineFolder)
        {

            // Refuses to open the dialog when the product is not registered, so that Build never
            // runs for a missing install.
            ProductInfo productInfo = ProductInfo();
            if (null == productInfo)
                throw new NoMoreException(DisplayName + " is not installed on your system.");

            using (WinMetaServerServerDialog dialog = new WinMetaServerServerDialog(this, profileName, profileId, create, offlineFolder))
                return DialogResult.OK == dialog.ShowDialog();
        }

        /// <summary>
        /// Products the info.
        /// </summary>
        /// <returns></returns>
        internal static ProductInfo ProductInfo()
        {
            return Info(DisplayName);
        }

        public ProductInfo ProductInfo(string productName)
        {
            return Info(productName);
        }

        /// <summary>
        /// Products the info.
        /// </summary>
        /// <returns></returns>
        static ProductInfo Info(string productName)
        {
            // Accepts either the full display name or the short "MetaServer", ignoring case. Any
            // other name, or a missing registry key, returns null.
            if (0 == String.Compare(DisplayName, productName, StringComparison.CurrentCultureIgnoreCase) || 0 == String.Compare("MetaServer", productName, StringComparison.CurrentCultureIgnoreCase))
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
                                    FileVersionInfo.GetVersionInfo(ApplicationInfoInstallLocation).FileVersion,
                                    ((string)key.GetValue("Targets")).Split(new char[] { ';' })
                                    );
                    }
            return null;
        }

        /// <summary>
        /// Copies each selected workflow into the offline folder, but only if no copy is already
        /// there. An existing offline copy is left alone and wins over the live data.
        /// </summary>
        public void MakeOffline(string expressBin, string expressDb, string offlineFolder)
        {
            ProductInfo productInfo = ProductInfo();
            if (null == productInfo)
                throw new NoMoreException(DisplayName + " is not installed on your system.");

            foreach (string workflowName in this.WorkflowNames)
            {
                // The fixed drive path takes priority when it exists. Otherwise the data is read
                // from the ProgramData location. Build uses the same rule.
                string dataFolder = @"C:\DorreNia\MsData";
                if (!Directory.Exists(dataFolder))
                    dataFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), @"DorreNia\Programs\MetaServer\Data");

                string folderOrigin = Path.Combine(dataFolder, "Workflows");
                string folderTarget = Path.Combine(offlineFolder, "Workflows");

                string fileOrigin = Path.Combine(folderOrigin, workflowName + ".CBMSWorkflow");
                string fileTarget = Path.Combine(folderTarget, workflowName + ".CBMSWorkflow");

                if (!File.Exists(fileTarget) && File.Exists(fileOrigin))
                    Utilities.CopyFile(fileOrigin, fileTarget, Utilities.CopyMode.Overwrite, true);
            }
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
        /// <exception cref="NoMoreException">MetaServer - Server is not installed on your system.</exception>
        public int Build(string folder, string expressBin, string expressDb, string offlineFolder, ProductInfo productInfo,
            string signProgram, bool signPfxOnDisk, string signPfxFileName, string signPfxPassword, string[] signUsbCommandLine, string signDescription, string signUrl, TextSerializer writer)
        {
            ProductInfo productInfoInstalled = ProductInfo();
            if (null == productInfoInstalled)
                throw new NoMoreException(DisplayName + " is not installed on your system.");

            // The administration tool is identified by both process name and window title. An
            // instance whose title differs does not block the build.
            if (Process.GetProcessesByName("MS_Status").Any(process => process.MainWindowTitle == "MetaServer - Administration"))
                throw new NoMoreException("Please close the MetaServer - Administration and try again.");

            // Returns 0 and writes nothing when the build targets a different product. Every other
            // path returns 0 too, so the return value does not tell these cases apart.
            if (null != productInfo && productInfo.Id != productInfoInstalled.Id)
                return 0;

            // Nothing selected means no record at all. A reader must cope with the module's record
            // being absent.
            if (!this.IncludeApplication && 0 == this.WorkflowNames.Length && 0 == this.TaskNames.Length && 0 == this.Databases.Length)
                return 0;

            // Record layout: version 1000, Id, Targets, then optional "MS", "WF", "DB" and "TK"
            // sections, ending with "XX". The order must match the case 1000 branch in
            // Deserialize.
            writer.Write(1000);
            writer.Write(productInfoInstalled.Id);
            writer.Write(productInfoInstalled.Targets);

            if (this.IncludeApplication)
            {
                writer.Write("MS");
                writer.Write(productInfoInstalled.Name);
                writer.Write(productInfoInstalled.StringId);
                writer.Write(productInfoInstalled.Category);
                writer.Write(productInfoInstalled.FileName);
                writer.Write(productInfoInstalled.Version);

                string folderServer = Path.Combine(folder, "MS");
                Utilities.CreateDirectory(folderServer);
                // The whole install folder is copied, but only executables whose names match these
                // prefixes are signed.
                Utilities.CopyDirectory(Path.GetDirectoryName(ApplicationInfoInstallLocation), folderServer, null, true);
                Utilities.DeleteVrsFiles(folderServer);
                foreach (string fileName in Directory.GetFiles(folderServer, "*.exe", SearchOption.TopDirectoryOnly))
                {
                    string lwr = Path.GetFileName(fileName).ToLower();
                    if (lwr.StartsWith("machineinfo.") ||
                        lwr.StartsWith("metaservice.") ||
                        lwr.StartsWith("ms_") ||
                        lwr.StartsWith("tocr"))
                    {
                        Utilities.Sign(fileName, signProgram, signPfxOnDisk, signPfxFileName, signPfxPassword, signUsbCommandLine, signDescription, signUrl, "program");
                    }
                }

                string folderServerCommon = Path.Combine(Path.GetDirectoryName(folder), "MC");
                // The uninstaller is removed so it is not shipped, then the files shared with
                // other modules are moved into the sibling "MC" folder.
                Utilities.CreateDirectory(folderServer);
                Utilities.DeleteFile(Path.Combine(folderServer, "uninstaller.exe"), false);
                Utilities.MoveToCommonDirectory(folderServer, folderServerCommon);

                folderServerCommon = Path.Combine(folder, "AC");
                Utilities.CreateDirectory(folderServerCommon);
                // Action executables come only from the ProgramData data folder, even when the
                // fixed drive data folder is used for workflows. Every executable at any depth is
                // signed.
                Utilities.CopyDirectory(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), @"DorreNia\Programs\MetaServer\Data\Actions"), folderServerCommon, null, true);
                foreach (string fileName in Directory.GetFiles(folderServerCommon, "*.exe", SearchOption.AllDirectories))
                {
                    Utilities.Sign(fileName, signProgram, signPfxOnDisk, signPfxFileName, signPfxPassword, signUsbCommandLine, signDescription, signUrl, "program");
                }
            }

            // Data files are bundled only when no target product is given. In a targeted build
            // only the application part is written.
            if (null == productInfo)
            {
                if (0 != this.WorkflowNames.Length || 0 != this.TaskNames.Length || 0 != this.Databases.Length)
                {
                    string dataFolder = @"C:\DorreNia\MsData";
                    if (!Directory.Exists(dataFolder))
                        dataFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), @"DorreNia\Programs\MetaServer\Data");

                    //
                    //  Workflows and Masters
                    //

                    List<string> writeableWorkflowNames = new List<string>();

                    for (int i = 0; i < this.WorkflowNames.Length; i++)
                    {
                        string workflowName = this.WorkflowNames[i];
                        writeableWorkflowNames.Add(workflowName);

                        string folderOrigin = Path.Combine(dataFolder, "Workflows");
                        string folderTarget = Path.Combine(offlineFolder, "Workflows");

                        string fileOrigin = Path.Combine(folderOrigin, workflowName + ".CBMSWorkflow");
                        string fileTarget = Path.Combine(folderTarget, workflowName + ".CBMSWorkflow");

                        // The offline copy takes priority over the live data. If neither file
                        // exists, the build stops.
                        if (!File.Exists(fileTarget))
                        {
                            fileTarget = fileOrigin;
                            if (!File.Exists(fileTarget))
                                throw new NoMoreException(DisplayName + " workflow not found: " + workflowName);
                        }

                        // Bundled files are named by index: "0", "1" and so on for workflows, "i"M
                        // for their master folders, "D"i for databases and "T"i for tasks. The
                        // reader relies on the order of the name arrays to match these indexes.
                        string destinationFileName = Path.Combine(folder, i.ToString());
                        Utilities.CopyFile(fileTarget, destinationFileName, Utilities.CopyMode.Overwrite, true);

                        // If the workflow file cannot be parsed, the id is Guid.Empty, and the
                        // masters are then taken from a folder named with the all-zero GUID.
                        Guid id = WorkflowId(fileTarget);

                        string folderMasterOrigin = Path.Combine(Path.Combine(dataFolder, "Masters"), id.ToString());
                        string folderMasterTarget = Path.Combine(folder, i.ToString() + "M");
                        Utilities.CopyDirectory(folderMasterOrigin, folderMasterTarget, null, true);
                    }
                    if (0 < writeableWorkflowNames.Count)
                    {
                        writer.Write("WF");
                        writer.Write(writeableWorkflowNames.ToArray());
                    }

                    //
                    //  Databases
                    //

                    for (int i = 0; i < this.Databases.Length; i++)
                    {
                        ServerDatabase database = this.Databases[i];

                        string folderOrigin = Path.Combine(dataFolder, "DB");
                        string folderTarget = Path.Combine(offlineFolder, "Databases");

                        string fileOrigin = Path.Combine(folderOrigin, database.Name);
                        string fileTarget = Path.Combine(folderTarget, database.Name);

                        if (!File.Exists(fileTarget))
                        {
                            fileTarget = fileOrigin;
                            if (!File.Exists(fileTarget))
                                throw new NoMoreException(DisplayName + " database not found: " + database.Name);
                        }

                        string destinationFileName = Path.Combine(folder, "D" + i.ToString());
                        Utilities.CopyFile(fileTarget, destinationFileName, Utilities.CopyMode.Overwrite, true);
                    }

                    // The "DB" section reuses the same count-plus-records layout that
                    // DeserializeDatabases expects.
                    if (0 != this.Databases.Length)
                    {
                        writer.Write("DB");
                        SerializeDatabases(writer, this.Databases);
                    }

                    //
                    //  Tasks
                    //

                    List<string> writeableTaskNames = new List<string>();

                    for (int i = 0; i < this.TaskNames.Length; i++)
                    {
                        string taskName = this.TaskNames[i];
                        writeableTaskNames.Add(taskName);

                        string folderOrigin = Path.Combine(dataFolder, "Tasks");
                        string folderTarget = Path.Combine(offlineFolder, "Tasks");

                        string fileOrigin = Path.Combine(folderOrigin, taskName + ".CBMSTask");
                        string fileTarget = Path.Combine(folderTarget, taskName + ".CBMSTask");

                        if (!File.Exists(fileTarget))
                        {
                            fileTarget = fileOrigin;
                            if (!File.Exists(fileTarget))
                                throw new NoMoreException(DisplayName + " task not found: " + taskName);
                        }

                        string destinationFileName = Path.Combine(folder, "T" + i.ToString());
                        Utilities.CopyFile(fileTarget, destinationFileName, Utilities.CopyMode.Overwrite, true);
                    }
                    if (0 < writeableTaskNames.Count)
                    {
                        writer.Write("TK");
                        writer.Write(writeableTaskNames.ToArray());
                    }
                }
            }

            writer.Write("XX");

            return 0;
        }

        /// <summary>
        /// Reads the id from the second line of the file, skipping its first three characters. A
        /// missing line or an invalid GUID returns Guid.Empty instead of throwing.
        /// </summary>
        static Guid WorkflowId(string workflowFileName)
        {
            try
            {
                return new Guid(File.ReadAllLines(workflowFileName)[1].Substring(3));
            }
            catch (Exception)
            {
                return Guid.Empty;
            }
        }

        #endregion

        #region Registry

        /// <summary>
        /// Full path of the program file recorded in the registry. Its directory is what gets
        /// copied, and its file version becomes the product version. Throws when the product is not
        /// registered.
        /// </summary>
        static string ApplicationInfoInstallLocation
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
