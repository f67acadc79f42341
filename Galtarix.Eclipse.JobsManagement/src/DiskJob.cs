/*
 * Keeps one scanning job in disk storage: its header, its profile with the index fields, its scan
 * settings, a per-workstation session and the list of its batches. Load reads each metadata part
 * from the job storage as a separate stream. Save gathers the selected parts through
 * GetDataStreams into one combined stream for SaveJobMetaData, and CreateJobSnapshot packs a
 * similar set that Load can read back by snapshot name. Open and Close bracket a working session:
 * Open merges the user's local scanner settings into the scan settings, and Close recounts
 * documents and pages from the batches and writes the session. Index fields live in two parallel
 * lists, _indexFields and Profile.IndexFields, which each editing method changes at the same
 * positions, while m_BatchListLock guards the batch list and m_lock guards metadata writes and
 * reloads.
 */
using Galtarix.Eclipse.Base;
using Galtarix.Eclipse.CommonException;
using Galtarix.Eclipse.DataContract;
using Galtarix.Eclipse.EclipseScanManagement;
using Galtarix.Eclipse.EclipseStorage;
using Galtarix.Eclipse.EclipseStorage.Metadata;
using Galtarix.Eclipse.EclipseStorage.Shared;
using Galtarix.Eclipse.EclipseTools;
using Galtarix.Eclipse.JobsManagement.Properties;
using Galtarix.Eclipse.Scripting.NetScript;
using Galtarix.Eclipse.Toolkit;
using Galtarix.Eclipse.Toolkit.Controllers;
using Galtarix.VRS.UI.Common.Tools;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;

namespace Galtarix.Eclipse.JobsManagement
{
    /// <summary>
    /// Implements IJob over the disk storage mode: every job and batch storage call here goes
    /// through Storage.GetJob(StorageMode.Disk) or Storage.GetBatch(StorageMode.Disk). A new
    /// instance holds empty default header, profile, session and scan settings until Load,
    /// LoadHeader or the creating constructor fills them.
    /// </summary>
    public class DiskJob : IJob
    {
        // Maximun value for field IDs (doesn't match the number range)
        private const int MAX_FIELD_ID = 2000000000;

        /// <summary>
        /// Chooses the template or the regular job location in Save() and JobPath. A template job
        /// keeps JobID 0, and Save() leaves its IsChanged flag set.
        /// </summary>
        private bool _isTemplate;

        // flag to check job changes
        private bool _isChanged;

        // for MulitPleWorkStation 
        // the _batches only contain batch header
        // the _currentBatch contain batch header and batch content    (workstation only)
        // when open a batch the batch in _batches will be update (_batches.add), the old one will be removed
        private List<DiskBatch> _batches;
        /// <summary>
        /// The one batch opened with its content, set by OpenBatch and cleared by CloseBatch, by
        /// DeleteBatch of that batch, or by OpenBatch with an empty name. It is also an entry of
        /// _batches, so RefreshBatchesList puts this same instance back instead of reloading it,
        /// and while the job is opened its counts are added on top of the header totals.
        /// </summary>
        private DiskBatch _currentBatch;

        #region public properties

        /// <summary>
        /// True when any of the three flags is set: the job's own _isChanged, or the change flags
        /// of Profile or Settings. Setting it writes the same value to all three, which is how
        /// Save() clears them together after a non-template save.
        /// </summary>
        public bool IsChanged
        {
            get
            {
                if (!_isChanged && !Profile.IsChanged && !Settings.IsChanged)
                    return false;
                else
                    return true;
            }
            set
            {
                _isChanged = value;
                Profile.IsChanged = value;
                Settings.IsChanged = value;
            }
        }

        public JobHeader Header
        {
            get { return _jobHeader; }
            set { _jobHeader = value; }
        }

        //the job profile, only set jobsystem generated profile by use this property, not index field
        // for Index field, use AddIndexField function. becasue index profile is chage in job profile
        public JobProfile Profile
        {
            get { return _jobProfile; }
            set
            {
                // Replacing the profile marks the job as changed. Load and ReloadJobSettings go
                // through this setter, so a freshly loaded job reports IsChanged as true until it
                // is saved or IsChanged is set.
                _jobProfile = value;
                _isChanged = true;
            }
        }

        public JobSession Session
        {
            get { return _sessionInfo; }
            set { _sessionInfo = value; }
        }

        public JobScanSettings Settings
        {
            get { return _scanSettings; }
            set
            {
                // Like Profile, replacing the scan settings marks the job as changed.
                _scanSettings = value;
                _isChanged = true;
            }
        }

        public string Name
        {
            get
            {
                // The name lives in the profile, so replacing Profile also replaces the name;
                // ReloadJobSettings and Load set it again after loading the profile for that
                // reason.
                return Profile.Name;
            }
            set
            {
                Profile.Name = value;
            }
        }

        /// <summary>
        /// Set by Open and cleared by both Close overloads. While true, BatchCount, DocumentCount
        /// and PageCount report live values instead of the stored header values.
        /// </summary>
        public bool IsOpened { get; set; }

        #region Jobs_Properties

        public string UserName
        {
            get
            {
                return Profile.UserName;
            }
            set
            {
                Profile.UserName = value;
            }
        }

        public string Language
        {
            get
            {
                return Profile.Language;
            }
            set
            {
                Profile.Language = value;
            }
        }
        #endregion

        #region Jobs_Header_Properties

        public DateTime LastWriteTime
        {
            get
            {
                return Header.LastWriteTime;
            }
            set
            {
                Header.LastWriteTime = value;
            }
        }

        /// <summary>
        /// Returns a read-only view of the list current at the call, not a copy. RefreshBatchesList
        /// replaces _batches with a new list, after which an earlier view no longer follows it;
        /// UpdateBatchList copies the view to get a stable snapshot.
        /// </summary>
        public System.Collections.ObjectModel.ReadOnlyCollection<DiskBatch> Batches
        {
            get
            {
                lock (m_BatchListLock)
                {
                    return _batches.AsReadOnly();
                }
            }
        }

        public DiskBatch CurrentBatch
        {
            get
            {
                return _currentBatch;
            }
        }

        /// <summary>
        /// Empty string while no batch is current.
        /// </summary>
        public string CurrentBatchName
        {
            get
            {
                if (_currentBatch != null)
                {
                    return _currentBatch.Header.BatchName;

                }
                // No batch scanned.
                return String.Empty;
            }
        }

        public int BatchCount
        {
            get
            {
                // While the job is opened the header count is overwritten with the in-memory batch
                // count, so reading this property updates Header.BatchCount. A closed job reports
                // the value last stored, for example the count written by Close(bool).
                if (IsOpened)
                {
                    Header.BatchCount = _batches.Count;
                }

                return Header.BatchCount;
            }
            set
            {
                Header.BatchCount = value;
            }
        }

        public int DocumentCount
        {
            get
            {
                // Header.DocumentCount holds the total that Close(bool) sums over all batches;
                // while opened with a current batch, that batch's live count is added. Example:
                // header 10 and current batch 3 give 13.
                if (IsOpened && _currentBatch != null)
                {
                    return Header.DocumentCount + _currentBatch.DocumentCount;
                }
                return Header.DocumentCount;
            }
            set
            {
                Header.DocumentCount = value;
            }
        }

        public int PageCount
        {
            get
            {
                // Same rule as DocumentCount: header 40 pages plus 6 in the current batch give 46
                // while opened.
                if (IsOpened && _currentBatch != null)
                {
                    return Header.PageCount + _currentBatch.PageCount;
                }
                return Header.PageCount;
            }
            set
            {
                Header.PageCount = value;
            }
        }

        #endregion

        public IndexField[] IndexFields
        {
            get
            {
                // Each read copies the list into a new array, so changes to the array do not reach
                // the job, and callers that index it inside a loop make a copy at every access.
                return _indexFields.ToArray();
            }
            set
            {
                // creating a new IndexFields list
                _indexFields = new List<IndexField>();
                // Both lists are rebuilt from the same array in the same order, keeping
                // Profile.IndexFields parallel to _indexFields with each field's IndexFieldInfo.
                Profile.IndexFields = new List<IndexFieldInfo>();
                _indexFields.AddRange(value);
                foreach (IndexField indexField in value)
                {
                    // add indexfield data to jobProfile
                    Profile.IndexFields.Add(indexField.IndexFieldInfo);
                }
                _isChanged = true;
            }
        }

        /// <summary>
        /// The IndexField[] is returned as IIndexField[] through array covariance, so it is the
        /// same fresh copy as IndexFields.
        /// </summary>
        IIndexField[] IJob.IndexFields
        {
            get { return IndexFields; }
        }

        public Galtarix.EclipseModule.IndexFields EclipseModuleIndexFields
        {
            get
            {
                // Builds a new collection on every read from a copy of the fields; adding to or
                // removing from the result does not change the job.
                Galtarix.EclipseModule.IndexFields indexFields = new Galtarix.EclipseModule.IndexFields();

                foreach (IndexField indexField in IndexFields)
                {
                    indexFields.Add(indexField);
                }

                return indexFields;
            }
        }

        /// <summary>
        /// Runs the job's compiled validation script on the document: DocumentValidate or, given a
        /// field's name, that field's method with the value. A job without one goes on.
        /// </summary>
        internal void RunValidationScript(DiskDocument document, string fieldName, string value)
        {
            // Only the first entry of ValidationScripts is run, the same one that Load and
            // ReloadJobSettings unpack through UpdateValidationScript; with an empty list the call
            // does nothing.
            if (Profile.ValidationScripts.Count > 0)
                new NetScriptGenerator().RunDocumentScript(Storage.StorageInfo.ScriptsPath, Profile.ValidationScripts[0].ProjectName, Profile.ValidationScripts[0].ScriptID, document, fieldName, value);
        }

        public IndexField CurrentIndexField
        {
            get
            {
                // Returns null when the stored position is outside the list, for example position
                // 0 on a job with no fields.
                if (CurrentIndexFieldPosition >= _indexFields.Count ||
                    CurrentIndexFieldPosition < 0)
                    return null;
                else
                    return IndexFields[CurrentIndexFieldPosition];
            }
        }

        public IndexField DbLookupIndexField
        {
            get
            {
                // Returns the first DbLookup field only; later DbLookup fields are not found here,
                // and null comes back when there is none.
                foreach (IndexField indexField in IndexFields)
                {
                    if (indexField.FieldType == IndexFieldInfo.Type.DbLookup)
                        return indexField;
                }
                return null;
            }
        }

        public int CurrentIndexFieldPosition
        {
            get
            {
                return Profile.CurrentIndexFieldPosition;
            }
            set
            {
                // Out-of-range values fall back to 0, not to the last field: with 3 fields, 5 or
                // -1 both store 0. With an empty list every value stores 0, so the getter can
                // report 0 while CurrentIndexField is null.
                if (value >= _indexFields.Count || value < 0)
                    Profile.CurrentIndexFieldPosition = 0;
                else
                    Profile.CurrentIndexFieldPosition = value;
            }
        }

        public ReleaseScriptData CurrentReleaseScriptData
        {
            get
            {
                // GetReleaseScriptData adds an entry for a missing id, so reading this property
                // can add to Profile.ReleaseScriptDataList.
                return GetReleaseScriptData(Profile.CurrentReleaseScriptId);
            }
        }

        public string JobPath
        {
            get
            {
                // The template flag picks the template or the job folder for the same name.
                return Storage.GetJob(StorageMode.Disk).GetJobPath(Name, _isTemplate);
            }
        }

        public string JobBatchesPath()
        {
            // Combines the header's batches root with the job name; RefreshBatchesList,
            // UpdateBatchList and NewBatch build the same path inline.
            return Paths.JobBatchesPath(Header.JobsBatchesPath, Name);
        }

        internal void SetJobsBatchesPath(string newJobsBatchesPath)
        {
            // The removal is asked for while the old root is still in the header, so it must come
            // before the assignment. The new root is not saved here; it stays in memory until the
            // job is next saved.
            Storage.GetJob(StorageMode.Disk).RemoveJobBatchesPath(Name, Header.JobsBatchesPath);

            Header.JobsBatchesPath = newJobsBatchesPath;
        }

        /// <summary>
        /// Loads the whole non-template job just to read its batches path, with error dialogs
        /// suppressed. A ToolkitException caused by a version mismatch during deserialization gives
        /// an empty path, which IsEmpty passes on to storage; other toolkit errors are rethrown.
        /// </summary>
        private static string BatchesPathFromProfile(string jobName)
        {
            DiskJob job;

            try
            {
                job = DiskJob.Load(jobName, false, null, true);

                return job.JobBatchesPath();
            }
            catch (Toolkit.ToolkitException e)
            {
                // in case of deserialization problem, return empty path as empty job
                if (e.InnerException is Toolkit.DeserializationVersionMismatchException)
                    return String.Empty;

                throw;
            }
        }

        public static bool IsEmpty(string jobName)
        {
            // Emptiness is decided by the storage from the batches folder of the stored job, not
            // from any loaded DiskJob.
            return Storage.GetJob(StorageMode.Disk).IsJobEmpty(BatchesPathFromProfile(jobName));
        }

        public bool IsEmpty()
        {
            // Reloads the stored job by this job's name, so an unsaved change to the batches root
            // is not taken into account.
            return IsEmpty(Name);
        }

        ~DiskJob()
        {
        }

        /// <summary>
        /// Serialises whole-job metadata work: Save(string, bool), SaveJobSession,
        /// CreateJobSnapshot and ReloadJobSettings each run inside it.
        /// </summary>
        private object m_lock = new object();
        /// <summary>
        /// Guards _batches. GetBatch takes it too, and because C# locks are re-entrant for the
        /// owning thread, RemoveBatch and UpdateBatchList can call GetBatch while holding it.
        /// </summary>
        private object m_BatchListLock = new object();

        #endregion public properties

        /// <summary>
        /// Last field ID handed out by GenerateFieldID; -1 makes the next ID 0. InitIndexFieldIDs
        /// resets it from the loaded fields.
        /// </summary>
        private int m_CurrentFieldID = -1;

        /// <summary>
        /// These defaults mean a new DiskJob starts with a non-null header, profile, session and
        /// settings, which Load relies on when it reads job.Session.Workstation before any session
        /// is loaded.
        /// </summary>
        private JobHeader _jobHeader = new JobHeader();
        private JobProfile _jobProfile = new JobProfile();
        private JobSession _sessionInfo = new JobSession();
        private JobScanSettings _scanSettings = new JobScanSettings();
        /// <summary>
        /// Runtime wrappers for the profile's IndexFieldInfo list, kept at the same positions;
        /// GetDataStreams rebuilds Profile.IndexFields from this list before writing the profile.
        /// </summary>
        private List<IndexField> _indexFields = new List<IndexField>();
        internal List<string> _deletedScriptIDs = new List<string>();

        /// <summary>
        /// The user's scanner choices for this job: folder-scan settings, the predefined-profile
        /// flags and the profile name list. Open, Close and Save fill it from the session or the
        /// scan settings, and ReloadJobSettings and Save lay it back onto Settings.ScanSettings.
        /// </summary>
        private LocalScannersSettings m_LocalScannersSettings = new LocalScannersSettings();
        /// <summary>
        /// Laid onto Settings.ScanSettings just before Save writes the streams, so the stored scan
        /// settings take these values, where set, instead of the user's. Open hands it to
        /// Session.CopySettings.
        /// </summary>
        private LocalScannersSettings m_SharedLocalScannersSettings = new LocalScannersSettings();

        /// <summary>
        /// Shared helper for default values: InitODBCDefaultValues resets its ODBC state and
        /// ContainsBarcodes asks it about each field's default.
        /// </summary>
        public DefaultIndexValue DefaultIndexValue = new DefaultIndexValue();

        #region Init functions

        /// <summary>
        /// Used by Load and LoadHeader, which fill the parts from storage and create _batches; this
        /// constructor leaves _batches null.
        /// </summary>
        public DiskJob()
        {

        }

        /// <summary>
        /// Creates and stores a brand-new job; the name must not already exist in the chosen
        /// template or job location.
        /// </summary>
        public DiskJob(string jobsBatchesRootPath,
                        string jobName,
                        bool isTemplate)
        {
            _isTemplate = isTemplate;

            // Checked here before Init acquires a job ID and queries the scanner, and again inside
            // Init just before saving.
            if (Storage.GetJob(StorageMode.Disk).JobExists(jobName, isTemplate))
                throw ExceptionFactory.CreateException(JobExceptionEnum.Existing,
                    new Dictionary<JobExceptionParamEnum, object>() { { JobExceptionParamEnum.JobName, jobName } });

            Init(jobsBatchesRootPath, jobName, isTemplate);
        }

        /// <summary>
        /// Copies a stored template into a new job through the storage, then loads the copy,
        /// records the template's name in its profile, gives it a fresh job ID and saves it. The
        /// batches path for the new name is checked first, under a root derived from the template's
        /// batches path.
        /// </summary>
        public static DiskJob FromTemplate(string jobName, DiskJob template)
        {
            // It may happen that job name already exists, but job folder was removed
            // outside AppStation. In this case BatchWorkflow tries to connect to non-existing folder.
            Storage.GetBatch(StorageMode.Disk).ValidateBatchesPath(jobName,
                                             Paths.JobBatchesPath(Paths.JobsBatchesPath(template.Header.JobsBatchesPath),
                                                                  jobName),
                                             BatchHeader.DefaultBatchName
                                            );

            Storage.GetJob(StorageMode.Disk).NewJobFromTemplate(jobName, template.Name);

            DiskJob job = DiskJob.Load(jobName, false, null, true);
            job.Profile.Template = template.Name;
            // Templates are stored with JobID 0, so the copy needs its own ID before it is saved.
            job.Header.JobID = BatchWorkflowClient.AcquireJobID();
            // The loaded copy is not a template, so this save writes only when CanSave allows it.
            job.Save();

            return job;
        }

        /// <summary>
        /// Fills a new job with defaults and stores it. The header and name are set first,
        /// Init_JobsScanSettings then queries the scanner and can throw, and the existence check
        /// and the save come last, so the job is not saved if any earlier step fails.
        /// </summary>
        private void Init(string jobsBatchesRootPath,
                           string jobName,
                           bool isTemplate)
        {
            Header.JobName = jobName;

            //always save template id to 0 and increase id when saving as non template job
            Header.JobID = _isTemplate ? 0 : BatchWorkflowClient.AcquireJobID();

            // Job properties : Init
            IsOpened = false;
            // Sets Profile.Name; UserName stays empty until Open.
            Name = jobName;
            UserName = String.Empty;

            // Job Header properties: Init; setup root path, set version and create job status
            Header.JobsBatchesPath = Paths.JobsBatchesPath(jobsBatchesRootPath);

            // A new job has no batches, but _batches must be non-null before Batches or GetBatch
            // is used.
            _batches = new List<DiskBatch>();
            _currentBatch = null;

            // Thumbnail size starts from the application-wide default.
            Session.ThumbnailDisplaySize = AppSettingsManager.GetInstance().DefaultThumbnailDisplaySize;

            // Job profile : create index field list, create default release script data
            Profile.CurrentReleaseScriptId = new Guid("{9AC3FD0C-5753-42fc-907A-587948AC9585}");

            // Init Validation zoom information
            if (Session.SingleImageViewer_ZoomMode == EclipseZoomMode.None)
            {
                // A session with no zoom mode yet starts in Normal mode at scale 100.
                Session.SingleImageViewer_ZoomMode = EclipseZoomMode.Normal;
                Session.SingleImageViewer_ZoomScale = 100;
            }
            // Scan settings come from the current scanner
            Init_JobsScanSettings();

            // Second existence check right before the first save, after the scanner query. Save()
            // then writes only when CanSave allows it or the job is a template.
            if (Storage.GetJob(StorageMode.Disk).JobExists(jobName, isTemplate))
                throw ExceptionFactory.CreateException(JobExceptionEnum.Existing,
                    new Dictionary<JobExceptionParamEnum, object>() { { JobExceptionParamEnum.JobName, jobName } });

            // Ok, save
            Save();
        }

        // Creates the job's scan settings. Without a reserved scanner, a failed scanner query
        // throws.
        public void Init_JobsScanSettings()
        {
            ScanStatus scanStatus;
            // The settings object comes back together with a status. The status is only judged
            // when no scanner is reserved, so with a reserved scanner the settings are kept
            // whatever the status.
            JobSettings scanSettings = EclipseScanManager.GetInstance().EScanSettingsManager
                .JobsSettings_Create(out scanStatus);
            // Check if the scanner name is not reserved and scanner is not connected

            if (String.IsNullOrEmpty(EclipseScanManager.GetInstance().ReservedScannerName))
            {
                // No device found and any other non-success status raise different job errors, and
                // in both cases the job's scan settings are left unchanged.
                if (scanStatus == ScanStatus.ScanDevicesNotFound)
                    throw ExceptionFactory.CreateException(
                        JobExceptionEnum.ScanStatusErrNoSources);
                else if (scanStatus != ScanStatus.ScanSuccess)
                    throw ExceptionFactory.CreateException(
                        JobExceptionEnum.ScanStatusFailure);
            }

            Settings.ScanSettings = scanSettings;
        }

        /// <summary>
        /// Read default values from database
        /// </summary>
        public void InitODBCDefaultValues(bool ignoreShowError)
        {
            // Each DbLookup field in turn: the shared ODBC defaults are reset, then, if the field
            // has a data source with an active table, a schema is generated for that table, and
            // the field's ODBC defaults are created only when generation reports success. The
            // reset runs once per DbLookup field.
            foreach (IndexField field in _indexFields)
            {
                try
                {
                    if (field.FieldType == IndexFieldInfo.Type.DbLookup)
                    {
                        // Initializes default *.ODBC Values
                        DefaultIndexValue.ResetOdbc();

                        if (field.DataSource != null && field.DataSource.ActiveTable != null)
                        {
                            // Creates schema for selected table
                            if (DataObjectController.Instance().GenerateTableSchema(field.DataSource, field.DataSource.ActiveTable, ignoreShowError))
                            {
                                // Creates default values for all types
                                field.CreateDefaultValueOdbc();
                            }
                        }
                    }
                }
                catch
                {
                    // Any exception for a field drops that field's data source and the loop goes
                    // on with the next field; nothing is rethrown.
                    field.DataSource = null;
                }
            }
        }

        /// <summary>
        /// Wraps each stored field description in an IndexField, keeping the profile order so both
        /// lists stay parallel.
        /// </summary>
        private List<IndexField> GetIndexFields(List<IndexFieldInfo> indexFieldsInfo)
        {
            List<IndexField> indexFields = new List<IndexField>();

            foreach (IndexFieldInfo info in indexFieldsInfo)
            {
                IndexField indexField = new IndexField(info);
                indexFields.Add(indexField);
            }

            return indexFields;
        }

        /// <summary>
        /// Reverse of GetIndexFields: collects each field's IndexFieldInfo in list order.
        /// </summary>
        private List<IndexFieldInfo> GetIndexFieldsInfo(List<IndexField> indexFields)
        {
            List<IndexFieldInfo> indexFieldsInfo = new List<IndexFieldInfo>();

            foreach (IndexField indexField in indexFields)
            {
                indexFieldsInfo.Add(indexField.IndexFieldInfo);
            }

            return indexFieldsInfo;
        }

        /// <summary>
        /// Re-reads the stored profile, header, scan settings and, for a non-template job unless
        /// withoutJobSession is set, the session into this instance under m_lock, then refreshes
        /// the validation script and lays the user's local scanner settings back on. Unlike Load,
        /// it keeps this instance's batches, open state and current batch, and it addresses the
        /// metadata with the current session's workstation.
        /// </summary>
        internal void ReloadJobSettings(bool withoutJobSession, bool isTemplate, bool ignoreShowError)
        {
            lock (m_lock)
            {
                // reload profile.
                JobMetaDataArgs args
                    = new JobMetaDataArgs(Name, isTemplate);
                args.WorkStation = Session.Workstation;

                // The name is read from the profile, so it is captured before the profile is
                // replaced.
                string jobName = Name;

                args.Type = JobMetaData.JobProfile;
                using (Stream stream = Storage.GetJob(StorageMode.Disk).GetJobMetaData(args))
                {
                    // The Profile setter marks the job changed, and so does the Settings setter
                    // below.
                    Profile = JobProfile.Load(stream);
                }

                // needs to reload, otherwise, the Name is set to null
                Name = jobName;

                args.Type = JobMetaData.Header;
                // reload header
                using (Stream stream = Storage.GetJob(StorageMode.Disk).GetJobMetaData(args))
                {
                    Header = JobHeader.Load(Name, stream, true);
                }

                // reload scan settings
                args.Type = JobMetaData.ScanSettings;
                using (Stream stream = Storage.GetJob(StorageMode.Disk).GetJobMetaData(args))
                {
                    Settings = JobScanSettings.Load(stream);
                }

                // The runtime field list is rebuilt from the new profile, replacing the previous
                // IndexField objects, and then missing IDs are assigned and the ID counter is
                // reset.
                _indexFields = GetIndexFields(Profile.IndexFields);
                InitIndexFieldIDs(_indexFields);

                // reload session
                if (!isTemplate && !withoutJobSession)
                {
                    // Skipped for a template or when withoutJobSession is set; the current session
                    // is then kept unchanged.
                    args.Type = JobMetaData.JobSession;

                    using (Stream stream = Storage.GetJob(StorageMode.Disk).GetJobMetaData(args))
                    {
                        Session = JobSession.Load(stream);
                    }

                    // A null session from storage is replaced by a default one.
                    if (Session == null)
                        Session = new JobSession();
                }

                // The flag is taken from the argument only after all streams are read; the reads
                // above already used the argument.
                _isTemplate = isTemplate;

                // Only the first validation script is considered, and only when the storage holds
                // it for this job.
                if (this.Profile.ValidationScripts.Count > 0 &&
                        Storage.GetJob(StorageMode.Disk).ValidationScriptExists(Name
                        , isTemplate
                        , this.Profile.ValidationScripts[0].ScriptID))
                {
                    args.Type = JobMetaData.ValidationScript;
                    args.ScriptID = this.Profile.ValidationScripts[0].ScriptID;

                    using (Stream stream = Storage.GetJob(StorageMode.Disk).GetJobMetaData(args))
                    {
                        UpdateValidationScript(this.Profile.ValidationScripts[0].ScriptID
                            , stream
                            , args
                            , ignoreShowError);
                    }
                }

                // Lays the user's local scanner choices back onto the reloaded scan settings;
                // empty lists and a missing folder-scan entry leave the stored values.
                if (this.Settings.ScanSettings != null)
                {
                    if (m_LocalScannersSettings.FolderScan != null)
                        Settings.ScanSettings.FolderScan = m_LocalScannersSettings.FolderScan.Clone();

                    if (m_LocalScannersSettings.IsScanProfileAPredefined.Count > 0)
                        Settings.ScanSettings.SetIsScanProfileAPredefined(m_LocalScannersSettings.IsScanProfileAPredefined);

                    if (m_LocalScannersSettings.ScanProfileNameList.Count > 0)
                        Settings.ScanSettings.SetScanProfileNameList(m_LocalScannersSettings.ScanProfileNameList);
                }
            }
        }

        // Unpacks the job's validation script into the scripts folder when the local copy is out
        // of date
        internal void UpdateValidationScript(string scriptID, Stream scriptStream, JobMetaDataArgs args, bool ignoreShowError)
        {
            // A null stream means there is nothing to unpack.
            if (scriptStream == null)
                return;

            try
            {
                try
                {
                    // Decides whether the local copy must be rewritten. Standalone: a session
                    // without a script records the profile's script and skips the update, equal
                    // write times skip it, otherwise it updates. Other modes: a session without a
                    // script records it and updates, equal times skip. Example: standalone,
                    // session stamped T1, profile stamped T2, gives an update.
                    bool update = true;

                    if (Storage.AppMode == AppMode.Standalone)
                    {
                        if (Session.ValidationScripts.Count <= 0)
                        {
                            Session.ValidationScripts.Add(Profile.ValidationScripts[0]);
                            update = false;
                        }
                        else if (Profile.ValidationScripts[0].LastWriteTime == Session.ValidationScripts[0].LastWriteTime)
                            update = false;
                    }
                    else
                    {
                        if (Session.ValidationScripts.Count <= 0)
                        {
                            Session.ValidationScripts.Add(Profile.ValidationScripts[0]);
                            update = true;
                        }
                        else if (Profile.ValidationScripts[0].LastWriteTime == Session.ValidationScripts[0].LastWriteTime)
                            update = false;
                    }

                    string folderPath = string.Format("{0}\\{1}", Storage.StorageInfo.ScriptsPath, Profile.ValidationScripts[0].ScriptID);
                    // A missing script folder forces the update for a non-template job even when
                    // the write times match.
                    if (!Directory.Exists(folderPath) && !args.IsTemplate)
                        update = true;

                    if (update)
                    {
                        // clean the CAB file
                        string CABFileName = Paths.ScriptCABFullName(Storage.StorageInfo.ScriptsPath, scriptID);
                        // A leftover archive is removed first, then the stream is written to it,
                        // unpacked into the ScriptID folder under the scripts path, and deleted; a
                        // failure of that last delete is ignored.
                        if (File.Exists(CABFileName))
                            File.Delete(CABFileName);

                        // save from stream to CAB file
                        StreamExts.SaveStreamToFile(scriptStream, CABFileName, false);

                        // unpack the CAB to the scripts folder
                        ICab cabLib = new Cab();
                        cabLib.DecompressFolder(CABFileName, folderPath);

                        try
                        {
                            File.Delete(CABFileName);
                        }
                        catch

                        { }
                    }
                }
                catch (Exception exp)
                {
                    // Any failure of the update is rewrapped as an ErrorOfRefreshBUFile error
                    // carrying the original message.
                    throw ExceptionFactory.CreateException(ValidationScriptExceptionEnum.ErrorOfRefreshBUFile, new Dictionary<ValidationScriptExceptionParamEnum, object>() { { ValidationScriptExceptionParamEnum.ErrorOfRefreshBUFile, exp.Message } });
                }
            }
            catch (Exception e)
            {

                // The error is shown only when dialogs are not suppressed and it carries the
                // ErrorOfRefreshBUFile code. It is logged in any case and not rethrown, so loading
                // or reloading a job does not fail because of the script.
                if (!ignoreShowError &&
                    e is CommonException.EclipseCommonException &&
                    (e as CommonException.EclipseCommonException).ErrorCode == (int)ValidationScriptExceptionEnum.ErrorOfRefreshBUFile)
                    EclipseMessageBox.ShowError(e.Message);

                LogManager.GetInstance().Log(this, e, LogLevel2.Error);
            }
        }

        /// <summary>
        /// Outside standalone mode, and only when the profile's OCR settings use template zones,
        /// empties the local zonal samples folder, downloads each field's sample image by file name
        /// and points the field's ZoneInfo.Image at the local short path. The passed IndexFieldInfo
        /// objects are changed in place.
        /// </summary>
        internal void UpdateZonalSamples(List<IndexFieldInfo> indexfields, bool isTemplate)
        {
            if (Storage.AppMode == AppMode.Standalone)
                return; // no need to get the zonal sample in standalone mode

            // if the current job is not template image job, do not use zonal sample
            bool useZonalSample = false;
            if (Profile.OCRSettings != null && Profile.OCRSettings.TemplateZones)
                useZonalSample = true;

            if (useZonalSample == false)
                return;

            // download the zonal samples from server (if there is any)
            if (indexfields.Count > 0)
            {
                // clean the temp path first
                string zonalSamplePath = Paths.JobZonalSamplesPath(Paths.JobPath(Storage.StorageInfo.JobsPath, Name));

                // Existing local samples are deleted one by one; a file that cannot be deleted is
                // skipped.
                if (Directory.Exists(zonalSamplePath))
                {
                    string[] zonalFiles = Directory.GetFiles(zonalSamplePath);
                    foreach (string f in zonalFiles)
                    {
                        try
                        {
                            File.Delete(f);
                        }
                        catch { }
                    }
                }

                foreach (IndexFieldInfo indexfield in indexfields)
                {
                    if (indexfield.ZoneInfo != null && !string.IsNullOrEmpty(indexfield.ZoneInfo.Image))
                    {
                        try
                        {
                            using (Stream imageStream = Storage.GetJob(StorageMode.Disk).GetJobZonalSample(Name,
                                                                                                           isTemplate,
                                                                                                           System.IO.Path.GetFileName(indexfield.ZoneInfo.Image)
                                                                                                           ))
                            {
                                if (Stream.Null == imageStream)
                                    continue; // Zonal file already saved in local

                                // save the image file to OCR\Zonal Samples\
                                string imageFullName = Path.Combine(zonalSamplePath, System.IO.Path.GetFileName(indexfield.ZoneInfo.Image));
                                if (File.Exists(imageFullName))
                                    File.Delete(imageFullName);
                                StreamExts.SaveStreamToFile(imageStream, imageFullName, false);
                                Utilities.UpdateSecurityFile(imageFullName);

                                // update the zone sample path in the profile to local
                                imageFullName = Utilities.ToShortPathName(imageFullName);
                                // The field now refers to the local file, which is the path
                                // SaveZonalSamples later reads when it uploads.
                                indexfield.ZoneInfo.Image = imageFullName;
                            }
                        }
                        catch (Exception e)
                        {
                            // A failed sample is logged and the remaining fields are still
                            // processed.
                            LogManager.GetInstance().Log(this, e, LogLevel2.Error);
                        }
                    }
                }
            }



        }

        /// <summary>
        /// Mirror of UpdateZonalSamples with the same mode and OCR checks: deletes every zonal
        /// sample of the job in storage, then uploads each field's local image under its file name.
        /// Fields whose image path is empty or whose file does not exist are skipped.
        /// </summary>
        internal void SaveZonalSamples(List<IndexFieldInfo> indexfields, bool isTemplate)
        {
            if (Storage.AppMode == AppMode.Standalone)
                return; // no need to save the zonal sample in standalone mode

            // if the current job is not template image job, do not use zonal sample
            bool useZonalSample = false;
            if (Profile.OCRSettings != null && Profile.OCRSettings.TemplateZones)
                useZonalSample = true;

            if (useZonalSample == false)
                return;

            // upload the zonal samples to server (if there is any)
            if (indexfields.Count > 0)
            {
                // clean all the zonal samples in the server first
                try
                {
                    // A failed delete is only logged; the uploads still go ahead.
                    Storage.GetJob(StorageMode.Disk).DeleteJobZonalSamples(Name, isTemplate);
                }
                catch (Exception e)
                {
                    LogManager.GetInstance().Log(this, e, LogLevel2.Error);
                }

                foreach (IndexFieldInfo indexfield in indexfields)
                {
                    if (indexfield.ZoneInfo != null &&
                            !string.IsNullOrEmpty(indexfield.ZoneInfo.Image) &&
                            System.IO.File.Exists(indexfield.ZoneInfo.Image))
                    {
                        try
                        {
                            using (Stream fs = new FileStream(indexfield.ZoneInfo.Image, FileMode.Open))
                            {
                                Storage.GetJob(StorageMode.Disk).SaveJobZonalSample(Name
                                                                                  , isTemplate
                                                                                  , System.IO.Path.GetFileName(indexfield.ZoneInfo.Image)
                                                                                  , fs);
                            }
                        }
                        catch (Exception e)
                        {
                            LogManager.GetInstance().Log(this, e, LogLevel2.Error);
                        }

                    }
                }
            }
        }

        /// <summary>
        /// Builds a job from its stored metadata: profile, header and scan settings, then the index
        /// fields and their IDs, the session for a non-template job, and the first validation
        /// script. The existence check is skipped when a snapshot is named, and the same arguments,
        /// snapshot included, address every part. The result is closed, with an empty batch list
        /// that RefreshBatchesList or UpdateBatchList fill later.
        /// </summary>
        public static DiskJob Load(string jobName, bool isTemplate, string snapShot, bool ignoreShowError)
        {
            if (String.IsNullOrEmpty(snapShot) &&
                !Storage.GetJob(StorageMode.Disk).JobExists(jobName, isTemplate))
            {
                throw ExceptionFactory.CreateException(JobExceptionEnum.JobNotFound,
                    new Dictionary<JobExceptionParamEnum, object>() { { JobExceptionParamEnum.JobName, jobName } });
            }

            DiskJob job = new DiskJob();

            // reload profile.
            JobMetaDataArgs args
                = new JobMetaDataArgs(jobName, isTemplate);
            // Taken from the fresh default session, since the stored session is read only further
            // down.
            args.WorkStation = job.Session.Workstation;
            args.SnapShot = snapShot;

            args.Type = JobMetaData.JobProfile;
            using (Stream stream = Storage.GetJob(StorageMode.Disk).GetJobMetaData(args))
            {
                job.Profile = JobProfile.Load(stream);
            }

            args.Type = JobMetaData.Header;
            // reload header
            using (Stream stream = Storage.GetJob(StorageMode.Disk).GetJobMetaData(args))
            {
                job.Header = JobHeader.Load(jobName, stream, true);
            }

            // reload scan settings
            args.Type = JobMetaData.ScanSettings;
            using (Stream stream = Storage.GetJob(StorageMode.Disk).GetJobMetaData(args))
            {
                job.Settings = JobScanSettings.Load(stream);
            }

            // Field wrappers and IDs are built from the loaded profile before anything else
            // touches the fields.
            job._indexFields = job.GetIndexFields(job.Profile.IndexFields);

            job.InitIndexFieldIDs(job._indexFields);

            // reload session
            if (!isTemplate)
            {
                args.Type = JobMetaData.JobSession;

                using (Stream stream = Storage.GetJob(StorageMode.Disk).GetJobMetaData(args))
                {
                    job.Session = JobSession.Load(stream);
                }

                // A null session from storage is replaced by a default one.
                if (job.Session == null)
                    job.Session = new JobSession();
            }

            job._isTemplate = isTemplate;

            if (job.Profile.ValidationScripts.Count > 0 &&
                    Storage.GetJob(StorageMode.Disk).ValidationScriptExists(jobName, isTemplate, job.Profile.ValidationScripts[0].ScriptID))
            {
                args.Type = JobMetaData.ValidationScript;
                args.ScriptID = job.Profile.ValidationScripts[0].ScriptID;
                using (Stream stream = Storage.GetJob(StorageMode.Disk).GetJobMetaData(args))
                {
                    job.UpdateValidationScript(job.Profile.ValidationScripts[0].ScriptID
                        , stream
                        , args
                        , ignoreShowError);
                }
            }

            job.IsOpened = false;
            // The given name overrides whatever name the stored profile carries.
            job.Name = jobName;

            job._batches = new List<DiskBatch>();
            job._currentBatch = null;

            return job;
        }

        /// <summary>
        /// Reads only the header stream; profile, settings and session stay the new defaults, so
        /// the result has no index fields or scan settings and only its header values, such as
        /// counts, paths and job ID, come from storage.
        /// </summary>
        public static DiskJob LoadHeader(string jobName, bool isTemplate)
        {
            IJobStorage jobStorage = Storage.GetJob(StorageMode.Disk);

            if (!jobStorage.JobExists(jobName, isTemplate))
                throw ExceptionFactory.CreateException(JobExceptionEnum.JobNotFound,
                    new Dictionary<JobExceptionParamEnum, object>() { { JobExceptionParamEnum.JobName, jobName } });

            DiskJob job = new DiskJob();

            // reload profile.
            JobMetaDataArgs args
                = new JobMetaDataArgs(jobName, isTemplate);
            args.WorkStation = job.Session.Workstation;

            args.Type = JobMetaData.Header;
            // reload header
            using (Stream stream = jobStorage.GetJobMetaData(args))
            {
                job.Header = JobHeader.Load(jobName, stream, true);
            }

            job._isTemplate = isTemplate;

            job.IsOpened = false;
            job.Name = jobName;

            job._batches = new List<DiskBatch>();
            job._currentBatch = null;

            return job;
        }

        /// <summary>
        /// Brings _batches in line with the batch headers in storage and reports the difference.
        /// Names are compared with List.Contains, which is case-sensitive, while GetBatch ignores
        /// case. Example: list {A, B}, storage {B, C}: A is removed and reported in
        /// deletedBatchNames, C is loaded in full and returned in newBatches, and B is left as it
        /// is.
        /// </summary>
        internal void UpdateBatchList(out List<DiskBatch> newBatches, out List<string> deletedBatchNames)
        {
            newBatches = new List<DiskBatch>();
            deletedBatchNames = new List<string>();

            // get a copy of the current job
            List<DiskBatch> orgBatches = new List<DiskBatch>(Batches);

            List<string> orgBatchNames = new List<string>();
            foreach (DiskBatch batch in orgBatches)
            {
                orgBatchNames.Add(batch.Header.BatchName);
            }

            //update _batches to the latest
            List<BatchHeader> currentBatchInfos = Storage.GetBatch(StorageMode.Disk).GetBatchHeaders(Name, Paths.JobBatchesPath(Header.JobsBatchesPath, Name));
            List<string> batchNames = new List<string>();

            List<string> batchesToBeRemoved = new List<string>();
            List<string> batchesToBeAdded = new List<string>();

            // Collects every stored name, and separately the names not yet in the list.
            foreach (var BatchHeader in currentBatchInfos)
            {
                batchNames.Add(BatchHeader.BatchName);
                if (!orgBatchNames.Contains(BatchHeader.BatchName))
                {
                    batchesToBeAdded.Add(BatchHeader.BatchName);
                }
            }

            foreach (var orgBatch in orgBatches)
            {
                if (!batchNames.Contains(orgBatch.Header.BatchName))
                {
                    deletedBatchNames.Add(orgBatch.Header.BatchName);
                }
            }

            lock (m_BatchListLock)
            {
                //update (remove change) _batches, not include _currentbatch
                foreach (string name in deletedBatchNames)
                {
                    // Removal goes through GetBatch, so it finds the entry ignoring case; a batch
                    // that is current stays as _currentBatch even after it leaves the list.
                    DiskBatch b = GetBatch(name);
                    if (b != null)
                        _batches.Remove(b);
                }

                // add batches retrieved from server
                foreach (string s in batchesToBeAdded)
                {
                    // remove b with same batchname
                    // add new b to batchlist
                    try
                    {

                        // New batches are loaded fully and appended at the end, without the sorted
                        // insert that NewBatch and AddBatch use; a batch that fails to load is
                        // logged as a warning and left out of both lists.
                        DiskBatch b = DiskBatch.Load(this,
                                Paths.JobBatchesPath(Header.JobsBatchesPath, Name),
                                s);

                        _batches.Add(b);
                        newBatches.Add(b);
                    }
                    catch (Exception e)
                    {
                        LogManager.GetInstance().Log(this, e, LogLevel2.Warning);
                    }
                }
            }
        }

        /// <summary>
        /// Replaces _batches with one entry per stored batch header, in the order the storage
        /// returns them. Only headers are loaded, except that the current batch, matched by a
        /// case-sensitive name comparison, is reused as the same instance with its content. A
        /// header that fails to load is logged and skipped.
        /// </summary>
        internal void RefreshBatchesList()
        {
            lock (m_BatchListLock)
            {
                string batchesPath = Paths.JobBatchesPath(Header.JobsBatchesPath, Name);
                // always reset the _batches, and create new
                _batches = new List<DiskBatch>();

                foreach (BatchHeader info in Storage.GetBatch(StorageMode.Disk).GetBatchHeaders(Name, Paths.JobBatchesPath(Header.JobsBatchesPath, Name)))
                {
                    if (_currentBatch == null || string.Compare(info.BatchName, _currentBatch.Header.BatchName) != 0) // Not look for the currently loaded Batch - just won't reload/init those.
                    {
                        try
                        {
                            string batchPath = Paths.GetBatchPath(batchesPath, info.BatchName);

                            DiskBatch b = DiskBatch.LoadBatchHeader(this, info, batchPath);
                            _batches.Add(b);
                        }
                        catch (Exception e)
                        {
                            LogManager.GetInstance().Log(this, e, LogLevel2.Warning);
                        }
                    }
                    else
                    {
                        _batches.Add(_currentBatch);      //no need to re-look for the currently loaded batch
                    }
                }
            }
        }

        /// <summary>
        /// Marks the job open for a user and settles the scanner choices: values already in the
        /// session win, missing ones come from the scan settings, and the result is copied into
        /// m_LocalScannersSettings and laid onto Settings.ScanSettings. The job is saved here only
        /// in standalone mode.
        /// </summary>
        internal void Open(string userName)
        {
            Storage.GetJob(StorageMode.Disk).OpenJob(Name);

            IsOpened = true;
            UserName = userName;

            //In this case Local Scanners Settings ( m_LocalScannersSettings ) are prior to Shared Local Scanners Settings ( m_SharedLocalScannersSettings )
            //  since they contain last user settings
            //If there is no user settings then we'll use shared settings
            Session.CopySettings(Settings, m_SharedLocalScannersSettings);

            // Folder-scan fallback chain: the session's own entry, else a copy from the scan
            // settings, else a new FolderScan; an empty folder path then takes the toolkit's
            // default folder.
            if (Session.LocalScannersSettings.FolderScan == null && Settings.ScanSettings != null && Settings.ScanSettings.FolderScan != null)
            {
                Session.LocalScannersSettings.FolderScan = Settings.ScanSettings.FolderScan.Clone();
            }
            else if (Session.LocalScannersSettings.FolderScan == null)
            {
                Session.LocalScannersSettings.FolderScan = new FolderScan();
            }
            if (string.IsNullOrEmpty(Session.LocalScannersSettings.FolderScan.FolderPath))
            {
                Session.LocalScannersSettings.FolderScan.FolderPath = ToolkitManager.FolderScanFolderPath;
            }

            if (Settings.ScanSettings != null)
            {
                // Empty lists in the session take the lists from the scan settings.
                if (Session.LocalScannersSettings.IsScanProfileAPredefined.Count == 0)
                {
                    Session.LocalScannersSettings.IsScanProfileAPredefined = Settings.ScanSettings.GetIsScanProfileAPredefined();
                }

                if (Session.LocalScannersSettings.ScanProfileNameList.Count == 0)
                {
                    Session.LocalScannersSettings.ScanProfileNameList = Settings.ScanSettings.GetScanProfileNameList();
                }
            }

            // The folder-scan entry is cloned, while the two lists are assigned, so
            // m_LocalScannersSettings and the session refer to the same list objects.
            m_LocalScannersSettings.FolderScan = Session.LocalScannersSettings.FolderScan.Clone();
            m_LocalScannersSettings.IsScanProfileAPredefined = Session.LocalScannersSettings.IsScanProfileAPredefined;
            m_LocalScannersSettings.ScanProfileNameList = Session.LocalScannersSettings.ScanProfileNameList;

            // Empty lists leave the scan settings' own values in place.
            if (Settings.ScanSettings != null)
            {
                if (m_LocalScannersSettings.FolderScan != null)
                    Settings.ScanSettings.FolderScan = m_LocalScannersSettings.FolderScan.Clone();

                if (m_LocalScannersSettings.IsScanProfileAPredefined.Count > 0)
                    Settings.ScanSettings.SetIsScanProfileAPredefined(m_LocalScannersSettings.IsScanProfileAPredefined);

                if (m_LocalScannersSettings.ScanProfileNameList.Count > 0)
                    Settings.ScanSettings.SetScanProfileNameList(m_LocalScannersSettings.ScanProfileNameList);
            }

            // create an empty/default batch
            if (Storage.AppMode == AppMode.Standalone)
                Save();
        }

        /// <summary>
        /// Only resets the open flag and the user name; unlike Close(bool), it does not recount,
        /// save, write the session or tell the storage.
        /// </summary>
        public void Close()
        {
            if (this.IsOpened)
            {
                IsOpened = false;
                UserName = String.Empty;
            }
        }

        /// <summary>
        /// Ends the working session: header counts are recalculated from every batch in the list,
        /// the DbLookup cache is cleared, the job is saved only when asked and in standalone mode,
        /// the scanner choices are copied back into the session, the session is written and the
        /// storage is told the job is closed. Does nothing for a job that is not open.
        /// </summary>
        internal void Close(bool saveJob)
        {
            if (this.IsOpened)
            {
                IsOpened = false;
                UserName = String.Empty;

                // Example: two batches with 2 and 3 documents leave Header.DocumentCount at 5 and
                // BatchCount at 2; these stored values are what the count properties report once
                // IsOpened is false.
                BatchCount = _batches.Count;
                Header.DocumentCount = Header.PageCount = 0;

                foreach (DiskBatch batch in _batches)
                {
                    Header.DocumentCount += batch.DocumentCount;
                    Header.PageCount += batch.PageCount;
                }
                ClearDBIndexFieldCachedDataTable();

                // The save runs after the recount, so the stored header carries the new totals.
                if (saveJob && Storage.AppMode == AppMode.Standalone)
                    Save();

                if (Settings.ScanSettings != null)
                {
                    if (Settings.ScanSettings.FolderScan != null)
                    {
                        m_LocalScannersSettings.FolderScan = Settings.ScanSettings.FolderScan.Clone();
                        Session.LocalScannersSettings.FolderScan = m_LocalScannersSettings.FolderScan.Clone();
                    }
                    Session.LocalScannersSettings.IsScanProfileAPredefined = Settings.ScanSettings.GetIsScanProfileAPredefined();
                    Session.LocalScannersSettings.ScanProfileNameList = Settings.ScanSettings.GetScanProfileNameList();

                    m_LocalScannersSettings.IsScanProfileAPredefined = Session.LocalScannersSettings.IsScanProfileAPredefined;
                    m_LocalScannersSettings.ScanProfileNameList = Session.LocalScannersSettings.ScanProfileNameList;
                }
                // The session is written whatever saveJob, the mode or CanSave say.
                SaveJobSession(Name);

                Storage.GetJob(StorageMode.Disk).CloseJob(Name);
            }
        }

        /// <summary>
        /// Clears the cached table of the first DbLookup field only; no action when there is none.
        /// </summary>
        public void ClearDBIndexFieldCachedDataTable()
        {
            if (DbLookupIndexField != null)
            {
                DbLookupIndexField.ClearCachedDataTable();
            }
        }

        /// <summary>
        /// Records a snapshot of profile, session and scan settings, plus the validation script
        /// when storage holds one for the job as a non-template; the header flag is not set. Load
        /// with the snapshot name reads it back. The part streams are closed in the finally block
        /// whether the storage call succeeds or not.
        /// </summary>
        public void CreateJobSnapshot(string snapshot)
        {
            lock (m_lock)
            {

                JobMetaData jobMetaData
                    = JobMetaData.JobProfile | JobMetaData.JobSession | JobMetaData.ScanSettings;

                if (this.Profile.ValidationScripts.Count > 0 &&
                        Storage.GetJob(StorageMode.Disk).ValidationScriptExists(Name, false, Profile.ValidationScripts[0].ScriptID))
                    jobMetaData |= JobMetaData.ValidationScript;

                // GetDataStreams also rewrites Profile.IndexFields from _indexFields before the
                // profile is streamed.
                Dictionary<int, StreamItem> streams = GetDataStreams(jobMetaData);

                try
                {
                    using (Stream stream = StreamExts.CombineToStream(streams))
                    {
                        JobMetaDataArgs args
                            = new JobMetaDataArgs(Name, false);
                        args.SnapShot = snapshot;
                        args.WorkStation = this.Session.Workstation;
                        args.Type = jobMetaData;
                        if (this.Profile.ValidationScripts.Count > 0 &&
                              Storage.GetJob(StorageMode.Disk).ValidationScriptExists(Name, false, Profile.ValidationScripts[0].ScriptID))
                            args.ScriptID = this.Profile.ValidationScripts[0].ScriptID;

                        Storage.GetJob(StorageMode.Disk).CreateJobSnapshot(args, stream);
                    }
                }
                finally
                {
                    foreach (StreamItem streamInfo in streams.Values)
                    {
                        streamInfo.StreamData.Close();
                    }
                }
            }
        }

        public bool JobSnapshotExists(string snapshot)
        {
            return Storage.GetJob(StorageMode.Disk).JobSnapshotExists(Name, snapshot);
        }

        /// <summary>
        /// Saves under the job's own name and kind. For a non-template job IsChanged is cleared
        /// afterwards, also when Save(string, bool) returned early because CanSave refused.
        /// </summary>
        internal void Save()
        {
            Save(Name, _isTemplate);

            if (!_isTemplate)
                IsChanged = false;
        }

        /// <summary>
        /// Writes only the session stream under the given name as a non-template job; unlike Save
        /// there is no CanSave check, so it writes in every mode and role.
        /// </summary>
        internal void SaveJobSession(string jobName)
        {
            lock (m_lock)
            {
                JobMetaDataArgs args
                        = new JobMetaDataArgs(jobName, false);
                args.WorkStation = Session.Workstation;
                args.Type = JobMetaData.JobSession;

                Dictionary<int, StreamItem> streams = null;

                try
                {
                    // Get all the data streams to be stored
                    streams = GetDataStreams(args.Type);

                    SaveDataStreams(args, streams);
                }
                finally
                {
                    if (streams != null)
                    {
                        foreach (StreamItem streamInfo in streams.Values)
                        {
                            if (streamInfo != null && streamInfo.StreamData != null)
                                streamInfo.StreamData.Close();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Writes the job's metadata as one combined stream under jobName. In order: a non-template
        /// save is refused when CanSave is false; LastWriteTime and a changed validation script are
        /// stamped; the scanner choices go from the scan settings into the session and
        /// m_LocalScannersSettings; the shared settings are laid on; header, profile, scan
        /// settings, a compiled script and, for a non-template, the session are written; zonal
        /// samples are uploaded; the local choices are laid back on.
        /// </summary>
        public void Save(string jobName, bool isTemplate)
        {
            lock (m_lock)
            {
                // don't save to workstation
                if (!CanSave() && !isTemplate)
                    return;

                // A template passes the gate above in every mode. The write time is local time,
                // and the same value stamps a changed script below.
                LastWriteTime = DateTime.Now;
                if (Profile.ValidationScripts.Count > 0 &&
                    Profile.ValidationScripts[0].IsChanged)
                {
                    // The changed script takes the job's new write time, in the profile and in
                    // the session.
                    if (Profile.ValidationScripts.Count > 0)
                        Profile.ValidationScripts[0].LastWriteTime = LastWriteTime;
                    if (Session.ValidationScripts.Count > 0)
                        Session.ValidationScripts[0].LastWriteTime = LastWriteTime;

                    Profile.ValidationScripts[0].IsChanged = false;
                }

                // The scan settings in memory hold the user's current choices; they are stored
                // into the session and m_LocalScannersSettings before the shared values replace
                // them for writing.
                if (Settings.ScanSettings != null)
                {
                    if (Settings.ScanSettings.FolderScan != null)
                    {
                        Session.LocalScannersSettings.FolderScan = Settings.ScanSettings.FolderScan.Clone();
                        m_LocalScannersSettings.FolderScan = Session.LocalScannersSettings.FolderScan.Clone();
                    }
                    Session.LocalScannersSettings.IsScanProfileAPredefined = Settings.ScanSettings.GetIsScanProfileAPredefined();
                    Session.LocalScannersSettings.ScanProfileNameList = Settings.ScanSettings.GetScanProfileNameList();

                    m_LocalScannersSettings.IsScanProfileAPredefined = Session.LocalScannersSettings.IsScanProfileAPredefined;
                    m_LocalScannersSettings.ScanProfileNameList = Session.LocalScannersSettings.ScanProfileNameList;
                }

                // Only the non-empty shared entries replace the user's values in the scan settings
                // written below.
                if (Settings.ScanSettings != null)
                {
                    if (m_SharedLocalScannersSettings.FolderScan != null)
                        Settings.ScanSettings.FolderScan = m_SharedLocalScannersSettings.FolderScan.Clone();
                    if (m_SharedLocalScannersSettings.IsScanProfileAPredefined.Count > 0)
                        Settings.ScanSettings.SetIsScanProfileAPredefined(m_SharedLocalScannersSettings.IsScanProfileAPredefined);
                    if (m_SharedLocalScannersSettings.ScanProfileNameList.Count > 0)
                        Settings.ScanSettings.SetScanProfileNameList(m_SharedLocalScannersSettings.ScanProfileNameList);
                }
                // pull out metadatas : profile, header, settings, and session if not template
                JobMetaDataArgs args
                    = new JobMetaDataArgs(jobName, isTemplate);
                args.WorkStation = Session.Workstation;
                args.Type = JobMetaData.Header |
                            JobMetaData.JobProfile |
                            JobMetaData.ScanSettings;

                // ScriptID is passed whenever a script exists, but the script itself is packed
                // only when a compiled script is found.
                if (Profile.ValidationScripts.Count > 0)
                {
                    INetScriptGenerator netScriptGenerator = new NetScriptGenerator();

                    if (netScriptGenerator.IsDocumentScriptCompiled(Storage.StorageInfo.ScriptsPath, jobName, jobName,
                        Profile.ValidationScripts[0].ScriptID))
                    {
                        args.Type |= JobMetaData.ValidationScript;
                    }
                    args.ScriptID = Profile.ValidationScripts[0].ScriptID;
                }

                // A template gets no session written.
                if (!isTemplate)
                    args.Type |= JobMetaData.JobSession;

                Dictionary<int, StreamItem> streams = null;
                try
                {
                    // Get all the data streams to be stored
                    streams = GetDataStreams(args.Type);

                    SaveDataStreams(args, streams);
                }
                finally
                {
                    if (streams != null)
                    {
                        foreach (StreamItem streamInfo in streams.Values)
                        {
                            if (streamInfo != null && streamInfo.StreamData != null)
                                streamInfo.StreamData.Close();
                        }
                    }
                }

                // Runs after the metadata write; its failures are only logged.
                SaveZonalSamples(this.Profile.IndexFields
                   , isTemplate);

                // Restores the user's choices onto the in-memory scan settings, so after saving
                // they differ from what was written wherever shared values were set.
                if (Settings.ScanSettings != null)
                {
                    if (m_LocalScannersSettings.FolderScan != null)
                        Settings.ScanSettings.FolderScan = m_LocalScannersSettings.FolderScan.Clone();
                    if (m_LocalScannersSettings.IsScanProfileAPredefined.Count > 0)
                        Settings.ScanSettings.SetIsScanProfileAPredefined(m_LocalScannersSettings.IsScanProfileAPredefined);
                    if (m_LocalScannersSettings.ScanProfileNameList.Count > 0)
                        Settings.ScanSettings.SetScanProfileNameList(m_LocalScannersSettings.ScanProfileNameList);
                }
            }
        }

        /// <summary>
        /// Writes this job under another non-template name and resets the copy. An existing target
        /// is replaced only with overwrite set and when it has no batches; its profile is deleted
        /// first. The copy is then loaded, given an empty user, zero counts and a fresh job ID, and
        /// saved again; this instance keeps its own name and counts.
        /// </summary>
        internal void SaveAs(string jobName, bool overwrite)
        {
            // It may happen that job name already exists, but job folder was removed
            // outside AppStation. In this case BatchWorkflow tries to connect to non-existing folder.
            Storage.GetBatch(StorageMode.Disk).ValidateBatchesPath(jobName,
                                             Paths.JobBatchesPath(Header.JobsBatchesPath, jobName),
                                             BatchHeader.DefaultBatchName
                                            );

            if (Storage.GetJob(StorageMode.Disk).JobExists(jobName, false))
            {
                if (!overwrite)
                    throw ExceptionFactory.CreateException(JobExceptionEnum.Existing,
                        new Dictionary<JobExceptionParamEnum, object>()
                        { { JobExceptionParamEnum.JobName , jobName } }
                        );

                if (!IsEmpty(jobName))
                    throw ExceptionFactory.CreateException(JobExceptionEnum.JobNotEmpty,
                        new Dictionary<JobExceptionParamEnum, object>()
                        { { JobExceptionParamEnum.JobName , jobName } }
                        );

                Storage.GetJob(StorageMode.Disk).DeleteJobProfile(jobName, false);
            }

            // Writes the current metadata, including this job's JobID, which the reload below
            // replaces; like any non-template save it is subject to the CanSave check.
            Save(jobName, false);

            // Reset job information befor SaveAs;
            DiskJob job = DiskJob.Load(jobName, false, null, true);

            job.UserName = String.Empty;
            job.BatchCount = 0;
            job.DocumentCount = 0;
            job.PageCount = 0;
            job.Header.JobID = BatchWorkflowClient.AcquireJobID();

            job.Save();
        }

        /// <summary>
        /// Stores a copy of this job as a template. In standalone mode the job itself is saved
        /// first. An existing template is replaced only with overwrite set, without the emptiness
        /// check SaveAs makes. The copy is then loaded as a template, reset, switched to template
        /// scan settings, given JobID 0 and saved; a template save passes the CanSave check in
        /// every mode.
        /// </summary>
        public void SaveAsTemplate(string jobName, bool overwrite)
        {
            // It may happen that job name already exists, but job folder was removed
            // outside AppStation. In this case BatchWorkflow tries to connect to non-existing folder.
            Storage.GetBatch(StorageMode.Disk).ValidateBatchesPath(jobName,
                                             Paths.JobBatchesPath(Header.JobsBatchesPath, jobName),
                                             BatchHeader.DefaultBatchName
                                            );

            if (Storage.AppMode == AppMode.Standalone)
                Save();

            if (Storage.GetJob(StorageMode.Disk).JobExists(jobName, true))
            {
                if (!overwrite)
                    throw ExceptionFactory.CreateException(JobExceptionEnum.Existing,
                        new Dictionary<JobExceptionParamEnum, object>()
                        { { JobExceptionParamEnum.JobName , jobName } }
                        );

                Storage.GetJob(StorageMode.Disk).DeleteJobProfile(jobName, true);
            }

            Save(jobName, true);

            // Reset job information befor SaveAs;
            DiskJob job = DiskJob.Load(jobName, true, null, true);

            job.UserName = String.Empty;
            job.BatchCount = 0;
            job.DocumentCount = 0;
            job.PageCount = 0;

            // Requires scan settings on the stored job; Template_SetTemplateSettings is called on
            // them without a null check.
            job.Settings.ScanSettings.Template_SetTemplateSettings(true);

            job.Header.JobID = 0;

            job.Save();
        }

        /// <summary>
        /// Only standalone mode and the two new-batch verification roles may save a regular job;
        /// every other role gets false, and Save then writes templates only.
        /// </summary>
        public bool CanSave()
        {
            // for standalone app, always return true
            if (Storage.AppMode == AppMode.Standalone)
                return true;

            // Do not update job setting for batch class
            // will be added to repairbatch process
            if (AppSettingsManager.GetInstance().RoleType == RoleType.NewBatch_Verification
                || AppSettingsManager.GetInstance().RoleType == RoleType.NewBatch_QCVerification)
                return true;

            return false;
        }
        #endregion

        #region Manipulation of the fields list

        /// <summary>
        /// Adds a blank field after the last one and makes it current. The label is the resource
        /// label followed by the first free number from 1, checked ignoring case: with L 1 and L 3
        /// present, L 2 is chosen. The field is given the profile's OCR settings and a new ID, is
        /// added to both lists, and a copy of its zone info is stored in the session under its Id.
        /// </summary>
        internal void NewIndexField()
        {
            // Generate a field unique name
            string labelName;
            int j = 0;
            do
            {
                labelName = string.Format("{0} {1}", Resources.DefaultIndexFieldLabel, ++j);
            }
            while (IndexFieldExists(labelName));

            // Create a new field and set it as the current field
            IndexField indexField = new IndexField(labelName);
            indexField.IndexFieldInfo.OCRSetting = Profile.OCRSettings;

            // Asign field ID
            indexField.IndexFieldInfo.FieldID = GenerateFieldID();

            _indexFields.Add(indexField);

            Profile.IndexFields.Add(indexField.IndexFieldInfo);
            CurrentIndexFieldPosition = _indexFields.Count - 1;

            Session.OCRZonesInfo.Add(indexField.Id, indexField.ZoneInfo.Clone());
            _isChanged = true;
        }

        /// <summary>
        /// Counts up from the last ID: -1 gives 0, 5 gives 6, and MAX_FIELD_ID gives 0 again.
        /// </summary>
        internal int GenerateFieldID()
        {
            if (m_CurrentFieldID >= MAX_FIELD_ID)
            {
                m_CurrentFieldID = 0;
            }
            else
            {
                m_CurrentFieldID = m_CurrentFieldID + 1;
            }

            return m_CurrentFieldID;
        }

        /// <summary>
        /// Initializes field IDs and global ID variable
        /// </summary>
        private void InitIndexFieldIDs(List<IndexField> indexFields)
        {
            m_CurrentFieldID = -1; // It means that starting number is 0

            if (indexFields != null && indexFields.Count > 0)
            {
                // Fields are walked in stored order: a field without an ID (-1) gets the next
                // generated one, and the counter is raised to the highest ID seen. Example: IDs 4,
                // -1, 2 become 4, 5, 2 and leave the counter at 5, so the next new field gets 6.
                foreach (IndexField field in indexFields)
                {
                    if (field.IndexFieldInfo.FieldID == -1)
                    {
                        field.IndexFieldInfo.FieldID = GenerateFieldID();
                    }

                    if (field.IndexFieldInfo.FieldID >= m_CurrentFieldID)
                    {
                        m_CurrentFieldID = field.IndexFieldInfo.FieldID;
                    }
                }
            }
        }

        /// <summary>
        /// Removes the current field from both lists at the same position and drops its session
        /// zone and OCR entries. The position then moves to the new last field when it ran past the
        /// end: deleting position 2 of 3 leaves position 1; deleting the only field sets -1, which
        /// the setter stores as 0.
        /// </summary>
        internal void DeleteCurrentIndexField()
        {
            if (CurrentIndexFieldPosition < 0 ||
                CurrentIndexFieldPosition >= _indexFields.Count)
                return;

            if (CurrentIndexField != null)
            {
                Session.OCRZonesInfo.Remove(CurrentIndexField.Id);
                Session.OCRSettings.Remove(CurrentIndexField.Id);
            }

            _indexFields.RemoveAt(CurrentIndexFieldPosition);
            Profile.IndexFields.RemoveAt(CurrentIndexFieldPosition);

            if (CurrentIndexFieldPosition >= _indexFields.Count)
                CurrentIndexFieldPosition = _indexFields.Count - 1;

            _isChanged = true;
        }

        /// <summary>
        /// Empties both field lists together with the session's zone and OCR entries for all
        /// fields, and resets the position to 0.
        /// </summary>
        internal void RemoveAllIndexFields()
        {
            _indexFields.Clear();
            Profile.IndexFields.Clear();
            CurrentIndexFieldPosition = 0;
            Session.OCRZonesInfo.Clear();
            Session.OCRSettings.Clear();

            _isChanged = true;
        }

        /// <summary>
        /// Swaps the current field with the next one in both lists, since reversing two items is a
        /// swap, and follows it. Example: position 1 of 4 swaps items 1 and 2 and moves to 2; at
        /// the last position, or with no fields, nothing happens.
        /// </summary>
        internal void MoveCurrentIndexFieldDown()
        {
            if (CurrentIndexFieldPosition >= _indexFields.Count - 1)
                return;

            _indexFields.Reverse(CurrentIndexFieldPosition, 2);
            Profile.IndexFields.Reverse(CurrentIndexFieldPosition, 2);

            CurrentIndexFieldPosition++;
            _isChanged = true;
        }

        /// <summary>
        /// Swaps with the previous field in both lists and follows it; at position 0 nothing
        /// happens.
        /// </summary>
        internal void MoveCurrentIndexFieldUp()
        {
            if (CurrentIndexFieldPosition <= 0)
                return;

            _indexFields.Reverse(CurrentIndexFieldPosition - 1, 2);
            Profile.IndexFields.Reverse(CurrentIndexFieldPosition - 1, 2);

            CurrentIndexFieldPosition--;
            _isChanged = true;
        }

        /// <summary>
        /// Moves the current field to index, where index counts in the list after the field is
        /// taken out. Example: A, B, C, D with A current and index 2 gives B, C, A, D and position
        /// 2. Out-of-range or unchanged targets are ignored.
        /// </summary>
        internal void MoveCurrentIndexFieldTo(int index)
        {
            if ((index < 0) ||
                (index >= _indexFields.Count) ||
                (index == CurrentIndexFieldPosition))
                return;

            IndexField field = _indexFields[CurrentIndexFieldPosition];

            _indexFields.RemoveAt(CurrentIndexFieldPosition);
            Profile.IndexFields.RemoveAt(CurrentIndexFieldPosition);

            _indexFields.Insert(index, field);
            Profile.IndexFields.Insert(index, field.IndexFieldInfo);

            CurrentIndexFieldPosition = index;
            _isChanged = true;
        }

        /// <summary>
        /// Makes the first field with that Id current; an unknown Id leaves the position and the
        /// change flag untouched.
        /// </summary>
        internal void SetCurrentIndexField(Guid guid)
        {
            for (int i = 0; i < _indexFields.Count; i++)
            {
                if (IndexFields[i].Id.Equals(guid))
                {
                    CurrentIndexFieldPosition = i;
                    _isChanged = true;
                    break;
                }
            }
        }

        public bool IndexFieldExists(Guid guid)
        {
            return (GetIndexField(guid) != null);
        }

        /// <summary>
        /// True when the field has zone info whose rectangle is not empty. The guid must belong to
        /// a field: the lookup result is used without a null check.
        /// </summary>
        public bool IndexFieldZoneExists(Guid guid)
        {
            IndexField indexField = GetIndexField(guid);
            return ((indexField.IndexFieldInfo.ZoneInfo != null) &&
                    !(indexField.IndexFieldInfo.ZoneInfo.Zone == Rectangle.Empty));
        }

        public bool IndexFieldExists(string label)
        {
            return (GetIndexField(label) != null);
        }

        /// <summary>
        /// Linear search over a fresh copy of the fields; null for an unknown Id.
        /// </summary>
        public IndexField GetIndexField(Guid guid)
        {
            foreach (IndexField field in IndexFields)
            {
                if (field.Id.Equals(guid))
                    return field;
            }
            return null;
        }

        /// <summary>
        /// Position in the field list, or -1 when no field has that Id.
        /// </summary>
        public int GetIndexFieldIndex(Guid guid)
        {
            for (int i = 0; i < IndexFields.Length; i++)
            {
                if (IndexFields[i].Id.Equals(guid))
                    return i;
            }
            return -1;
        }

        /// <summary>
        /// Labels match with the current culture, ignoring case, and the first match wins; this is
        /// the check NewIndexField uses to keep labels distinct regardless of casing.
        /// </summary>
        public IndexField GetIndexField(string label)
        {
            foreach (IndexField field in IndexFields)
            {
                if (field.Label.Equals(label, StringComparison.CurrentCultureIgnoreCase))
                {
                    return field;
                }
            }
            return null;
        }

        public int GetIndexFieldIndex(string label)
        {
            for (int i = 0; i < IndexFields.Length; i++)
            {
                if (IndexFields[i].Label.Equals(label, StringComparison.CurrentCultureIgnoreCase))
                    return i;
            }
            return -1;
        }

        /// <summary>
        /// Lets the field check the value, passing true as its second argument; an unknown Id
        /// raises IndexFieldDataNotFound carrying the guid.
        /// </summary>
        public void ValidateValue(Guid guid, string value)
        {
            IndexField indexField = GetIndexField(guid);

            if (indexField != null)
            {
                indexField.CheckValue(value, true);
            }
            else
            {
                throw ExceptionFactory.CreateException(IndexingExceptionEnum.IndexFieldDataNotFound,
                    new Dictionary<IndexingExceptionParamEnum, object>() { { IndexingExceptionParamEnum.ParamFieldID, guid } });
            }
        }

        /// <summary>
        /// True as soon as any field's default value is one that DefaultIndexValue reports as
        /// containing a barcode.
        /// </summary>
        public bool ContainsBarcodes()
        {
            if (IndexFields != null)
            {
                foreach (var field in IndexFields)
                {
                    if (DefaultIndexValue.ContainsBarcode(field.Default))
                        return true;
                }
            }
            return false;
        }

        #endregion

        #region Manipulation of release scripts

        /// <summary>
        /// An unknown id first gets a new ReleaseScriptData added to the profile, so a lookup
        /// always finds an entry; the addition does not mark the job changed.
        /// </summary>
        public ReleaseScriptData GetReleaseScriptData(Guid scriptId)
        {
            if (!Profile.ReleaseScriptDataList.ContainsKey(scriptId))
            {
                Profile.ReleaseScriptDataList.Add(scriptId,
                    new ReleaseScriptData(scriptId));
            }
            return Profile.ReleaseScriptDataList[scriptId];
        }

        #endregion

        #region Manipulation of Batches

        internal void OpenBatch(string batchName)
        {
            OpenBatch(batchName, false);
        }

        /// <summary>
        /// Makes a batch current and opens it for the job's user. An empty or null name clears the
        /// current batch and the session's last-opened name without closing any batch. Otherwise
        /// the name is looked up ignoring case in _batches and an unknown one throws UnknownBatch;
        /// a previous current batch is not closed here.
        /// </summary>
        internal void OpenBatch(string batchName, bool cleanup)
        {
            if (String.IsNullOrEmpty(batchName))
            {
                _currentBatch = null;

                // SharedWorkflow: Reset the LastBatchOpened to null when admin as released it all.
                Session.LastBatchOpened = String.Empty;
            }
            else
            {
                DiskBatch batch = GetBatch(batchName);
                if (batch == null)
                    throw ExceptionFactory.CreateException(BatchExceptionEnum.UnknownBatch,
                        new Dictionary<BatchExceptionParamEnum, Object>()
                        { { BatchExceptionParamEnum.BatchName , batchName }
                        , { BatchExceptionParamEnum.JobName , Header.JobName }
                        });

                // check the color setting
                Setting<ColorMode>.SettingState mode = (Setting<ColorMode>.SettingState)Settings.ScanSettings.JobSettingsControllerStates[ScanSettingsID.ColorMode];
                // Grayscale is chosen for the Index role in any case, and otherwise when the job's
                // color mode is Gray or Bw. The scan settings must hold a ColorMode entry, which
                // is read by cast without a check.
                bool isGrayscaleColor =
                    (AppSettingsManager.GetInstance().RoleType == RoleType.Index)
                    || ((mode.Value == ColorMode.Gray) || (mode.Value == ColorMode.Bw));

                // The batch opens with the job's current UserName, which Open sets.
                batch.Open(UserName, cleanup, isGrayscaleColor);
                _currentBatch = batch;

                // SharedWorkflow: Save the last batch name that the user opened in Session.
                Session.LastBatchOpened = batchName;
            }
        }

        // Keeping track of the DiskBatch as part of the DiskJob allows closing a
        // Batch the way one was opened, i.e. locking or leaving it unlocked.
        internal void CloseBatch(bool saveChanges, bool resetCurrentInfo, bool bKeepLocked)
        {
            // No-op when no batch is current; the batch stays in _batches after closing.
            if (_currentBatch != null)
            {
                _currentBatch.Close(saveChanges, resetCurrentInfo, bKeepLocked);
                _currentBatch = null;
            }
        }

        /// <summary>
        /// First batch whose name matches ignoring case, with a culture-sensitive comparison; null
        /// when none.
        /// </summary>
        public DiskBatch GetBatch(string batchName)
        {
            lock (m_BatchListLock)
            {
                foreach (DiskBatch batch in _batches)
                {
                    if (String.Compare(batch.Header.BatchName, batchName, true) == 0)
                        return batch;
                }
                return null;
            }
        }
        IBatch IJob.GetBatch(string batchName)
        {
            return GetBatch(batchName);
        }

        public bool BatchExists(string batchName)
        {
            return (GetBatch(batchName) != null);
        }

        /// <summary>
        /// Only the batch itself is renamed; its place in _batches is not re-sorted.
        /// </summary>
        internal void RenameBatch(string currentBatchName, string newBatchName)
        {
            DiskBatch batch = GetBatch(currentBatchName);
            if (batch == null)
                throw ExceptionFactory.CreateException(BatchExceptionEnum.UnknownBatch,
                     new Dictionary<BatchExceptionParamEnum, Object>()
                     { { BatchExceptionParamEnum.BatchName , currentBatchName }
                     , { BatchExceptionParamEnum.JobName , Header.JobName }
                     });

            batch.Rename(Paths.JobBatchesPath(Header.JobsBatchesPath, Name),
                newBatchName);
        }

        /// <summary>
        /// Attaches an existing batch to this job, sets its path under JobBatchesPath and inserts
        /// it in name order. The scan runs from the end to the last name that sorts lower and
        /// inserts after it: with B1, B3, B5 and new B4 the scan stops at B3 and inserts at index
        /// 2. A new name equal to an existing one goes before it, and duplicates are not rejected.
        /// </summary>
        public void AddBatch(DiskBatch batch)
        {
            batch.OfJob = this;
            batch.BatchPath = Paths.GetBatchPath(JobBatchesPath(), batch.Name);
            lock (m_BatchListLock)
            {
                int i = _batches.Count - 1;
                for (; i >= 0; i--)
                {
                    DiskBatch b = _batches[i];
                    if (0 > String.Compare(b.Header.BatchName, batch.Header.BatchName))
                        break;
                }
                _batches.Insert(i + 1, batch);
            }
        }

        /// <summary>
        /// Takes the batch out of the list only; nothing is deleted in storage and _currentBatch is
        /// not cleared.
        /// </summary>
        public void RemoveBatch(string batchName)
        {
            lock (m_BatchListLock)
            {
                DiskBatch batch = GetBatch(batchName);
                if (batch == null)
                    throw ExceptionFactory.CreateException(BatchExceptionEnum.UnknownBatch,
                                 new Dictionary<BatchExceptionParamEnum, Object>()
                                 { { BatchExceptionParamEnum.BatchName , batchName }
                                 , { BatchExceptionParamEnum.JobName , Header.JobName }
                                 });

                _batches.Remove(batch);
            }
        }

        /// <summary>
        /// Append a new batch that is named BatchX
        /// X is a unique number starting at 0.
        /// Ex: Job1 already contains Batch0, Batch1, Batch2
        ///     Will create Batch3 folder under Job1
        /// </summary>
        /// <returns></returns>
        internal DiskBatch AppendNewBatch()
        {
            // Get new batch name pattern
            string newBatchName = Header.NextBatchName;
            // When the header names a next batch, that name itself is not tried: the first pass
            // increments it. Example: next name Batch3 tries Batch4 first, then Batch5 and so on
            // while the name exists. With no next name, the default batch name is tried as it is
            // before incrementing.
            bool init = true;

            if (newBatchName == string.Empty)
            {
                newBatchName = BatchHeader.DefaultBatchName;
                init = false;
            }

            newBatchName = newBatchName.Trim();
            string firstBatchName = newBatchName;

            do
            {
                if (!init)
                {
                    init = true;
                }
                else
                {
                    newBatchName = IncBatchCounter(newBatchName, false);
                    // If incrementing comes back to the starting name, no name is left and
                    // NoMorePossibleBatchNames is thrown.
                    if (newBatchName == firstBatchName)
                        throw ExceptionFactory.CreateException(BatchExceptionEnum.NoMorePossibleBatchNames);
                }
            }

            while (BatchExists(newBatchName));

            // NewBatch may still adjust the name through the storage and rejects a duplicate.
            return NewBatch(newBatchName);
        }

        /// <summary>
        /// Raises the trailing counter of a batch name. A name ending in a bracketed number keeps
        /// its text and increments the number inside; a name not ending in a digit gets " (2)"
        /// appended; otherwise the trailing digit run is replaced by that number plus one. Example:
        /// Batch gives Batch (2), and Batch (2) then matches the bracket form with name "Batch "
        /// and index 2, which is incremented through the digit branch. batchName must not be empty,
        /// as the last-character check reads index Length - 1.
        /// </summary>
        public static string IncBatchCounter(string batchName, bool addDigit)
        {
            if (Regex.IsMatch(batchName, @"^.+\(0*\d+\)$"))
            {
                Match matchSuffix = Regex.Match(batchName, @"^(?<name>.+)\((?<index>0*\d+)\)$");
                return string.Format("{0}({1})", matchSuffix.Result("${name}"), IncBatchCounter(matchSuffix.Result("${index}"), true));
            }


            StringBuilder result = new StringBuilder(batchName);

            if (!char.IsDigit(batchName, batchName.Length - 1))
            {
                return string.Format("{0} (2)", batchName);
            }

            int j = result.Length;
            int digitPos = -1;
            string digits = string.Empty;
            int digitCount = 0;

            // Walks left from the end collecting the trailing digit run; digitPos ends on its
            // first digit. Example: Batch41 collects 41 with digitCount 2, stops at h and sets
            // digitPos to 5; an all-digit name ends with digitPos 0.
            while (0 <= --j)
            {
                digitPos = j;

                if (!char.IsDigit(batchName, j))
                {
                    // current char not digit, next digit in this row found
                    digitPos++;
                    break;
                }

                digits = result[j] + digits;
                digitCount++;
            }

            if (0 == digitCount)
            {
                if (addDigit)
                {
                    result.Insert(digitPos + 1, '1');
                }
                else
                {
                    result[result.Length - 1] = '1';
                }
            }
            else
            {
                // The old digits are removed and the incremented value, rendered by
                // ToStringWithLeading with the old digit count, goes in their place; for Batch41
                // the value 42 is inserted at position 5.
                result.Remove(digitPos, digitCount);

                Galtarix.Eclipse.EclipseTools.BigInteger bInt = new BigInteger(digits);
                bInt++;

                result.Insert(digitPos, bInt.ToStringWithLeading(digitCount));
            }

            return result.ToString();
        }

        /// <summary>
        /// Creates a batch under this job and inserts it in name order the same way as AddBatch.
        /// The storage may replace the requested name with a usable one first, and the duplicate
        /// check, which ignores case, runs on that final name.
        /// </summary>
        internal DiskBatch NewBatch(string batchName)
        {
            // Be sure batch name is valid.
            batchName = Storage.GetJob(StorageMode.Disk).GetPossibleNewBatchName(Header.JobName, batchName);

            if (GetBatch(batchName) != null)
                throw ExceptionFactory.CreateException(BatchExceptionEnum.DuplicatedNewBatchName,
                    new Dictionary<BatchExceptionParamEnum, Object> { { BatchExceptionParamEnum.BatchName, batchName } }
                    );

            DiskBatch batch = new DiskBatch(this,
                              Paths.JobBatchesPath(Header.JobsBatchesPath, Name),
                              batchName);

            lock (m_BatchListLock)
            {
                int i = _batches.Count - 1;
                for (; i >= 0; i--)
                {
                    DiskBatch b = _batches[i];
                    if (0 > String.Compare(b.Header.BatchName, batch.Header.BatchName))
                        break;
                }
                _batches.Insert(i + 1, batch);
                return batch;
            }
        }

        /// <summary>
        /// Deletes the batch through the batch itself first, then clears it as current if it was,
        /// and finally drops it from the list; if Delete throws, the list and the current batch
        /// stay as they were.
        /// </summary>
        internal void DeleteBatch(string batchName)
        {
            DiskBatch batch = GetBatch(batchName);
            if (batch == null)
                throw ExceptionFactory.CreateException(BatchExceptionEnum.UnknownBatch,
                    new Dictionary<BatchExceptionParamEnum, Object>() { { BatchExceptionParamEnum.BatchName, batchName },
                                                                     { BatchExceptionParamEnum.JobName, Header.JobName }
                                                                   }
                    );

            batch.Delete();
            if (_currentBatch == batch)
                _currentBatch = null;

            lock (m_BatchListLock)
            {
                _batches.Remove(batch);
            }
        }

        /// <summary>
        /// Unknown names throw UnknownBatch; otherwise the batch's own TryRestore does the work.
        /// </summary>
        internal void RepairBatch(string batchName)
        {
            DiskBatch batch = GetBatch(batchName);
            if (batch == null)
                throw ExceptionFactory.CreateException(BatchExceptionEnum.UnknownBatch,
                    new Dictionary<BatchExceptionParamEnum, Object>()
                    { { BatchExceptionParamEnum.BatchName , batchName}
                    , { BatchExceptionParamEnum.JobName , Header.JobName}
                    });

            batch.TryRestore();
        }

        #endregion

        #region private methods

        /// <summary>
        /// Builds one stream per requested metadata flag, keyed by the flag's int value, for
        /// SaveDataStreams or a snapshot. The caller owns the returned streams and closes them, as
        /// Save, SaveJobSession and CreateJobSnapshot do in their finally blocks.
        /// </summary>
        private Dictionary<int, StreamItem> GetDataStreams(JobMetaData types)
        {
            Dictionary<int, StreamItem> streams = new Dictionary<int, StreamItem>();

            //type can be a combination of HEADER and JOBPROFILE
            if ((types & JobMetaData.Header) == JobMetaData.Header)
            {
                StreamItem st = new StreamItem()
                {
                    Type = (int)JobMetaData.Header
                    ,
                    StreamData = Header.GetStream(true)
                };
                streams.Add(st.Type, st);
            }
            if ((types & JobMetaData.JobSession) == JobMetaData.JobSession)
            {
                StreamItem st = new StreamItem()
                {
                    Type = (int)JobMetaData.JobSession
                    ,
                    StreamData = Session.Stream
                };
                streams.Add(st.Type, st);
            }
            if ((types & JobMetaData.JobProfile) == JobMetaData.JobProfile)
            {
                // Rewrites the profile's field list from _indexFields so the written profile
                // matches the runtime fields.
                Profile.IndexFields = GetIndexFieldsInfo(_indexFields);
                StreamItem st = new StreamItem()
                {
                    Type = (int)JobMetaData.JobProfile
                    ,
                    StreamData = Profile.Stream
                };
                streams.Add(st.Type, st);
            }
            if ((types & JobMetaData.ScanSettings) == JobMetaData.ScanSettings)
            {
                StreamItem st = new StreamItem()
                {
                    Type = (int)JobMetaData.ScanSettings
                    ,
                    StreamData = Settings.Stream
                };
                streams.Add(st.Type, st);
            }
            if ((types & JobMetaData.ValidationScript) == JobMetaData.ValidationScript)
            {
                if (this.Profile.ValidationScripts.Count > 0)
                {
                    // The ScriptID folder under the scripts path is compressed into a temporary
                    // archive, read whole into a stream item, and the archive is then deleted,
                    // ignoring delete errors. When no archive was produced, no script entry is
                    // added and the other parts are still returned.
                    string CABFilePath = Paths.ScriptCABFullName(Storage.StorageInfo.ScriptsPath, this.Profile.ValidationScripts[0].ScriptID);
                    string SourceFolder = string.Format("{0}\\{1}", Storage.StorageInfo.ScriptsPath, this.Profile.ValidationScripts[0].ScriptID);
                    ICab cabLib = new Cab();
                    cabLib.CompressFolder(CABFilePath, SourceFolder);
                    if (File.Exists(CABFilePath))
                    {
                        using (Stream stream = new FileStream(CABFilePath, FileMode.Open))
                        {
                            StreamItem st = new StreamItem()
                            {
                                Type = (int)JobMetaData.ValidationScript
                                ,
                                StreamData = Galtarix.Eclipse.EclipseTools.StreamExtension.ReadStream(stream, stream.Length)
                            };
                            streams.Add(st.Type, st);
                        }
                    }
                    try
                    {
                        File.Delete(CABFilePath);
                    }
                    catch
                    { }
                }
            }
            return streams;
        }

        /// <summary>
        /// Merges the parts into one stream and hands it to the storage with args; callers build
        /// the parts from args.Type, so the two agree. Only the combined stream is disposed here;
        /// the part streams are closed by the caller.
        /// </summary>
        private static void SaveDataStreams(JobMetaDataArgs args, Dictionary<int, StreamItem> lstStreams)
        {
            using (Stream stream = StreamExts.CombineToStream(lstStreams))
            {
                Storage.GetJob(StorageMode.Disk).SaveJobMetaData(args, stream);
            }
        }

        #endregion
    }
}
