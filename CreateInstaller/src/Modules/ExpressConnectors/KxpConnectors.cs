/*
 * Represents a chosen set of export connectors for one Express line, 3.3 or 3.2, as an installer
 * module. Each connector sits at the same index across parallel arrays of names, ids, string ids,
 * DLLs, versions and targets. Data about installed connectors comes from ConnectorInfo, which
 * matches Utilities.ExpressConnectorInfos by id and version prefix. Setup edits the selection in a
 * dialog and Serialize saves it as format 1. Build copies each selected connector's DLL, localized
 * assemblies and declared extra files under folder\EC and writes a format 1000 record that
 * Deserialize can read back. Equals compares selections by id and version, filling missing
 * versions from installed connectors.
 */
using CreateInstaller.Common;
using CreateInstaller.Common.Exceptions;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace CreateInstaller.Modules.ExpressConnectors
{
    public class KxpConnectors : IModule, ISerializable
    {
        public Guid TypeId { get { return new Guid("{CB5E2A76-B62F-4D02-8DC0-978E69857486}"); } }
        public string Label { get { return "Express,Export Connectors"; } }
        public string Category { get { return "Module"; } }

        /// <summary>
        /// Lists only connectors whose DLL name without extension ends in "3.3" when Express33 is
        /// set, or does not end so otherwise. Example: Express33 true with DLLs a3.3.dll, b3.3.dll
        /// and c.dll gives the header "Express 3.3, 2 connectors" and the first two names.
        /// ConnectorDlls must be at least as long as ConnectorNames.
        /// </summary>
        public string[][] Description
        {
            get
            {
                var connectors = new List<string>();
                for (int index = 0; index < ConnectorNames.Length; index++)
                {
                    var dll = Path.GetFileNameWithoutExtension(ConnectorDlls[index]);
                    if ((Express33 && dll.EndsWith("3.3")) || (!Express33 && !dll.EndsWith("3.3")))
                    {
                        connectors.Add(ConnectorNames[index]);
                    }
                }
                return new[]
                    {
                        new[] {(Express33 ? "Express 3.3" : "Express 3.2") + ", " + connectors.Count + " " + (1 == connectors.Count ? "connector" : "connectors")},
                        connectors.ToArray()
                    };
            }
        }

        /// <summary>
        /// Fills in the versions of x and of this module from the installed connectors when they
        /// are missing, because format 0 and 1 data stores none. This throws when one of those
        /// connectors is not installed for its Express line.
        /// </summary>
        public bool Equals(IModule module, bool baseInstaller, string productName)
        {
            var x = module as KxpConnectors;
            if (null == x)
            {
                return false;
            }

            // Versions are null after loading format 0 or 1 data, because the constructor stores
            // its null default; they are looked up once and kept on x.
            if (null == x.ConnectorVersions)
            {
                x.ConnectorVersions = new string[x.ConnectorNames.Length];

                for (int index = 0; index < x.ConnectorNames.Length; index++)
                {
                    var connector = ConnectorInfo(x.Express33, x.ConnectorIds[index], x.ConnectorNames[index]);
                    x.ConnectorVersions[index] = connector.Version;
                }
            }

            // For a base installer only the connector named productName counts: its stored version
            // in x must equal the version this module reports for the installed connector. Returns
            // false when either this module or x does not list productName.
            if (baseInstaller)
            {
                ProductInfo productInfo = ProductInfo(productName);
                if (null == productInfo)
                {
                    return false;
                }

                for (int index = 0; index < x.ConnectorNames.Length; index++)
                {
                    if (0 == string.Compare(x.ConnectorNames[index], productName, StringComparison.CurrentCultureIgnoreCase))
                    {
                        return 0 == string.Compare(x.ConnectorVersions[index], productInfo.Version, StringComparison.CurrentCultureIgnoreCase);
                    }
                }

                return false;
            }

            // Otherwise both selections need the same length and, index by index, equal ids and
            // versions ignoring case. Names, string ids and DLLs are not compared, and the same
            // connectors in another order do not match.
            if (ConnectorNames.Length != x.ConnectorNames.Length)
            {
                return false;
            }

            // Filled the same way as x's, so two modules loaded from format 1 data compare the
            // versions installed now.
            if (null == ConnectorVersions)
            {
                ConnectorVersions = new string[ConnectorNames.Length];

                for (int index = 0; index < ConnectorNames.Length; index++)
                {
                    ConnectorVersions[index] = ConnectorInfo(Express33, ConnectorIds[index], ConnectorNames[index]).Version;
                }
            }

            for (int index = 0; index < ConnectorNames.Length; index++)
            {
                if (0 != string.Compare(ConnectorIds[index], x.ConnectorIds[index], StringComparison.CurrentCultureIgnoreCase))
                {
                    return false;
                }

                if (0 != string.Compare(ConnectorVersions[index], x.ConnectorVersions[index], StringComparison.CurrentCultureIgnoreCase))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Names, ids, string ids and DLLs are indexed together and must have equal lengths;
        /// versions and targets follow the same indexes but are null when not supplied.
        /// </summary>
        internal bool Express33 = false;
        internal string[] ConnectorNames = new string[0]; // for example Microsoft Excel (*.xlsx)
        internal string[] ConnectorIds = new string[0]; // for example {3D8A25A0-1752-4D6A-9D29-1D554FE3430C}
        internal string[] ConnectorStringIds = new string[0]; // for example co.mso.excel.x64.CBR, co.mso.excel.x86.cbr.XXX
        internal string[] ConnectorDlls = new string[0]; // for example cb_exp_co_officemx.dll
        internal string[] ConnectorVersions = new string[0]; // for example 3.3.0.xxx
        internal string[] ConnectorTargets = new string[0]; // for example Office 12;Office 12.0

        public KxpConnectors()
        {
        }

        /// <summary>
        /// Arrays are stored as given, not copied; omitted versions and targets become null,
        /// replacing the empty-array defaults.
        /// </summary>
        public KxpConnectors(
            bool express33,
            string[] connectorNames,
            string[] connectorIds,
            string[] connectorStringIds,
            string[] connectorDlls,
            string[] connectorVersions = null,
            string[] connectorTargets = null)
        {
            Express33 = express33;
            ConnectorNames = connectorNames;
            ConnectorIds = connectorIds;
            ConnectorStringIds = connectorStringIds;
            ConnectorDlls = connectorDlls;
            ConnectorVersions = connectorVersions;
            ConnectorTargets = connectorTargets;
        }

        /// <summary>
        /// Deserialize object from a string
        /// </summary>
        /// <param name="reader">text deserializer</param>
        /// <returns>deserialized object</returns>
        public ISerializable Deserialize(TextDeserializer reader)
        {
            // Format 0 has no Express33 flag and means 3.2; format 1, written by Serialize, adds
            // it. C# evaluates arguments left to right, so both read the flag and then the names,
            // ids, string ids and DLLs in that order. Format 1000 is the per-connector record
            // written by Build.
            int version = reader.ReadInt32();
            switch (version)
            {
                case 0:
                    return new KxpConnectors(false, reader.ReadArrayString(), reader.ReadArrayString(), reader.ReadArrayString(), reader.ReadArrayString());
                case 1:
                    return new KxpConnectors(reader.ReadBoolean(), reader.ReadArrayString(), reader.ReadArrayString(), reader.ReadArrayString(), reader.ReadArrayString());
                case 1000:
                    {
                        bool express33 = reader.ReadBoolean();

                        int length = reader.ReadInt32();

                        string[] connectorNames = new string[length];
                        string[] connectorIds = new string[length];
                        string[] connectorStringIds = new string[length];
                        string[] connectorDlls = new string[length];
                        string[] connectorVersions = new string[length];
                        string[] connectorTargets = new string[length];

                        // Product-info entries are read so that the reader moves past them to the
                        // next connector; they are not passed to the constructor.
                        var connectorProductInfos = new List<Tuple<string, string[]>>[length];
                        for (int index = 0; index < length; index++)
                        {
                            connectorNames[index] = reader.ReadString();
                            connectorIds[index] = reader.ReadString();
                            connectorStringIds[index] = reader.ReadString();
                            connectorDlls[index] = reader.ReadString();
                            connectorVersions[index] = reader.ReadString();
                            connectorTargets[index] = reader.ReadString();

                            connectorProductInfos[index] = new List<Tuple<string, string[]>>();
                            var count = reader.ReadInt32();
                            // Runs exactly count times: with count 2 the pre-decrement gives 1 and
                            // 0, then -1 ends the loop. A count of 0 reads nothing.
                            while (0 <= --count)
                            {
                                connectorProductInfos[index].Add(new Tuple<string, string[]>(reader.ReadString(), reader.ReadArrayString()));
                            }
                        }

                        return new KxpConnectors(express33, connectorNames, connectorIds, connectorStringIds, connectorDlls, connectorVersions, connectorTargets);
                    }
                default:
                    throw new Exception("Deserialization: Unexpected version.");
            }
        }

        /// <summary>
        /// Serialize object to a string
        /// </summary>
        /// <param name="writer">text serializer</param>
        public void Serialize(TextSerializer writer)
        {
            // Saves the selection without versions or targets, so a reloaded module has null
            // versions until Equals fills them.
            writer.Write(1);
            writer.Write(Express33);
            writer.Write(ConnectorNames);
            writer.Write(ConnectorIds);
            writer.Write(ConnectorStringIds);
            writer.Write(ConnectorDlls);
        }

        /// <summary>
        /// Create/edit the object and set its fields
        /// </summary>
        /// <param name="create">true - create a new object, false - edit an existing object</param>
        /// <param name="profileName">profile object belongs to</param>
        /// <param name="profileId">profile identifier</param>
        /// <param name="offlineFolder">offline package folder</param>
        /// <returns>true - ok was pressed, false - cancel was pressed</returns>
        public bool Setup(string profileName, Guid profileId, bool create, string offlineFolder)
        {
            // Express must be installed before the dialog opens. When an offline folder is given,
            // no Express process may be running either.
            if (String.IsNullOrEmpty(Utilities.ExpressVersion()))
            {
                throw new NoMoreException("Galtarix Express is not installed on your system.");
            }

            if (!string.IsNullOrEmpty(offlineFolder))
            {
                if (0 != Process.GetProcessesByName("GaltarixExpress").Length)
                {
                    throw new NoMoreException("Please close Galtarix Express and try again.");
                }
            }

            // The dialog gets this instance and edits it; the result is true only when it closes
            // with OK.
            using (var dialog = new KxpConnectorsDialog(this, profileName, profileId, create, offlineFolder))
            {
                return (DialogResult.OK == dialog.ShowDialog());
            }
        }

        /// <summary>
        /// Returns null when productName matches none of the names ignoring case; the first match
        /// wins.
        /// </summary>
        public ProductInfo ProductInfo(string productName)
        {
            for (int index = 0; index < ConnectorNames.Length; index++)
            {
                if (0 == string.Compare(ConnectorNames[index], productName, StringComparison.CurrentCultureIgnoreCase))
                {
                    var connector = ConnectorInfo(Express33, ConnectorIds[index], ConnectorNames[index]);
                    // The installed connector's "CB.Id" entry supplies the category at index 5 and
                    // a ';'-separated target list at index 6, so it needs at least seven values.
                    var connectorVendor = connector.ProductInfos["CB.Id"];
                    return new ProductInfo(ConnectorIds[index], ConnectorNames[index], ConnectorStringIds[index], connectorVendor[5], Path.GetFileName(connector.DllFileName),
                        connector.Version, connectorVendor[6].Split(new char[] { ';' }));
                }
            }
            return null;
        }

        #region Export and use locally files

        public void MakeOffline(string expressBin, string expressDb, string offlineFolder)
        {
        }

        #endregion

        #region Build Installer

        /// <summary>
        /// Returns 0 without writing when nothing is selected. Otherwise it writes one format 1000
        /// record and returns flags, where bit 1 is set when any selected connector declares a
        /// CB.SQLite entry.
        /// </summary>
        public int Build(string folder, string expressBin, string expressDb, string offlineFolder, ProductInfo productInfo,
            string signProgram, bool signPfxOnDisk, string signPfxFileName, string signPfxPassword, string[] signUsbCommandLine, string signDescription, string signUrl,
            TextSerializer writer)
        {
            if (0 != Process.GetProcessesByName("GaltarixExpress").Length)
            {
                throw new NoMoreException("Please close Galtarix Express and try again.");
            }

            // A null productInfo selects every connector. Otherwise only the first connector whose
            // id equals productInfo.Id under case-sensitive string equality is built, and none
            // when no id matches.
            int[] connectorIndexes;
            if (null == productInfo)
            {
                connectorIndexes = new int[ConnectorIds.Length];
                for (int index = 0; index < ConnectorIds.Length; index++)
                {
                    connectorIndexes[index] = index;
                }
            }
            else
            {
                connectorIndexes = new int[0];
                for (int index = 0; index < ConnectorIds.Length; index++)
                {
                    if (productInfo.Id == ConnectorIds[index])
                    {
                        connectorIndexes = new int[] { index };
                        break;
                    }
                }
            }

            // nothing selected for this profile - that is OK
            if (0 == connectorIndexes.Length)
            {
                return 0;
            }

            // Header order must match Deserialize: format number, Express33 flag, then the
            // connector count.
            writer.Write(1000);
            writer.Write(Express33);
            writer.Write(connectorIndexes.Length);

            int setupRequires = 0;
            foreach (int connectorIndex in connectorIndexes)
            {
                var connectorName = ConnectorNames[connectorIndex];
                var connectorId = ConnectorIds[connectorIndex];
                var connectorStringId = ConnectorStringIds[connectorIndex];

                // Resolves the installed connector for this line; the DLL it names must exist on
                // disk or the build stops.
                var connector = ConnectorInfo(Express33, connectorId, connectorName);
                var connectorDll = connector.DllFileName;
                if (!File.Exists(connectorDll))
                {
                    throw new NoMoreException("Export connector not found: " + connectorName);
                }

                // Six strings per connector in the order Deserialize reads them; the DLL is
                // recorded by file name only.
                writer.Write(connectorName);
                writer.Write(connectorId);
                writer.Write(connectorStringId);
                writer.Write(Path.GetFileName(connectorDll));
                writer.Write(connector.Version);
                writer.Write(connector.Targets);

                // Each connector gets its own staging folder, folder\EC\<string id>, and its DLL
                // is copied there with overwrite.
                var connectorFolder = Path.Combine(Path.Combine(folder, "EC"), connectorStringId);
                Utilities.CreateDirectory(connectorFolder);
                var toConnectorDll = Path.Combine(connectorFolder, Path.GetFileName(connectorDll));
                Utilities.CopyFile(connectorDll, toConnectorDll, Utilities.CopyMode.Overwrite, true);

                // localized satellite resource-only language dependent assemblies
                var dllName = Path.ChangeExtension(Path.GetFileName(connectorDll), ".resources.dll");
                // Example: for name.dll and an expressBin subfolder fr holding name.resources.dll,
                // the copy goes to <connector folder>\CB.Exp.Co.Localized\fr\name.resources.dll.
                // Only subfolders matched by the "*." pattern are searched.
                foreach (string sourceFileName in Directory.GetDirectories(expressBin, "*.").Select(languageFolder => Path.Combine(languageFolder, dllName)).Where(dllFileName => File.Exists(dllFileName)))
                {
                    var toLocalizedFileName = Path.Combine(Path.Combine(Path.Combine(connectorFolder, "CB.Exp.Co.Localized"), Path.GetFileName(Path.GetDirectoryName(sourceFileName))), Path.GetFileName(sourceFileName));
                    Utilities.CopyFile(sourceFileName, toLocalizedFileName, Utilities.CopyMode.Overwrite, true);
                }

                var connectorProductInfo = connector.ProductInfos;
                // Count first, then each key with its value array, matching the inner loop in
                // Deserialize.
                writer.Write(connectorProductInfo.Count);
                foreach (KeyValuePair<string, string[]> keyValue in connectorProductInfo)
                {
                    writer.Write(keyValue.Key);
                    writer.Write(keyValue.Value);

                    // A key starting with "CB." must be one of these exact names or the build
                    // stops; keys without that prefix are only written.
                    if (keyValue.Key.StartsWith("CB.") && (new string[]{
                        "CB.Id", "CB.Exp.Bin", "CB.Exp.Bin.NoDel", "CB.Exp.Bin.DelIfLast",
                        "CB.Drivers.Bin.NoDel", "CB.Exp.Co.PD", "CB.Exp.Co.PI",
                        "CB.Uninst.Exp.Bin", "CB.SQLite"}).All(valid => valid != keyValue.Key))
                    {
                        throw new NoMoreException("Express Export connector '" + connectorName + "' uses an invalid product info key: " + keyValue.Key);
                    }

                    // When the first value is "0", the folder named by the second value is copied
                    // from this connector's folder under the common application data folder to
                    // <connector folder>\CB.Exp.Co.PI\<second value>; any other first value copies
                    // nothing.
                    if ("CB.Exp.Co.PI" == keyValue.Key)
                    {
                        var destinationFolder = Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), @"DorreNia\Express\ExportConnectors"), connectorStringId);
                        if ("0" == keyValue.Value[0])
                        {
                            var sourceDestination = keyValue.Value[1];
                            var sourceFolder = Path.Combine(destinationFolder, sourceDestination);
                            var targetFolder = Path.Combine(Path.Combine(connectorFolder, keyValue.Key), sourceDestination);
                            Utilities.CopyDirectory(sourceFolder, targetFolder, null, true);
                        }
                    }
                    else if ("CB.Exp.Co.PD" == keyValue.Key)
                    {
                        // Entries are taken from the same per-connector folder under common
                        // application data that CB.Exp.Co.PI uses.
                        Copy(Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), @"DorreNia\Express\ExportConnectors"), connectorStringId),
                            keyValue, connectorFolder, signProgram, signPfxOnDisk, signPfxFileName, signPfxPassword, signUsbCommandLine, signDescription, signUrl);
                    }
                    else if (keyValue.Key.StartsWith("CB.SQLite"))
                    {
                        // Because of the key check above, only the exact key "CB.SQLite" reaches
                        // here; it copies nothing and only sets the flag returned to the caller.
                        setupRequires |= 1;
                    }
                    else if (keyValue.Key.StartsWith("CB.Exp.Bin"))
                    {
                        // Covers CB.Exp.Bin, CB.Exp.Bin.NoDel and CB.Exp.Bin.DelIfLast, whose
                        // entries come from expressBin. CB.Id, CB.Drivers.Bin.NoDel and
                        // CB.Uninst.Exp.Bin are written but copy nothing.
                        Copy(expressBin, keyValue, connectorFolder, signProgram, signPfxOnDisk, signPfxFileName, signPfxPassword, signUsbCommandLine, signDescription, signUrl);
                    }
                }
            }

            return setupRequires;
        }

        /// <summary>
        /// Each value is a path relative to sourceFolder, copied to
        /// destinationFolder\&lt;key&gt;\&lt;same relative path&gt;. A directory is copied whole
        /// and a file is copied with overwrite.
        /// </summary>
        private static void Copy(string sourceFolder, KeyValuePair<string, string[]> productInfo, string destinationFolder,
            string signProgram, bool signPfxOnDisk, string signPfxFileName, string signPfxPassword, string[] signUsbCommandLine, string signDescription, string signUrl)
        {
            foreach (string sourceDestination in productInfo.Value)
            {
                string sourceFileName = Path.Combine(sourceFolder, sourceDestination);
                string toFileName = Path.Combine(Path.Combine(destinationFolder, productInfo.Key), sourceDestination);
                if (Directory.Exists(sourceFileName))
                {
                    Utilities.CopyDirectory(sourceFileName, toFileName, null, true);
                    continue;
                }
                Utilities.CopyFile(sourceFileName, toFileName, Utilities.CopyMode.Overwrite, true);
                var fileName = Path.GetFileName(toFileName).ToLower();
                // A copied file is signed when its lowercased name starts with "cb_" or "tocr" and
                // ends in ".exe". For example CB_Tool.EXE is signed, while cb_tool.dll and
                // tool.exe are not. Files inside copied directories are not signed here.
                if ((fileName.StartsWith("cb_") || fileName.StartsWith("tocr")) && (".exe" == Path.GetExtension(toFileName).ToLower()))
                {
                    Utilities.Sign(toFileName, signProgram, signPfxOnDisk, signPfxFileName, signPfxPassword, signUsbCommandLine, signDescription, signUrl, "program");
                }
            }
        }

        private static ConnectorInfo ConnectorInfo(bool express33, string id, string name)
        {
            foreach (var connector in Utilities.ExpressConnectorInfos)
            {
                if (connector.Version.StartsWith(express33 ? "3.3" : "3.2"))
                {
                    if (0 == string.Compare(connector.Id, id, StringComparison.CurrentCultureIgnoreCase))
                    {
                        return connector;
                    }
                }
            }
            throw new NoMoreException("Connector " + name + " not found.");
        }

        #endregion
    }
}
