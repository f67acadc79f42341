using CI_Build.Common;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;

namespace CI_Build.Modules.WindowsMetaServer
{
    /// <summary>
    /// Installer module for the server product: optionally packs the application, plus named
    /// workflows, databases and tasks from the data folder, into the build folder and records what
    /// was packed.
    /// </summary>
    public class WinMetaServerServer : IModule, ISerializable
    {
        public static string DisplayName { get { return "MetaServer - Server"; } }
        public string Name { get { return DisplayName; } }
        public static Guid ApplicationId { get { return(new Guid("{5edc4fab-79b3-4c13-8323-66275af10535}")); } }
        public Guid TypeId { get { return (new Guid("{80EFBAF5-0D50-40A7-9898-9C15A67D3735}")); } }
        public string Label { get { return ("Windows,Applications"); } }
        public string Category { get { return ("Module"); } }
        /// <summary>
        /// First row is a one-line summary with singular or plural counts, e.g. "MetaServer -
        /// Server, 1 workflow 2 databases 0 tasks"; second row lists each item with its kind
        /// prefix.
        /// </summary>
        public string[][] Description { get
            {
                var list2 = new List<string>();
                list2.AddRange(WorkflowNames.Select(workflowName => "Workflow: " + workflowName));
                list2.AddRange(Databases.Select(database => "Database: " + database.Name));
                list2.AddRange(TaskNames.Select(taskName => "Task: " + taskName));
                return (new string[][] {
                    new string[] { (IncludeApplication ? DisplayName : "No " + DisplayName) + ", " + WorkflowNames.Length + " " + (1 == WorkflowNames.Length ? "workflow" : "workflows") + " " + Databases.Length + " " + (1 == Databases.Length ? "database" : "databases") + " " + TaskNames.Length + " " + (1 == TaskNames.Length ? "task" : "tasks") },
                    list2.ToArray() });
            } 
        }
        public bool IncludeApplication = true;
        public string Version = string.Empty;
        public string[] WorkflowNames = new string[0];
        public string[] TaskNames = new string[0];
        public ServerDatabase[] Databases = new ServerDatabase[0];
        public WinMetaServerServer() { }
        /// <summary>
        /// Arrays are stored as given, so passing null makes Description, Build and Equals fail on
        /// Length.
        /// </summary>
        public WinMetaServerServer(bool includeApplication, string[] workflowNames, string[] taskNames, ServerDatabase[] databases, string version = null) { IncludeApplication = includeApplication; WorkflowNames = workflowNames; TaskNames = taskNames; Databases = databases; Version = version; }
        public ISerializable Deserialize(TextDeserializer reader)
        {
            // Versions 0 to 2 are the settings format written by Serialize; each later version
            // adds one field, and older ones fill the missing lists with empty arrays.
            int version = reader.ReadInt32();
            switch (version)
            {
            case 0: return (new WinMetaServerServer(reader.ReadBoolean(), reader.ReadArrayString(), new string[] { }, new ServerDatabase[] { }));
            case 1: return (new WinMetaServerServer(reader.ReadBoolean(), reader.ReadArrayString(), reader.ReadArrayString(), new ServerDatabase[] { }));
            case 2: return (new WinMetaServerServer(reader.ReadBoolean(), reader.ReadArrayString(), reader.ReadArrayString(), DeserializeDatabases(reader)));
            // Version 1000 is the record format written by Build, read back here to recover what a
            // built installer contains.
            case 1000:
                    {
                        bool includeApplication = false;
                        string[] workflowNames = new string[] { };
                        string[] taskNames = new string[] { };
                        ServerDatabase[] databases = new ServerDatabase[] { };
                        string productVersion = null;

                        // Skips the product id and the targets written by Build after the version
                        // number.
                        reader.ReadString();
                        reader.ReadArrayString();

                        // Tagged sections may come in any order and end at "XX"; an unknown tag is
                        // read and ignored, so the loop only stops on "XX" or when the reader
                        // fails.
                        for (; ; )
                        {
                            switch (reader.ReadString())
                            {
                            case "MS":
                                // application
                                includeApplication = true;
                                // Skips name, string id, category and file name; the fifth string
                                // is the product version, which is kept as Version.
                                reader.ReadString();
                                reader.ReadString();
                                reader.ReadString();
                                reader.ReadString();
                                productVersion = reader.ReadString();
                                break;
                            case "WF":
                                // workflows
                                workflowNames = reader.ReadArrayString();
                                break;
                            case "DB":
                                // databases
                                databases = DeserializeDatabases(reader);
                                break;
                            case "TK":
                                // tasks
                                taskNames = reader.ReadArrayString();
                                break;
                            case "XX":
                                return (new WinMetaServerServer(includeApplication, workflowNames, taskNames, databases, productVersion));
                            }
                        }
                    }
            default: throw (new Exception("Deserialization: Unexpected version."));
            }
        }

        /// <summary>
        /// The count comes first, then each database in its own versioned format; this must match
        /// SerializeDatabases.
        /// </summary>
        private static ServerDatabase[] DeserializeDatabases(TextDeserializer reader)
        {
            ServerDatabase[] databases;
            databases = new ServerDatabase[reader.ReadInt32()];
            for (int i = 0; i < databases.Length; i++)
                databases[i] = (ServerDatabase)new ServerDatabase().Deserialize(reader);
            return databases;
        }

        /// <summary>
        /// Writes format version 2; a field added here needs a new version number and a matching
        /// case in Deserialize.
        /// </summary>
        public void Serialize(TextSerializer writer)
        {
            writer.Write(2);  // version number
            writer.Write(IncludeApplication);
            writer.Write(WorkflowNames);
            writer.Write(TaskNames);
            SerializeDatabases(writer, Databases);
        }

        private static void SerializeDatabases(TextSerializer writer, ServerDatabase[] databases)
        {
            writer.Write(databases.Length);
            foreach (var database in databases)
                database.Serialize(writer);
        }

        /// <summary>
        /// With baseInstaller only the application flag and the version are compared; otherwise the
        /// flag, the version, each list in order, case-insensitively, and each database field must
        /// match.
        /// </summary>
        public bool Equals(IModule module, bool baseInstaller, string productName)
        {
            var that = module as WinMetaServerServer;
            if (null == that)
                return false;
            // An empty version on the other module is filled from the installed product, which
            // changes that module.
            if (string.IsNullOrEmpty(that.Version) && null != ProductInfo())
                that.Version = ProductInfo().Version;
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
            if (WorkflowNames.Length != that.WorkflowNames.Length)
                return false;
            for (int i = 0; i < WorkflowNames.Length; i++)
                if (string.Compare(WorkflowNames[i], that.WorkflowNames[i], StringComparison.CurrentCultureIgnoreCase) != 0)
                    return false;
            if (TaskNames.Length != that.TaskNames.Length)
                return false;
            for (int i = 0; i < TaskNames.Length; i++)
                if (string.Compare(TaskNames[i], that.TaskNames[i], StringComparison.CurrentCultureIgnoreCase) != 0)
                    return false;
            if (Databases.Length != that.Databases.Length)
                return false;
            for (int i = 0; i < Databases.Length; i++)
                if (!Databases[i].Equals(that.Databases[i]))
                    return false;
            return true;
        }

        public static ProductInfo ProductInfo() { return (Info(DisplayName)); }

        public ProductInfo ProductInfo(string productName) { return (Info(productName)); }

        /// <summary>
        /// Matches either the display name or the short name "MetaServer", ignoring case; any other
        /// name returns null.
        /// </summary>
        private static ProductInfo Info(string productName)
        {
            if (string.Compare(DisplayName, productName, System.StringComparison.CurrentCultureIgnoreCase) == 0 ||
                string.Compare("MetaServer", productName, System.StringComparison.CurrentCultureIgnoreCase) == 0)
                return (Utilities.RegistryProductInfo(ApplicationId, DisplayName));
            return (null);
        }

        /// <summary>
        /// Copies the selected files into folder and writes a version 1000 record to writer;
        /// returns 0 both when it packs and when it skips.
        /// </summary>
        public int Build(string folder, string expressBin, string expressDb, string offlineFolder, ProductInfo productInfo,
            string signProgram, Utilities.Certificate signPfxCertificate, string signPfxFileName, string signPfxPassword, string[] signCommandLine, string signDescription, string signUrl,
            TextSerializer writer)
        {
            // get product info
            ProductInfo productInfo2 = ProductInfo();
            // Nothing can be copied unless the product is installed, so the build stops with an
            // error here.
            if (null == productInfo2)
                throw (new CI_Build.Common.Exceptions.NoMoreException(DisplayName + " is not installed on your system."));

            // check for installer in use
            if (Process.GetProcessesByName("MS_Status").Any(process => process.MainWindowTitle == "MetaServer - Administration"))
                throw (new CI_Build.Common.Exceptions.NoMoreException("Please close the MetaServer - Administration and try again."));

            // base installer must be for product itself
            if (null != productInfo && productInfo.Id != productInfo2.Id)
                return (0);

            // this product
            if (!IncludeApplication && WorkflowNames.Length == 0 && TaskNames.Length == 0 && Databases.Length == 0)
                return (0);

            // version number
            writer.Write(1000);

            // signature
            writer.Write(productInfo2.Id);

            // targets
            writer.Write(productInfo2.Targets);

            #region Application
            if (IncludeApplication)
            {
                // Field order must stay in step with the reads under "MS" in Deserialize: name,
                // string id, category, file name, version.
                writer.Write("MS");
                writer.Write(productInfo2.Name);
                writer.Write(productInfo2.StringId);
                writer.Write(productInfo2.Category);
                writer.Write(productInfo2.FileName);
                writer.Write(productInfo2.Version);

                // main MetaServer
                var metaFolder = Path.Combine(folder, "MS");
                Utilities.CreateDirectory(metaFolder);
                Utilities.CopyDirectory(Path.GetDirectoryName(Utilities.ApplicationInfoInstallLocation(ApplicationId, DisplayName)), metaFolder);
                Utilities.DeleteVrsFiles(metaFolder);

                // sign executables
                foreach (string fileName in System.IO.Directory.GetFiles(metaFolder, "*.exe", SearchOption.TopDirectoryOnly))
                {
                    var shortName = Path.GetFileName(fileName).ToLower();
                    // Only executables with these name prefixes are signed; other top-level
                    // executables are copied unsigned.
                    if (shortName.StartsWith("machineinfo.") || shortName.StartsWith("metaservice.") ||
                        shortName.StartsWith("ms_") || shortName.StartsWith("tocr"))
                        Utilities.Sign(fileName, signProgram, signPfxCertificate, signPfxFileName, signPfxPassword, signCommandLine, signDescription, signUrl);
                }

                // common files
                var commonFolder = Path.Combine(Path.GetDirectoryName(folder), "MC");
                Utilities.CreateDirectory(metaFolder);
                Utilities.DeleteFile(Path.Combine(metaFolder, "uninstaller.exe"), false);
                // Signing comes before this move, so any signed file moved into the common folder
                // stays signed.
                Utilities.MoveToCommonDirectory(metaFolder, commonFolder);

                // actions
                var actionsFolder = Path.Combine(folder, "AC");
                Utilities.CreateDirectory(actionsFolder);
                Utilities.CopyDirectory(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), @"DorreNia\Programs\MetaServer\Data\Actions"), actionsFolder);

                // sign executables
                foreach (string fileName in System.IO.Directory.GetFiles(actionsFolder, "*.exe", SearchOption.AllDirectories))
                    Utilities.Sign(fileName, signProgram, signPfxCertificate, signPfxFileName, signPfxPassword, signCommandLine, signDescription, signUrl);
            }
            #endregion

            // Workflows, databases and tasks are packed only when this is not a base installer for
            // a product.
            if (null == productInfo)
            {
                if (WorkflowNames.Length != 0 || TaskNames.Length != 0 || Databases.Length != 0)
                {
                    // data
                    var dataFolder = @"C:\DorreNia\MsData";
                    if (!Directory.Exists(dataFolder))
                        dataFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), @"DorreNia\Programs\MetaServer\Data");

                    #region WorkflowNames
                    var workflowNames2 = new List<string>();
                    for (int workflowIndex = 0; workflowIndex < WorkflowNames.Length; workflowIndex++)
                    {
                        // workflow
                        string workflowName = WorkflowNames[workflowIndex];
                        workflowNames2.Add(workflowName);

                        // source
                        var workflowsFolder = Path.Combine(dataFolder, @"Workflows");
                        var offlineWorkflowsFolder = Path.Combine(offlineFolder, @"Workflows");
                        var liveWorkflowFile = Path.Combine(workflowsFolder, workflowName + ".CBMSWorkflow");
                        var workflowFile = Path.Combine(offlineWorkflowsFolder, workflowName + ".CBMSWorkflow");
                        // A copy in the offline folder is preferred; the live data folder is the
                        // fallback, and a name found in neither stops the build.
                        if (false == File.Exists(workflowFile))
                        {
                            workflowFile = liveWorkflowFile;
                            if (false == File.Exists(workflowFile))
                                throw (new CI_Build.Common.Exceptions.NoMoreException(DisplayName + " workflow not found: " + workflowName));
                        }

                        // copy workflow file
                        var wkdest = Path.Combine(folder, workflowIndex + "");
                        CI_Build.Common.Utilities.CopyFile(workflowFile, wkdest, CI_Build.Common.Utilities.CopyMode.Overwrite);

                        // get workflow id
                        var workflowId = WorkflowId(workflowFile);

                        // copy master images
                        var sourceMastersFolder = Path.Combine(Path.Combine(dataFolder, @"Masters"), workflowId.ToString());
                        var destinationMastersFolder = Path.Combine(folder, workflowIndex + "M");
                        CI_Build.Common.Utilities.CopyDirectory(sourceMastersFolder, destinationMastersFolder);
                    }

                    if (0 < workflowNames2.Count)
                    {
                        writer.Write("WF");
                        writer.Write(workflowNames2.ToArray());
                    }
                    #endregion

                    #region Databases
                    for (int databaseIndex = 0; databaseIndex < Databases.Length; databaseIndex++)
                    {
                        // database
                        var database = Databases[databaseIndex];

                        // copy DB file
                        var sourceDB = Path.Combine(dataFolder, @"DB");
                        var offlineFolderDB = Path.Combine(offlineFolder, @"Databases");

                        var liveDatabaseFile = Path.Combine(sourceDB, database.Name);
                        var databaseFile = Path.Combine(offlineFolderDB, database.Name);
                        // The offline folder is checked first, then the live DB folder; a name in
                        // neither stops the build.
                        if (false == File.Exists(databaseFile))
                        {
                            databaseFile = liveDatabaseFile;
                            if (false == File.Exists(databaseFile))
                                throw (new CI_Build.Common.Exceptions.NoMoreException(DisplayName + " database not found: " + database.Name));
                        }

                        // Database files are renamed "D" plus their index, e.g. the third becomes
                        // "D2".
                        var dbdest = Path.Combine(folder, "D" + databaseIndex);
                        CI_Build.Common.Utilities.CopyFile(databaseFile, dbdest, CI_Build.Common.Utilities.CopyMode.Overwrite);
                    }

                    if (Databases.Length != 0)
                    {
                        writer.Write("DB");
                        SerializeDatabases(writer, Databases);
                    }
                    #endregion

                    #region Tasks
                    string[] taskNames2;
                    var taskNames2List = new List<string>();
                    for (int taskIndex = 0; taskIndex < TaskNames.Length; taskIndex++)
                    {
                        // task
                        var taskName = TaskNames[taskIndex];
                        taskNames2List.Add(taskName);

                        // copy task file
                        var sourceTask = Path.Combine(dataFolder, @"Tasks");
                        var offlineFolderTask = Path.Combine(offlineFolder, @"Tasks");

                        var liveTaskFile = Path.Combine(sourceTask, taskName + ".CBMSTask");
                        var taskFile = Path.Combine(offlineFolderTask, taskName + ".CBMSTask");
                        if (false == File.Exists(taskFile))
                        {
                            taskFile = liveTaskFile;
                            if (false == File.Exists(taskFile))
                                throw (new CI_Build.Common.Exceptions.NoMoreException(DisplayName + " task not found: " + taskName));
                        }

                        // Task files are renamed "T" plus their index, in the same order as the
                        // recorded names.
                        var taskdest = Path.Combine(folder, "T" + taskIndex);
                        CI_Build.Common.Utilities.CopyFile(taskFile, taskdest, CI_Build.Common.Utilities.CopyMode.Overwrite);
                    }
                    taskNames2 = taskNames2List.ToArray();

                    if (0 < taskNames2.Length)
                    {
                        writer.Write("TK");
                        writer.Write(taskNames2);
                    }
                    #endregion
                }
            }

            // "XX" ends the record; Deserialize loops until it sees this tag.
            writer.Write("XX");
            return (0);
        }

        /// <summary>
        /// The id is the second line of the workflow file after its first three characters; a short
        /// file or a bad Guid gives Guid.Empty.
        /// </summary>
        private static Guid WorkflowId(string workflowFileName)
        {
            try
            {
                return (new Guid(File.ReadAllLines(workflowFileName)[1].Substring(3)));
            }
            catch (Exception)
            {
                return (Guid.Empty);
            }
        }
    }

    /// <summary>
    /// One database entry: its file name plus the Odbc and Overwrite flags, saved in its own
    /// versioned format.
    /// </summary>
    public class ServerDatabase : ISerializable
    {
        public Guid TypeId { get { return (new Guid("{FD98AE82-3D4A-4815-B62F-B716D4F30C6D}")); } }
        public string Label { get { return ("MetaServer, Database"); } }
        public string Category { get { return ("Settings"); } }
        public string Name = string.Empty;
        public bool Odbc = false;
        public bool Overwrite = true;
        public ISerializable Deserialize(TextDeserializer reader)
        {
            var version = reader.ReadInt32();
            if (version == 0) return (new ServerDatabase() { Name = reader.ReadString(), Odbc = reader.ReadBoolean(), Overwrite = reader.ReadBoolean() });
            else throw (new System.Exception("Deserialization: Unexpected version."));
        }

        public void Serialize(TextSerializer writer)
        {
            writer.Write(0);  // version
            writer.Write(Name);
            writer.Write(Odbc);
            writer.Write(Overwrite);
        }

        /// <summary>
        /// Names compare case-insensitively and both flags must match; GetHashCode is not
        /// overridden to match this.
        /// </summary>
        public override bool Equals(object module)
        {
            var that = module as ServerDatabase;
            if (null == that)
                return (false);
            if (string.Compare(Name, that.Name, StringComparison.CurrentCultureIgnoreCase) != 0)
                return (false);
            if (Odbc != that.Odbc)
                return (false);
            if (Overwrite != that.Overwrite)
                return (false);
            return (true);
        }
    }
}
