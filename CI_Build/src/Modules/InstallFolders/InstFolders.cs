/*
 * InstFolder describes one folder to install: its source path, two destination lists and a mode,
 * and it writes itself in a version-0 layout. InstFolders holds an array of them. Build checks
 * that each source directory exists, copies it into the build folder under its index number, and
 * then writes the folder list again behind a version-1000 marker. Deserialize treats versions 0
 * and 1000 alike because both carry the same body. Build always returns 0.
 */
using System;
using System.IO;
using System.Linq;
using CI_Build.Common;
using CI_Build.Common.Exceptions;

namespace CI_Build.Modules.InstallFolders
{
	public class InstFolder
	{
		public enum ErrorMode
		{
			Replace,
			Merge,
		}

		public string Source;
		public string[] Destination1 = new string[0];
		public string[] Destination2 = new string[0];
		/// <summary>
		/// The parameterless constructor leaves the mode at Merge; the four-argument constructor
		/// replaces it.
		/// </summary>
		public ErrorMode Error = ErrorMode.Merge;

		public InstFolder ()
		{}

		public InstFolder (string source, string[] destination1, string[] destination2, ErrorMode error)
		{
			Source = source;
			Destination1 = destination1;
			Destination2 = destination2;
			Error = error;
		}

		/// <summary>
		/// Fields are read in exactly the order Serialize writes them.
		/// </summary>
		internal static InstFolder Deserialize (TextDeserializer reader)
		{
			var version = reader.ReadInt32 ();
			if (version == 0) {
				return new InstFolder (reader.ReadPath (), reader.ReadArrayString (), reader.ReadArrayString (),
					(ErrorMode) reader.ReadInt32 ());
			} else {
				throw new Exception ("Deserialization: Unexpected version.");
			}
		}

		public void Serialize(TextSerializer writer)
		{
			writer.Write (0);
			writer.WritePath (Source);
			writer.Write (Destination1);
			writer.Write (Destination2);
			writer.Write ((int)Error);
		}
	}

	public class InstFolders	: IModule, ISerializable
	{
		#region Properties

		public string Name { get { return "Install Folders"; } }

		public Guid TypeId { get { return new Guid ("{5B94850F-5F76-4A8B-AEF0-8DA37DE3A2E7}"); } }

		public string Label { get { return "Windows,Folders"; } }

		public string Category { get { return "Module"; } }

		/// <summary>
		/// Each entry is the last path segment, so "C:\Data\Images" shows as "Images", while a
		/// trailing separator shows as "".
		/// </summary>
		public string[][] Description { get { return new[] {
			new [] { Folders.Length + " " + (1 == Folders.Length ? "folder" : "folders") }, Folders.Select(folder => Path.GetFileName ( folder.Source)).ToArray ()
		}; } }

		#endregion

		#region Installer Manager Integration

		/// <summary>
		/// InstFolder declares no Equals here, so each pair of folders is compared by reference.
		/// </summary>
		public bool Equals (IModule module, bool baseInstaller, string productName)
		{
			if (baseInstaller) return true;

			var instModule = module as InstFolders;
			if (null == instModule) return false;

			if (Folders.Length != instModule.Folders.Length) {
				return false;
			}

			return !Folders.Where ((folder, index) => !folder.Equals (instModule.Folders[index])).Any ();
		}

		#endregion

		#region Members

		public InstFolder[] Folders = new InstFolder[0];

		#endregion

		#region Constructors

		public InstFolders ()
		{}

		public InstFolders(InstFolder[] folders)
		{
			Folders = folders;
		}

		#endregion

		#region ISerializable

		public ISerializable Deserialize (TextDeserializer reader)
		{
			var version = reader.ReadInt32 ();
			switch (version) {
			case 0:
			case 1000:
				return new InstFolders (DeserializeFolders (reader));
			default:
				throw new Exception ("Deserialization: Unexpected version.");
			}
		}

		static InstFolder[] DeserializeFolders(TextDeserializer reader)
		{
			var folders = new InstFolder[reader.ReadInt32 ()];
			for (var i = 0; i < folders.Length; ++i) {
				folders[i] = InstFolder.Deserialize (reader);
			}
			return folders;
		}

		public void Serialize(TextSerializer writer)
		{
			writer.Write (0);
			SerializeFolders (writer, Folders);
		}

		void SerializeFolders(TextSerializer writer, InstFolder[] folders)
		{
			writer.Write (folders.Length);
			foreach (var folder in folders) {
				folder.Serialize (writer);
			}
		}

		#endregion

		#region Actions

		public ProductInfo ProductInfo (string productName) { return null; }

		public int Build(string folder, string expressBin, string expressDb, string offlineFolder,
			ProductInfo productInfo, string signProgram, Utilities.Certificate signPfxCertificate,
			string signPfxFileName, string signPfxPassword, string[] signCommandLine, string signDescription,
			string signUrl, TextSerializer writer)
		{
			// With a product given, nothing is copied or written and the result is 0.
			var copyFolders = null == productInfo ? Folders : new InstFolder[0];
			if (0 == copyFolders.Length) return 0;

			for (var index = 0; index < copyFolders.Length; ++index) {
				var folderItem = Folders [index];
				// A missing source directory stops the build, and folders before it have already
				// been copied.
				if (!Directory.Exists (folderItem.Source)) {
					throw new NoMoreException ("Directory not found: " + folderItem.Source);
				}

				// Each folder is copied to folder\<index>, with "Thumbs.db" passed to the copy
				// routine.
				var baseFolder = Path.Combine (folder, index.ToString ());
				Utilities.CopyDirectory (folderItem.Source, baseFolder, "Thumbs.db", true);
			}

			// The 1000 marker is followed by the Serialize layout, which Deserialize reads back as
			// version 1000.
			writer.Write (1000);
			SerializeFolders (writer, Folders);
			return 0;
		}

		#endregion
	}
}
