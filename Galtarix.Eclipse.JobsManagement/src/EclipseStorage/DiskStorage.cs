/*
 * Stores jobs, templates, batches, page images and export connectors as plain files and folders
 * beneath the roots given by a StorageInfo. Job metadata arrives as one combined stream that
 * WriteParts splits into one file per part. Each part is read back alone through PartPath, which
 * the save and read paths share, so their file names stay in step. Name checks, renames, deletes
 * and template copies work on the folders directly. The connector list is a single XML file that
 * is read and rewritten whole under a lock.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using Galtarix.Eclipse.CommonException;
using Galtarix.Eclipse.DataContract;
using Galtarix.Eclipse.EclipseStorage.Metadata;
using Galtarix.Eclipse.EclipseStorage.Shared;
using Galtarix.Eclipse.JobsManagement.KCECRelease;
using Galtarix.Eclipse.Toolkit.Storage;

namespace Galtarix.Eclipse.EclipseStorage
{
    /// <summary>
    /// The storage on disk. A job is a folder under Jobs (a template under Templates) holding a
    /// file per metadata part, its snapshots and its zonal samples; its batches are folders under
    /// its batches folder; the export connectors are an XML file.
    /// </summary>
    internal class DiskStorage : IJobStorage, IBatchStorage, IImageStorage, IExportConnectorStorage
    {
        /// <summary>
        /// Maps each metadata part to its file name in a job folder, and Header.xml marks a folder
        /// as a job. The session and script names here serve only as stems: PartPath gives those
        /// parts per-workstation and per-script names, and DeleteJobProfile matches on the stem.
        /// </summary>
        private static readonly Dictionary<JobMetaData, string> MetaDataFiles = new Dictionary<JobMetaData, string>
        {
            { JobMetaData.Header, "Header.xml" },
            { JobMetaData.JobProfile, "Profile.dat" },
            { JobMetaData.ScanSettings, "ScanSettings.dat" },
            { JobMetaData.JobSession, "Session.dat" },
            { JobMetaData.ValidationScript, "Script.cab" },
        };

        private readonly StorageInfo _info;
        /// <summary>
        /// Guards the read, change and write of the connectors file among threads of this process;
        /// it has no effect on other processes.
        /// </summary>
        private readonly object _connectorsLock = new object();

        /// <summary>
        /// Creates the jobs, templates, scripts and temp roots up front, and CreateDirectory leaves
        /// existing folders as they are. The batches and connectors roots are made only when a
        /// folder or file beneath them is first written.
        /// </summary>
        internal DiskStorage(StorageInfo info)
        {
            _info = info;
            Directory.CreateDirectory(_info.JobsPath);
            Directory.CreateDirectory(_info.TemplatesPath);
            Directory.CreateDirectory(_info.ScriptsPath);
            Directory.CreateDirectory(_info.TempPath);
        }

        #region Jobs

        public List<string> GetJobNames(bool isTemplate)
        {
            // A folder counts as a job only if it holds Header.xml, so a folder without a header
            // is not listed. Names sort case-insensitively in the current culture, e.g. alpha,
            // Beta, gamma.
            return Directory.GetDirectories(isTemplate ? _info.TemplatesPath : _info.JobsPath)
                .Where(folder => File.Exists(Path.Combine(folder, MetaDataFiles[JobMetaData.Header])))
                .Select(Path.GetFileName)
                .OrderBy(name => name, StringComparer.CurrentCultureIgnoreCase)
                .ToList();
        }

        /// <summary>
        /// A job's name is taken whatever its case, as a job's folder is on Windows.
        /// </summary>
        public bool JobExists(string jobName, bool isTemplate)
        {
            // The folders are scanned on every call. A null or empty name is never a job;
            // otherwise the match is ordinal and ignores case, so Invoices finds a folder named
            // INVOICES.
            return !String.IsNullOrEmpty(jobName) && GetJobNames(isTemplate).Contains(jobName, StringComparer.OrdinalIgnoreCase);
        }

        public string GetJobPath(string jobName, bool isTemplate)
        {
            // Uses the template root when isTemplate is set and the jobs root otherwise;
            // Paths.JobPath builds the rest from the name.
            return Paths.JobPath(isTemplate ? _info.TemplatesPath : _info.JobsPath, jobName);
        }

        public string GetJobsBatchesRootPath()
        {
            return _info.BatchesPath;
        }

        /// <summary>
        /// A job name must not be empty, and must be usable as a folder name.
        /// </summary>
        public void ValidateJobName(string jobsBatchesRootPath, string jobName, bool isTemplate)
        {
            // A whitespace-only name fails here with JobNameEmpty before the folder-name check.
            // The batches root and the template flag play no part in either check.
            if (String.IsNullOrWhiteSpace(jobName))
                throw ExceptionFactory.CreateException(JobExceptionEnum.JobNameEmpty);
            // IsFolderName rejects ".", "..", and any name holding a character in
            // InvalidNameChars; e.g. Q1/Q2 fails because of the slash.
            if (!IsFolderName(jobName))
                throw ExceptionFactory.CreateException(JobExceptionEnum.INVALID_JOB_NAME,
                    new Dictionary<JobExceptionParamEnum, object> { { JobExceptionParamEnum.JobName, jobName } });
        }

        public void VerifyRenameJob(string newJobName, string jobBatchesPath)
        {
            // Only jobs are checked, not templates, so a template of the same name does not block
            // a rename.
            if (JobExists(newJobName, false))
                throw ExceptionFactory.CreateException(JobExceptionEnum.Existing,
                    new Dictionary<JobExceptionParamEnum, object> { { JobExceptionParamEnum.JobName, newJobName } });
        }

        /// <summary>
        /// Moves the job's folder and its batches folder to the new name.
        /// </summary>
        public void RenameJob(string jobName, string jobsBatchesPath, string newJobName)
        {
            // The job folder is moved first, and Directory.Move throws if the target exists, which
            // leaves the batches untouched. The batches folder is moved only when it exists.
            Directory.Move(GetJobPath(jobName, false), GetJobPath(newJobName, false));
            string batches = Paths.JobBatchesPath(jobsBatchesPath, jobName);
            if (Directory.Exists(batches))
                Directory.Move(batches, Paths.JobBatchesPath(jobsBatchesPath, newJobName));

            // The header is reloaded under the new name and written back, so the stored header
            // matches the moved folder.
            JobMetaDataArgs args = new JobMetaDataArgs(newJobName, false) { Type = JobMetaData.Header };
            JobHeader header;
            using (Stream stream = GetJobMetaData(args))
                header = JobHeader.Load(newJobName, stream, true);
            // WritePart gets null args and replaces them with empty ones. PartPath reads args only
            // for sessions and scripts, so the header still goes to Header.xml.
            WritePart(GetJobPath(newJobName, false), JobMetaData.Header, null, header.GetStream(true));
        }

        public void DeleteJob(string jobName, string jobsBatchesPath, bool isTemplate)
        {
            // Each folder is removed only if it is present, so deleting a job twice, or one
            // without batches, does not throw. A null batches root leaves batches alone.
            string folder = GetJobPath(jobName, isTemplate);
            if (Directory.Exists(folder))
                Directory.Delete(folder, true);
            if (jobsBatchesPath != null)
            {
                string batches = Paths.JobBatchesPath(jobsBatchesPath, jobName);
                if (Directory.Exists(batches))
                    Directory.Delete(batches, true);
            }
        }

        /// <summary>
        /// Deletes the job's metadata and leaves its batches.
        /// </summary>
        public void DeleteJobProfile(string jobName, bool isTemplate)
        {
            string folder = GetJobPath(jobName, isTemplate);
            foreach (string file in MetaDataFiles.Values)
            {
                // Files are matched by stem plus "*", so Profile.dat, Session_<workstation>.dat
                // for every workstation and Script_<id>.cab for every script are all deleted.
                // Subfolders such as Snapshots are left, and a missing job folder yields no files.
                foreach (string path in Directory.Exists(folder) ? Directory.GetFiles(folder, Path.GetFileNameWithoutExtension(file) + "*") : new string[0])
                    File.Delete(path);
            }
        }

        /// <summary>
        /// A new job with the template's header, profile, scan settings, script and zonal samples.
        /// </summary>
        public void NewJobFromTemplate(string jobName, string templateName)
        {
            // The whole template folder, subfolders included, is copied over the job's folder and
            // overwrites files of the same name. The header is then reloaded under the job's name
            // and rewritten.
            string source = GetJobPath(templateName, true);
            string target = GetJobPath(jobName, false);
            CopyFolder(source, target);
            JobMetaDataArgs args = new JobMetaDataArgs(jobName, false) { Type = JobMetaData.Header };
            JobHeader header;
            using (Stream stream = GetJobMetaData(args))
                header = JobHeader.Load(jobName, stream, true);
            WritePart(target, JobMetaData.Header, null, header.GetStream(true));
        }

        /// <summary>
        /// Recursive copy: the target is created, its files are copied with overwrite, then each
        /// subfolder is copied the same way.
        /// </summary>
        private static void CopyFolder(string source, string target)
        {
            Directory.CreateDirectory(target);
            foreach (string file in Directory.GetFiles(source))
                File.Copy(file, Path.Combine(target, Path.GetFileName(file)), true);
            foreach (string folder in Directory.GetDirectories(source))
                CopyFolder(folder, Path.Combine(target, Path.GetFileName(folder)));
        }

        /// <summary>
        /// One user on one workstation opens the jobs of this storage; nothing is held for them.
        /// </summary>
        public void OpenJob(string jobName)
        {
        }

        public void CloseJob(string jobName)
        {
        }

        public bool IsJobEmpty(string jobBatchesPath)
        {
            // No batches path means no batches. Otherwise the job is empty when GetBatchHeaders
            // finds no readable batch, so folders without a header do not count.
            return String.IsNullOrEmpty(jobBatchesPath) || GetBatchHeaders(null, jobBatchesPath).Count == 0;
        }

        /// <summary>
        /// Removes the job's folder under batches root it no longer uses, when no batch is left in
        /// it.
        /// </summary>
        public void RemoveJobBatchesPath(string jobName, string jobsBatchesPath)
        {
            // The folder is deleted only when it holds no readable batch. Subfolders without a
            // header are deleted with it, since the delete is recursive.
            string folder = Paths.JobBatchesPath(jobsBatchesPath, jobName);
            if (Directory.Exists(folder) && IsJobEmpty(folder))
                Directory.Delete(folder, true);
        }

        /// <summary>
        /// The name with the characters a folder name can't hold replaced.
        /// </summary>
        public string GetPossibleNewBatchName(string jobName, string batchName)
        {
            // Null becomes an empty string and the name is trimmed, then each invalid character is
            // replaced by one underscore. For example, " Batch:1 " gives Batch_1.
            char[] name = (batchName ?? String.Empty).Trim().ToCharArray();
            for (int i = 0; i < name.Length; i++)
            {
                if (Array.IndexOf(InvalidNameChars, name[i]) >= 0)
                    name[i] = '_';
            }
            return new string(name);
        }

        public Stream GetJobMetaData(JobMetaDataArgs args)
        {
            // A snapshot name switches the folder to that snapshot, which always lies under the
            // jobs root, never under templates.
            string folder = String.IsNullOrEmpty(args.SnapShot) ? GetJobPath(args.JobName, args.IsTemplate) : SnapshotPath(args.JobName, args.SnapShot);
            string file = PartPath(folder, args.Type, args);
            // The file is read whole into memory, so no handle stays open on it; a missing part
            // gives Stream.Null.
            return File.Exists(file) ? (Stream)new MemoryStream(File.ReadAllBytes(file)) : Stream.Null;
        }

        public void SaveJobMetaData(JobMetaDataArgs args, Stream stream)
        {
            // The stream carries several parts, and each is written to its own file in the job
            // folder.
            WriteParts(GetJobPath(args.JobName, args.IsTemplate), args, stream);
        }

        public void CreateJobSnapshot(JobMetaDataArgs args, Stream stream)
        {
            // Writes the parts into Snapshots/<snapshot> under the job, then copies the job's
            // current header beside them. A snapshot read with Type Header therefore finds a
            // header.
            string folder = SnapshotPath(args.JobName, args.SnapShot);
            WriteParts(folder, args, stream);
            string header = Path.Combine(GetJobPath(args.JobName, false), MetaDataFiles[JobMetaData.Header]);
            if (File.Exists(header))
                File.Copy(header, Path.Combine(folder, MetaDataFiles[JobMetaData.Header]), true);
        }

        public bool JobSnapshotExists(string jobName, string snapshot)
        {
            // A snapshot exists whenever its folder does, whatever the folder holds.
            return Directory.Exists(SnapshotPath(jobName, snapshot));
        }

        public bool ValidationScriptExists(string jobName, bool isTemplate, string scriptID)
        {
            // ScriptPath builds the same name that PartPath gives a ValidationScript part, so a
            // script saved through SaveJobMetaData is found here.
            return File.Exists(ScriptPath(jobName, isTemplate, scriptID));
        }

        public void DeleteValidationScript(string jobName, bool isTemplate, string scriptID)
        {
            string file = ScriptPath(jobName, isTemplate, scriptID);
            if (File.Exists(file))
                File.Delete(file);
        }

        /// <summary>
        /// The zonal samples of a job are the files in its zonal samples folder, which is where
        /// the program reads them from; Stream.Null says the local file is the stored one.
        /// </summary>
        public Stream GetJobZonalSample(string jobName, bool isTemplate, string fileName)
        {
            return Stream.Null;
        }

        public void SaveJobZonalSample(string jobName, bool isTemplate, string fileName, Stream stream)
        {
            // The sample is stored in the job's zonal samples folder under its own file name.
            string file = Path.Combine(Paths.JobZonalSamplesPath(GetJobPath(jobName, isTemplate)), fileName);
            // When the caller passes a FileStream already open on this very file, writing would
            // copy the file onto itself, so nothing is done. Full paths are compared
            // case-sensitively.
            if (stream is FileStream && String.Equals(Path.GetFullPath(((FileStream)stream).Name), Path.GetFullPath(file)))
                return;
            StreamExts.SaveStreamToFile(stream, file, false);
        }

        public void DeleteJobZonalSamples(string jobName, bool isTemplate)
        {
            // Removes the whole samples folder, subfolders too; a missing folder is not an error.
            string folder = Paths.JobZonalSamplesPath(GetJobPath(jobName, isTemplate));
            if (Directory.Exists(folder))
                Directory.Delete(folder, true);
        }

        private string SnapshotPath(string jobName, string snapshot)
        {
            // Snapshots are kept only in the job's folder under the jobs root, never under
            // templates.
            return Path.Combine(GetJobPath(jobName, false), "Snapshots", snapshot);
        }

        private string ScriptPath(string jobName, bool isTemplate, string scriptID)
        {
            return Path.Combine(GetJobPath(jobName, isTemplate), "Script_" + scriptID + ".cab");
        }

        /// <summary>
        /// A session is kept per workstation, and a validation script per script ID.
        /// </summary>
        private string PartPath(string folder, JobMetaData type, JobMetaDataArgs args)
        {
            // With no workstation given, this machine's name is used; e.g. a null workstation on a
            // machine named SCAN01 gives Session_SCAN01.dat. Each workstation so reads and writes
            // its own session file.
            if (type == JobMetaData.JobSession)
                return Path.Combine(folder, "Session_" + (args.WorkStation ?? Environment.MachineName) + ".dat");
            if (type == JobMetaData.ValidationScript)
                return Path.Combine(folder, "Script_" + args.ScriptID + ".cab");
            // Other parts use the fixed names, and a type missing from MetaDataFiles makes the
            // indexer throw KeyNotFoundException.
            return Path.Combine(folder, MetaDataFiles[type]);
        }

        private void WriteParts(string folder, JobMetaDataArgs args, Stream combined)
        {
            // Each key from SplitStream is cast to a JobMetaData value, which chooses the file the
            // part goes to.
            foreach (KeyValuePair<int, byte[]> part in StreamExts.SplitStream(combined))
                WritePart(folder, (JobMetaData)part.Key, args, new MemoryStream(part.Value));
        }

        private void WritePart(string folder, JobMetaData type, JobMetaDataArgs args, Stream data)
        {
            // The folder is created first, since a new snapshot folder may not exist yet.
            Directory.CreateDirectory(folder);
            StreamExts.SaveStreamToFile(data, PartPath(folder, type, args ?? new JobMetaDataArgs(null, false)), true);
        }

        /// <summary>
        /// Path.GetInvalidFileNameChars differs between systems, so the Windows-reserved characters
        /// are added by hand and are rejected on every system. Distinct drops the repeats.
        /// </summary>
        private static readonly char[] InvalidNameChars = Path.GetInvalidFileNameChars().Concat(new[] { '\\', '/', ':', '*', '?', '"', '<', '>', '|' }).Distinct().ToArray();

        private static bool IsFolderName(string name)
        {
            // Trims the name before testing for emptiness and for dot names, e.g. " .. " is
            // rejected. The untrimmed name is searched for invalid characters.
            return name.Trim().Length > 0 && name.IndexOfAny(InvalidNameChars) < 0 && name.Trim() != "." && name.Trim() != "..";
        }

        #endregion

        #region Batches

        public List<BatchHeader> GetBatchHeaders(string jobName, string jobBatchesPath)
        {
            // A missing batches folder gives an empty list rather than an exception.
            List<BatchHeader> headers = new List<BatchHeader>();
            if (!Directory.Exists(jobBatchesPath))
                return headers;
            // Subfolders are read in ordinal order of their paths, so B2 comes before a1. Folders
            // for which BatchHeader.Read returns null are left out.
            foreach (string folder in Directory.GetDirectories(jobBatchesPath).OrderBy(f => f, StringComparer.Ordinal))
            {
                BatchHeader header = BatchHeader.Read(jobName, folder);
                if (header != null)
                    headers.Add(header);
            }
            return headers;
        }

        public Stream GetBatchMetaData(string jobName, string batchPath, BatchMetaData type)
        {
            // Reads the batch's BatchProfile.FileName file whatever type is asked for; the file is
            // read whole, and a missing file gives Stream.Null.
            string file = Path.Combine(batchPath, BatchProfile.FileName);
            return File.Exists(file) ? (Stream)new MemoryStream(File.ReadAllBytes(file)) : Stream.Null;
        }

        /// <summary>
        /// Makes sure the job's batches folder is there.
        /// </summary>
        public void ValidateBatchesPath(string jobName, string jobBatchesPath, string defaultBatchName)
        {
            // CreateDirectory also makes missing parents, the batches root included, and does
            // nothing if the folder already exists.
            Directory.CreateDirectory(jobBatchesPath);
        }

        /// <summary>
        /// A batch name must not be empty, and must be usable as a folder name.
        /// </summary>
        public void ValidateBatchName(string jobName, string jobBatchesPath, string batchName)
        {
            // A whitespace-only name fails with CannotCreateNullBatch before the folder-name
            // check, the same two steps as for job names.
            if (String.IsNullOrWhiteSpace(batchName))
                throw ExceptionFactory.CreateException(BatchExceptionEnum.CannotCreateNullBatch);
            if (!IsFolderName(batchName))
                throw ExceptionFactory.CreateException(BatchExceptionEnum.InvalidBatchName,
                    new Dictionary<BatchExceptionParamEnum, object> { { BatchExceptionParamEnum.BatchName, batchName } });
        }

        #endregion

        #region Page images

        /// <summary>
        /// The pages' images are files in the batch's Images folder, where the program reads them;
        /// thumbnails are kept beside them, in Thumbnails.
        /// </summary>
        public string GetPageImage(string jobName, string batchPath, string fileName, PageMetaData type)
        {
            string file = GetPageImagePath(jobName, batchPath, fileName, type);
            // Returns the path only when the file exists and null otherwise, so callers must check
            // before opening.
            return File.Exists(file) ? file : null;
        }

        public string GetPageImagePath(string jobName, string batchPath, string fileName, PageMetaData type)
        {
            // A thumbnail adds .thumb to the whole name, e.g. p1.tif gives
            // Thumbnails/p1.tif.thumb; every other type goes to Images/p1.tif.
            if (type == PageMetaData.Thumbnail)
                return Path.Combine(batchPath, "Thumbnails", fileName + ".thumb");
            return Path.Combine(batchPath, "Images", fileName);
        }

        public string SavePageImage(string sourceFile, string jobName, string batchPath, string fileName, bool overwrite, PageMetaData type)
        {
            string file = GetPageImagePath(jobName, batchPath, fileName, type);
            // A source already at the target path is returned as it is, because copying a file
            // onto itself would fail. Paths are compared case-sensitively. With overwrite false,
            // an existing target makes File.Copy throw.
            if (!String.Equals(Path.GetFullPath(sourceFile), Path.GetFullPath(file)))
            {
                Directory.CreateDirectory(Path.GetDirectoryName(file));
                File.Copy(sourceFile, file, overwrite);
            }
            return file;
        }

        /// <summary>
        /// Copies the named image of the batch to a new master image file beside it.
        /// </summary>
        public string CreateOutputFromMaster(string jobName, string batchPath, string fileName)
        {
            string source = GetPageImagePath(jobName, batchPath, fileName, PageMetaData.MasterImage);
            // An M goes before the extension in the same Images folder, e.g. p1.tif gives p1M.tif,
            // and an existing copy is overwritten.
            string target = Path.Combine(Path.GetDirectoryName(source), Path.GetFileNameWithoutExtension(fileName) + "M" + Path.GetExtension(fileName));
            File.Copy(source, target, true);
            return target;
        }

        #endregion

        #region Export connectors

        /// <summary>
        /// Connectors.xml in the connectors root; the path is built anew on each use.
        /// </summary>
        private string ConnectorsFile { get { return Path.Combine(_info.ConnectorsPath, "Connectors.xml"); } }

        public DateTime GetLastWriteDateTime()
        {
            // Returns the file's UTC write time, or DateTime.MinValue when there is no file, so
            // any stored list counts as newer than none.
            return File.Exists(ConnectorsFile) ? File.GetLastWriteTimeUtc(ConnectorsFile) : DateTime.MinValue;
        }

        public Stream GetConnectors()
        {
            // The file is read whole under the lock, so a write in progress from this process is
            // never seen half done. With no file, an empty MemoryStream is returned rather than
            // Stream.Null.
            lock (_connectorsLock)
                return File.Exists(ConnectorsFile) ? (Stream)new MemoryStream(File.ReadAllBytes(ConnectorsFile)) : new MemoryStream();
        }

        /// <summary>
        /// Adds the connector, or replaces the one with its script ID.
        /// </summary>
        public void Register(Stream connector)
        {
            // The connector is parsed before the lock is taken, so a malformed stream throws
            // without touching the file.
            ExportConnectorInfo info = (ExportConnectorInfo)new XmlSerializer(typeof(ExportConnectorInfo)).Deserialize(connector);
            lock (_connectorsLock)
            {
                // Reading, replacing and writing happen under one lock, so two registrations in
                // this process cannot lose each other's entry. Removing by ScriptId first keeps at
                // most one entry per ID.
                ExportConnectors list = ReadConnectors();
                list.Items.RemoveAll(item => item.ScriptId == info.ScriptId);
                list.Items.Add(info);
                WriteConnectors(list);
            }
        }

        public void UnRegister(Guid scriptId, string localizedName)
        {
            lock (_connectorsLock)
            {
                ExportConnectors list = ReadConnectors();
                // Removing an ID that is not registered still rewrites the file, and creates it if
                // it is absent.
                list.Items.RemoveAll(item => item.ScriptId == scriptId);
                WriteConnectors(list);
            }
        }

        /// <summary>
        /// The first job whose release script is the connector, or an empty string.
        /// </summary>
        public string IsConnectorInUse(Guid scriptID)
        {
            // Loads every job's profile in GetJobNames order and returns the first job whose
            // current release script matches; templates are not searched.
            foreach (string jobName in GetJobNames(false))
            {
                JobProfile profile;
                using (Stream stream = GetJobMetaData(new JobMetaDataArgs(jobName, false) { Type = JobMetaData.JobProfile }))
                    profile = JobProfile.Load(stream);
                if (profile.CurrentReleaseScriptId == scriptID)
                    return jobName;
            }
            return String.Empty;
        }

        private ExportConnectors ReadConnectors()
        {
            // A missing file reads as an empty list, so the first write creates the file.
            if (!File.Exists(ConnectorsFile))
                return new ExportConnectors();
            using (Stream stream = File.OpenRead(ConnectorsFile))
                return ExportConnectors.Load(stream);
        }

        private void WriteConnectors(ExportConnectors list)
        {
            Directory.CreateDirectory(_info.ConnectorsPath);
            // File.Create empties an existing file before the list is written into it.
            using (Stream stream = File.Create(ConnectorsFile))
                new XmlSerializer(typeof(ExportConnectors)).Serialize(stream, list);
        }

        #endregion
    }
}
