/*
 * Holds a list of scanner profile names, compares it with another module's list, and stores or
 * reloads it. At build time it copies each named profile into an "SP" subfolder and writes a
 * record in the version-1000 layout. Serialize writes the short version-0 layout, which holds the
 * names only. Deserialize reads either that layout or the one Build writes. Build refuses to run
 * while a process with the name checked in Build is running, and it copies nothing when a product
 * is given.
 */
using System;
using System.Diagnostics;
using System.IO;
using CI_Build.Common;
using CI_Build.Common.Exceptions;

namespace CI_Build.Modules.ExpressScannerProfiles
{
	public class KxpScannerProfiles : IModule, ISerializable
	{
		#region Properties

		public string Name { get { return "Express Scanner Profiles"; } }

		public Guid TypeId { get { return new Guid ("{717960A2-6269-40C2-8F96-1A321A27E290}"); } }

		public string Label { get { return "Express,Scanner Profiles"; } }

		public string Category { get { return "Module"; } }

		/// <summary>
		/// The first row is a count phrase: one name gives "1 scanner profile" and three give "3
		/// scanner profiles". The second row is the names themselves.
		/// </summary>
		public string[][] Description { get { return new[] {
			new [] { ProfileNames.Length + " " + (1 == ProfileNames.Length ? "scanner profile" : "scanner profiles") }, ProfileNames
		}; } }

		#endregion

		#region Installer Manager Integration

		/// <summary>
		/// When baseInstaller is set, any module counts as equal. Otherwise the other module must
		/// be of the same type and its names must match position by position, ignoring case under
		/// the current culture, so {"A","B"} and {"b","a"} differ.
		/// </summary>
		public bool Equals (IModule module, bool baseInstaller, string productName)
		{
			if (baseInstaller) {
				return true;
			}

			var instModule = module as KxpScannerProfiles;
			if (null == instModule) return false;
			if (ProfileNames.Length != instModule.ProfileNames.Length) {
				return false;
			}

			for (var i = 0; i < ProfileNames.Length; ++i) {
				if (0 != string.Compare (ProfileNames [i], instModule.ProfileNames [i], StringComparison.CurrentCultureIgnoreCase)) {
					return false;
				}
			}
			return true;
		}

		#endregion

		#region Members

		/// <summary>
		/// These are bare names without extension; Build appends ".ScannerProfile" to find and name
		/// the files.
		/// </summary>
		public string[] ProfileNames = new string[0];

		#endregion

		#region Constructors

		public KxpScannerProfiles () { }

		/// <summary>
		/// The targets argument is not stored; only the names survive construction.
		/// </summary>
		public KxpScannerProfiles (string[] targets, string[] profileNames)
		{
			ProfileNames = profileNames;
		}

		#endregion

		#region ISerializable

		public ISerializable Deserialize (TextDeserializer reader)
		{
			// Version 0 is the layout Serialize writes; version 1000 is the layout Build writes to
			// its writer.
			var version = reader.ReadInt32 ();
			switch (version) {
			case 0:
				return new KxpScannerProfiles (new string[0], reader.ReadArrayString ());
			case 1000:
				var targets = reader.ReadArrayString ();
				// This skips the version string that Build writes between the targets and the file
				// names.
				reader.ReadString ();
				var profileNames = reader.ReadArrayString ();
				// Build recorded names with ".ScannerProfile" appended, so the extension is
				// stripped here. For "Front.ScannerProfile", the directory part is "", and
				// combining it with "Front" gives back "Front".
				for (var i = 0; i < profileNames.Length; ++i) {
					profileNames[i] = Path.Combine (Path.GetDirectoryName (profileNames[i]),
						Path.GetFileNameWithoutExtension (profileNames[i]));
				}
				return new KxpScannerProfiles (targets, profileNames);
			default:
				throw new Exception ("Deserialization: Unexpected version.");
			}
		}

		public void Serialize(TextSerializer writer)
		{
			writer.Write (0);
			writer.Write (ProfileNames);
		}

		#endregion

		#region Actions

		public ProductInfo ProductInfo (string productName) { return null; }

		public int Build(string folder, string expressBin, string expressDb, string offlineFolder,
			ProductInfo productInfo, string signProgram, Utilities.Certificate signPfxCertificate,
			string signPfxFileName, string signPfxPassword, string[] signCommandLine, string signDescription,
			string signUrl, TextSerializer writer)
		{
			// Build throws while any process with this name exists, before any file is touched.
			if (0 < Process.GetProcessesByName ("GaltarixExpress").Length) {
				throw new NoMoreException ("Please close Galtarix Express and try again.");
			}
			// With a product given, the list is empty, so the method returns 0 and writes nothing
			// to the writer.
			var copyProfiles = null == productInfo ? ProfileNames : new string[0];
			if (0 == copyProfiles.Length) return 0;

			var profileNames = new string[copyProfiles.Length];
			for (var index = 0; index < copyProfiles.Length; ++index) {
				var name = copyProfiles[index];
				// The offline folder is searched first and the database folder second; a profile
				// missing from both throws.
				var profileFileName = Path.Combine (offlineFolder, "Scanners\\Profiles");
				profileFileName = Path.Combine (profileFileName, name + ".ScannerProfile");
				if (!File.Exists (profileFileName)) {
					profileFileName = Path.Combine (expressDb, "Scanners/Profiles");
					profileFileName = Path.Combine (profileFileName, name + ".ScannerProfile");
					if (!File.Exists (profileFileName)) {
						throw new NoMoreException ("Scanner profile not found: " + name);
					}
				}

				// Every profile lands in folder\SP\<name>.ScannerProfile, and the SP directory is
				// created first.
				var profileDestinationFileName = Path.Combine (folder, "SP");
				profileDestinationFileName = Path.Combine (profileDestinationFileName, name + ".ScannerProfile");
				Utilities.CreateDirectory (Path.GetDirectoryName (profileDestinationFileName));

				CopyProfile (profileFileName, profileDestinationFileName);

				profileNames[index] = name + ".ScannerProfile";
			}

			var version = Utilities.ExpressVer();
			if ("3.1" == version || "3.2" == version) {
				version = "3.3";
			}

			// The record order is 1000, the targets array, the version string and the file-name
			// array, which matches the version-1000 branch of Deserialize.
			writer.Write (1000);
			// The label joined with version "3.4" contains no ';', so Split yields a one-element
			// array.
			writer.Write (("Galtarix Express," + version).Split (';'));
			writer.Write (Utilities.ExpressVer ());
			writer.Write (profileNames);

			return 0;
		}

		/// <summary>
		/// The profile is copied first. Its ScannerName node is then read from the source XML. If
		/// that value is non-empty and not "FolderScan" (case ignored), the sibling
		/// &lt;ScannerName&gt;.ScannerCapabilities file is copied when it exists, and a missing one
		/// is skipped silently.
		/// </summary>
		public static void CopyProfile(string profileFileName, string profileDestinationFileName)
		{
			Utilities.CopyFile (profileFileName, profileDestinationFileName, Utilities.CopyMode.Overwrite, true);

			var scannerType = Utilities.XmlGetNodeValue (profileFileName,
				"/SerializedRoot/ScanSettings/Members/ScannerName", "");
			if (false == string.IsNullOrEmpty (scannerType) && 0 != string.Compare (scannerType, "FolderScan",	StringComparison.CurrentCultureIgnoreCase)) {
				var scannerCapabilitiesFileName = Path.Combine (Path.GetDirectoryName (profileFileName), scannerType + ".ScannerCapabilities");
				var scannerCapabilitiesDestinationFileName = Path.Combine (Path.GetDirectoryName (profileDestinationFileName), scannerType + ".ScannerCapabilities");
				if (File.Exists (scannerCapabilitiesFileName)) {
					Utilities.CopyFile (scannerCapabilitiesFileName, scannerCapabilitiesDestinationFileName,
						Utilities.CopyMode.Overwrite, true);
				}
			}
		}

		#endregion
	}
}
