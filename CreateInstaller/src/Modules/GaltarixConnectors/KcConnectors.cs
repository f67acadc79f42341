/*
 * Describes a set of export connectors chosen by the user and turns them into installer content.
 * The parallel arrays hold one entry per connector at the same index. Equals, ProductInfo and
 * Build resolve each entry's installed details by id through the ConnectorInfo helper, which
 * throws when the id is not among Utilities.GaltarixConnectorInfos. Serialize writes only the
 * short version-0 record of names, ids, string ids and DLLs. Build writes the version-1000 record
 * that Deserialize also accepts, copying each connector's files, signing its executables and
 * appending its product info. Equals fills in missing versions lazily, so a record read back from
 * version 0 gets its versions from the connectors installed at the time of the first comparison.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CreateInstaller.Common;

namespace CreateInstaller.Modules.GaltarixConnectors
{
    public class KcConnectors : IModule, ISerializable
    {
        /// <summary>
        /// A new Guid is built on every read, but its value never changes, so the module type is
        /// recognised by value comparison.
        /// </summary>
        public Guid TypeId => new Guid("{4C53AD3C-A73B-441B-AD4A-CFCF96B13666}");

        #region Properties

        public string Label => "Galtarix,Export Connectors";
        public string Category => "Module";

        /// <summary>
        /// The first row is a count summary and the second row lists the names. For example, 1 name
        /// gives "1 connector", while 0 or 3 names give "0 connectors" or "3 connectors".
        /// </summary>
        public string[][] Description => new[]
            {
                new[] {ConnectorNames.Length + " " + (1 == ConnectorNames.Length ? "connector" : "connectors")},
                ConnectorNames
            };

        #endregion

        #region Member Variables

        /// <summary>
        /// These are parallel arrays: index i in each one describes the same connector. Loops below
        /// run to the length of ConnectorNames or ConnectorIds and index the other arrays with it,
        /// so all of them must have the same length.
        /// </summary>
        internal string[] ConnectorNames = new string[0];
        internal string[] ConnectorIds = new string[0];
        internal string[] ConnectorStringIds = new string[0];
        internal string[] ConnectorDlls = new string[0];
        /// <summary>
        /// Versions and targets start as empty arrays here. They are null after a version-0 read,
        /// or when the second constructor is called without them. Equals replaces a null versions
        /// array with the versions of the installed connectors.
        /// </summary>
        internal string[] ConnectorVersions = new string[0];
        internal string[] ConnectorTargets = new string[0];

        #endregion

        #region Constructors|Destructors

        public KcConnectors()
        {
        }

        /// <summary>
        /// The arrays are stored by reference, not copied, so later changes the caller makes to
        /// them show through in this module.
        /// </summary>
        public KcConnectors(string[] connectorNames, string[] connectorIds, string[] connectorStringIds, string[] connectorDlls, string[] connectorVersions = null,
            string[] connectorTargets = null)
        {
            ConnectorNames = connectorNames;
            ConnectorIds = connectorIds;
            ConnectorStringIds = connectorStringIds;
            ConnectorDlls = connectorDlls;
            ConnectorVersions = connectorVersions;
            ConnectorTargets = connectorTargets;
        }

        #endregion

        #region Methods

        /// <summary>
        /// The comparison can throw, through ConnectorInfo, when an id is no longer installed. It
        /// also writes into module and into this instance, because null version arrays are filled
        /// in before comparing.
        /// </summary>
        public bool Equals(IModule module, bool baseInstaller, string productName)
        {
            if (!(module is KcConnectors moduleKcConnectors)) return false;

            // This fills the other module's versions from what is installed now. A module read
            // from a version-0 record therefore compares as if it held the current connector
            // versions.
            if (null == moduleKcConnectors.ConnectorVersions)
            {
                moduleKcConnectors.ConnectorVersions = new string[moduleKcConnectors.ConnectorNames.Length];
                for (var connectorIdsIndex = 0; connectorIdsIndex < moduleKcConnectors.ConnectorNames.Length; connectorIdsIndex++)
                {
                    var connectorInfo = ConnectorInfo(moduleKcConnectors.ConnectorIds[connectorIdsIndex], moduleKcConnectors.ConnectorNames[connectorIdsIndex]);
                    moduleKcConnectors.ConnectorVersions[connectorIdsIndex] = connectorInfo.Version;
                }
            }

            // For a base installer only the connector named productName matters. It matches when
            // its recorded version equals the version ProductInfo reports for that name on this
            // instance.
            if (baseInstaller)
            {
                var productInfo = ProductInfo(productName);
                if (null == productInfo) return false;

                for (var connectorsIndex = 0; connectorsIndex < moduleKcConnectors.ConnectorNames.Length; connectorsIndex++)
                {
                    // The first connector whose name matches case-insensitively decides the
                    // result. If no name matches, the loop ends and false is returned.
                    if (0 != string.Compare(moduleKcConnectors.ConnectorNames[connectorsIndex], productName, StringComparison.CurrentCultureIgnoreCase)) continue;
                    return 0 == string.Compare(moduleKcConnectors.ConnectorVersions[connectorsIndex], productInfo.Version, StringComparison.CurrentCultureIgnoreCase);
                }

                return false;
            }

            // Outside the base-installer case, the sets must match one to one: same count, then
            // the same id and version at each index.
            if (ConnectorNames.Length != moduleKcConnectors.ConnectorNames.Length) return false;

            if (null == ConnectorVersions)
            {
                ConnectorVersions = new string[ConnectorNames.Length];
                for (var connectorIdsIndex = 0; connectorIdsIndex < ConnectorNames.Length; connectorIdsIndex++)
                    ConnectorVersions[connectorIdsIndex] = ConnectorInfo(ConnectorIds[connectorIdsIndex], ConnectorNames[connectorIdsIndex]).Version;
            }

            // The comparison is by position, so [A, B] against [B, A] is false even with identical
            // versions. Names are not compared here, only ids and versions, both
            // case-insensitively.
            for (var connectorIdsIndex = 0; connectorIdsIndex < ConnectorNames.Length; connectorIdsIndex++)
            {
                if (0 != string.Compare(ConnectorIds[connectorIdsIndex], moduleKcConnectors.ConnectorIds[connectorIdsIndex], StringComparison.CurrentCultureIgnoreCase))
                    return false;

                if (0 != string.Compare(ConnectorVersions[connectorIdsIndex], moduleKcConnectors.ConnectorVersions[connectorIdsIndex], StringComparison.CurrentCultureIgnoreCase))
                    return false;
            }

            return true;
        }

        public ISerializable Deserialize(TextDeserializer reader)
        {
            const int currentVersion = 1000;

            var version = reader.ReadInt32();
            switch (version)
            {
                case 0:
                    // A version-0 record is just the four arrays in the order Serialize writes
                    // them. Versions and targets are passed as null.
                    return new KcConnectors(reader.ReadArrayString(), reader.ReadArrayString(), reader.ReadArrayString(), reader.ReadArrayString());
                case currentVersion:
                    // The version-1000 layout matches Build: a count, then per connector six
                    // strings followed by a count of product-info key and array pairs.
                    var connectorCount = reader.ReadInt32();
                    var connectorNames = new string[connectorCount];
                    var connectorIds = new string[connectorCount];
                    var connectorStringIds = new string[connectorCount];
                    var connectorDlls = new string[connectorCount];
                    var connectorVersions = new string[connectorCount];
                    var connectorTargets = new string[connectorCount];
                    var connectorInfos = new List<Tuple<string, string[]>>[connectorCount];
                    for (var connectorCountIndex = 0; connectorCountIndex < connectorCount; connectorCountIndex++)
                    {
                        connectorNames[connectorCountIndex] = reader.ReadString();
                        connectorIds[connectorCountIndex] = reader.ReadString();
                        connectorStringIds[connectorCountIndex] = reader.ReadString();
                        connectorDlls[connectorCountIndex] = reader.ReadString();
                        connectorVersions[connectorCountIndex] = reader.ReadString();
                        connectorTargets[connectorCountIndex] = reader.ReadString();
                        connectorInfos[connectorCountIndex] = new List<Tuple<string, string[]>>();
                        var productInfoCount = reader.ReadInt32();
                        // The pre-decrement runs the body exactly productInfoCount times. A count
                        // of 2 reads two pairs (1, then 0) and stops at -1; a count of 0 reads
                        // none.
                        while (0 <= --productInfoCount)
                            connectorInfos[connectorCountIndex].Add(Tuple.Create(reader.ReadString(), reader.ReadArrayString()));
                    }

                    return new KcConnectors(connectorNames, connectorIds, connectorStringIds, connectorDlls, connectorVersions, connectorTargets);
                default:
                    // Any other version number stops deserialization with an exception.
                    throw new Exception("Deserialization: Unexpected version.");
            }
        }

        public void Serialize(TextSerializer writer)
        {
            // Only the version-0 layout is written, without versions or targets. Reading it back
            // yields null versions, which Equals recomputes from the installed connectors.
            const int currentVersion = 0;
            writer.Write(currentVersion);
            writer.Write(ConnectorNames);
            writer.Write(ConnectorIds);
            writer.Write(ConnectorStringIds);
            writer.Write(ConnectorDlls);
        }

        public bool Setup(string profileName, Guid profileId, bool create, string offlineFolder) // doubles as isEquals, isInstalled, isAvailable
        {
            // The check for a running Galtarix Express process applies only when an offline folder
            // is given.
            if (!string.IsNullOrEmpty(offlineFolder))
            {
                var expressProcesses = Process.GetProcessesByName("GaltarixExpress");
                if (0 != expressProcesses.Length)
                    throw new Exceptions.NoMoreException("Please close Galtarix Express and try again.");
            }

            // The dialog receives this instance. The result is true only when the dialog closes
            // with OK.
            using (var dialog = new KcConnectorsDialog(this, profileName, profileId, create, offlineFolder))
            {
                return DialogResult.OK == dialog.ShowDialog();
            }
        }

        /// <summary>
        /// Returns data for the first connector whose name matches productName case-insensitively,
        /// or null when none does.
        /// </summary>
        public ProductInfo ProductInfo(string productName)
        {
            for (var connectorsIndex = 0; connectorsIndex < ConnectorNames.Length; connectorsIndex++)
            {
                if (0 != string.Compare(ConnectorNames[connectorsIndex], productName, StringComparison.CurrentCultureIgnoreCase)) continue;

                var connectorInfo = ConnectorInfo(ConnectorIds[connectorsIndex], ConnectorNames[connectorsIndex]);
                // The "CB.Id" entry of the connector's product infos supplies two constructor
                // arguments: the element at position 5, and the element at position 6, split on
                // ';' into the targets.
                var galtarixInfo = connectorInfo.ProductInfos["CB.Id"];
                return new ProductInfo(ConnectorIds[connectorsIndex], ConnectorNames[connectorsIndex],
                    ConnectorStringIds[connectorsIndex], galtarixInfo[5], Path.GetFileName(connectorInfo.DllFileName), connectorInfo.Version, galtarixInfo[6].Split(';'));
            }

            return null;
        }

        public void MakeOffline(string expressBin, string expressDb, string offlineFolder)
        {
        }

        public int Build(string folder, string expressBin, string expressDb, string offlineFolder, ProductInfo productInfo,
            string signProgram, bool signPfxOnDisk, string signPfxFileName, string signPfxPassword, string[] signUsbCommandLine, string signDescription, string signUrl,
            TextSerializer writer)
        {
            var expressProcesses = Process.GetProcessesByName("GaltarixExpress");
            if (0 != expressProcesses.Length)
                throw new Exceptions.NoMoreException("Please close Galtarix Express and try again.");

            int[] connectorsIndices;
            // Without a productInfo, every connector is packed, in array order.
            if (null == productInfo)
            {
                connectorsIndices = new int[ConnectorIds.Length];
                for (var connectorsIndex = 0; connectorsIndex < ConnectorIds.Length; connectorsIndex++) connectorsIndices[connectorsIndex] = connectorsIndex;
            }
            else
            {
                connectorsIndices = new int[0];
                for (var connectorsIndex = 0; connectorsIndex < ConnectorIds.Length; connectorsIndex++)
                {
                    // Here the ids are compared with !=, which is ordinal and case-sensitive,
                    // unlike the case-insensitive comparisons elsewhere in this class. Only the
                    // first match is kept.
                    if (productInfo.Id != ConnectorIds[connectorsIndex]) continue;
                    connectorsIndices = new[] { connectorsIndex };
                    break;
                }
            }

            // When no connector is selected, nothing is written to writer and 0 is returned.
            if (0 == connectorsIndices.Length) return 0;

            const int currentVersion = 1000;
            // The layout written here (count, six strings per connector, then product-info pairs)
            // is the one Deserialize reads under version 1000.
            writer.Write(currentVersion);
            writer.Write(connectorsIndices.Length);

            foreach (var connectorsIndex in connectorsIndices)
            {
                var connectorName = ConnectorNames[connectorsIndex];
                var connectorId = ConnectorIds[connectorsIndex];
                var connectorStringId = ConnectorStringIds[connectorsIndex];
                var connectorInfo = ConnectorInfo(connectorId, connectorName);
                var connectorDll = connectorInfo.DllFileName;
                // The DLL path comes from the installed connector info, not from ConnectorDlls. A
                // missing file aborts the build.
                if (!File.Exists(connectorDll)) throw new Exceptions.NoMoreException("Export connector not found: " + connectorName);

                writer.Write(connectorName);
                writer.Write(connectorId);
                writer.Write(connectorStringId);
                writer.Write(Path.GetFileName(connectorDll));
                writer.Write(connectorInfo.Version);
                writer.Write(connectorInfo.Targets);

                // Each connector's files go to folder\EC\<string id>, mirroring every subfolder of
                // the directory that contains the DLL.
                var connectorPath = Path.Combine(Path.Combine(folder, "EC"), connectorStringId);
                Utilities.CreateDirectory(connectorPath);
                var source = Path.GetDirectoryName(connectorDll);
                // ReSharper disable once PossibleNullReferenceException
                foreach (var sourcePath in Directory.GetFiles(source, "*.*", SearchOption.AllDirectories))
                {
                    if ("uninstaller.exe" == Path.GetFileName(sourcePath).ToLower()) continue;

                    // This strips the source directory and its separator. For example, source
                    // C:\C1 and file C:\C1\sub\a.dll give sub\a.dll under connectorPath.
                    var destinationPath = Path.Combine(connectorPath, sourcePath.Substring(source.Length + 1));
                    Utilities.CopyFile(sourcePath, destinationPath, Utilities.CopyMode.Overwrite, true);

                    // Only copied files whose names start with "cb_" and end in ".exe", in any
                    // case, are signed. CB_Run.exe is signed; cb_x.dll and Tool.exe are not.
                    if (!Path.GetFileName(destinationPath).ToLower().StartsWith("cb_") || ".exe" != Path.GetExtension(destinationPath).ToLower()) continue;
                    Utilities.Sign(destinationPath, signProgram, signPfxOnDisk, signPfxFileName, signPfxPassword, signUsbCommandLine, signDescription, signUrl,
                        "program");
                }

                // copy PostInstall customization..
                var databasePath = Path.Combine(Path.Combine(folder, "PI"), connectorStringId);
                // PostInstall files come from the connector's folder under the common application
                // data directory and land in folder\PI\<string id>.
                source = Path.Combine(Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "DorreNia\\Galtarix\\ExportConnectors"), connectorStringId), "PostInstall");
                Utilities.CopyDirectory(source, databasePath, null, true);

                var galtarixProductInfos = connectorInfo.ProductInfos;
                // The count is written first and then each key with its array. A pair is written
                // before its key is checked, so a failing key leaves a partly written record.
                writer.Write(galtarixProductInfos.Count);
                foreach (var connectorProductInfo in galtarixProductInfos)
                {
                    writer.Write(connectorProductInfo.Key);
                    writer.Write(connectorProductInfo.Value);
                    // This continues when the key does not start with "CB." or when it is exactly
                    // "CB.Id". So "Foo" and "CB.Id" pass, while "CB.Other" throws.
                    if (!connectorProductInfo.Key.StartsWith("CB.") || !new[] { "CB.Id" }.All(valid => valid != connectorProductInfo.Key)) continue;
                    throw new Exceptions.NoMoreException("Galtarix Export connector '" + connectorName + "' uses an invalid product info key: " + connectorProductInfo.Key);
                }
            }

            return 0;
        }

        #endregion

        #region Helpers

        /// <summary>
        /// A linear search of the installed connector infos by id, ignoring case. The name is used
        /// only in the exception message when no id matches.
        /// </summary>
        private static ConnectorInfo ConnectorInfo(string id, string name)
        {
            foreach (var galtarixConnector in Utilities.GaltarixConnectorInfos)
            {
                if (0 != string.Compare(galtarixConnector.Id, id, StringComparison.CurrentCultureIgnoreCase)) continue;
                return galtarixConnector;
            }

            throw new Exceptions.NoMoreException("Connector " + name + " not found.");
        }

        #endregion
    }
}
