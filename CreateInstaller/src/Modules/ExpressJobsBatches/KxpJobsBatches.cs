/*
 * Describes, stores and builds the installer payload for a list of Express jobs and batches kept
 * in two parallel arrays. Entry i names a job, and also one batch of that job when its batch name
 * is not empty. Setup edits the lists through a dialog, and Serialize and Deserialize keep them in
 * the project. MakeOffline snapshots the chosen folders from the Express database into an offline
 * folder. Build copies them into the installer folder, using the offline copy when one exists,
 * then resets job and batch state in the copies. Build writes a version 1000 record laid out the
 * way Deserialize reads it.
 */
using CreateInstaller.Common;
using CreateInstaller.Common.Exceptions;
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace CreateInstaller.Modules.ExpressJobsBatches
{
	/// <summary>
	/// Module that packages Galtarix Express jobs and batches; JobNames and BatchNames are parallel
	/// arrays, and an empty batch name means the whole job.
	/// </summary>
	public class KxpJobsBatches : IModule, ISerializable
	{
		/// <summary>
		/// Indexes line up with BatchNames; every loop below reads both arrays with the same i.
		/// </summary>
		internal string[] JobNames;
		internal string[] BatchNames;

		public KxpJobsBatches()
		{
			// Both fields share one empty array, so a new module describes itself as "0
			// jobs/batches" and builds nothing.
			JobNames = BatchNames = new string[0];
		}

		/// <summary>
		/// Only the job and batch lists are stored; the targets and version that Deserialize passes
		/// in are not kept on the instance.
		/// </summary>
		public KxpJobsBatches(string[] targets, string expressVersion, string[] jobNames, string[] batchNames)
		{
			JobNames = jobNames;
			BatchNames = batchNames;
		}

		public Guid TypeId
		{
			get { return new Guid("{C82F1F86-E779-4877-AE1A-20B65FB20DAE}"); }
		}

		public string Label
		{
			get { return "Express,Jobs and Batches"; }
		}

		public string Category
		{
			get { return "Module"; }
		}

		/// <summary>
		/// The first row is a count label and the second lists each entry as the job alone or "job,
		/// batch"; jobs {"A","B"} with batches {"","X"} give "2 jobs/batches" and {"A", "B, X"}.
		/// </summary>
		public string[][] Description
		{
			get
			{
				return new[] {
					new[] { BatchNames.Length.ToString() + " " + (1 == BatchNames.Length ? "job/batch" : "jobs/batches") },
					BatchNames.Select((batchName, index) => JobNames[index] + (string.IsNullOrEmpty(batchName) ? "" : ", " + batchName)).ToArray()
				};
			}
		}

		/// <summary>
		/// With baseInstaller any module counts as equal; otherwise both lists must match pair by
		/// pair, ignoring case under the current culture.
		/// </summary>
		public bool Equals(IModule module, bool baseInstaller, string productName)
		{
			if(baseInstaller)
				return true;
			var batches = module as KxpJobsBatches;
			if(null == batches)
				return false;
			// Only the job list lengths are compared; the loop then reads BatchNames at the same
			// indexes.
			if(JobNames.Length != batches.JobNames.Length)
				return false;
			for(var i = 0; i < JobNames.Length; i++)
			{
				if(0 != string.Compare(JobNames[i], batches.JobNames[i], StringComparison.CurrentCultureIgnoreCase))
					return false;
				if(0 != string.Compare(BatchNames[i], batches.BatchNames[i], StringComparison.CurrentCultureIgnoreCase))
					return false;
			}
			return true;
		}

		/// <summary>
		/// Version 0 is the layout Serialize writes (two name lists). Version 1000 is the layout
		/// Build writes, with a targets array and a version string ahead of the lists, and the
		/// constructor drops both.
		/// </summary>
		public ISerializable Deserialize(TextDeserializer reader)
		{
			var version = reader.ReadInt32();
			switch(version)
			{
				case 0:
					return new KxpJobsBatches(new string[0], string.Empty, reader.ReadArrayString(), reader.ReadArrayString());
				case 1000:
					return new KxpJobsBatches(reader.ReadArrayString(), reader.ReadString(), reader.ReadArrayString(), reader.ReadArrayString());
				default:
					throw new Exception("Deserialization: Unexpected version.");
			}
		}

		public void Serialize(TextSerializer writer)
		{
			// Project storage always uses layout 0, the two lists with no targets or version.
			writer.Write(0);
			writer.Write(JobNames);
			writer.Write(BatchNames);
		}

		/// <summary>
		/// Fails when Express is not installed, and also while an Express process runs if an
		/// offline folder is given; returns true only when the dialog closes with OK.
		/// </summary>
		public bool Setup(string profileName, Guid profileId, bool create, string offlineFolder)
		{
			if(string.IsNullOrEmpty(Utilities.ExpressVersion()))
				throw new NoMoreException("Galtarix Express is not installed on your system.");
			if(!string.IsNullOrEmpty(offlineFolder) && 0 != Process.GetProcessesByName("GaltarixExpress").Length)
				throw new NoMoreException("Please close Galtarix Express and try again.");
			using(var dialog = new KxpJobsBatchesDialog(this, profileName, profileId, create, offlineFolder))
			{
				return DialogResult.OK == dialog.ShowDialog();
			}
		}

		public ProductInfo ProductInfo(string productName)
		{
			return null;
		}

		/// <summary>
		/// Copies each chosen job folder from expressDb\Jobs\&lt;job&gt;, or batch folder from
		/// expressDb\Batches\&lt;job&gt;\&lt;batch&gt;, to the same relative path under the offline
		/// folder. An existing offline copy is left as it is, and a missing source is skipped
		/// without error.
		/// </summary>
		public void MakeOffline(string expressBin, string expressDb, string offlineFolder)
		{
			for(var i = 0; i < BatchNames.Length; i++)
			{
				var jobName = JobNames[i];
				var batchName = BatchNames[i];
				if(string.IsNullOrEmpty(batchName))
				{
					var source = Path.Combine(Path.Combine(expressDb, "Jobs"), jobName);
					var target = Path.Combine(Path.Combine(offlineFolder, "Jobs"), jobName);
					if(!Directory.Exists(target) && Directory.Exists(source))
						Utilities.CopyDirectory(source, target, null, true);
				}
				else
				{
					var source = Path.Combine(Path.Combine(Path.Combine(expressDb, "Batches"), jobName), batchName);
					var target = Path.Combine(Path.Combine(Path.Combine(offlineFolder, "Batches"), jobName), batchName);
					if(!Directory.Exists(target) && Directory.Exists(source))
						Utilities.CopyDirectory(source, target, null, true);
				}
			}
		}

		/// <summary>
		/// Requires that no Express process is running. The lists are packaged only when
		/// productInfo is null; otherwise, or when they are empty, nothing is written and 0 is
		/// returned.
		/// </summary>
		public int Build(string folder, string expressBin, string expressDb, string offlineFolder, ProductInfo productInfo, 
			string signProgram, bool signPfxOnDisk, string signPfxFileName, string signPfxPassword, string[] signUsbCommandLine, string signDescription, string signUrl,
			TextSerializer writer)
		{
			if(0 != Process.GetProcessesByName("GaltarixExpress").Length)
				throw new NoMoreException("Please close Galtarix Express and try again.");
			var jobNames = new string[0];
			var batchNames = new string[0];
			if(null == productInfo)
			{
				jobNames = JobNames;
				batchNames = BatchNames;
			}
			if(0 == batchNames.Length)
				return 0;
			// Versions 3.1 and 3.2 are reported as 3.3 in the target text, giving "Galtarix
			// Express,3.3", while the unmapped version string is written after it.
			var version = Utilities.ExpressVer();
			if("3.1" == version || "3.2" == version)
				version = "3.3";
			// The record order is 1000, targets, raw version, job names, batch names, which is the
			// order Deserialize reads for version 1000.
			writer.Write(1000);
			// Split turns the target text into a string array, with one element unless the text
			// holds ';', which Deserialize reads back as the targets.
			writer.Write(("Galtarix Express," + version).Split(';'));
			writer.Write(Utilities.ExpressVer());
			writer.Write(jobNames);
			writer.Write(batchNames);
			for(var i = 0; i < batchNames.Length; i++)
			{
				var jobName = jobNames[i];
				var batchName = batchNames[i];
				if(string.IsNullOrEmpty(batchName))
				{
					// A whole job: the offline snapshot replaces the database copy as source when
					// it exists, and either way the job must have a D subfolder.
					var source = Path.Combine(Path.Combine(expressDb, "Jobs"), jobName);
					if(!string.IsNullOrEmpty(offlineFolder))
					{
						var offline = Path.Combine(Path.Combine(offlineFolder, "Jobs"), jobName);
						if(Directory.Exists(offline))
							source = offline;
					}
					if(!Directory.Exists(Path.Combine(source, "D")))
						throw new NoMoreException("Job not found: " + jobName);
					// Picks the newest *.JobSession in D by last write time. With none, fileName
					// stays empty, File.Exists below is false and no profile gets patched.
					var fileTime = DateTime.MinValue;
					var fileName = string.Empty;
					foreach(var file in Directory.GetFiles(Path.Combine(source, "D"), "*.JobSession", SearchOption.TopDirectoryOnly))
					{
						var lwt = new FileInfo(file).LastWriteTime;
						if(fileTime < lwt)
						{
							fileTime = lwt;
							fileName = file;
						}
					}
					// These FolderScan settings are read from the session and written into each
					// copied scanner profile; index 3, FolderPath, also goes into the JobSettings
					// entry in PatchScannerProfile.
					var names = new[] { "DeleteFiles", "DuplexImages", "FileOrdering", "FolderPath", "NewSheetPerFile", "ShowWarningMessage" };
					var values = new string[0];
					if(File.Exists(fileName))
					{
						values = new string[names.Length];
						for(var j = 0; j < names.Length; j++)
						{
							values[j] = Utilities.XmlGetNodeValue(fileName,
								"/SerializedRoot/JobSession/Members/LocalScannersSettings/Members/FolderScan/Members/" + names[j], "");
						}
					}
					var target = Path.Combine(Path.Combine(folder, "Jobs"), jobName);
					// Session files are deleted from the copy only, after their values were read
					// from the source.
					Utilities.CopyDirectory(source, target, null, true);
					foreach(var file in Directory.GetFiles(target, "*.JobSession", SearchOption.AllDirectories))
						Utilities.DeleteFile(file, true);
					if(0 != values.Length)
					{
						foreach(var file in Directory.GetFiles(target, "*.ScannerProfile", SearchOption.AllDirectories))
							PatchScannerProfile(file, names, values);
					}
				}
				else
				{
					// A single batch under Batches\<job>\<batch>, with the same offline preference
					// and D-folder check as a job.
					var source = Path.Combine(Path.Combine(Path.Combine(expressDb, "Batches"), jobName), batchName);
					if(!string.IsNullOrEmpty(offlineFolder))
					{
						var offline = Path.Combine(Path.Combine(Path.Combine(offlineFolder, "Batches"), jobName), batchName);
						if(Directory.Exists(offline))
							source = offline;
					}
					if(!Directory.Exists(Path.Combine(source, "D")))
						throw new NoMoreException("Batch not found: " + jobName);
					// Each copied BatchHeader is reset by PatchBatchFile so the copied batch reads
					// as unlocked, unopened, in state Scan with export state None.
					var target = Path.Combine(Path.Combine(Path.Combine(folder, "Batches"), jobName), batchName);
					Utilities.CopyDirectory(source, target, null, true);
					foreach(var file in Directory.GetFiles(target, "*.BatchHeader", SearchOption.AllDirectories))
						PatchBatchFile(file);
				}
			}
			return 0;
		}

		/// <summary>
		/// Sets each FolderScan member named in names to the matching value, copies values[3]
		/// (FolderPath in Build's list) into the FolderScan_FolderPath setting, and clears the
		/// bookmark name, last write time and passed flag. This needs at least four values, and
		/// files with any other extension are left unchanged.
		/// </summary>
		private static void PatchScannerProfile(string fileName, string[] names, string[] values)
		{
			if(Path.GetExtension(fileName) == ".ScannerProfile")
			{
				for(var i = 0; i < names.Length; i++)
				{
					Utilities.XmlSetNodeValue(fileName,
						"/SerializedRoot/JobScanSettings/Members/JobScanSettings/Members/FolderScan/Members/" + names[i], values[i]);
				}
				Utilities.XmlSetNodeValue(fileName, "/SerializedRoot/JobScanSettings/Members/JobScanSettings/Members/JobSettings/" +
					"FolderScan_FolderPath/Members/SettingValue", values[3]);
				Utilities.XmlSetNodeValue(fileName,
					"/SerializedRoot/JobScanSettings/Members/JobScanSettings/Members/FolderScan/Members/BookmarkName", "");
				Utilities.XmlSetNodeValue(fileName,
					"/SerializedRoot/JobScanSettings/Members/JobScanSettings/Members/FolderScan/Members/BookmarkLastWriteTime", "0");
				Utilities.XmlSetNodeValue(fileName,
					"/SerializedRoot/JobScanSettings/Members/JobScanSettings/Members/FolderScan/Members/BookmarkPassed", "False");
			}
		}

		/// <summary>
		/// Only .BatchHeader files are changed: status is emptied with type Text, Locked and Opened
		/// become False, State becomes Scan and ExportState None.
		/// </summary>
		private static void PatchBatchFile(string fileName)
		{
			if(Path.GetExtension(fileName) == ".BatchHeader")
			{
				Utilities.XmlSetNodeValue(fileName, "/SerializedRoot/BatchHeader/Members/Status/Members/Status", "");
				Utilities.XmlSetNodeValue(fileName, "/SerializedRoot/BatchHeader/Members/Status/Members/Type", "Text");
				Utilities.XmlSetNodeValue(fileName, "/SerializedRoot/BatchHeader/Members/Locked", "False");
				Utilities.XmlSetNodeValue(fileName, "/SerializedRoot/BatchHeader/Members/Opened", "False");
				Utilities.XmlSetNodeValue(fileName, "/SerializedRoot/BatchHeader/Members/State", "Scan");
				Utilities.XmlSetNodeValue(fileName, "/SerializedRoot/BatchHeader/Members/ExportState", "None");
			}
		}
	}
}
