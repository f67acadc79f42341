/*
 * Keeps one batch in its own folder: a header file, a profile file and Batch.dat, which holds the
 * documents and counters serialized with BinaryFormatter. A batch from Load stays closed and
 * answers counts from its header until Open reads Batch.dat into _documents and writes this user
 * and machine as owner. Close then saves or only recounts, clears the owner unless asked to keep
 * it, and drops the documents. Every insertion or removal ends by numbering the documents 1 to n
 * again. Editing methods return maps of positions, numbers and page counts that their undo
 * partners take back.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using Galtarix.Eclipse.CommonException;
using Galtarix.Eclipse.DataContract;
using Galtarix.Eclipse.EclipseScanManagement;
using Galtarix.Eclipse.EclipseStorage;
using Galtarix.Eclipse.EclipseStorage.Metadata;
using Galtarix.Eclipse.EclipseStorage.Shared;
using Galtarix.Eclipse.EclipseTools;
using Galtarix.Eclipse.Toolkit;
using Galtarix.Eclipse.Toolkit.Pages;

namespace Galtarix.Eclipse.JobsManagement
{
    /// <summary>
    /// A batch of a job, kept in its own folder: its header, its profile, its documents with
    /// their pages and index values, and the page images. The documents are numbered from 1 in
    /// their order; only an open batch holds them in memory.
    /// </summary>
    public class DiskBatch : MarshalByRefObject, IBatch
    {
        /// <summary>
        /// Save serializes to Batch.dat.tmp, copies the current Batch.dat to Batch.bak, and then
        /// copies the temporary file over Batch.dat. TryRestore falls back on Batch.bak.
        /// </summary>
        private const string ContentFileName = "Batch.dat";
        private const string BackupFileName = "Batch.bak";

        /// <summary>
        /// Holds the name, owner, workstation and the document and page totals. The totals are what
        /// DocumentCount and PageCount report while the batch is closed.
        /// </summary>
        private BatchHeader _header;
        /// <summary>
        /// Filled only while the batch is open. LoadContent and Close replace the whole list under
        /// the lock instead of changing it in place.
        /// </summary>
        private List<DiskDocument> _documents = new List<DiskDocument>();
        /// <summary>
        /// Guards _documents. Documents hands out a read-only wrapper over the live list, not a
        /// copy, so a loop over it can still see changes made later under the lock.
        /// </summary>
        private readonly object m_DocumentsListLock = new object();
        /// <summary>
        /// Empty when no document is being scanned. SetScanningDocument stores only a value that
        /// passes ValidateDocumentNumber.
        /// </summary>
        private string _scanningDocument = String.Empty;
        private bool _ignoreBatchingSizeStopLevel;

        /// <summary>
        /// The counters and totals that are kept with the documents.
        /// </summary>
        [Serializable]
        private class BatchContent
        {
            /// <summary>
            /// These fields are what BinaryFormatter writes to Batch.dat. Renaming or removing one
            /// can make existing files fail to read, which ReadContent reports as InvalidBatchDef.
            /// </summary>
            public List<DocumentInfo> Documents = new List<DocumentInfo>();
            public int PageSeqNumber;
            public int SheetNumber;
            public int ManuallyDeletedPagesCount;
            public int VRSDeletedPagesCount;
            public int CurrentDocumentNumber;
            public int CurrentPageNumber;
        }

        /// <summary>
        /// A new batch: its folder is made and its header and empty content are written.
        /// </summary>
        public DiskBatch(DiskJob ofJob, string jobBatchesPath, string batchName)
        {
            OfJob = ofJob;
            BatchPath = Paths.GetBatchPath(jobBatchesPath, batchName);
            _header = new BatchHeader(ofJob.Name, batchName);
            Profile = new BatchProfile();
            Directory.CreateDirectory(BatchPath);
            // Save writes the content file only for an open batch. The flag is raised just long
            // enough to write an empty Batch.dat next to the header and profile.
            IsOpened = true;
            Save();
            IsOpened = false;
            _documents = new List<DiskDocument>();
        }

        /// <summary>
        /// A batch known only by its header, named later, as a capture server reports it.
        /// </summary>
        public DiskBatch()
        {
            // BatchPath and OfJob stay null until a caller sets them; Save throws while BatchPath
            // is null.
            _header = new BatchHeader();
            Profile = new BatchProfile();
        }

        /// <summary>
        /// Used by Load and LoadBatchHeader. Only the header is known, Batch.dat is not read, and
        /// the batch stays closed until Open.
        /// </summary>
        private DiskBatch(DiskJob ofJob, BatchHeader header, string batchPath)
        {
            OfJob = ofJob;
            _header = header;
            BatchPath = batchPath;
            Profile = new BatchProfile();
        }

        #region Properties

        public DiskJob OfJob { get; set; }

        public string BatchPath { get; set; }

        /// <summary>
        /// Setting replaces the header in memory only; WriteHeader or SaveBatchHeader puts it on
        /// disk.
        /// </summary>
        public BatchHeader Header { get { return _header; } set { _header = value; } }

        public BatchProfile Profile { get; set; }

        /// <summary>
        /// Setting renames only in the header. The folder keeps its name, which only Rename
        /// changes.
        /// </summary>
        public string Name { get { return _header.BatchName; } set { _header.BatchName = value; } }

        public bool IsOpened { get; private set; }

        /// <summary>
        /// True when another user or workstation holds the batch open.
        /// </summary>
        public bool IsLocked
        {
            get
            {
                // Example: a header owned by user A on workstation W1 is locked to user A on W2
                // and to user B on W1, but not to user A on W1. An empty owner means no one holds
                // the batch.
                return !String.IsNullOrEmpty(_header.Owner)
                    && (_header.Owner != Storage.UserName || _header.Workstation != Environment.MachineName);
            }
        }

        public ReadOnlyCollection<DiskDocument> Documents { get { lock (m_DocumentsListLock) { return _documents.AsReadOnly(); } } }

        /// <summary>
        /// While closed, this is the header's total as of the last UpdateHeaderCounts or
        /// TryRestore.
        /// </summary>
        public int DocumentCount { get { return IsOpened ? _documents.Count : _header.DocumentCount; } }

        public int PageCount
        {
            get
            {
                // Same rule as DocumentCount. While open, the pages are summed over all documents
                // on every call.
                if (!IsOpened)
                    return _header.PageCount;
                int count = 0;
                foreach (DiskDocument document in Documents)
                    count += document.PageCount;
                return count;
            }
        }

        /// <summary>
        /// Both return 0 when there are no documents. They read the stored Number, not the
        /// position.
        /// </summary>
        public int FirstDocumentNumber { get { return _documents.Count > 0 ? _documents[0].Number : 0; } }

        public int LastDocumentNumber { get { return _documents.Count > 0 ? _documents[_documents.Count - 1].Number : 0; } }

        /// <summary>
        /// PageSeqNumber, SheetNumber and the two deleted-page counters are saved in Batch.dat and
        /// restored by LoadContent. The manual counter also moves with DeleteDocuments, DeletePages
        /// and their undo calls.
        /// </summary>
        public int PageSeqNumber { get; set; }

        public int SheetNumber { get; set; }

        public int ManuallyDeletedPagesCount { get; set; }

        public int VRSDeletedPagesCount { get; set; }

        public int InvalidImageCount { get; private set; }

        /// <summary>
        /// 0 means no current document. LoadContent and SetCurrent only store a number that names
        /// an existing document.
        /// </summary>
        public int CurrentDocumentNumber { get; private set; }

        public int CurrentPageNumber { get; private set; }

        /// <summary>
        /// null when CurrentDocumentNumber is 0 or names no document.
        /// </summary>
        public DiskDocument CurrentDocument { get { return GetDocument(CurrentDocumentNumber); } }

        public DiskPage CurrentPage
        {
            get
            {
                DiskDocument document = CurrentDocument;
                return document == null ? null : document.GetPage(CurrentPageNumber);
            }
        }

        public string ScanningDocument { get { return _scanningDocument; } }

        /// <summary>
        /// Computed by scanning all documents on each read.
        /// </summary>
        public int SelectedDocumentCount { get { return SelectedDocuments().Count; } }

        public int SelectedPageCount
        {
            get
            {
                int count = 0;
                foreach (List<int> pages in SelectedPages().Values)
                    count += pages.Count;
                return count;
            }
        }

        /// <summary>
        /// The page images live in the Images subfolder of the batch folder.
        /// </summary>
        internal static string ImagesFolder(string batchPath)
        {
            return Path.Combine(batchPath, "Images");
        }

        #endregion

        #region Loading and saving

        public static DiskBatch Load(DiskJob ofJob, string jobBatchesPath, string batchName)
        {
            string batchPath = Paths.GetBatchPath(jobBatchesPath, batchName);
            // Only the header is read; the documents stay on disk until Open.
            BatchHeader header = BatchHeader.Read(ofJob.Name, batchPath);
            // A null header becomes BatchNotFound, with the batch and job names as its parameters.
            if (header == null)
                throw ExceptionFactory.CreateException(BatchExceptionEnum.BatchNotFound,
                    new Dictionary<BatchExceptionParamEnum, object>
                    { { BatchExceptionParamEnum.BatchName, batchName }, { BatchExceptionParamEnum.JobName, ofJob.Name } });
            return new DiskBatch(ofJob, header, batchPath);
        }

        /// <summary>
        /// Wraps a header that was already read; nothing is read from disk.
        /// </summary>
        public static DiskBatch LoadBatchHeader(DiskJob ofJob, BatchHeader header, string batchPath)
        {
            return new DiskBatch(ofJob, header, batchPath);
        }

        public static DiskBatch LoadBatchHeader(DiskJob ofJob, string jobBatchesPath, string batchName)
        {
            return Load(ofJob, jobBatchesPath, batchName);
        }

        /// <summary>
        /// Returns just the header, or null when Read finds none, without making a DiskBatch.
        /// </summary>
        public static BatchHeader LoadBatchHeader(DiskJob ofJob, string batchName)
        {
            return BatchHeader.Read(ofJob.Name, Paths.GetBatchPath(ofJob.JobBatchesPath(), batchName));
        }

        /// <summary>
        /// Reads the documents and takes the batch for this user; the jobs manager is told it is
        /// loaded.
        /// </summary>
        internal void Open(string userName, bool cleanup, bool isGrayscaleColor)
        {
            // cleanup deletes the TD subfolder and everything in it before the documents are read.
            if (cleanup)
            {
                string importFolder = Path.Combine(BatchPath, "TD");
                if (Directory.Exists(importFolder))
                    Directory.Delete(importFolder, true);
            }
            // Content is read only when the batch is not open yet. Opening it again keeps the
            // documents already in memory, changes included.
            if (!IsOpened)
                LoadContent();
            // Owner and workstation go into the header file, so IsLocked becomes true for any
            // other user or machine. The header is written before the jobs manager is told.
            _header.Owner = userName;
            _header.Workstation = Environment.MachineName;
            IsOpened = true;
            WriteHeader();
            JobsManager.GetInstance().OnBatchLoaded();
        }

        /// <summary>
        /// Reads the documents for an export and returns the header, held by the given user.
        /// </summary>
        public BatchHeader OpenForExport(string userName)
        {
            // Unlike Open, this leaves the header on disk unchanged. The owner is set only on the
            // returned clone, so the batch does not appear locked to others.
            if (!IsOpened)
            {
                LoadContent();
                IsOpened = true;
            }
            BatchHeader header = _header.Clone();
            header.Owner = userName;
            header.Workstation = Environment.MachineName;
            return header;
        }

        internal void Close(bool saveChanges, bool resetCurrentInfo, bool bKeepLocked)
        {
            // Closing a closed batch does nothing, not even clear its lock.
            if (!IsOpened)
                return;
            if (resetCurrentInfo)
            {
                CurrentDocumentNumber = 0;
                CurrentPageNumber = 0;
            }
            // With saveChanges, the content, profile and header are written. Without it, only the
            // header totals are brought in line with the documents in memory, and Batch.dat keeps
            // what was last saved, so unsaved edits are dropped with the list.
            if (saveChanges)
                Save();
            else
                UpdateHeaderCounts();
            // bKeepLocked leaves owner and workstation set, so the batch stays locked after it is
            // closed.
            if (!bKeepLocked)
            {
                _header.Owner = String.Empty;
                _header.Workstation = String.Empty;
            }
            WriteHeader();
            // IsOpened goes false before the list is emptied, so DocumentCount and PageCount
            // switch to the header totals written just above.
            IsOpened = false;
            lock (m_DocumentsListLock)
                _documents = new List<DiskDocument>();
        }

        /// <summary>
        /// Writes the documents of an open batch, keeping the previous content as a backup, then the
        /// header and the profile.
        /// </summary>
        public void Save()
        {
            // A closed batch only gets its profile and header written; Batch.dat is left as it is.
            if (IsOpened)
            {
                BatchContent content = new BatchContent();
                foreach (DiskDocument document in Documents)
                {
                    // Each DocumentInfo takes a fresh page list from its pages, so what is
                    // serialized matches the pages as they are now.
                    document.DocumentInfo.Pages = document.GetPagesInfo(document.Pages);
                    content.Documents.Add(document.DocumentInfo);
                }
                content.PageSeqNumber = PageSeqNumber;
                content.SheetNumber = SheetNumber;
                content.ManuallyDeletedPagesCount = ManuallyDeletedPagesCount;
                content.VRSDeletedPagesCount = VRSDeletedPagesCount;
                content.CurrentDocumentNumber = CurrentDocumentNumber;
                content.CurrentPageNumber = CurrentPageNumber;

                Directory.CreateDirectory(BatchPath);
                string file = Path.Combine(BatchPath, ContentFileName);
                string temporary = file + ".tmp";
                // The content goes to the temporary file first, so a failure while serializing
                // leaves Batch.dat and Batch.bak untouched.
                using (Stream stream = File.Create(temporary))
                    new BinaryFormatter().Serialize(stream, content);
                // Batch.bak always holds the content as it was before this save. On the first save
                // there is nothing to copy.
                if (File.Exists(file))
                    File.Copy(file, Path.Combine(BatchPath, BackupFileName), true);
                File.Copy(temporary, file, true);
                File.Delete(temporary);
                UpdateHeaderCounts();
            }
            // The batch profile gets a copy of the job's index fields as they are at this save.
            if (OfJob != null)
                Profile.IndexFields = new List<IndexFieldInfo>(OfJob.Profile.IndexFields);
            using (Stream stream = File.Create(Path.Combine(BatchPath, BatchProfile.FileName)))
                Profile.Stream.CopyTo(stream);
            // The header is written last, with the totals UpdateHeaderCounts just set.
            WriteHeader();
        }

        public void SaveBatchHeader(BatchHeader newHeader, TransactionInfo transactionInfo)
        {
            // The new header replaces the old one both in memory and on disk.
            _header = newHeader;
            WriteHeader();
        }

        private void WriteHeader()
        {
            _header.Write(BatchPath);
        }

        private void UpdateHeaderCounts()
        {
            // Must run while the batch is open, because DocumentCount comes from _documents, which
            // is empty while closed. Save and Close both call it before the batch is closed.
            _header.DocumentCount = _documents.Count;
            _header.PageCount = PageCount;
        }

        private void LoadContent()
        {
            // A missing Batch.dat gives an empty batch. An unreadable one makes ReadContent throw
            // InvalidBatchDef, and nothing is loaded.
            BatchContent content = ReadContent(Path.Combine(BatchPath, ContentFileName)) ?? new BatchContent();
            string profileFile = Path.Combine(BatchPath, BatchProfile.FileName);
            // Without a profile file, the Profile already set is kept.
            if (File.Exists(profileFile))
            {
                using (Stream stream = File.OpenRead(profileFile))
                    Profile = BatchProfile.Load(stream);
            }
            // One formatter is shared by every document's InitAfterDeserialize.
            BinaryFormatter formatter = new BinaryFormatter();
            List<DiskDocument> documents = new List<DiskDocument>();
            foreach (DocumentInfo info in content.Documents)
            {
                DiskDocument document = new DiskDocument(this, info);
                document.InitAfterDeserialize(this, formatter, null);
                documents.Add(document);
            }
            // The new list is swapped in whole under the lock, so readers see either the old list
            // or the complete new one.
            lock (m_DocumentsListLock)
                _documents = documents;
            PageSeqNumber = content.PageSeqNumber;
            SheetNumber = content.SheetNumber;
            ManuallyDeletedPagesCount = content.ManuallyDeletedPagesCount;
            VRSDeletedPagesCount = content.VRSDeletedPagesCount;
            // The saved current document is kept only if it still exists; otherwise both numbers
            // become 0. The page number is taken as saved.
            CurrentDocumentNumber = DocumentExists(content.CurrentDocumentNumber) ? content.CurrentDocumentNumber : 0;
            CurrentPageNumber = CurrentDocumentNumber == 0 ? 0 : content.CurrentPageNumber;
            // The invalid-image total is recomputed from the loaded documents, since Batch.dat
            // does not hold it.
            RefreshInvalidImageCount();
        }

        private static BatchContent ReadContent(string file)
        {
            // A missing file gives null and the caller decides; LoadContent and TryRestore treat
            // it as an empty batch.
            if (!File.Exists(file))
                return null;
            try
            {
                using (Stream stream = File.OpenRead(file))
                    return (BatchContent)new BinaryFormatter().Deserialize(stream);
            }
            catch (SerializationException)
            {
                // Only a SerializationException becomes InvalidBatchDef. Other errors, such as a
                // file that can't be opened, pass through as they are.
                throw ExceptionFactory.CreateException(StorageException.InvalidBatchDef);
            }
        }

        /// <summary>
        /// Repairs a batch left locked or with unreadable content: the content is read back from
        /// its backup when it can't be read, and the lock is released.
        /// </summary>
        internal void TryRestore()
        {
            string file = Path.Combine(BatchPath, ContentFileName);
            string backup = Path.Combine(BatchPath, BackupFileName);
            try
            {
                // The result is discarded; the read only tests whether Batch.dat can be
                // deserialized.
                ReadContent(file);
            }
            catch (Exception)
            {
                // Any failure puts Batch.bak in place of Batch.dat. With no backup, Batch.dat is
                // deleted and the batch reads back as empty.
                if (File.Exists(backup))
                    File.Copy(backup, file, true);
                else
                    File.Delete(file);
            }
            // The lock is released whether or not the content needed repair.
            _header.Owner = String.Empty;
            _header.Workstation = String.Empty;
            // If the backup is unreadable too, this read throws InvalidBatchDef and the header is
            // not written.
            BatchContent content = ReadContent(file) ?? new BatchContent();
            // The totals come from the content file, not from memory. Two documents of 3 and 2
            // pages give DocumentCount 2 and PageCount 5.
            _header.DocumentCount = content.Documents.Count;
            _header.PageCount = 0;
            foreach (DocumentInfo document in content.Documents)
                _header.PageCount += document.Pages.Count;
            WriteHeader();
        }

        internal void Delete()
        {
            // Removes the whole folder: header, profile, content, backup and images.
            if (Directory.Exists(BatchPath))
                Directory.Delete(BatchPath, true);
        }

        internal void Rename(string jobBatchesPath, string newBatchName)
        {
            // The storage layer validates the name first; the folder is checked only after that.
            Storage.GetBatch(StorageMode.Disk).ValidateBatchName(OfJob.Name, jobBatchesPath, newBatchName);
            string newPath = Paths.GetBatchPath(jobBatchesPath, newBatchName);
            // An existing folder of that name refuses the rename with BatchAlreadyExists before
            // anything moves.
            if (Directory.Exists(newPath))
                throw ExceptionFactory.CreateException(BatchExceptionEnum.BatchAlreadyExists,
                    new Dictionary<BatchExceptionParamEnum, object> { { BatchExceptionParamEnum.BatchName, newBatchName } });
            // The folder moves first. BatchPath and the header name follow, and the header is
            // written into the moved folder.
            Directory.Move(BatchPath, newPath);
            BatchPath = newPath;
            _header.BatchName = newBatchName;
            WriteHeader();
        }

        internal void StopIgnoringBatchingSizeStopLevel()
        {
            _ignoreBatchingSizeStopLevel = false;
        }

        #endregion

        #region Validation

        /// <summary>
        /// A document number must be a whole number from 1.
        /// </summary>
        public static void ValidateDocumentNumber(string documentNumber)
        {
            int number;
            // Text that is not a whole number, null included, throws INVALID_NEW_DOC_NUMBER. A
            // parsed number is then checked by the overload below, so "0" throws as well.
            if (!Int32.TryParse(documentNumber, out number))
                throw ExceptionFactory.CreateException(ImageExceptionEnum.INVALID_NEW_DOC_NUMBER);
            ValidateDocumentNumber(number);
        }

        public static void ValidateDocumentNumber(int documentNumber)
        {
            // Numbers start at 1; 0 and negatives are refused.
            if (documentNumber < 1)
                throw ExceptionFactory.CreateException(ImageExceptionEnum.INVALID_NEW_DOC_NUMBER);
        }

        /// <summary>
        /// At the demo licence level a batch holds at most the demo number of documents.
        /// </summary>
        public void ValidateDocumentCount(int documentCount)
        {
            // Only the demo licence is limited, and the limit itself is allowed: a count equal to
            // MaximumDemoDocuments passes, and one more throws.
            if (documentCount > JobsManager.MaximumDemoDocuments && ToolkitManager.GetLicenseLevel(false) == EclipseLicenseLevel.Demo)
                throw DemoLimitsException();
        }

        /// <summary>
        /// At the demo licence level a batch holds at most the demo number of pages: a count past
        /// it is refused with the demo limits' message.
        /// </summary>
        public bool ValidatePageCount(int pageCount)
        {
            if (pageCount > JobsManager.MaximumDemoPages && ToolkitManager.GetLicenseLevel(false) == EclipseLicenseLevel.Demo)
                throw DemoLimitsException();
            // Never returns false; a count past the limit throws instead.
            return true;
        }

        private static EclipseCommonException DemoLimitsException()
        {
            // Both limits go into the exception, whichever of them was passed.
            return ExceptionFactory.CreateException(BatchExceptionEnum.BatchExceedsDemoVersionLimits,
                new Dictionary<BatchExceptionParamEnum, object>
                {
                    { BatchExceptionParamEnum.DocumentLimit, JobsManager.MaximumDemoDocuments },
                    { BatchExceptionParamEnum.PageLimit, JobsManager.MaximumDemoPages },
                });
        }

        #endregion

        #region Documents

        public DiskDocument GetDocument(int documentNumber)
        {
            // GetDocumentIndex takes the same lock again. Monitor locks are re-entrant on one
            // thread, so this does not block.
            lock (m_DocumentsListLock)
            {
                int index = GetDocumentIndex(documentNumber);
                // null for an unknown number, including 0.
                return index < 0 ? null : _documents[index];
            }
        }

        /// <summary>
        /// The position of the document in the batch, or -1 when no document has that number.
        /// </summary>
        public int GetDocumentIndex(int documentNumber)
        {
            lock (m_DocumentsListLock)
            {
                // Looks up by the stored Number, not by position; after RenumberDocuments, number
                // n sits at index n - 1.
                return _documents.FindIndex(document => document.Number == documentNumber);
            }
        }

        public bool DocumentExists(int documentNumber)
        {
            return GetDocumentIndex(documentNumber) >= 0;
        }

        public DiskDocument GetNextDocument(int documentNumber)
        {
            // Numbers are consecutive after renumbering, so the next document is number + 1, and
            // past the last one the result is null.
            return GetDocument(documentNumber + 1);
        }

        public DiskDocument GetPreviousDocument(int documentNumber)
        {
            return GetDocument(documentNumber - 1);
        }

        /// <summary>
        /// The first number from the given one that no document has; documents are numbered
        /// without gaps, so that is the number after the last one when the given one is taken.
        /// </summary>
        public int GetNextDocumentNumberAvailable(int documentNumber)
        {
            // Example: with documents 1 to 4, a start of 2 gives 5. A start of 7 gives 7, since no
            // document has it.
            while (DocumentExists(documentNumber))
                documentNumber++;
            return documentNumber;
        }

        public DiskPage GetPage(int documentNumber, int pageNumber)
        {
            DiskDocument document = GetDocument(documentNumber);
            return document == null ? null : document.GetPage(pageNumber);
        }

        /// <summary>
        /// Numbers the documents 1, 2, ... in their order.
        /// </summary>
        private void RenumberDocuments()
        {
            lock (m_DocumentsListLock)
            {
                // Positions decide the numbers, so any insertion or removal changes the numbers of
                // every document after it.
                for (int i = 0; i < _documents.Count; i++)
                    _documents[i].Number = i + 1;
            }
        }

        /// <summary>
        /// A new empty document with the given number; the documents from that number on move one
        /// number up. A number past the last document appends.
        /// </summary>
        public DiskDocument NewDocument(int documentNumber)
        {
            lock (m_DocumentsListLock)
            {
                // The number is clamped to the list. With 3 documents, 10 gives index 3 and the
                // new document becomes 4, while 0 or a negative number gives index 0 and it
                // becomes 1.
                int index = Math.Max(0, Math.Min(documentNumber - 1, _documents.Count));
                DiskDocument document = new DiskDocument(this, index + 1);
                _documents.Insert(index, document);
                RenumberDocuments();
                return document;
            }
        }

        public DiskDocument InsertDocumentBefore(int documentNumber, out SortedList<int, int> pageMap)
        {
            DiskDocument document = NewDocument(documentNumber);
            // The map holds only the new document, with its page count 0 under its number.
            pageMap = PageMapOf(document);
            return document;
        }

        public DiskDocument InsertDocumentAfter(int documentNumber, out SortedList<int, int> pageMap)
        {
            // After document n means before n + 1. The map holds document n, if it exists, and the
            // new one.
            DiskDocument document = NewDocument(documentNumber + 1);
            pageMap = PageMapOf(GetDocument(documentNumber), document);
            return document;
        }

        /// <summary>
        /// The page count of each of the given documents, by document number.
        /// </summary>
        private static SortedList<int, int> PageMapOf(params DiskDocument[] documents)
        {
            SortedList<int, int> pageMap = new SortedList<int, int>();
            foreach (DiskDocument document in documents)
            {
                // Missing documents are skipped, as when InsertDocumentAfter is given an unknown
                // number.
                if (document != null)
                    pageMap[document.Number] = document.PageCount;
            }
            return pageMap;
        }

        /// <summary>
        /// Removes the documents and numbers the others again. The removed documents are returned
        /// by the position they had, which is where UndeleteDocuments puts them back; pageMaps holds
        /// their page counts by their former numbers.
        /// </summary>
        public SortedList<int, DiskDocument> DeleteDocuments(List<int> documentNumbers, out SortedList<int, int> pageMaps, bool isManualDelete)
        {
            SortedList<int, DiskDocument> deleted = new SortedList<int, DiskDocument>();
            pageMaps = new SortedList<int, int>();
            lock (m_DocumentsListLock)
            {
                // Keys are the positions before any removal, in ascending order. Numbers not in
                // the batch are ignored.
                for (int i = 0; i < _documents.Count; i++)
                {
                    if (documentNumbers.Contains(_documents[i].Number))
                    {
                        deleted.Add(i, _documents[i]);
                        pageMaps.Add(_documents[i].Number, _documents[i].PageCount);
                        // Only a manual delete adds to ManuallyDeletedPagesCount;
                        // UndeleteDocuments takes the same pages off.
                        if (isManualDelete)
                            ManuallyDeletedPagesCount += _documents[i].PageCount;
                    }
                }
                // Removal waits until the scan is done, so the positions recorded above stay those
                // of the full list.
                foreach (DiskDocument document in deleted.Values)
                    _documents.Remove(document);
                RenumberDocuments();
            }
            // The current document is reset only if its number no longer exists. Numbers shift
            // after renumbering, so deleting document 2 of 4 while 3 is current leaves number 3
            // current, and it now names the former document 4.
            if (!DocumentExists(CurrentDocumentNumber))
                SetCurrent(0, 0);
            UpdateHeaderCounts();
            return deleted;
        }

        /// <summary>
        /// Puts documents back at the positions they are keyed by, in ascending order, and returns
        /// their new numbers.
        /// </summary>
        public List<int> UndeleteDocuments(SortedList<int, DiskDocument> documents, out SortedList<int, int> pageMaps, bool isManualDelete)
        {
            SortedList<int, DiskDocument> added;
            // pageMaps is keyed by the documents' new numbers, after they are back in place.
            List<int> numbers = UndeleteDocuments(documents, out added);
            pageMaps = new SortedList<int, int>();
            foreach (DiskDocument document in added.Values)
            {
                pageMaps[document.Number] = document.PageCount;
                if (isManualDelete)
                    ManuallyDeletedPagesCount -= document.PageCount;
            }
            return numbers;
        }

        public List<int> UndeleteDocuments(SortedList<int, DiskDocument> documents, out SortedList<int, DiskDocument> addedDocuments)
        {
            addedDocuments = new SortedList<int, DiskDocument>();
            lock (m_DocumentsListLock)
            {
                // Ascending keys keep each position right. With B and D deleted from A..E, the
                // list is A, C, E; B goes back at 1, giving A, B, C, E, and then D at 3 gives A,
                // B, C, D, E.
                foreach (KeyValuePair<int, DiskDocument> item in documents)
                {
                    // A position past the end appends.
                    int index = Math.Min(item.Key, _documents.Count);
                    // The back-links from the document and its pages are set to this batch before
                    // it is inserted.
                    item.Value.OfBatch = this;
                    foreach (DiskPage page in item.Value.Pages)
                        page.OfDocument = item.Value;
                    _documents.Insert(index, item.Value);
                    // addedDocuments is keyed by the position each document was inserted at.
                    addedDocuments.Add(index, item.Value);
                }
                RenumberDocuments();
            }
            List<int> numbers = new List<int>();
            foreach (DiskDocument document in addedDocuments.Values)
                numbers.Add(document.Number);
            UpdateHeaderCounts();
            return numbers;
        }

        /// <summary>
        /// Copies of the documents, with copies of their page images.
        /// </summary>
        public List<DiskDocument> CopyDocuments(List<int> documentNumbers)
        {
            List<DiskDocument> copies = new List<DiskDocument>();
            foreach (DiskDocument document in Documents)
            {
                // Copies come in batch order, whatever the order of the numbers asked for.
                if (documentNumbers.Contains(document.Number))
                    copies.Add(document.Clone());
            }
            return copies;
        }

        /// <summary>
        /// Moves the pages of the listed documents into the destination document, which must be
        /// the first of them, and removes the emptied documents. The returned map gives the page
        /// count each document had, by its number, for UnmergeDocuments.
        /// </summary>
        public SortedList<int, int> MergeDocuments(List<int> documentNumbers, int destination, out List<int> deletedDocumentNumbers,
            out SortedList<int, DiskDocument> deletedDocuments, out SortedList<int, int> pages)
        {
            DiskDocument target = GetDocument(destination);
            SortedList<int, DiskDocument> sources = new SortedList<int, DiskDocument>();
            foreach (int number in documentNumbers)
            {
                DiskDocument document = GetDocument(number);
                // The destination is left out of the sources, and unknown numbers are ignored.
                if (document != null && number != destination)
                    sources[number] = document;
            }
            deletedDocumentNumbers = new List<int>(sources.Keys);
            pages = new SortedList<int, int>();
            // pages keeps each source's page count from before its pages move.
            foreach (KeyValuePair<int, DiskDocument> source in sources)
                pages.Add(source.Key, source.Value.PageCount);

            // MergeFrom moves the pages and builds the map UnmergeDocuments needs to deal them
            // back.
            SortedList<int, int> pageMap = target.MergeFrom(sources);

            SortedList<int, int> ignored;
            // The emptied sources are removed with isManualDelete false, so
            // ManuallyDeletedPagesCount does not change. The rest are renumbered: merging 2, 3 and
            // 5 into 2 removes 3 and 5, and the former 4 becomes 3.
            deletedDocuments = DeleteDocuments(deletedDocumentNumbers, out ignored, false);
            return pageMap;
        }

        /// <summary>
        /// Undoes MergeDocuments: the removed documents are put back and the pages of the merged
        /// document are dealt back to them as the map gives.
        /// </summary>
        public void UnmergeDocuments(int source, SortedList<int, int> pageMap, List<int> documentNumbers, SortedList<int, DiskDocument> deletedDocuments,
            out List<int> undeletedDocuments, out SortedList<int, int> pages)
        {
            SortedList<int, DiskDocument> added;
            // The removed documents go back first, at their old positions, so they get their old
            // numbers before the pages are dealt.
            undeletedDocuments = UndeleteDocuments(deletedDocuments, out added);
            SortedList<int, DiskDocument> byNumber = new SortedList<int, DiskDocument>();
            foreach (DiskDocument document in added.Values)
                byNumber[document.Number] = document;
            // source is the merged document's number. It is the first of the documents, so
            // reinserting the others after it leaves its number unchanged.
            DiskDocument merged = GetDocument(source);
            merged.SplitTo(pageMap, byNumber);
            // pages gives the page count each restored document has after the split.
            pages = PageMapOf(new List<DiskDocument>(byNumber.Values).ToArray());
            UpdateHeaderCounts();
        }

        /// <summary>
        /// Moves the pages of the document from the given page on into a new document after it.
        /// </summary>
        public void SplitDocument(int documentNumber, int pageNumber, out SortedList<int, int> pageMaps)
        {
            DiskDocument document = GetDocument(documentNumber);
            // The new document goes right after the one being split, and later documents move one
            // number up.
            DiskDocument newDocument = NewDocument(documentNumber + 1);
            // Pages from pageNumber to the end move. With 5 pages and pageNumber 3, pages 3, 4 and
            // 5 move; with pageNumber 6 none move and the new document stays empty; pageNumber 1
            // moves them all.
            int count = document.Pages.Count - (pageNumber - 1);
            if (count > 0)
            {
                List<DiskPage> moved = document.DeletePages(pageNumber, count);
                // The moved pages become the new document's first pages, from index 0.
                newDocument.InsertPages(moved, 0);
            }
            pageMaps = PageMapOf(document, newDocument);
            RecountSheet();
        }

        public List<int> SelectedDocuments()
        {
            List<int> numbers = new List<int>();
            foreach (DiskDocument document in Documents)
            {
                if (document.Selected)
                    numbers.Add(document.Number);
            }
            return numbers;
        }

        public void SelectDocuments(List<int> documentNumbers, bool select)
        {
            foreach (DiskDocument document in Documents)
            {
                if (documentNumbers.Contains(document.Number))
                    document.Selected = select;
            }
        }

        public List<int> AllDocuments()
        {
            List<int> numbers = new List<int>();
            foreach (DiskDocument document in Documents)
                numbers.Add(document.Number);
            return numbers;
        }

        /// <summary>
        /// The selected documents in runs of consecutive numbers, e.g. 2, 3 and 5 give [2, 3] and
        /// [5]. With no document selected, the current document is the one run.
        /// </summary>
        public List<List<int>> SelectedSegments()
        {
            List<int> selected = SelectedDocuments();
            // With nothing selected, the current document stands alone if there is one; otherwise
            // the result is empty.
            if (selected.Count == 0 && CurrentDocument != null)
                selected.Add(CurrentDocumentNumber);
            List<List<int>> segments = new List<List<int>>();
            foreach (int number in selected)
            {
                // A new run starts when the number is not one more than the last number of the
                // last run. The numbers come in batch order, which is ascending after renumbering.
                if (segments.Count == 0 || segments[segments.Count - 1][segments[segments.Count - 1].Count - 1] != number - 1)
                    segments.Add(new List<int>());
                segments[segments.Count - 1].Add(number);
            }
            return segments;
        }

        public void GetFirstIndexingFailureForExport(bool allowNull, out int invalidDocument, out Guid invalidIndexFieldId)
        {
            // 0 and Guid.Empty mean every document passed.
            invalidDocument = 0;
            invalidIndexFieldId = Guid.Empty;
            foreach (DiskDocument document in Documents)
            {
                // The first document in batch order with a failing field wins; later documents are
                // not checked.
                Guid id = document.GetFirstIndexingFailureIdForExport(allowNull);
                if (id != Guid.Empty)
                {
                    invalidDocument = document.Number;
                    invalidIndexFieldId = id;
                    return;
                }
            }
        }

        #endregion

        #region Current document and page

        public void SetCurrent(int documentNumber, int pageNumber)
        {
            DiskDocument document = GetDocument(documentNumber);
            // An unknown document gives (0, 0), and a known document with an unknown page keeps
            // the document with page 0. Example: SetCurrent(2, 9) on a document 2 of 3 pages gives
            // (2, 0).
            CurrentDocumentNumber = document == null ? 0 : documentNumber;
            CurrentPageNumber = document != null && document.GetPage(pageNumber) != null ? pageNumber : 0;
        }

        public void SetScanningDocument(string documentNumber)
        {
            // Null or empty clears the value without checks. Anything else must be a whole number
            // from 1, or ValidateDocumentNumber throws and the old value stays.
            if (!String.IsNullOrEmpty(documentNumber))
                ValidateDocumentNumber(documentNumber);
            _scanningDocument = documentNumber ?? String.Empty;
        }

        /// <summary>
        /// The current page, by its document number, or nothing when there is no current page.
        /// </summary>
        public SortedList<int, List<int>> CurrentDocumentAndPage()
        {
            SortedList<int, List<int>> pages = new SortedList<int, List<int>>();
            // A current document with page 0, such as an empty document, also gives an empty list.
            if (CurrentPage != null)
                pages.Add(CurrentDocumentNumber, new List<int> { CurrentPageNumber });
            return pages;
        }

        /// <summary>
        /// Every position of the batch in one sequence: each page, and an empty document as one
        /// position of its own.
        /// </summary>
        private List<PageID> ExtendedIndex()
        {
            // The list is rebuilt on each call, so every lookup through it walks all pages.
            // Example: documents of 2, 0 and 1 pages give (1,1), (1,2), (2,0) and (3,1), four
            // positions.
            List<PageID> positions = new List<PageID>();
            foreach (DiskDocument document in Documents)
            {
                if (document.PageCount == 0)
                    positions.Add(new PageID(document.Number, 0));
                else
                    for (int page = 1; page <= document.PageCount; page++)
                        positions.Add(new PageID(document.Number, page));
            }
            return positions;
        }

        /// <summary>
        /// The position of the page in the batch-wide sequence; page 0 stands for the first
        /// position of its document. An unknown page gives 0.
        /// </summary>
        public int GetExtendedIndex(PageID pageID)
        {
            List<PageID> positions = ExtendedIndex();
            for (int i = 0; i < positions.Count; i++)
            {
                // Page 0 matches the first position of its document. An unknown page also gives 0,
                // the same as the batch's first position.
                if (positions[i].DocumentNumber == pageID.DocumentNumber
                    && (positions[i].PageNumber == pageID.PageNumber || pageID.PageNumber == 0))
                    return i;
            }
            return 0;
        }

        public int GetExtendedIndexRange()
        {
            return ExtendedIndex().Count;
        }

        public int GetExtendedIndexRange(int documentNumber)
        {
            DiskDocument document = GetDocument(documentNumber);
            // An empty document still counts as one position; an unknown one counts 0.
            return document == null ? 0 : Math.Max(1, document.PageCount);
        }

        /// <summary>
        /// The page at the position, or (0, 0) when the position is outside the batch.
        /// </summary>
        public PageID GetPageID(int extendedIndex)
        {
            List<PageID> positions = ExtendedIndex();
            return extendedIndex >= 0 && extendedIndex < positions.Count ? positions[extendedIndex] : new PageID(0, 0);
        }

        #endregion

        #region Pages

        public SortedList<int, List<int>> SelectedPages()
        {
            SortedList<int, List<int>> pages = new SortedList<int, List<int>>();
            foreach (DiskDocument document in Documents)
            {
                List<int> selected = document.SelectedPages();
                // Documents with no selected page are left out.
                if (selected.Count > 0)
                    pages.Add(document.Number, selected);
            }
            return pages;
        }

        public void SelectPages(SortedList<int, List<int>> pages, bool select)
        {
            foreach (KeyValuePair<int, List<int>> item in pages)
            {
                DiskDocument document = GetDocument(item.Key);
                // Unknown document numbers are skipped.
                if (document != null)
                    document.SelectPages(item.Value, select);
            }
        }

        public SortedList<int, List<int>> AllPages()
        {
            SortedList<int, List<int>> pages = new SortedList<int, List<int>>();
            foreach (DiskDocument document in Documents)
            {
                // Empty documents are left out.
                if (document.PageCount > 0)
                    pages.Add(document.Number, document.AllPages());
            }
            return pages;
        }

        /// <summary>
        /// The sheets that have a selected page, by document number.
        /// </summary>
        public SortedList<int, List<int>> SelectedSheets()
        {
            SortedList<int, List<int>> sheets = new SortedList<int, List<int>>();
            foreach (DiskDocument document in Documents)
            {
                foreach (DiskPage page in document.Pages)
                {
                    if (!page.Selected)
                        continue;
                    if (!sheets.ContainsKey(document.Number))
                        sheets.Add(document.Number, new List<int>());
                    // Each sheet is listed once per document, in the order its first selected page
                    // is met.
                    if (!sheets[document.Number].Contains(page.SheetNumber))
                        sheets[document.Number].Add(page.SheetNumber);
                }
            }
            return sheets;
        }

        public SortedList<int, List<int>> FirstPagesOfSelectedSheets()
        {
            SortedList<int, List<int>> pages = new SortedList<int, List<int>>();
            foreach (DiskDocument document in Documents)
            {
                List<int> firstPages = document.FirstPagesOfSelectedSheets();
                if (firstPages.Count > 0)
                    pages.Add(document.Number, firstPages);
            }
            return pages;
        }

        /// <summary>
        /// The pages of the given sheets, by document and sheet number.
        /// </summary>
        public SortedList<int, SortedList<int, List<int>>> PagesOfSheets(SortedList<int, List<int>> sheets)
        {
            SortedList<int, SortedList<int, List<int>>> pages = new SortedList<int, SortedList<int, List<int>>>();
            foreach (KeyValuePair<int, List<int>> item in sheets)
            {
                DiskDocument document = GetDocument(item.Key);
                if (document == null)
                    continue;
                SortedList<int, List<int>> bySheet = new SortedList<int, List<int>>();
                foreach (DiskPage page in document.Pages)
                {
                    if (!item.Value.Contains(page.SheetNumber))
                        continue;
                    if (!bySheet.ContainsKey(page.SheetNumber))
                        bySheet.Add(page.SheetNumber, new List<int>());
                    bySheet[page.SheetNumber].Add(page.Number);
                }
                // A listed document is added even when none of its pages belong to the given
                // sheets, with an empty inner list.
                pages.Add(item.Key, bySheet);
            }
            return pages;
        }

        public SortedList<int, List<DiskPage>> CopyPages(SortedList<int, List<int>> pageIDs)
        {
            SortedList<int, List<DiskPage>> copies = new SortedList<int, List<DiskPage>>();
            foreach (KeyValuePair<int, List<int>> item in pageIDs)
            {
                DiskDocument document = GetDocument(item.Key);
                // Unknown documents are left out of the copies.
                if (document != null)
                    copies.Add(item.Key, document.CopyPages(item.Value));
            }
            return copies;
        }

        /// <summary>
        /// Removes the pages; the removed pages are returned by document number in page order.
        /// </summary>
        public SortedList<int, List<DiskPage>> DeletePages(SortedList<int, List<int>> pageIDs, bool isManualDelete)
        {
            SortedList<int, List<DiskPage>> deleted = new SortedList<int, List<DiskPage>>();
            foreach (KeyValuePair<int, List<int>> item in pageIDs)
            {
                DiskDocument document = GetDocument(item.Key);
                if (document == null)
                    continue;
                List<DiskPage> pages = document.DeletePages(item.Value);
                // Documents from which nothing was removed are left out, so the result holds only
                // what UndeletePages must put back.
                if (pages.Count == 0)
                    continue;
                deleted.Add(item.Key, pages);
                if (isManualDelete)
                    ManuallyDeletedPagesCount += pages.Count;
            }
            // The current page is reset when it was deleted, and the current document is kept.
            if (CurrentPage == null)
                CurrentPageNumber = 0;
            // Only the header totals are refreshed here; RecountSheet does nothing else.
            RecountSheet();
            return deleted;
        }

        public List<int> UndeletePages(SortedList<int, List<DiskPage>> pages)
        {
            // Not counted as manual, so ManuallyDeletedPagesCount is unchanged.
            return UndeletePages(pages, false);
        }

        /// <summary>
        /// Puts pages back into their documents at the numbers they carry, and returns the numbers
        /// of the documents changed.
        /// </summary>
        public List<int> UndeletePages(SortedList<int, List<DiskPage>> pages, bool isManuallyDelete)
        {
            List<int> documents = new List<int>();
            foreach (KeyValuePair<int, List<DiskPage>> item in pages)
            {
                DiskDocument document = GetDocument(item.Key);
                if (document == null)
                    continue;
                // Each page goes back at the number it carries, which the caller may set first, as
                // MovePagesBack does.
                document.UndeletePages(item.Value);
                documents.Add(item.Key);
                // Mirrors a manual DeletePages by taking the same count back off.
                if (isManuallyDelete)
                    ManuallyDeletedPagesCount -= item.Value.Count;
            }
            RecountSheet();
            return documents;
        }

        /// <summary>
        /// Moves the pages before the destination page (after the last page when the destination
        /// page number is past the end) and returns where they went and where they came from.
        /// </summary>
        public MovedPages MovePagesTo(MovingPages pages, out List<int> affectedDocumentsNumbers)
        {
            affectedDocumentsNumbers = new List<int>();
            DiskDocument destination = GetDocument(pages.Destination.DocumentNumber);
            // An unknown destination gives null with nothing moved.
            if (destination == null)
                return null;

            List<PageID> origins = new List<PageID>();
            List<DiskPage> moving = new List<DiskPage>();
            // The 0-based insert index is clamped. Destination page 3 gives 2, and page 99 in a
            // document of 4 pages gives 4, after the last page.
            int insertAt = Math.Max(0, Math.Min(pages.Destination.PageNumber - 1, destination.Pages.Count));
            foreach (KeyValuePair<int, List<int>> item in pages.Sources)
            {
                DiskDocument document = GetDocument(item.Key);
                if (document == null)
                    continue;
                List<int> numbers = new List<int>(item.Value);
                // Sorted so the origins of each document are in page order, the same order the
                // removed pages are joined in. MovePagesBack pairs pages with origins by that
                // order.
                numbers.Sort();
                foreach (int number in numbers)
                {
                    // Pages that don't exist are not recorded as origins.
                    if (document.GetPage(number) == null)
                        continue;
                    origins.Add(new PageID(item.Key, number));
                    // Each page taken from the destination before the insert point moves that
                    // point one place left. Example: moving pages 1 and 2 of a 5-page destination
                    // before its page 4 turns index 3 into 1, where the old page 4 stands after
                    // the removal.
                    if (document == destination && number - 1 < insertAt)
                        insertAt--;
                }
                moving.AddRange(document.DeletePages(numbers));
                if (!affectedDocumentsNumbers.Contains(item.Key))
                    affectedDocumentsNumbers.Add(item.Key);
            }
            // With no page found, null is returned and nothing is inserted.
            if (moving.Count == 0)
                return null;

            // The pages go in as one block, ordered by source document and then by page number.
            destination.InsertPages(moving, insertAt);
            if (!affectedDocumentsNumbers.Contains(destination.Number))
                affectedDocumentsNumbers.Add(destination.Number);
            RecountSheet();
            // Source is the first inserted page, 1-based; together with Origins it is all
            // MovePagesBack needs.
            return new MovedPages(new PageID(destination.Number, insertAt + 1), origins);
        }

        /// <summary>
        /// Undoes MovePagesTo: the moved pages are taken out and put back where they came from.
        /// </summary>
        public void MovePagesBack(MovedPages pages, out List<int> documents)
        {
            documents = new List<int>();
            // The pages are taken from where MovePagesTo put them, so the destination must be
            // unchanged since the move.
            DiskDocument destination = GetDocument(pages.Source.DocumentNumber);
            if (destination == null)
                return;
            // As many pages are taken as were moved, from the first inserted one on.
            List<DiskPage> moved = destination.DeletePages(pages.Source.PageNumber, pages.Origins.Count);
            documents.Add(destination.Number);

            SortedList<int, List<DiskPage>> back = new SortedList<int, List<DiskPage>>();
            for (int i = 0; i < moved.Count; i++)
            {
                PageID origin = pages.Origins[i];
                // The i-th page taken is the i-th origin, so it is given its old number before it
                // goes back.
                moved[i].Number = origin.PageNumber;
                if (!back.ContainsKey(origin.DocumentNumber))
                    back.Add(origin.DocumentNumber, new List<DiskPage>());
                back[origin.DocumentNumber].Add(moved[i]);
            }
            // UndeletePages puts each page in its old document at its old number, not counted as a
            // manual delete.
            foreach (int number in UndeletePages(back))
            {
                if (!documents.Contains(number))
                    documents.Add(number);
            }
        }

        public SortedList<int, List<int>> SwapPageSides(SortedList<int, List<int>> sheets)
        {
            // Same as the overload below, with no callback.
            return SwapPageSides(null, sheets);
        }

        public SortedList<int, List<int>> SwapPageSides(JobsManager.ActionCallBack<ICallbackResult> actionCallback, SortedList<int, List<int>> sheets)
        {
            SortedList<int, List<int>> swapped = new SortedList<int, List<int>>();
            foreach (KeyValuePair<int, List<int>> item in sheets)
            {
                DiskDocument document = GetDocument(item.Key);
                if (document == null)
                    continue;
                List<int> pages = document.SwapPageSides(actionCallback, item.Value);
                // Only documents with at least one page swapped are returned.
                if (pages.Count > 0)
                    swapped.Add(item.Key, pages);
            }
            return swapped;
        }

        public List<ColorMode> GetAvailableColors(SortedList<int, List<int>> pages)
        {
            // null means no page has been seen yet, and each later page narrows the list to the
            // colours both allow. Example: pages allowing X, Y, Z and then X, Y give X, Y. With no
            // known page the result is empty.
            List<ColorMode> colors = null;
            foreach (KeyValuePair<int, List<int>> item in pages)
            {
                DiskDocument document = GetDocument(item.Key);
                if (document == null)
                    continue;
                foreach (int page in item.Value)
                {
                    List<ColorMode> pageColors = document.GetAvailableColors(page);
                    colors = colors == null ? pageColors : colors.FindAll(color => pageColors.Contains(color));
                }
            }
            return colors ?? new List<ColorMode>();
        }

        /// <summary>
        /// The output colour of the first of the pages.
        /// </summary>
        public ColorMode GetSelectedColor(SortedList<int, List<int>> pages)
        {
            // The first document, in key order, that has a listed page decides; with none, the
            // result is Undefined.
            foreach (KeyValuePair<int, List<int>> item in pages)
            {
                DiskDocument document = GetDocument(item.Key);
                if (document != null && item.Value.Count > 0)
                    return document.GetSelectedColor(item.Value[0]);
            }
            return ColorMode.Undefined;
        }

        public SortedList<ColorMode, SortedList<int, List<int>>> SetOutputColor(SortedList<int, List<int>> pages, ColorMode newColorMode)
        {
            return SetOutputColor(null, pages, newColorMode);
        }

        /// <summary>
        /// The changed pages, by the colour they had and then by document number.
        /// </summary>
        public SortedList<ColorMode, SortedList<int, List<int>>> SetOutputColor(JobsManager.ActionCallBack<ICallbackResult> actionCallback, SortedList<int, List<int>> pages, ColorMode newColorMode)
        {
            SortedList<ColorMode, SortedList<int, List<int>>> changed = new SortedList<ColorMode, SortedList<int, List<int>>>();
            foreach (KeyValuePair<int, List<int>> item in pages)
            {
                DiskDocument document = GetDocument(item.Key);
                if (document == null)
                    continue;
                // The document's changes come grouped by old colour and are regrouped here by
                // colour first, then by document.
                foreach (KeyValuePair<ColorMode, List<int>> byColor in document.SetOutputColor(actionCallback, item.Value, newColorMode))
                {
                    if (!changed.ContainsKey(byColor.Key))
                        changed.Add(byColor.Key, new SortedList<int, List<int>>());
                    changed[byColor.Key].Add(item.Key, byColor.Value);
                }
            }
            return changed;
        }

        public SortedList<int, List<int>> RotatePages(JobsManager.ActionCallBack<ICallbackResult> actionCallback, SortedList<int, List<int>> pages, CorrectionsSettingsID rotateAngle)
        {
            SortedList<int, List<int>> rotated = new SortedList<int, List<int>>();
            foreach (KeyValuePair<int, List<int>> item in pages)
            {
                DiskDocument document = GetDocument(item.Key);
                if (document == null)
                    continue;
                List<int> done = document.RotatePages(actionCallback, item.Value, rotateAngle);
                // Documents with no page rotated are left out.
                if (done.Count > 0)
                    rotated.Add(item.Key, done);
            }
            return rotated;
        }

        public SortedList<int, List<KeyValuePair<int, VrsCorrectionData>>> AutoRotatePages(JobsManager.ActionCallBack<ICallbackResult> actionCallback, SortedList<int, List<KeyValuePair<int, VrsCorrectionData>>> pages)
        {
            SortedList<int, List<KeyValuePair<int, VrsCorrectionData>>> rotated = new SortedList<int, List<KeyValuePair<int, VrsCorrectionData>>>();
            foreach (KeyValuePair<int, List<KeyValuePair<int, VrsCorrectionData>>> item in pages)
            {
                DiskDocument document = GetDocument(item.Key);
                if (document == null)
                    continue;
                // Every known document is added, even when its result is empty.
                rotated.Add(item.Key, document.AutoRotatePages(actionCallback, item.Value));
            }
            return rotated;
        }

        public bool RefreshPageThumbnail(PageID page)
        {
            DiskDocument document = GetDocument(page.DocumentNumber);
            // false for an unknown document.
            return document != null && document.RefreshPageThumbnail(page.PageNumber);
        }

        public void RefreshAllThumbnails()
        {
            foreach (DiskDocument document in Documents)
                document.RefreshAllThumbnails();
        }

        public void RefreshInvalidImageCount()
        {
            int count = 0;
            foreach (DiskDocument document in Documents)
                count += document.GetInvalidImageCount();
            InvalidImageCount = count;
        }

        /// <summary>
        /// Keeps the header's totals, which the batch list shows while the batch is closed, in step
        /// with the documents.
        /// </summary>
        public void RecountSheet()
        {
            UpdateHeaderCounts();
        }

        public void RecountPagesAfterInsert(DiskPage page)
        {
            // Besides the totals, the invalid-image count is recomputed over all documents.
            UpdateHeaderCounts();
            RefreshInvalidImageCount();
        }

        public void RecountPagesAfterChangeOutputColor(ColorMode newColorMode, ColorMode oldColorMode)
        {
            UpdateHeaderCounts();
        }

        #endregion

        public override object InitializeLifetimeService()
        {
            // A null lease keeps this remoted object alive until its application domain is
            // unloaded, instead of expiring after the default lease time.
            return null;
        }
    }
}
