/*
 * Keeps parallel arrays of connector names, ids, string ids, DLL names, versions and targets,
 * where one index means one connector. Details for a connector are looked up by id through
 * ConnectorInfo, which throws when the id is unknown. Build writes a version-1000 record for each
 * selected connector. For each one it copies the connector's files into EC\<stringId>, signing
 * qualifying executables, copies a PostInstall folder into PI\<stringId>, and writes the
 * connector's product-info pairs. Serialize keeps only four of the arrays, so a reloaded module
 * has null versions and targets until Equals fills the versions in.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using CI_Build.Common;
using CI_Build.Common.Exceptions;

namespace CI_Build.Modules.GaltarixConnectors
{
	public class KcConnectors : IModule, ISerializable
	{
		#region Properties

		public string Name { get { return "Galtarix Connectors"; } }

		public Guid TypeId { get { return new Guid ("{4C53AD3C-A73B-441B-AD4A-CFCF96B13666}"); } }

		public string Label { get { return "Galtarix,Export Connectors"; } }

		public string Category { get { return "Module"; } }

		/// <summary>
		/// The description is a count phrase, such as "2 connectors", followed by the connector
		/// names.
		/// </summary>
		public string[][] Description { get { return new[] {
			new [] { ConnectorNames.Length + " " + (1 == ConnectorNames.Length ? "connector" : "connectors") }, ConnectorNames
		}; } }

		#endregion

		#region Installer Manager Integration

		/// <summary>
		/// This method has a side effect: when the other module's versions are null, as after a
		/// version-0 load, it fills them by lookup, and the lookup throws for an unregistered id.
		/// </summary>
		public bool Equals (IModule module, bool baseInstaller, string productName)
		{
			var instModule = module as KcConnectors;
			if (null == instModule) return false;
			if (null == instModule.ConnectorVersions) {
				instModule.ConnectorVersions = new string[instModule.ConnectorNames.Length];
				// The loop runs over the other module's names and writes into the other module's
				// array.
				for (var index = 0; index < instModule.ConnectorNames.Length; ++index) {
					var connector = ConnectorInfo (instModule.ConnectorIds [index], instModule.ConnectorNames [index]);
					instModule.ConnectorVersions [index] = connector.Version;
				}
			}

			// In base-installer mode, the version of productName in this module is compared with
			// the version the other module holds under the same name. It returns false if either
			// side lacks that name.
			if (baseInstaller) {
				var baseInfo = ProductInfo (productName);
				if (null == baseInfo) {
					return false;
				}

				for (var i = 0; i < instModule.ConnectorNames.Length; ++i) {
					if (0 == string.Compare (instModule.ConnectorNames [i], productName, StringComparison.CurrentCultureIgnoreCase)) {
						return 0 == string.Compare (instModule.ConnectorVersions [i], baseInfo.Version, StringComparison.CurrentCultureIgnoreCase);
					}
				}
				return false;
			}

			// Otherwise the counts must match, and each position must agree on id and version,
			// ignoring case. Names, string ids and DLLs are not compared.
			if (ConnectorNames.Length != instModule.ConnectorNames.Length) {
				return false;
			}

			for (var i = 0; i < ConnectorNames.Length; ++i) {
				if (0 != string.Compare (ConnectorIds [i], instModule.ConnectorIds [i], StringComparison.CurrentCultureIgnoreCase)) {
					return false;
				}
				// Versions are looked up here when this module's own array is null, which can
				// throw for an unknown id.
				var connectorVersion = null != ConnectorVersions ? ConnectorVersions [i] : ConnectorInfo (ConnectorIds [i], ConnectorNames [i]).Version;
				if (0 != string.Compare (connectorVersion, instModule.ConnectorVersions [i], StringComparison.CurrentCultureIgnoreCase)) {
					return false;
				}
			}
			return true;
		}

		#endregion

		#region Members

		/// <summary>
		/// These arrays are parallel. ConnectorVersions and ConnectorTargets stay null when the
		/// four-argument constructor is used.
		/// </summary>
		public string[] ConnectorNames = new string[0];
		public string[] ConnectorIds = new string[0];
		public string[] ConnectorStringIds = new string[0];
		public string[] ConnectorDlls = new string[0];
		public string[] ConnectorVersions = new string[0];
		public string[] ConnectorTargets = new string[0];

		#endregion

		#region Constructors

		public KcConnectors ()
		{}

		public KcConnectors (string[] connectorNames, string[] connectorIds, string[] connectorStringIds, string[] connectorDlls,
		                    string[] connectorVersions = null, string[] connectorTargets = null)
		{
			ConnectorNames = connectorNames;
			ConnectorIds = connectorIds;
			ConnectorStringIds = connectorStringIds;
			ConnectorDlls = connectorDlls;
			ConnectorVersions = connectorVersions;
			ConnectorTargets = connectorTargets;
		}

		#endregion

		#region ISerializable

		public ISerializable Deserialize (TextDeserializer reader)
		{
			// Version 0 holds the four arrays in Serialize's order. Version 1000 holds a count and
			// then six strings plus a product-info list for each connector.
			var version = reader.ReadInt32 ();
			switch (version) {
			case 0:
				return new KcConnectors (reader.ReadArrayString (), reader.ReadArrayString (), reader.ReadArrayString (), reader.ReadArrayString ());
			case 1000:
				var count = reader.ReadInt32 ();
				var connectorNames = new string[count];
				var connectorIds = new string[count];
				var connectorStringIds = new string[count];
				var connectorDlls = new string[count];
				var connectorVersions = new string[count];
				var connectorTargets = new string[count];
				// The product-info lists are read only to advance the reader; they are not passed
				// to the constructor.
				var connectorProductInfos = new List<Tuple<string, string[]>>[count];
				for (var index = 0; index < count; ++index) {
					connectorNames[index] = reader.ReadString ();
					connectorIds[index] = reader.ReadString ();
					connectorStringIds[index] = reader.ReadString ();
					connectorDlls[index] = reader.ReadString ();
					connectorVersions[index] = reader.ReadString ();
					connectorTargets[index] = reader.ReadString ();
					connectorProductInfos[index] = new List<Tuple<string, string[]>> ();
					// The loop reads a count n and runs exactly n times, because --i goes from n-1
					// down to 0. When n is 0 it reads nothing more.
					for (var i = reader.ReadInt32 (); 0 <= --i;) {
						connectorProductInfos[index].Add (Tuple.Create (reader.ReadString (), reader.ReadArrayString ()));
					}
				}
				return new KcConnectors (connectorNames, connectorIds, connectorStringIds, connectorDlls, connectorVersions, connectorTargets);
			default:
				throw new Exception ("Deserialization: Unexpected version.");
			}
		}

		public void Serialize(TextSerializer writer)
		{
			// Only four arrays are written, so versions and targets are lost on a save and reload.
			writer.Write (0);
			writer.Write (ConnectorNames);
			writer.Write (ConnectorIds);
			writer.Write (ConnectorStringIds);
			writer.Write (ConnectorDlls);
		}

		#endregion

		#region Actions

		/// <summary>
		/// The first name that matches, ignoring case, wins. Elements 5 and 6 of the connector's
		/// "CB.Id" entry supply two of the fields, and element 6 is split on ';'. It returns null
		/// when no name matches.
		/// </summary>
		public ProductInfo ProductInfo (string productName)
		{
			for (var index = 0; index < ConnectorNames.Length; ++index) {
				if (0 == string.Compare (ConnectorNames[index], productName, StringComparison.CurrentCultureIgnoreCase)) 
				{
					var connectorInfo = ConnectorInfo (ConnectorIds[index], ConnectorNames[index]);
					var idProductInfo = connectorInfo.ProductInfos["CB.Id"];
					return new ProductInfo (ConnectorIds[index], ConnectorNames[index],
						ConnectorStringIds[index], idProductInfo[5], Path.GetFileName (connectorInfo.DllFileName),
						connectorInfo.Version, idProductInfo[6].Split (';'));
				}
			}
			return null;
		}

		public int Build(string folder, string expressBin, string expressDb, string offlineFolder,
			ProductInfo productInfo, string signProgram, Utilities.Certificate signPfxCertificate,
			string signPfxFileName, string signPfxPassword, string[] signCommandLine, string signDescription,
			string signUrl, TextSerializer writer)
		{
			int[] productIndices;
			// With no product, all indices are built; with three connectors that gives {0,1,2}.
			// With a product, only the first id equal to productInfo.Id under case-sensitive == is
			// built, unlike the case-insensitive comparisons used elsewhere.
			if (null == productInfo) {
				productIndices = new int[ConnectorIds.Length];
				for (var index = 0; index < ConnectorIds.Length; ++index) {
					productIndices[index] = index;
				}
			} else {
				productIndices = new int[0];
				for (var i = 0; i < ConnectorIds.Length; ++i) {
					if (productInfo.Id == ConnectorIds[i]) {
						productIndices = new int[] { i };
						break;
					}
				}
			}

			// When no connector is selected, the method returns before writing anything.
			if (0 == productIndices.Length) {
				return 0;
			}

			// The layout is 1000, the count, and then for each connector six values followed by
			// its product-info count and key/value pairs, which is what the version-1000 branch of
			// Deserialize reads.
			writer.Write (1000);
			writer.Write (productIndices.Length);
			foreach (var index in productIndices) {
				var name = ConnectorNames [index];
				var id = ConnectorIds [index];
				var stringId = ConnectorStringIds [index];
				var connectorInfo = ConnectorInfo (id, name);
				var dllFileName = connectorInfo.DllFileName;

				if (!File.Exists (dllFileName)) {
					throw new NoMoreException ("Export connector not found: " + name);
				}

				writer.Write (name);
				writer.Write (id);
				writer.Write (stringId);
				writer.Write (Path.GetFileName (dllFileName));
				writer.Write (connectorInfo.Version);
				writer.Write (connectorInfo.Targets);

				var connectorFolder = Path.Combine (folder, "EC");
				connectorFolder = Path.Combine (connectorFolder, stringId);
				Utilities.CreateDirectory (connectorFolder);

				var sourceFolder = Path.GetDirectoryName (dllFileName);
				// All files under the DLL's folder are copied recursively, with relative paths
				// kept, and any "uninstaller.exe" is skipped regardless of case. For a source
				// "C:\X" and a file "C:\X\sub\a.dll", the Substring call yields "sub\a.dll".
				foreach (var fileName in Directory.GetFiles (sourceFolder, "*.*", SearchOption.AllDirectories)) {
					if ("uninstaller.exe" == Path.GetFileName (fileName).ToLower ()) {
						continue;
					}

					var destinationFileName = Path.Combine (connectorFolder, fileName.Substring (sourceFolder.Length + 1));
					Utilities.CopyFile (fileName, destinationFileName, Utilities.CopyMode.Overwrite, true);
					// Copied files named cb_*.exe, checked without regard to case (for example
					// "CB_Run.EXE"), are signed as programs.
					if (Path.GetFileName (destinationFileName).ToLower ().StartsWith ("cb_")
						&& ".exe" == Path.GetExtension (destinationFileName).ToLower ()) {
						Utilities.Sign (destinationFileName, signProgram, signPfxCertificate, signPfxFileName,
							signPfxPassword, signCommandLine, signDescription, signUrl, "program");
					}
				}

				// Copy PostInstall.
				var postInstallFolder = Path.Combine (folder, "PI");
				postInstallFolder = Path.Combine (postInstallFolder, stringId);
				// The PostInstall source lives under common application data, in a folder named by
				// the connector's string id.
				sourceFolder = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
				sourceFolder = Path.Combine (sourceFolder, @"DorreNia\Galtarix\ExportConnectors\" + stringId + @"\PostInstall");
				Utilities.CopyDirectory (sourceFolder, postInstallFolder, null, true);

				// Serialize ProductInfo.
				var dictionary = connectorInfo.ProductInfos;
				writer.Write (dictionary.Count);
				foreach (var connectorProductInfo in dictionary) {
					writer.Write (connectorProductInfo.Key);
					writer.Write (connectorProductInfo.Value);
					// Only keys starting with "CB." are checked, and among them only "CB.Id" is
					// allowed. Each check runs after its pair has been written.
					if (connectorProductInfo.Key.StartsWith ("CB.") && new[] {"CB.Id"}.All (valid => {return valid != connectorProductInfo.Key;})) {
						throw new NoMoreException ("Galtarix Export connector '" + name + "' uses an invalid product info key: " + connectorProductInfo.Key);
					}
				}
			}
			return 0;
		}

		/// <summary>
		/// This returns the first registered connector whose Id matches, ignoring case, and throws
		/// with the connector's name when none does.
		/// </summary>
		static ConnectorInfo ConnectorInfo (string id, string name)
		{
			foreach (var info in Utilities.GaltarixConnectorInfos) {
				if (0 == string.Compare (info.Id, id, StringComparison.CurrentCultureIgnoreCase)) {
					return info;
				}
			}
			throw new NoMoreException ("Connector " + name + " not found.");
		}

		#endregion
	}
}
