/*
 * Holds the program's identity record and the offline data folder used by the main form, plus a
 * serializable download-link record with a start and stop time. The record writes a version number
 * 0 and then its three fields in a fixed order, and reading checks that number before reading the
 * fields back in that same order.
 */
using System;
using System.IO;
using CB_ProductInfo;
using CI_Build.Common;
using CreateInstaller.Common;
using DevExpress.XtraEditors;

namespace CreateInstaller
{
	public partial class MainForm : XtraForm, ICbProductInfo
	{
		#region ProgramInfo

		internal static readonly ProgramInfo ProgramInfo = new ProgramInfo("CreateInstaller", "Create Installer", new Uri("https://www.dorrenia.com/buy"));

		/// <summary>
		/// Lives under the machine-wide common application data folder, so every user of the
		/// computer shares the same offline data.
		/// </summary>
		internal static readonly string OfflinePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), @"DorreNia\Programs\CreateInstaller\Data\Offline");

		#endregion
	}

	public class ProfileDownloadLinkInfo : ISerializable
	{
		public ProfileDownloadLinkInfo()
		{
		}

		public ProfileDownloadLinkInfo(string downloadLink, DateTime downloadLinkStart, DateTime downloadLinkStop)
		{
			this.DownloadLink = downloadLink;
			this.DownloadLinkStart = downloadLinkStart;
			this.DownloadLinkStop = downloadLinkStop;
		}

		public System.Guid TypeId { get { return new Guid("{9617009A-6A7C-4F47-A543-B6BE8121A33D}"); } }

		public string Label => "Download Link";

		public string Category => "Settings";

		public string DownloadLink;
		public DateTime DownloadLinkStart;
		public DateTime DownloadLinkStop;

		/// <summary>
		/// Returns a new instance rather than filling this one. Any version other than 0 throws.
		/// </summary>
		public ISerializable Deserialize(TextDeserializer reader)
		{
			var version = reader.ReadInt32();
			if (version == 0)
			{
				return new ProfileDownloadLinkInfo
				(   
					reader.ReadString(),
					reader.ReadDate(),
					reader.ReadDate()
				);
			}
			else
				throw new Exception("Deserialization: Unexpected version.");
		}

		public void Serialize(TextSerializer writer)
		{
			// The version marker must stay first, and the field order must match Deserialize.
			writer.Write(0);
			writer.Write(this.DownloadLink);
			writer.Write(this.DownloadLinkStart);
			writer.Write(this.DownloadLinkStop);
		}
	}
}
