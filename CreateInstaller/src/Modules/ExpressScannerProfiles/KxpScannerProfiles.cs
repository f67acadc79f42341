/*
 * Describes, stores and builds the installer payload for a list of Express scanner profiles, named
 * by path under Scanners\Profiles without the .ScannerProfile extension. Setup edits the list
 * through a dialog and Serialize stores it as version 0. Build copies each profile file into the
 * installer's SP folder and writes a version 1000 record that lists the names with their
 * extension. Deserialize reads both layouts and strips the extension from 1000 names. File copies
 * go through KxpScannerProfilesDialog.CopyProfile.
 */
using CreateInstaller.Common;
using CreateInstaller.Common.Exceptions;
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

namespace CreateInstaller.Modules.ExpressScannerProfiles
{
	/// <summary>
	/// Module that packages named scanner profiles for Galtarix Express.
	/// </summary>
	public class KxpScannerProfiles : IModule, ISerializable
	{
		internal string[] ProfileNames;

		public KxpScannerProfiles()
		{
			ProfileNames = new string[0];
		}

		/// <summary>
		/// Only profileNames is stored; targets is not kept.
		/// </summary>
		public KxpScannerProfiles(string[] targets, string[] profileNames)
		{
			this.ProfileNames = profileNames;
		}

		public Guid TypeId
		{
			get { return new Guid("{717960A2-6269-40C2-8F96-1A321A27E290}"); }
		}

		public string Label
		{
			get { return "Express,Scanner Profiles"; }
		}

		public string Category
		{
			get { return "Module"; }
		}

		/// <summary>
		/// The first row is a count label such as "1 scanner profile"; the second row is the
		/// ProfileNames array itself.
		/// </summary>
		public string[][] Description
		{
			get
			{
				return new[] {
					new[] { ProfileNames.Length.ToString() + " " + (1 == ProfileNames.Length ? "scanner profile" : "scanner profiles") },
					ProfileNames
				};
			}
		}

		/// <summary>
		/// With baseInstaller any module matches; otherwise the names must match in order, ignoring
		/// case under the current culture.
		/// </summary>
		public bool Equals(IModule module, bool baseInstaller, string productName)
		{
			if(baseInstaller)
				return true;
			var profiles = module as KxpScannerProfiles;
			if(null == profiles)
				return false;
			if(ProfileNames.Length != profiles.ProfileNames.Length)
				return false;
			for(var i = 0; i < ProfileNames.Length; i++)
			{
				if(0 != string.Compare(ProfileNames[i], profiles.ProfileNames[i], StringComparison.CurrentCultureIgnoreCase))
					return false;
			}
			return true;
		}

		public ISerializable Deserialize(TextDeserializer reader)
		{
			var version = reader.ReadInt32();
			switch(version)
			{
				case 0:
					return new KxpScannerProfiles(new string[0], reader.ReadArrayString());
				// This is the layout Build writes: the targets array, a version string that is
				// read and dropped, then the names with their extension.
				case 1000:
					var targets = reader.ReadArrayString();
					reader.ReadString();
					var profileNames = reader.ReadArrayString();
					// Turns "Sub\A.ScannerProfile" into "Sub\A"; for a bare "A.ScannerProfile" the
					// directory part is empty and the result is "A".
					for(var i = 0; i < profileNames.Length; i++)
						profileNames[i] = Path.Combine(Path.GetDirectoryName(profileNames[i]), Path.GetFileNameWithoutExtension(profileNames[i]));
					return new KxpScannerProfiles(targets, profileNames);
				default:
					throw new Exception("Deserialization: Unexpected version.");
			}
		}

		public void Serialize(TextSerializer writer)
		{
			writer.Write(0);
			writer.Write(ProfileNames);
		}

		public bool Setup(string profileName, Guid profileId, bool create, string offlineFolder)
		{
			if(string.IsNullOrEmpty(Utilities.ExpressVersion()))
				throw new NoMoreException("Galtarix Express is not installed on your system.");
			if(!string.IsNullOrEmpty(offlineFolder) && 0 != Process.GetProcessesByName("GaltarixExpress").Length)
				throw new NoMoreException("Please close Galtarix Express and try again.");
			using(var dialog = new KxpScannerProfilesDialog(this, profileName, profileId, create, offlineFolder))
			{
				return DialogResult.OK == dialog.ShowDialog();
			}
		}

		public ProductInfo ProductInfo(string productName)
		{
			return null;
		}

		/// <summary>
		/// Copies each profile from the offline folder's Scanners\Profiles into expressDb's
		/// Scanners/Profiles when the database file is absent and the offline file exists.
		/// </summary>
		public void MakeOffline(string expressBin, string expressDb, string offlineFolder)
		{
			foreach(var name in ProfileNames)
			{
				var source = Path.Combine(Path.Combine(offlineFolder, "Scanners\\Profiles"), name + ".ScannerProfile");
				var target = Path.Combine(Path.Combine(expressDb, "Scanners/Profiles"), name + ".ScannerProfile");
				if(!File.Exists(target) && File.Exists(source))
					KxpScannerProfilesDialog.CopyProfile(source, target);
			}
		}

		public int Build(string folder, string expressBin, string expressDb, string offlineFolder, ProductInfo productInfo, 
			string signProgram, bool signPfxOnDisk, string signPfxFileName, string signPfxPassword, string[] signUsbCommandLine, string signDescription, string signUrl,
			TextSerializer writer)
		{
			// Requires that no Express process is running; builds only when productInfo is null
			// and the list is not empty.
			if(0 != Process.GetProcessesByName("GaltarixExpress").Length)
				throw new NoMoreException("Please close Galtarix Express and try again.");
			var profiles = (null == productInfo) ? ProfileNames : new string[0];
			if(0 == profiles.Length)
				return 0;
			var names = new string[profiles.Length];
			for(var i = 0; i < profiles.Length; i++)
			{
				var profile = profiles[i];
				// The offline copy comes first and the database copy is used only when it is
				// missing; a profile found in neither place stops the build.
				var source = Path.Combine(Path.Combine(offlineFolder, "Scanners\\Profiles"), profile + ".ScannerProfile");
				if(!File.Exists(source))
				{
					source = Path.Combine(Path.Combine(expressDb, "Scanners/Profiles"), profile + ".ScannerProfile");
					if(!File.Exists(source))
						throw new NoMoreException("Export connector not found: " + profile);
				}
				// Each file lands at SP\<name>.ScannerProfile under the build folder, and any
				// subfolder in the name is created first.
				var target = Path.Combine(Path.Combine(folder, "SP"), profile + ".ScannerProfile");
				Utilities.CreateDirectory(Path.GetDirectoryName(target));
				KxpScannerProfilesDialog.CopyProfile(source, target);
				names[i] = profile + ".ScannerProfile";
			}
			// The record is written only after every copy has succeeded; 3.1 and 3.2 map to 3.3 in
			// the target text, as in the jobs module.
			var version = Utilities.ExpressVer();
			if("3.1" == version || "3.2" == version)
				version = "3.3";
			writer.Write(1000);
			writer.Write(("Galtarix Express," + version).Split(';'));
			writer.Write(Utilities.ExpressVer());
			writer.Write(names);
			return 0;
		}
	}
}
