/*
 * Keeps a list of InstFolder entries as an installer module. Serialize writes version 0 with a
 * count and each entry. Build checks every source folder and copies it into the build folder under
 * its list index, then writes the same list with version 1000. Deserialize accepts either version,
 * since both use one layout.
 */
using CreateInstaller.Common;
using CreateInstaller.Common.Exceptions;
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace CreateInstaller.Modules.InstallFolders
{
	public class InstFolders : IModule, ISerializable
	{
		internal InstFolder[] Folders;

		public InstFolders()
		{
			Folders = new InstFolder[0];
		}

		public InstFolders(InstFolder[] folders)
		{
			Folders = folders;
		}

		public Guid TypeId
		{
			get { return new Guid("{5B94850F-5F76-4A8B-AEF0-8DA37DE3A2E7}"); }
		}

		public string Label
		{
			get { return "Windows,Folders"; }
		}

		public string Category
		{
			get { return "Module"; }
		}

		public string[][] Description
		{
			get
			{
				// The second row gives the last path segment of each source folder.
				return new[] { new[] {
						Folders.Length.ToString() + " " + (1 == Folders.Length ? "folder" : "folders") },
						Folders.Select(folder => Path.GetFileName(folder.Source)).ToArray() };
			}
		}

		public bool Equals(IModule module, bool baseInstaller, string productName)
		{
			if(baseInstaller)
				return true;
			var folders = module as InstFolders;
			if(null == folders)
				return false;
			if(Folders.Length != folders.Folders.Length)
				return false;
			// Returns true only when no element differs, so equal lists give true here.
			return !Folders.Where((folder, index) => !folder.Equals(folders.Folders[index])).Any();
		}

		public ISerializable Deserialize(TextDeserializer reader)
		{
			var version = reader.ReadInt32();
			if(0 == version || 1000 == version)
				return new InstFolders(DeserializeFolders(reader));
			throw new Exception("Deserialization: Unexpected version.");
		}

		/// <summary>
		/// The count comes first, then one InstFolder record is read for each slot.
		/// </summary>
		private static InstFolder[] DeserializeFolders(TextDeserializer reader)
		{
			var folders = new InstFolder[reader.ReadInt32()];
			for(var i = 0; i < folders.Length; i++)
				folders[i] = InstFolder.Deserialize(reader);
			return folders;
		}

		public void Serialize(TextSerializer writer)
		{
			writer.Write(0);
			SerializeFolders(writer, Folders);
		}

		private void SerializeFolders(TextSerializer writer, InstFolder[] folders)
		{
			writer.Write(folders.Length);
			foreach(var folder in folders)
				folder.Serialize(writer);
		}

		public bool Setup(string profileName, Guid profileId, bool create, string offlineFolder)
		{
			using(var dialog = new InstFoldersDialog(this, profileName, profileId, create, offlineFolder))
			{
				return DialogResult.OK == dialog.ShowDialog();
			}
		}

		public ProductInfo ProductInfo(string productName)
		{
			return null;
		}

		public void MakeOffline(string expressBin, string expressDb, string offlineFolder)
		{
		}

		/// <summary>
		/// Packages only when productInfo is null, and any missing source folder stops the build
		/// with an exception. Folder i is copied to &lt;folder&gt;\i, so list order links each copy
		/// to its entry, and the result is always 0.
		/// </summary>
		public int Build(string folder, string expressBin, string expressDb, string offlineFolder, ProductInfo productInfo,
			string signProgram, bool signPfxOnDisk, string signPfxFileName, string signPfxPassword, string[] signUsbCommandLine, string signDescription, string signUrl,
			TextSerializer writer)
		{
			var folders = (null == productInfo) ? Folders : new InstFolder[0];
			if(0 == folders.Length)
				return 0;
			for(var i = 0; i < folders.Length; i++)
			{
				var instFolder = Folders[i];
				if(!Directory.Exists(instFolder.Source))
					throw new NoMoreException("Directory not found: " + instFolder.Source);
				var temp = Path.Combine(folder, i.ToString());
				Utilities.CopyDirectory(instFolder.Source, temp, "Thumbs.db", true);
			}
			writer.Write(1000);
			SerializeFolders(writer, Folders);
			return 0;
		}
	}
}
