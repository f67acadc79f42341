/*
 * Holds one folder to install: a source path, two destination lists and an error mode. It is
 * edited through InstFolderDialog and stored as a version 0 record whose field order Serialize and
 * Deserialize share.
 */
using CreateInstaller.Common;
using System;
using System.Windows.Forms;

namespace CreateInstaller.Modules.InstallFolders
{
	public class InstFolder
	{
		public string Source;
		public string[] Destination1;
		public string[] Destination2;
		public enum ErrorMode { Replace, Merge }
		public ErrorMode Error;

		/// <summary>
		/// Unlike the enum default of Replace, a new folder entry starts in Merge mode.
		/// </summary>
		public InstFolder()
		{
			Destination1 = Destination2 = new string[0];
			Error = ErrorMode.Merge;
		}

		public InstFolder(string source, string[] destination1, string[] destination2, ErrorMode error)
		{
			Source = source;
			Destination1 = destination1;
			Destination2 = destination2;
			Error = error;
		}

		internal static InstFolder Deserialize(TextDeserializer reader)
		{
			if(0 == reader.ReadInt32())
				return new InstFolder(reader.ReadPath(), reader.ReadArrayString(), reader.ReadArrayString(), (ErrorMode)reader.ReadInt32());
			throw new Exception("Deserialization: Unexpected version.");
		}

		public void Serialize(TextSerializer writer)
		{
			writer.Write(0);
			writer.WritePath(Source);
			writer.Write(Destination1);
			writer.Write(Destination2);
			writer.Write((int)Error);
		}

		public bool Setup()
		{
			using(var dialog = new InstFolderDialog(this))
			{
				return DialogResult.OK == dialog.ShowDialog();
			}
		}
	}
}
