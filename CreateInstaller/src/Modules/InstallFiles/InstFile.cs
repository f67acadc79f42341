/*
 * Holds one file to install: a source path, two destination lists, an error mode and an ODBC DSN
 * flag. It is edited through InstFileDialog and stored as a version 0 record whose field order
 * Serialize and Deserialize share.
 */
using CreateInstaller.Common;
using System;
using System.Windows.Forms;

namespace CreateInstaller.Modules.InstallFiles
{
	public class InstFile
	{
		public string Source;
		public string[] Destination1;
		public string[] Destination2;
		public enum ErrorMode { Replace, Continue }
		public ErrorMode Error;
		public bool OdbcDsn;

		/// <summary>
		/// Error keeps its default value, Replace, and both destination lists share one empty
		/// array.
		/// </summary>
		public InstFile()
		{
			Destination1 = Destination2 = new string[0];
		}

		public InstFile(string source, string[] destination1, string[] destination2, ErrorMode error, bool odbcDsn)
		{
			Source = source;
			Destination1 = destination1;
			Destination2 = destination2;
			Error = error;
			OdbcDsn = odbcDsn;
		}

		/// <summary>
		/// Reads the fields in the order Serialize writes them, with the error mode stored as its
		/// integer value.
		/// </summary>
		internal static InstFile Deserialize(TextDeserializer reader)
		{
			if(0 == reader.ReadInt32())
				return new InstFile(reader.ReadPath(), reader.ReadArrayString(), reader.ReadArrayString(), (ErrorMode)reader.ReadInt32(), reader.ReadBoolean());
			throw new Exception("Deserialization: Unexpected version.");
		}

		public void Serialize(TextSerializer writer)
		{
			writer.Write(0);
			writer.WritePath(Source);
			writer.Write(Destination1);
			writer.Write(Destination2);
			writer.Write((int)Error);
			writer.Write(OdbcDsn);
		}

		public bool Setup()
		{
			using(var dialog = new InstFileDialog(this))
			{
				return DialogResult.OK == dialog.ShowDialog();
			}
		}
	}
}
