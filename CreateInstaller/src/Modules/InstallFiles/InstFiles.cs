/*
 * Keeps a list of InstFile entries as an installer module. Serialize writes version 0 followed by
 * a count and each entry. Build copies every source file into the build folder under its list
 * index and writes the same list with version 1000. Deserialize accepts either version, since both
 * use one layout, and Build's return value carries flags for ODBC data files.
 */
using CreateInstaller.Common;
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace CreateInstaller.Modules.InstallFiles
{
	public class InstFiles : IModule, ISerializable
	{
		internal InstFile[] Files;

		public InstFiles()
		{
			Files = new InstFile[0];
		}

		public InstFiles(InstFile[] files)
		{
			Files = files;
		}

		public Guid TypeId
		{
			get { return new Guid("{FB228DB0-2689-45D9-A13C-1E214253F4DB}"); }
		}

		public string Label
		{
			get { return "Windows,Files"; }
		}

		public string Category
		{
			get { return "Module"; }
		}

		/// <summary>
		/// The second row gives each source's file name, with " with ODBC DSN" added when the flag
		/// is set.
		/// </summary>
		public string[][] Description
		{
			get
			{
				return new[] { new[] {
						Files.Length.ToString() + " " + (1 == Files.Length ? "file" : "files") },
						Files.Select(file => Path.GetFileName(file.Source) + (file.OdbcDsn ? " with ODBC DSN" : "")).ToArray() };
			}
		}

		public bool Equals(IModule module, bool baseInstaller, string productName)
		{
			if(baseInstaller)
				return true;
			var files = module as InstFiles;
			if(null == files)
				return false;
			if(Files.Length != files.Files.Length)
				return false;
			// False means some pair differs; identical lists return true.
			return !Files.Where((file, index) => !file.Equals(files.Files[index])).Any();
		}

		public ISerializable Deserialize(TextDeserializer reader)
		{
			var version = reader.ReadInt32();
			if(0 == version || 1000 == version)
				return new InstFiles(DeserializeFiles(reader));
			throw new Exception("Deserialization: Unexpected version.");
		}

		/// <summary>
		/// The leading count sizes the array, then one InstFile record is read for each slot.
		/// </summary>
		private static InstFile[] DeserializeFiles(TextDeserializer reader)
		{
			var files = new InstFile[reader.ReadInt32()];
			for(var i = 0; i < files.Length; i++)
				files[i] = InstFile.Deserialize(reader);
			return files;
		}

		public void Serialize(TextSerializer writer)
		{
			writer.Write(0);
			SerializeFiles(writer, Files);
		}

		private void SerializeFiles(TextSerializer writer, InstFile[] files)
		{
			writer.Write(files.Length);
			foreach(var file in files)
				file.Serialize(writer);
		}

		public bool Setup(string profileName, Guid profileId, bool create, string offlineFolder)
		{
			using(var dialog = new InstFilesDialog(this, profileName, profileId, create, offlineFolder))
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
		/// Packages only when productInfo is null. Each source must exist or FileNotFoundException
		/// is thrown, and files are copied to &lt;folder&gt;\0, &lt;folder&gt;\1 and so on, so
		/// position in the written list identifies each copied file.
		/// </summary>
		public int Build(string folder, string expressBin, string expressDb, string offlineFolder, ProductInfo productInfo,
			string signProgram, bool signPfxOnDisk, string signPfxFileName, string signPfxPassword, string[] signUsbCommandLine, string signDescription, string signUrl,
			TextSerializer writer)
		{
			var files = (null == productInfo) ? Files : new InstFile[0];
			if(0 == files.Length)
				return 0;
			var code = 0;
			for(var i = 0; i < files.Length; i++)
			{
				var file = Files[i];
				if(!File.Exists(file.Source))
					throw new FileNotFoundException("Source file not found: " + file.Source);
				// For entries flagged as ODBC DSN, the lower-cased extension ORs in 2 for .accdb,
				// .mdb, .xls and .xlsx and 1 for .sqlite, and other extensions add nothing; one
				// .mdb entry and one .sqlite entry give 3.
				if(file.OdbcDsn)
				{
					switch("*" + Path.GetExtension(file.Source).ToLower())
					{
						case "*.accdb":
						case "*.mdb":
						case "*.xls":
						case "*.xlsx":
							code |= 2;
							break;
						case "*.sqlite":
							code |= 1;
							break;
					}
				}
				var temp = Path.Combine(folder, i.ToString());
				Utilities.CopyFile(file.Source, temp, Utilities.CopyMode.Overwrite, true);
			}
			writer.Write(1000);
			SerializeFiles(writer, Files);
			return code;
		}
	}
}
