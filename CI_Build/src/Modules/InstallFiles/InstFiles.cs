/*
 * InstFile describes one file to install: its source path, two destination lists, an error mode
 * and an ODBC DSN flag, and it writes itself in a version-0 layout. InstFiles holds an array of
 * them. Build copies each source into the build folder under its index number and writes the file
 * list again behind a version-1000 marker. Build's return value is a set of bits for the
 * ODBC-backed file types it saw. Versions 0 and 1000 share one body, so Deserialize treats them
 * alike.
 */
using System;
using System.IO;
using System.Linq;
using CI_Build.Common;

namespace CI_Build.Modules.InstallFiles
{
	public class InstFile
	{
		/// <summary>
		/// The mode is stored as an int, so reordering these members would change how saved data is
		/// read.
		/// </summary>
		public enum ErrorMode
		{
			Replace,
			Continue,
		}

		public string Source;
		public ErrorMode Error;
		public bool OdbcDsn;
		public string[] Destination1 = new string[0];
		public string[] Destination2 = new string[0];

		public InstFile ()
		{}

		public InstFile (string source, string[] destination1, string[] destination2, ErrorMode error, bool odbcDsn)
		{
			Source = source;
			Destination1 = destination1;
			Destination2 = destination2;
			Error = error;
			OdbcDsn = odbcDsn;
		}

		/// <summary>
		/// Fields are read in exactly the order Serialize writes them.
		/// </summary>
		internal static InstFile Deserialize (TextDeserializer reader)
		{
			var version = reader.ReadInt32 ();
			if (version == 0) {
				return new InstFile (reader.ReadPath (), reader.ReadArrayString (), reader.ReadArrayString (),
					(ErrorMode) reader.ReadInt32 (), reader.ReadBoolean ());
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
			writer.Write (OdbcDsn);
		}
	}

	public class InstFiles	: IModule, ISerializable
	{
		#region Properties

		public string Name { get { return "Install Files"; } }

		public Guid TypeId { get { return new Guid ("{FB228DB0-2689-45D9-A13C-1E214253F4DB}"); } }

		public string Label { get { return "Windows,Files"; } }

		public string Category { get { return "Module"; } }

		/// <summary>
		/// Each entry is the source file name, with " with ODBC DSN" added when flagged, such as
		/// "data.mdb with ODBC DSN".
		/// </summary>
		public string[][] Description { get { return new[] {
			new [] { Files.Length + " " + (1 == Files.Length ? "file" : "files") }, Files.Select(file => Path.GetFileName ( file.Source) + (file.OdbcDsn ? " with ODBC DSN" : "")).ToArray ()
		}; } }

		#endregion

		#region Installer Manager Integration

		/// <summary>
		/// InstFile declares no Equals here, so each pair of files is compared by reference.
		/// </summary>
		public bool Equals (IModule module, bool baseInstaller, string productName)
		{
			if (baseInstaller) return true;

			var instModule = module as InstFiles;
			if (null == instModule) return false;

			if (Files.Length != instModule.Files.Length) {
				return false;
			}

			return !Files.Where ((file, index) => !file.Equals (instModule.Files[index])).Any ();
		}

		#endregion

		#region Members

		public InstFile[] Files = new InstFile[0];

		#endregion

		#region Constructors

		public InstFiles ()
		{}

		public InstFiles(InstFile[] files)
		{
			Files = files;
		}

		#endregion

		#region ISerializable

		public ISerializable Deserialize (TextDeserializer reader)
		{
			var version = reader.ReadInt32 ();
			switch (version) {
			case 0:
			case 1000:
				return new InstFiles (DeserializeFiles (reader));
			default:
				throw new Exception ("Deserialization: Unexpected version.");
			}
		}

		static InstFile[] DeserializeFiles(TextDeserializer reader)
		{
			var files = new InstFile[reader.ReadInt32 ()];
			for (var i = 0; i < files.Length; ++i) {
				files[i] = InstFile.Deserialize (reader);
			}
			return files;
		}

		public void Serialize(TextSerializer writer)
		{
			writer.Write (0);
			SerializeFiles (writer, Files);
		}

		void SerializeFiles(TextSerializer writer, InstFile[] files)
		{
			writer.Write (files.Length);
			foreach (var file in files) {
				file.Serialize (writer);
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
			// With a product given, no files are copied, nothing is written and the result is 0.
			var copyFiles = null == productInfo ? Files : new InstFile[0];
			if (0 == copyFiles.Length) return 0;

			var result = 0;

			for (var index = 0; index < copyFiles.Length; ++index) {
				var fileItem = Files [index];
				if (!File.Exists (fileItem.Source)) {
					throw new FileNotFoundException ("Source file not found: " + fileItem.Source);
				}
				if (fileItem.OdbcDsn) {
					// Bit 2 marks .accdb, .mdb, .xls and .xlsx sources, and bit 1 marks .sqlite
					// sources. Flagged files of any other type add nothing. One .mdb plus one
					// .sqlite gives 3.
					switch ("*" + Path.GetExtension ( fileItem.Source).ToLower ()) {
					case "*.accdb":
					case "*.mdb":
					case "*.xls":
					case "*.xlsx":
						result |= 2;
						break;
					case "*.sqlite":
						result |= 1;
						break;
					}
				}
				// The copy is named only by its index, so the third file becomes folder\2; the
				// original name survives only in the serialized record.
				var destinationFileName = Path.Combine (folder, index.ToString ());
				Utilities.CopyFile (fileItem.Source, destinationFileName, Utilities.CopyMode.Overwrite, true);
			}

			// The 1000 marker is followed by the same layout Serialize uses, which Deserialize
			// accepts as version 1000.
			writer.Write (1000);
			SerializeFiles (writer, Files);
			return result;
		}

		#endregion
	}
}
