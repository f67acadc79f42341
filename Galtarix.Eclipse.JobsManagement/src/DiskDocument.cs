/*
 * Keeps one document of a batch: its ordered pages, its index-field values with their zones, error
 * messages and caches, and the edits made to them. Pages live in an observable list guarded by one
 * lock object, and any change event on the current list sets a dirty flag. When the first sheet is
 * marked temporarily deleted, page numbers exposed to callers skip that sheet while raw list
 * indices do not. Most index and page methods reach the job's field definitions through
 * OfBatch.OfJob, so the batch link must be set before they run. Long page operations report
 * progress to an optional callback and stop early when it returns false.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using Galtarix.Eclipse.Base;
using Galtarix.Eclipse.EclipseTools;
using Galtarix.VRS.UI.Common.Tools;
using Galtarix.Eclipse.Toolkit.ScannerSetting;
using Galtarix.Eclipse.Toolkit.Pages;
using Galtarix.Eclipse.CommonException;
using Galtarix.Eclipse.EclipseScanManagement;
using Galtarix.Eclipse.Toolkit;
using Galtarix.Eclipse.EclipseStorage.Metadata;

namespace Galtarix.Eclipse.JobsManagement
{
	public partial class DiskDocument : MarshalByRefObject, IDocument, Galtarix.EclipseModule.Document
	{
		/// <summary>
		/// Persistent state of the document. Most public properties read and write straight through
		/// it, and the constructor taking a DocumentInfo adopts the caller's object by reference.
		/// </summary>
		private DocumentInfo _documentInfo = new DocumentInfo();
		/// <summary>
		/// Kept only in this object, unlike Selected, which is stored in DocumentInfo.
		/// </summary>
		private bool m_Marked = false;
		private DiskBatch _ofBatch;
		/// <summary>
		/// Page wrappers in display order. Edits to it are made while holding m_PagesListLock, and
		/// the SetPages overloads are where a new list is swapped in, moving the change handler
		/// with it.
		/// </summary>
		private ObservableList<DiskPage> _pages = null;
		/// <summary>
		/// Set by the list's change event and changed otherwise only through
		/// PagesCollectionChanged, so callers can tell whether pages changed since they last
		/// cleared it.
		/// </summary>
		private bool _pagesCollectionChanged = false;
		/// <summary>
		/// Guards _pages. C# locks are re-entrant, so methods already holding it may call
		/// PageCount, Pages or GetPage, which take it again.
		/// </summary>
		private object m_PagesListLock = new Object();

		/// <summary>
		/// When true, the pages of the first sheet stay in _pages but are left out of PageCount,
		/// numbered before page 1 by RenumberPages, and skipped by GetPage.
		/// </summary>
		private bool _isTemporaryDeleteFirstSheet = false;
		public bool Selected { get { return (_documentInfo.Selected); } set { _documentInfo.Selected = value; } }
		public DateTime CreationDateTime { get { return (_documentInfo.CreationDateTime); } set { _documentInfo.CreationDateTime = value; } }
		public bool Marked { set { m_Marked = value; } get { return (m_Marked); } }

        /// <summary>
        /// Changing the flag renumbers the pages at once so visible numbering matches PageCount,
        /// then asks the batch to recount sheets; OfBatch must be set when the setter runs.
        /// </summary>
        public bool IsTemporaryDeleteFirstSheet
        {
            get { return _isTemporaryDeleteFirstSheet; }
            set
            {
                _isTemporaryDeleteFirstSheet = value;
                RenumberPages();
                OfBatch.RecountSheet();
            }
        }

        /// <summary>
        /// Empties the cache of computed defaults; GetIndexValueData refills an entry the next time
        /// that field is read.
        /// </summary>
        internal void ClearAutoIndexValues()
        {
            _documentInfo.AutoIndexedValues.Clear();
        }

        public DocumentInfo DocumentInfo { get { return (_documentInfo); } set { _documentInfo = value; } }
        public DiskBatch OfBatch { get { return (_ofBatch); } internal set { _ofBatch = value; } }
        public int SelectedOdbcIndex { get { return (_documentInfo.SelectedOdbcIndex); } set { _documentInfo.SelectedOdbcIndex = value; } }
        public int Number { get { return (_documentInfo.Number); } internal set { _documentInfo.Number = value; } }
        /// <summary>
        /// Hands out a read-only wrapper created under the page lock. It wraps the list that is
        /// current at the call, so a later SetPages is not seen through it.
        /// </summary>
        public ReadOnlyCollection<DiskPage> Pages { get { lock (m_PagesListLock) { return (_pages.AsReadOnly()); } } }

        /// <summary>
        /// Reads through GetINDEXEDValueData, which computes no default, so a field without a
        /// stored entry reports the confidence of a new IndexValueData.
        /// </summary>
        public int GetConfidenceValue(Guid indexFieldId)
        {
            return GetINDEXEDValueData(indexFieldId).Confidence;
        }

        /// <summary>
        /// Writes onto whatever GetINDEXEDValueData returns; that is the stored entry only when
        /// IndexValues already holds one for the field.
        /// </summary>
        public void SetConfidenceValue(Guid indexFieldId, int value)
        {
            GetINDEXEDValueData(indexFieldId).Confidence = value;
        }
        #region Page Count Handle
        // When 'Temporary Delete First Sheet' is checked, the page count excludes the pages of the first sheet
        public int PageCount
        {
            get
            {
                lock (m_PagesListLock)
                {
                    if (_pages == null || _pages.Count == 0)
                        return 0;
                    // Example: sheets 1,1,2,2,3 with the flag set give sheetIndex 1 and two hidden
                    // pages, so the count is 5 - 2 = 3. A null or empty list returns 0 before
                    // Pages[0] is read.
                    int deletedPageCount = 0;
                    if (_isTemporaryDeleteFirstSheet)
                    {
                        int sheetIndex = Pages[0].SheetNumber;
                        deletedPageCount = Pages.Count(diskPage => diskPage.SheetNumber == sheetIndex);
                    }
                    return _pages.Count - deletedPageCount;
                }
            }
        }
        #endregion
        /// <summary>
        /// Bounds every position-based accessor below. It is the length of the job's field array,
        /// so OfBatch and its job must be set.
        /// </summary>
        public int IndexDataCount { get { return (OfBatch.OfJob.IndexFields.Length); } }
        public Guid LastIndexedField { get { return (_documentInfo.LastIndexedField); } }
        public SimplifiedDictionary<string, string> OdbcIndexValues { get { return (_documentInfo.OdbcIndexValues); } set { _documentInfo.OdbcIndexValues= value; } }

        /// <summary>
        /// Returns false as soon as one field that references the job's default ODBC source has a
        /// non-empty stored value. Defaults are not computed here, because GetINDEXEDValueData only
        /// returns stored entries; a missing batch or job counts as all empty.
        /// </summary>
        public bool AreAllODBCIndexFieldsValuesNullOrEmpty()
        {
            if (null != OfBatch && null != OfBatch.OfJob)
            {
                foreach (IndexField indexField in OfBatch.OfJob.IndexFields)
                {
                    if (indexField.HasDbReference(OfBatch.OfJob.DefaultIndexValue.Odbc))
                    {
                        string indexFieldValue = GetINDEXEDValueData(indexField.Id).Value;
                        if (!String.IsNullOrEmpty(indexFieldValue))
                            return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Page numbers are 1-based; 0 or any negative value throws the invalid-page exception with
        /// the start index 1 as its parameter.
        /// </summary>
        internal static void ValidatePageNumber(int pageNumber)
        {
            if (pageNumber < 1)
                throw ExceptionFactory.CreateException(ImageExceptionEnum.eInvalidPageValueStartAt1,
                    new Dictionary<ImageExceptionParamEnum, object> { { ImageExceptionParamEnum.ParamIndex, 1 } });
        }

        internal static void ValidatePageCount(int pageCount)
        {
        }

        /// <summary>
        /// Counterpart of DeinitAfterSerialize: restores the batch link first, then lets each page
        /// rebind to this document using the same formatter and stream.
        /// </summary>
        internal void InitAfterDeserialize(DiskBatch batch, System.Runtime.Serialization.IFormatter formatter, System.IO.Stream stream)
        {
            _ofBatch = batch;
            foreach (DiskPage diskPage in Pages)
                diskPage.InitAfterDeserialize(this, formatter, stream);
        }

        /// <summary>
        /// Detaches the document: drops the batch link, lets each page detach, unhooks the change
        /// handler and empties the list. After this the list raises no dirty flag until SetPages
        /// installs a new one.
        /// </summary>
        public void DeinitAfterSerialize()
        {
            _ofBatch = null;
            lock (m_PagesListLock)
            {
                foreach (DiskPage diskPage in Pages)
                    diskPage.DeinitAfterSerialize();
                UnregisterPagesCollectionChangedEvents();
                _pages.Clear();
            }
        }

        /// <summary>
        /// Starts with no pages: SetPages builds an empty page list and hooks its change handler.
        /// CreationDateTime is local time now, which ScanDateTime falls back to while the document
        /// has no pages.
        /// </summary>
        internal DiskDocument(DiskBatch batch, int documentNumber)
        {
            _documentInfo.Number = documentNumber;
            _ofBatch = batch;
            SetPages(new ObservableList<PageInfo>());

            _documentInfo.IndexValues = new SortedList<Guid, IndexValueData>();
            
            _documentInfo.CreationDateTime = DateTime.Now;
        }

        /// <summary>
        /// Calls DeleteImages on each page, then empties the list; index values and the batch link
        /// are left as they are.
        /// </summary>
        public void Delete()
        {
            lock (m_PagesListLock)
            {
                foreach (DiskPage diskPage in _pages)
                    diskPage.DeleteImages();
                _pages.Clear();
            }
        }

        internal DiskDocument Clone()
        {
            return this.Clone(null);
        }

        /// <summary>
        /// Builds a detached copy. MemberwiseClone copies fields shallowly, so DocumentInfo is
        /// cloned, its IndexValues rebuilt from per-entry clones, and SetPages gives the copy its
        /// own list before cloned pages are added. The copy has no batch and is not selected, so
        /// the caller must attach it. When the callback returns false, the partly filled copy is
        /// returned.
        /// </summary>
        internal DiskDocument Clone(JobsManager.ActionCallBack<ICallbackResult> actionCallBack)
        {
            lock (m_PagesListLock)
            {
                WaitingDialogInfo currentProcessingInfo = new WaitingDialogInfo(String.Empty);
                DiskDocument document = (DiskDocument)base.MemberwiseClone();
                document.DocumentInfo = (DocumentInfo)document.DocumentInfo.Clone();
                document._ofBatch = null;
                document.DocumentInfo.Number = _documentInfo.Number;
                document.DocumentInfo.Selected = false;
                document.DocumentInfo.LastIndexedField = _documentInfo.LastIndexedField;
                // Replaced rather than kept from the DocumentInfo clone, so the copy's entries
                // come only from IndexValueData.Clone below.
                document.DocumentInfo.IndexValues = new SortedList<Guid, IndexValueData>();
                document.SetPages(new ObservableList<PageInfo>());
                foreach (KeyValuePair<Guid, IndexValueData> indexValue in _documentInfo.IndexValues)
                    document.DocumentInfo.IndexValues.Add(indexValue.Key, indexValue.Value.Clone());
                foreach (DiskPage page in _pages)
                {
                    DiskPage pageClone = page.Clone();
                    // Each page clone is pointed at the new document so page methods resolve their
                    // owner to the copy.
                    pageClone.OfDocument = document;
                    document._pages.Add(pageClone);
                    currentProcessingInfo.CurrentItemName = String.Format(Properties.Resources.Waiting_ImageItem, page.Number);
                    // Progress counts pages copied so far: after the third clone it reads 3 of
                    // _pages.Count.
                    currentProcessingInfo.TotalItemsProcessedOfCurrentTask = document._pages.Count;
                    currentProcessingInfo.CurrentTaskName = String.Format(Properties.Resources.Waiting_DocumentTask, document.Number);
                    currentProcessingInfo.TotalItemsOfCurrentTask = _pages.Count;

                    if (actionCallBack != null)
                    {
                        if (!actionCallBack.Invoke(currentProcessingInfo))
                            return document;
                    }
                }
                return document;
            }
        }

        #region INDEXEDValue Methods
        /// <summary>
        /// Returns Rectangle.Empty for an unknown field or one with no stored entry; otherwise the
        /// zone kept in the entry's ZoneInfo.
        /// </summary>
        public Rectangle GetIndexAdjustedZone(Guid guid)
        {
            Rectangle zone = Rectangle.Empty;
            IndexField indexField = OfBatch.OfJob.GetIndexField(guid);
            if (indexField == null) return zone;

            // Check if IndexFieldData was initialized.
            if (this._documentInfo.IndexValues.ContainsKey(guid))
            {
                zone = this._documentInfo.IndexValues[guid].ZoneInfo.Zone;
            }
            return (zone);
        }

        /// <summary>
        /// Returns the stored OCRZoneInfo object itself, so changes made through it change the
        /// document; null for an unknown field or a missing entry.
        /// </summary>
        internal OCRZoneInfo GetIndexValueZone(Guid guid)
        {
            IndexField indexField = OfBatch.OfJob.GetIndexField(guid);
            if (indexField == null)
                return null;
            // Check if IndexFieldData was initialized.
            if (this._documentInfo.IndexValues.ContainsKey(guid))
            {
                // It was initialized, retrieve values from same.
                return this._documentInfo.IndexValues[guid].ZoneInfo;
            }
            return null;
        }

        /// <summary>
        /// Resets a zone only when the entry exists and its rectangle is not empty. Replacing the
        /// object discards the previous zone id, languages and image name, and the new one is
        /// marked unprocessed.
        /// </summary>
        internal void RemoveIndexValueZone(Guid guid)
        {
            IndexField indexField = OfBatch.OfJob.GetIndexField(guid);
            if (indexField == null)
                return;          
            // Check if IndexFieldData was already ready for removal
            if (this._documentInfo.IndexValues.ContainsKey(guid)
                && this._documentInfo.IndexValues[guid].ZoneInfo.Zone != Rectangle.Empty)
            {
                _documentInfo.IndexValues[guid].ZoneInfo = new OCRZoneInfo(Guid.Empty, Rectangle.Empty, false);
                _documentInfo.IndexValues[guid].ZoneInfo.Processed = false;
            }
        }

        /// <summary>
        /// Unlike the getters, an unknown field throws here. The entry is created when missing, its
        /// zone replaced and the languages copied in. The image name and date come from the page
        /// the field reads from, found through GetPage so visible numbering applies; when that page
        /// does not exist they keep the values the new OCRZoneInfo starts with.
        /// </summary>
        internal void SetIndexAdjustedZone(Guid guid, Guid zoneId, Rectangle adjustedZone, bool clip, List<String> languages)
        {
            IndexField indexField = OfBatch.OfJob.GetIndexField(guid);
            if (indexField == null)
                throw ExceptionFactory.CreateException(IndexingExceptionEnum.eIndexFieldNotRecognized,
                    new Dictionary<IndexingExceptionParamEnum, object> { { IndexingExceptionParamEnum.ParamFieldID, guid } });
            // Check if IndexFieldData was initialized.
            if (!this._documentInfo.IndexValues.ContainsKey(guid))
            {
                _documentInfo.IndexValues.Add(guid, new IndexValueData(guid));
            }

            _documentInfo.IndexValues[guid].ZoneInfo = new OCRZoneInfo(zoneId, adjustedZone, clip);
            ZonalOCRHelper.CopyLanguageList(languages, _documentInfo.IndexValues[guid].ZoneInfo.Languages);
            DiskPage diskPage = GetPage(indexField.OnPage);
            if (diskPage != null)
            {
                _documentInfo.IndexValues[guid].ZoneInfo.Image = diskPage.OutputFileName;
                _documentInfo.IndexValues[guid].ZoneInfo.CreationDateTime = diskPage.CreationDateTime;
            }
        }

        /// <summary>
        /// Returns false and changes nothing when the field has no entry or the entry has no zone;
        /// otherwise sets Processed and returns true.
        /// </summary>
        internal bool MarkZoneProcessed(Guid guid, bool marked)
        {
            if (!_documentInfo.IndexValues.ContainsKey(guid) || _documentInfo.IndexValues[guid].ZoneInfo == null)
            {
                return false;
            }

            _documentInfo.IndexValues[guid].ZoneInfo.Processed = marked;
            return true;
        }

        /// <summary>
        /// The value is stored before validation. An invalid value is still kept and
        /// LastIndexedField still moves before ValidateValue or the job's validation script
        /// throws. An unknown field throws only when validate is set, and otherwise does nothing.
        /// </summary>
        internal void SetIndexValue(Guid guid, String value, int nConfidence, bool validate, bool forceUpdateRelatedFields)
        {
            IndexField indexField = OfBatch.OfJob.GetIndexField(guid);
            if (indexField == null)
            {
                if (validate)
                    throw ExceptionFactory.CreateException(IndexingExceptionEnum.eIndexFieldNotRecognized,
                        new Dictionary<IndexingExceptionParamEnum, object> { { IndexingExceptionParamEnum.ParamFieldID, guid } });
                else
                    return;
            }
 
            {
                // save value for guid
                if (!this._documentInfo.IndexValues.ContainsKey(guid))
                {
                    _documentInfo.IndexValues.Add(guid, new IndexValueData(guid));
                }
                
                // The value is stored before the related-field refresh, so defaults computed there
                // receive this document with the new value in place. The refresh runs only for an
                // ODBC field, when forced, with a non-empty value that CheckMatchingRowValue
                // reports as matching.
                _documentInfo.IndexValues[guid].Value = value;
                _documentInfo.IndexValues[guid].Confidence = nConfidence;
                // IsOdbc is kept with the value so RemoveUnusedIndexValues can still tell, after
                // the field leaves the job, that ODBC values must be cleared.
                _documentInfo.IndexValues[guid].IsOdbc = indexField.FieldType == IndexFieldInfo.Type.ODBC;

                //update related names fields when user changes member fields
                if (indexField.FieldType == IndexFieldInfo.Type.ODBC && forceUpdateRelatedFields 
                    && !String.IsNullOrEmpty(value) &&  indexField.CheckMatchingRowValue(value, false) == true)
                    SetRelatedDbIndexFields();

            }

            _documentInfo.LastIndexedField = guid;

            if (validate)
            {
                indexField.ValidateValue(value);
                OfBatch.OfJob.RunValidationScript(this, indexField.Name, value);
            }
        }

        /// <summary>
        /// RemoveIndexValueZone only replaces a property of each entry and never adds or removes
        /// keys, so enumerating IndexValues while calling it is allowed.
        /// </summary>
        public void RemoveAllIndexValueZone()
        {
            foreach (KeyValuePair<Guid, IndexValueData> valuePair in _documentInfo.IndexValues)
            {
                RemoveIndexValueZone(valuePair.Key);
            }
        }
        #endregion

        /// <summary>
        /// Drops entries for fields no longer in the job from both IndexValues and
        /// AutoIndexedValues. Keys are collected first and removed afterwards because the
        /// collections cannot change during their own enumeration.
        /// </summary>
        internal void RemoveUnusedIndexValues()
        {
            try
            {
                List<Guid> listToRemove = new List<Guid>();

                bool hasOdbcIndexField = false;
                //remove information about removed fields
                foreach (KeyValuePair<Guid, IndexValueData> valuePair in _documentInfo.IndexValues)
                {
                    if (!OfBatch.OfJob.IndexFieldExists(valuePair.Key))
                    {
                        listToRemove.Add(valuePair.Key);
                        if (valuePair.Value.IsOdbc)
                        {
                            // One removed ODBC entry is enough to clear the whole OdbcIndexValues
                            // cache below.
                            hasOdbcIndexField = true;
                        }
                    }
                }

                if (listToRemove.Count > 0)
                {
                    for (int i = 0; i < listToRemove.Count; i++)
                    {
                        _documentInfo.IndexValues.Remove(listToRemove[i]);
                    }
                }

                listToRemove.Clear();

                foreach (KeyValuePair<Guid, String> valuePair in _documentInfo.AutoIndexedValues)
                {
                    if (!OfBatch.OfJob.IndexFieldExists(valuePair.Key))
                    {
                        listToRemove.Add(valuePair.Key);
                    }
                }

                if (listToRemove.Count > 0)
                {
                    for (int i = 0; i < listToRemove.Count; i++)
                    {
                        _documentInfo.AutoIndexedValues.Remove(listToRemove[i]);
                    }
                }

                // Update Odbc index values if necessary
                if (hasOdbcIndexField)
                {
                    OdbcIndexValues.Clear();
                }
            }
            catch (System.Exception err)
            {
                // Only failures with a missing batch, job or DocumentInfo are logged, with the
                // current job and batch names added for context; any other exception ends the
                // method without a log entry.
                if (OfBatch == null || OfBatch.OfJob == null || _documentInfo == null)
                {
                    String getOfBatchErr = String.Empty;
                    {
                        if (OfBatch == null)
                            getOfBatchErr = "OfBatch is null.";
                        else if (OfBatch.OfJob == null)
                            getOfBatchErr = "OfBatch.OfJob is null.";
                        else
                            getOfBatchErr = "DocumentInfo is null.";
                        if (JobsManager.GetInstance() != null)
                        {
                            if (JobsManager.GetInstance().CurrentJob != null)
                                getOfBatchErr = String.Format("{0} Current Job is {1}.", getOfBatchErr, JobsManager.GetInstance().CurrentJob.Name);
                            if (JobsManager.GetInstance().CurrentBatch != null)
                                getOfBatchErr = String.Format("{0} Current Batch is {1}.", getOfBatchErr, JobsManager.GetInstance().CurrentBatch.Name);
                        }
                    }
                    LogManager.GetInstance().Log(this, getOfBatchErr + " StackTrace: " + err.StackTrace, LogLevel2.Error);
                }
            }

        }

        /// <summary>
        /// Returns the id of the first index field (read-only ones skipped) whose value fails its
        /// check or has an error message. Otherwise, when the document has an error message,
        /// returns the field it names, or the first field; else Guid.Empty.
        /// </summary>
        public Guid GetFirstIndexingFailureId(bool allowNull)
        {
            // Fields are checked in job order and the first failure wins; fields that are
            // read-only with read-only mode enabled are never reported.
            foreach (IndexField field in OfBatch.OfJob.IndexFields)
            {
                if (field.ReadOnly && field.ReadOnlyEnabled)
                    continue;
                // Check to see whether the index field has an error message that has been set
                if (field.IsDBLookup && field.LoadType == Galtarix.VRS.UI.Common.DatabaseLookup.Entities.Data.LoadTableType.Local &&
                    DocumentInfo.InvalidIndexFields.ContainsKey(field.Id))
                    return field.Id;

                // GetIndexValueData computes defaults for fields with no entry or an auto-indexed
                // one and writes them into AutoIndexedValues, so this check also refreshes that
                // cache.
                string indexValue = this.GetIndexValueData(field.Id).Value;
                if ((indexValue == null && !allowNull) || !field.CheckValue(indexValue, false, false))
                    return field.Id;

                // Check to see whether the document has an indexing failure message for the field we are checking
                if (!String.IsNullOrEmpty(this.GetIndexErrorMessage(field.Id)))
                {
                    return field.Id;
                }
            }

            // We need to check if there is an error message outside of the fields
            if (!String.IsNullOrEmpty(_documentInfo.ErrorMessage))
            {
                if (!_documentInfo.InvalidIndexFieldId.Equals(Guid.Empty))
                {
                    return _documentInfo.InvalidIndexFieldId;
                }
                else if (OfBatch.OfJob.IndexFields.Length > 0)
                {
                    return OfBatch.OfJob.IndexFields[0].Id;
                }
            }

            return Guid.Empty;
        }

        /// <summary>
        /// Returns the first failing field as GetFirstIndexingFailureId does, but checks for
        /// export: read-only fields are not skipped, and a required field without a value fails.
        /// </summary>
        public Guid GetFirstIndexingFailureIdForExport(bool allowNull)
        {
            // Walks by position and reads GetIndexDataValue, which returns the stored value or the
            // cached default without recomputing, so export judges what is actually kept.
            for (int i = 0; i < this.IndexDataCount; ++i)
            {
                string indexValue = this.GetIndexDataValue(i);
                if ((indexValue == null && !allowNull) ||
                    !OfBatch.OfJob.IndexFields[i].CheckValue(indexValue, true, false))
                    return OfBatch.OfJob.IndexFields[i].Id;

                // Check to see whether the document has an indexing failure message for the field we are checking
                if (!String.IsNullOrEmpty(this.GetIndexDataErrorMessage(i)))
                {
                    return OfBatch.OfJob.IndexFields[i].Id;
                }

                // A lookup key that its table refused stands as a failure until it is looked up
                if (DocumentInfo.InvalidIndexFields.ContainsKey(OfBatch.OfJob.IndexFields[i].Id))
                    return OfBatch.OfJob.IndexFields[i].Id;
            }

            // We need to check if there is an error message outside of the fields
            if (!String.IsNullOrEmpty(_documentInfo.ErrorMessage))
            {
                if (!_documentInfo.InvalidIndexFieldId.Equals(Guid.Empty))
                {
                    return _documentInfo.InvalidIndexFieldId;
                }
                else if (OfBatch.OfJob.IndexFields.Length > 0)
                {
                    return OfBatch.OfJob.IndexFields[0].Id;
                }
            }

            return Guid.Empty;
        }

        /// <summary>
        /// Searches forward from the given field, including it, so a field that still fails is
        /// returned again. An unknown id falls back to the first failure, and reaching the end
        /// returns Guid.Empty without wrapping. Only the document-level InvalidIndexFieldId counts
        /// as a message here, not per-field error messages.
        /// </summary>
        public Guid GetNextIndexingFailureId(Guid guid, bool allowNull)
        {
            IndexField indexField = OfBatch.OfJob.GetIndexField(guid);
            if (indexField == null)
                return GetFirstIndexingFailureId(allowNull);

            IndexField[] indexFields = OfBatch.OfJob.IndexFields;
            int indexOfGuid = Array.IndexOf(indexFields, indexField);

            for (int i = indexOfGuid; i < indexFields.Length; ++i)
            {
                if (indexFields[i].ReadOnly && indexFields[i].ReadOnlyEnabled)
                    continue;
                // Check to see whether the index field has an error message that has been set
                if (indexFields[i].IsDBLookup && indexFields[i].LoadType == Galtarix.VRS.UI.Common.DatabaseLookup.Entities.Data.LoadTableType.Local &&
                    DocumentInfo.InvalidIndexFields.ContainsKey(indexFields[i].Id))
                    return indexFields[i].Id;

                string indexValue = this.GetIndexValueData(indexFields[i].Id).Value;
                if ((indexValue == null && !allowNull) ||
                    !indexFields[i].CheckValue(indexValue, false))
                    return indexFields[i].Id;

                // Check to see whether the document has an indexing failure message for the field we are checking
                if (!String.IsNullOrEmpty(_documentInfo.ErrorMessage))
                {
                    if (indexFields[i].Id.Equals(this.DocumentInfo.InvalidIndexFieldId))
                    {
                        return indexFields[i].Id;
                    }
                }
            }

            return Guid.Empty;
        }

        /// <summary>
        /// Mirror of GetNextIndexingFailureId going backward: for fields A, B, C and guid B it
        /// checks B, then A, and returns Guid.Empty when neither fails.
        /// </summary>
        public Guid GetPreviousIndexingFailureId(Guid guid, bool allowNull)
        {
            IndexField indexField = OfBatch.OfJob.GetIndexField(guid);
            if (indexField == null)
                return GetFirstIndexingFailureId(allowNull);

            IndexField[] indexFields = OfBatch.OfJob.IndexFields;
            int indexOfGuid = Array.IndexOf(indexFields, indexField);
            for (int i = indexOfGuid; i >= 0; --i)
            {
                if (indexFields[i].ReadOnly && indexFields[i].ReadOnlyEnabled)
                    continue;
                // Check to see whether the index field has an error message that has been set
                if (indexFields[i].IsDBLookup && indexFields[i].LoadType == Galtarix.VRS.UI.Common.DatabaseLookup.Entities.Data.LoadTableType.Local &&
                    DocumentInfo.InvalidIndexFields.ContainsKey(indexFields[i].Id))
                    return indexFields[i].Id;

                string indexValue = this.GetIndexValueData(indexFields[i].Id).Value;
                if ((indexValue == null && !allowNull) ||
                    !indexFields[i].CheckValue(indexValue, false))
                    return indexFields[i].Id;

                // Check to see whether the document has an indexing failure message for the field we are checking
                if (!String.IsNullOrEmpty(_documentInfo.ErrorMessage))
                {
                    if (indexFields[i].Id.Equals(this.DocumentInfo.InvalidIndexFieldId))
                    {
                        return indexFields[i].Id;
                    }
                }
            }

            return Guid.Empty;
        }

        /// <summary>
        /// Recomputes the field's default on every call, overwriting any cached value, and returns
        /// it; the page numbers the calculation reports are discarded. An unknown field returns an
        /// empty string and touches no cache.
        /// </summary>
        public String GetAutoIndexValueData(Guid guid)
        {
            if (!OfBatch.OfJob.IndexFieldExists(guid))
                return String.Empty;

            IndexField indexField = OfBatch.OfJob.GetIndexField(guid);
            // Check if AutoIndexValues List was initialized.
            if (!_documentInfo.AutoIndexedValues.ContainsKey(guid))
            {
                _documentInfo.AutoIndexedValues.Add(guid, String.Empty);
            }

            List<Int32> pageNumbers;
            _documentInfo.AutoIndexedValues[guid] = indexField.CalculateDefaultValue(this, out pageNumbers);
            return _documentInfo.AutoIndexedValues[guid];
        }

        /// <summary>
        /// Writes the cache only while CanAutoIndex allows it for the field; otherwise the call has
        /// no effect.
        /// </summary>
        public void SetAutoIndexValueData(Guid guid, String value)
        {
            if (!CanAutoIndex(guid))
                return;

            // Check if AutoIndexValues List was initialized.
            if (!this._documentInfo.AutoIndexedValues.ContainsKey(guid))
            {
                this._documentInfo.AutoIndexedValues.Add(guid, String.Empty);
            }
            this._documentInfo.AutoIndexedValues[guid] = value;
        }

        /// <summary>
        /// Clears the barcode, ODBC and default-value caches; GetBarCode and GetIndexValueData
        /// rebuild entries on their next use.
        /// </summary>
        public void ClearCachedValues()
        {
            _documentInfo.CachedBarCodes.Clear();
            _documentInfo.OdbcIndexValues.Clear();
            _documentInfo.AutoIndexedValues.Clear();
        }

        /// <summary>
        /// Fills defaults only for fields that have no stored entry. Each field's
        /// CachedOdbcIndexValues is cleared before its default is read, and a field whose
        /// calculation throws is skipped so the rest still get values.
        /// </summary>
        public void SetAllAutoIndexValues()
        {
            foreach (IndexField indexField in this.OfBatch.OfJob.IndexFields)
            {
                if (!_documentInfo.IndexValues.ContainsKey(indexField.Id))
                {
                    try
                    {
                        indexField.CachedOdbcIndexValues.Clear();
                        IndexValueData indexValueData = GetIndexValueData(indexField.Id);
                        if (!String.IsNullOrEmpty(indexValueData.Value))
                        {
                            // GetIndexValueData has already cached this value; storing it again
                            // through SetAutoIndexValueData passes the CanAutoIndex check, which
                            // is true for any field without an entry.
                            SetAutoIndexValueData(indexField.Id, indexValueData.Value);
                        }
                    }
                    catch
                    {
                    }
                }
            }
        }

        /// <summary>
        /// With reset set, every document cache is emptied first, so barcode, ODBC and default
        /// values are rebuilt rather than reused.
        /// </summary>
        public void SetAllAutoIndexValues(bool reset)
        {
            if (reset)
                ClearCachedValues();

            SetAllAutoIndexValues();
        }

        /// <summary>
        /// Returns the stored entry without computing defaults. For an unknown field, or one with
        /// no entry, it returns a new IndexValueData that is not added to IndexValues, so changes
        /// to it are not kept.
        /// </summary>
        public IndexValueData GetINDEXEDValueData(Guid guid)
        {
            if (!OfBatch.OfJob.IndexFieldExists(guid))
                return new IndexValueData(guid);

            // Check if IndexFieldData was initialized.
            if (!this._documentInfo.IndexValues.ContainsKey(guid))
            {
                // It wasn't, we must initialize it now.
                IndexField indexField = OfBatch.OfJob.GetIndexField(guid);

                IndexValueData indexValue = new IndexValueData(guid);

                return indexValue;
            }
            return this._documentInfo.IndexValues[guid];
        }

        /// <summary>
        /// True only when the field has an entry, requires an OCR update, and no update has been
        /// recorded for the page it currently reads from. Example: recorded page 2 with the field
        /// now on page 3 gives true; recorded page 3 gives false.
        /// </summary>
        internal bool CheckIndexFieldRequiredOCR(Guid guid)
        {
            if (this._documentInfo.IndexValues.ContainsKey(guid))
            {
                IndexField indexField = OfBatch.OfJob.GetIndexField(guid);
                if (!indexField.RequiredUpdateOCR)
                    return false;

                if (this._documentInfo.IndexFieldUpdatedOCROnPage.Count > 0 
                    && this._documentInfo.IndexFieldUpdatedOCROnPage.ContainsKey(guid) 
                    && this._documentInfo.IndexFieldUpdatedOCROnPage[guid] == indexField.OnPage)
                    return false;

                return true;
            }
            return false;
        }

        /// <summary>
        /// Records the field's current OnPage as updated, adding or overwriting the entry, which
        /// makes CheckIndexFieldRequiredOCR return false until the field moves to another page.
        /// </summary>
        internal void UpdateIndexFieldRequireOCROnPage(Guid guid)
        {
            IndexField indexField = OfBatch.OfJob.GetIndexField(guid);
            if (this._documentInfo.IndexFieldUpdatedOCROnPage.Count == 0 || 
                !this._documentInfo.IndexFieldUpdatedOCROnPage.ContainsKey(guid))
            {
                this._documentInfo.IndexFieldUpdatedOCROnPage.Add(guid, indexField.OnPage);
            }
            else
            {
                this._documentInfo.IndexFieldUpdatedOCROnPage[guid] = indexField.OnPage;
            }
        }

        /// <summary>
        /// Only an existing entry takes the message; for a field with no entry the message is
        /// dropped.
        /// </summary>
        public void SetIndexErrorMessage(Guid guid, String value)
        {
            if (!OfBatch.OfJob.IndexFieldExists(guid))
                return;

            if (this._documentInfo.IndexValues.ContainsKey(guid))
                this._documentInfo.IndexValues[guid].ErrorMessage = value;
        }

        /// <summary>
        /// Returns null both for an unknown field and for a field with no entry, the same as for an
        /// unset message.
        /// </summary>
        public string GetIndexErrorMessage(Guid guid)
        {
            if (!OfBatch.OfJob.IndexFieldExists(guid))
                return null;

            if (this._documentInfo.IndexValues.ContainsKey(guid))
                return this._documentInfo.IndexValues[guid].ErrorMessage;

            return null;
        }

        /// <summary>
        /// Same lookup by position in the job's field array; out-of-range positions give null.
        /// </summary>
        public String GetIndexDataErrorMessage(int position)
        {
            if (position >= 0 && position < IndexDataCount)
            {
                Guid guid = OfBatch.OfJob.IndexFields[position].Id;
                if (this._documentInfo.IndexValues.ContainsKey(guid))
                    return this._documentInfo.IndexValues[guid].ErrorMessage;
            }
            return null;
        }

        /// <summary>
        /// Returns the stored entry only when it exists and is not flagged AutoIndexed. Otherwise
        /// it computes the field's default and returns a new IndexValueData holding the cached
        /// default; that object is not stored, so an entry's error message and confidence are not
        /// in it.
        /// </summary>
        public IndexValueData GetIndexValueData(Guid guid)
        {
            if (!OfBatch.OfJob.IndexFieldExists(guid))
                return new IndexValueData(guid);

            // Check if IndexFieldData was initialized.
            if (!this._documentInfo.IndexValues.ContainsKey(guid) || this._documentInfo.IndexValues[guid].AutoIndexed)
            {
                // It wasn't, we must initialize it now.
                IndexField indexField = OfBatch.OfJob.GetIndexField(guid);

                List<Int32> pageNumbers;
                string value = indexField.CalculateDefaultValue(this, out pageNumbers);

                IndexValueData indexValue = new IndexValueData(guid);

                // A first read caches whatever was computed. Later reads overwrite the cache
                // unless the field is sticky and the new value is empty: a cached 1234 with an
                // empty result stays 1234 when sticky, and becomes empty when not.
                if (!_documentInfo.AutoIndexedValues.ContainsKey(guid))
                    _documentInfo.AutoIndexedValues.Add(guid, value);
                // If Value field is not empty or sticky is not enabled then update AutoIndexedValues following Value updated
                else if (!String.IsNullOrEmpty(value) || indexField.StickyEnabled == false)
                    _documentInfo.AutoIndexedValues[guid] = value;

                indexValue.Value = _documentInfo.AutoIndexedValues[guid];
                return indexValue;
            }
            return this._documentInfo.IndexValues[guid];
        }

        /// <summary>
        /// True when the field is unknown, has no entry, or has a null one; otherwise the entry's
        /// AutoIndexed flag decides.
        /// </summary>
        public bool CanAutoIndex(Guid guid)
        {
            if (!OfBatch.OfJob.IndexFieldExists(guid) ||
                !this._documentInfo.IndexValues.ContainsKey(guid) || this._documentInfo.IndexValues[guid] == null)
                return true;

            return this._documentInfo.IndexValues[guid].AutoIndexed;
        }

        /// <summary>
        /// Points the zone at the current output file of the page the field reads from, or clears
        /// the image name when that page no longer exists, for example after pages were deleted.
        /// </summary>
        internal void CorrectImageInfoInZoneInfo(Guid id)
        {
            if (!OfBatch.OfJob.IndexFieldExists(id) || _documentInfo.IndexValues == null ||
                !this._documentInfo.IndexValues.ContainsKey(id) || this._documentInfo.IndexValues[id] == null)
                return;

            OCRZoneInfo zoneInfo = this._documentInfo.IndexValues[id].ZoneInfo; 
            if (zoneInfo == null)
            {
                return;
            }

            IndexField indexField = OfBatch.OfJob.GetIndexField(id);
            DiskPage diskPage = GetPage(indexField.OnPage);
            if (diskPage == null)
            {
                zoneInfo.Image = String.Empty;
                return;
            }
            zoneInfo.Image = diskPage.OutputFileName;
        }

        /// <summary>
        /// Recomputes and stores the values of every field that references the job's default ODBC
        /// source, creating entries where needed, but only while OdbcIndexValues holds more than
        /// one value.
        /// </summary>
        private void SetRelatedDbIndexFields()
        {
            foreach (IndexField field in OfBatch.OfJob.IndexFields)
            {
                if (field.HasDbReference(OfBatch.OfJob.DefaultIndexValue.Odbc) && OdbcIndexValues.Count > 1)
                {
                    if (!this._documentInfo.IndexValues.ContainsKey(field.Id))
                    {
                        IndexValueData indexValue = new IndexValueData(field.Id); 
                        this._documentInfo.IndexValues.Add(field.Id, indexValue);
                    }

                    this._documentInfo.IndexValues[field.Id].Value = field.CalculateDefaultValue(this, out List<Int32> pageNumbers);
                }
            }
        }

        /// <summary>
        /// Same selection as SetRelatedDbIndexFields, but the computed defaults go into
        /// AutoIndexedValues, so values stored in IndexValues are left unchanged.
        /// </summary>
        internal void UpdateRelatedDbIndexFields()
        {
            foreach (IndexField field in OfBatch.OfJob.IndexFields)
            {
                if (field.HasDbReference(OfBatch.OfJob.DefaultIndexValue.Odbc) && OdbcIndexValues.Count > 1)
                {
                    // Check if AutoIndexValues List was initialized.
                    if (!this._documentInfo.AutoIndexedValues.ContainsKey(field.Id))
                    {
                        this._documentInfo.AutoIndexedValues.Add(field.Id, String.Empty);
                    }
                    List<Int32> pageNumbers;
                    this._documentInfo.AutoIndexedValues[field.Id] = field.CalculateDefaultValue(this, out pageNumbers);
                }
            }
        }
        #region Indexing Fields Heandle
        /// <summary>
        /// Validates fields in job order, each by its own rule and then by the job script with that
        /// field's name, and finally runs the script once for the whole document with null name and
        /// value. The first exception stops the rest.
        /// </summary>
        public void ValidateIndexFields()
        {
            foreach (IndexField field in this.OfBatch.OfJob.IndexFields)
            {
                field.ValidateValue(this.GetIndexValueData(field.Id).Value);
                OfBatch.OfJob.RunValidationScript(this, field.Name, this.GetIndexValueData(field.Id).Value);
            }
            OfBatch.OfJob.RunValidationScript(this, null, null);
        }

        public void ClearInvalidIndexFieldErrorMessage()
        {
            _documentInfo.InvalidIndexFields.Clear();
        }

        public void SetInvalidIndexFieldErrorMessage(Guid guid, string errorMessage)
        {
            if (_documentInfo.InvalidIndexFields.ContainsKey(guid))
            {
                _documentInfo.InvalidIndexFields[guid] = errorMessage;
            }
            else
            {
                _documentInfo.InvalidIndexFields.Add(guid, errorMessage);
            }
        }

        /// <summary>
        /// A successful check clears the refusal messages of all fields, not only this one. A
        /// failure records the exception message for this field and rethrows only when asked; an
        /// unknown field throws.
        /// </summary>
        public void ValidateMatchingRowValue(Guid guid, string value, bool throwException)
        {
            IndexField field = OfBatch.OfJob.GetIndexField(guid);
            if (field != null)
            {
                try
                {
                    field.CheckMatchingRowValue(value, true);
                    this.ClearInvalidIndexFieldErrorMessage();
                }
                catch(System.Exception err)
                {
                    SetInvalidIndexFieldErrorMessage(guid, err.Message);
                    if (throwException)
                    {
                        throw;
                    }
                }
            }
            else
            {
                throw ExceptionFactory.CreateException(IndexingExceptionEnum.eIndexFieldNotRecognized, 
                    new Dictionary<IndexingExceptionParamEnum, object> { { IndexingExceptionParamEnum.ParamFieldID, guid } });
            }
        }

        /// <summary>
        /// Does nothing when the field has no data source or active table, or is not a locally
        /// loaded lookup. For a local lookup, a stored refusal throws with its saved message before
        /// the value itself is checked.
        /// </summary>
        public void CheckMatchingRowValue(Guid fieldID, string value)
        {
            IndexField field = OfBatch.OfJob.GetIndexField(fieldID);
            if (field != null)
            {
                if (field.DataSource == null ||
                    field.DataSource.ActiveTable == null)
                {
                    return;
                }

                if (field.IsDBLookup && field.LoadType == Galtarix.VRS.UI.Common.DatabaseLookup.Entities.Data.LoadTableType.Local)
                {
                    if (DocumentInfo.InvalidIndexFields.ContainsKey(field.Id))
                    {
                        throw new EclipseExceptionEx(DocumentInfo.InvalidIndexFields[field.Id]);
                    }
                    field.CheckMatchingRowValue(value, true);
                }
            }
            else
            {
                throw ExceptionFactory.CreateException(IndexingExceptionEnum.eIndexFieldNotRecognized,
                    new Dictionary<IndexingExceptionParamEnum, object> { { IndexingExceptionParamEnum.ParamFieldID, fieldID } });
            }
        }
        #endregion
        /// <summary>
        /// Positions index the job's field array; out-of-range gives Guid.Empty here and null for
        /// the label below.
        /// </summary>
        public Guid GetIndexDataId(int position)
        {
            if (position < 0 || position >= IndexDataCount)
                return Guid.Empty;

            return OfBatch.OfJob.IndexFields[position].Id;
        }

        public String GetIndexDataLabel(int position)
        {
            if (position < 0 || position >= IndexDataCount)
                return null;

            return OfBatch.OfJob.IndexFields[position].Label;
        }

        /// <summary>
        /// Prefers the stored value and falls back to the cached default only when the stored value
        /// is null; an empty stored string is returned as it is. Nothing is recomputed.
        /// </summary>
        public String GetIndexDataValue(int position)
        {
            String value = null;
            if (position >= 0 && position < IndexDataCount)
            {
                Guid guid = OfBatch.OfJob.IndexFields[position].Id;

                if (_documentInfo.IndexValues.ContainsKey(guid))
                    value = _documentInfo.IndexValues[guid].Value;

                if (value == null && _documentInfo.AutoIndexedValues.ContainsKey(guid))
                    value = _documentInfo.AutoIndexedValues[guid];

            }
            return value;
        }

        /// <summary>
        /// Labels are compared with string Equals, which is ordinal and case-sensitive; the first
        /// match wins and no match gives null.
        /// </summary>
        public String GetIndexDataValue(String label)
        {
            for (int i = 0; i < IndexDataCount; ++i)
            {
                if (OfBatch.OfJob.IndexFields[i].Label.Equals(label))
                    return GetIndexDataValue(i);
            }
            return null;
        }

        /// <summary>
        /// Empty string when GetBarCode finds neither a current nor a cached barcode.
        /// </summary>
        public String GetBarCodeValue(int position, int onPage)
        {
            CachedBarCode barCode = GetBarCode(position, onPage);
            if (barCode != null)
                return barCode.Value;
            return String.Empty;
        }

        /// <summary>
        /// onPage is 1-based and indexes _pages directly: onPage 1 reads _pages[0]. Out-of-range
        /// pages and a null or empty imprinted text both give an empty string.
        /// </summary>
        public String GetImprintedValue(int onPage)
        {
            String imprintedValue = String.Empty;
            if ((_pages.Count > onPage - 1) && (onPage - 1 >= 0))
            {
                imprintedValue = this._pages[onPage - 1].Page.VrsResults.ImprintedText;
            }
            if (!String.IsNullOrEmpty(imprintedValue))
                return imprintedValue;
            return String.Empty;
        }

        /// <summary>
        /// position is 1-based, and 0 means all barcodes of the page. Position 0 becomes -1 and
        /// collects every value joined by DiskPage.DefaultSeparator with type None; position 2
        /// reads BarCodes[1]. A found value is cached under the restored position, and when the
        /// page yields nothing an earlier cached entry is returned instead.
        /// </summary>
        public CachedBarCode GetBarCode(int position, int onPage)
        {
            lock (m_PagesListLock)
            {
                CachedBarCode barCode = null;

                position--;
                String barCodeValue = String.Empty;
                BarcodeTypeFlags barCodeType = BarcodeTypeFlags.None;
                if (position == -1)
                    barCodeValue = GetAllBarCodeValues(onPage);
                else if (_pages.Count > onPage - 1 && position >= 0 && position < this._pages[onPage - 1].BarCodes.Count)
                {
                    barCodeValue = this._pages[onPage - 1].BarCodes[position].Value;
                    barCodeType = this._pages[onPage - 1].BarCodes[position].BarcodeType;
                }
                // Restores the caller's 1-based position so the cache key matches what callers
                // pass in.
                position++;

                PositionOnPage positionOnPage = new PositionOnPage(position, onPage);
                if (!String.IsNullOrEmpty(barCodeValue) || barCodeType != BarcodeTypeFlags.None)
                {
                    barCode = new CachedBarCode(position, onPage, barCodeValue, barCodeType);
                    this.SetCachedBarCode(positionOnPage, barCode);
                }

                if (_documentInfo.CachedBarCodes.ContainsKey(positionOnPage))
                    barCode = _documentInfo.CachedBarCodes[positionOnPage];

                return barCode;
            }
        }

        /// <summary>
        /// Collects matching keys first, then removes them, since the cache cannot change while it
        /// is enumerated.
        /// </summary>
        private void DeleteCachedBarCodes(List<Int32> pageNumbers)
        {
            List<PositionOnPage> listToRemove = new List<PositionOnPage>();
            foreach (KeyValuePair<PositionOnPage, CachedBarCode> barCode in _documentInfo.CachedBarCodes)
            {
                if (pageNumbers.Contains(barCode.Key.Page))
                {
                    listToRemove.Add(barCode.Key);
                }
            }

            foreach (PositionOnPage positionOnPage in listToRemove)
            {
                _documentInfo.CachedBarCodes.Remove(positionOnPage);
            }
        }
        private void ClearOdbcIndexValues()
        {
            _documentInfo.OdbcIndexValues.Clear();
        }

        /// <summary>
        /// Maps the flag to its display name by indexing the settings name table with the matching
        /// BarcodeType value. None, and any flag value not listed, gives an empty string.
        /// </summary>
        public string GetBarCodeTypeName(int position, int onPage)
        {
            switch (this.GetBarCodeType(position, onPage))
            {
                case BarcodeTypeFlags.None:
                    return string.Empty;
                case BarcodeTypeFlags.Code128_GS1128:
                    return VrsSettingsManager.BarCodeTypeNames[(int)BarcodeType.Code128_GS1128];
                case BarcodeTypeFlags.Code39:
                    return VrsSettingsManager.BarCodeTypeNames[(int)BarcodeType.Code39];
                case BarcodeTypeFlags.EAN13:
                    return VrsSettingsManager.BarCodeTypeNames[(int)BarcodeType.EAN13];
                case BarcodeTypeFlags.EAN8:
                    return VrsSettingsManager.BarCodeTypeNames[(int)BarcodeType.EAN8];
                case BarcodeTypeFlags.I2OF5:
                    return VrsSettingsManager.BarCodeTypeNames[(int)BarcodeType.I2OF5];
                case BarcodeTypeFlags.MaxiCode:
                    return VrsSettingsManager.BarCodeTypeNames[(int)BarcodeType.MaxiCode];
                case BarcodeTypeFlags.PDF147:
                    return VrsSettingsManager.BarCodeTypeNames[(int)BarcodeType.PDF147];
                case BarcodeTypeFlags.PDF417:
                    return VrsSettingsManager.BarCodeTypeNames[(int)BarcodeType.PDF417];
                case BarcodeTypeFlags.Pharmacode:
                    return VrsSettingsManager.BarCodeTypeNames[(int)BarcodeType.Pharmacode];
                case BarcodeTypeFlags.PosiCode:
                    return VrsSettingsManager.BarCodeTypeNames[(int)BarcodeType.PosiCode];
                case BarcodeTypeFlags.PostNet:
                    return VrsSettingsManager.BarCodeTypeNames[(int)BarcodeType.PostNet];
                case BarcodeTypeFlags.QRCode:
                    return VrsSettingsManager.BarCodeTypeNames[(int)BarcodeType.QRCode];
                case BarcodeTypeFlags.UPCA:
                    return VrsSettingsManager.BarCodeTypeNames[(int)BarcodeType.UPCA];
                case BarcodeTypeFlags.UPCE:
                    return VrsSettingsManager.BarCodeTypeNames[(int)BarcodeType.UPCE];
                default:
                    return string.Empty;
            }
        }

        public BarcodeTypeFlags GetBarCodeType(int position, int onPage)
        {
            CachedBarCode barCode = GetBarCode(position, onPage);
            if (barCode != null)
                return barCode.Type;
            return BarcodeTypeFlags.None;
        }

        /// <summary>
        /// Empty string when onPage is out of range or the page has no barcodes, since joining an
        /// empty array gives an empty string.
        /// </summary>
        public string GetAllBarCodeValues(int onPage)
        {
            lock (m_PagesListLock)
            {
                List<string> allBarCodes = new List<string>();
                if (onPage > 0 && _pages.Count >= onPage && _pages[onPage - 1].BarCodes.Count > 0)
                {
                    foreach (BarCodeResult barCode in _pages[onPage - 1].BarCodes)
                    {
                        allBarCodes.Add(barCode.Value);
                    }
                }
                return String.Join(DiskPage.DefaultSeparator, allBarCodes.ToArray());
            }
        }
        #region Handle Page and Document Events
        /// <summary>
        /// A null barcode is ignored; otherwise the entry is added or replaced.
        /// </summary>
        internal void SetCachedBarCode(PositionOnPage positionOnPage, CachedBarCode barcode)
        {
            if (barcode == null)
                return;

            if (!_documentInfo.CachedBarCodes.ContainsKey(positionOnPage))
            {
                _documentInfo.CachedBarCodes.Add(positionOnPage, barcode);
            }
            else
            {
                _documentInfo.CachedBarCodes[positionOnPage] = barcode;
            }
        }

        /// <summary>
        /// Gathers the pages of the given documents and of this one into this document, ordered by
        /// document number, and empties the others. The returned map holds each document number
        /// with its page count in that order, which SplitTo uses to divide the pages again.
        /// Example: documents 3 with 2 pages and 5 with 4 pages merged into 3 give six pages and
        /// the map {3:2, 5:4}.
        /// </summary>
        internal SortedList<int, int> MergeFrom(SortedList<int, DiskDocument> documents)
        {
            SortedList<int, int> pageMap = new SortedList<int, int>();

            int pageCount = 0;
            SortedList<int, List<DiskPage>> docPages = new SortedList<int, List<DiskPage>>();
            foreach (KeyValuePair<int, DiskDocument> item in documents)
            {
                // SortedList.Add throws on a duplicate key, so two documents with the same number
                // cannot be merged.
                docPages.Add(item.Value.DocumentInfo.Number, item.Value._pages);
                pageCount += item.Value._pages.Count;
            }
            // This document is added only when the caller did not already include it.
            if (!docPages.ContainsKey(this.DocumentInfo.Number))
            {
                docPages.Add(this.DocumentInfo.Number, this._pages);
                pageCount += _pages.Count;
            }
            ValidatePageCount(pageCount);

            ObservableList<DiskPage> allPages = new ObservableList<DiskPage>();
            foreach (KeyValuePair<int, List<DiskPage>> item in docPages)
            {
                // Counts are recorded in document-number order, the same order used to build
                // allPages, which SplitTo relies on.
                pageMap.Add(item.Key, item.Value.Count);
                allPages.AddRange(item.Value);
            }

            foreach (KeyValuePair<int, DiskDocument> item in documents)
            {
                // Each source document gets a fresh empty list; its pages now sit in allPages.
                item.Value.SetPages(new ObservableList<PageInfo>());
            }

            SetPages(allPages);
            // SetPages adopts the list as it is, so owners are set here; renumbering and the sheet
            // recount follow because page numbers now run across the merged list.
            foreach (DiskPage page in this.Pages)
            {
                page.OfDocument = this;
            }
            RenumberPages();
            OfBatch.RecountSheet();

            return pageMap;
        }

        /// <summary>
        /// Walks the map in key order and hands each document the next run of pages. With the map
        /// {3:2, 5:4}, pages 0-1 go to document 3 and 2-5 to document 5. A key other than this
        /// document's number must exist in docs, and the counts must fit within the pages held.
        /// </summary>
        internal void SplitTo(SortedList<int, int> pageMap, SortedList<int, DiskDocument> docs)
        {
            // The current list is kept here because SetPages on this document replaces _pages
            // during the loop.
            ObservableList<DiskPage> allPages = _pages;

            int pageIndex = 0;
            foreach (KeyValuePair<int, int> item in pageMap)
            {
                List<DiskPage> pageSubset = allPages.GetRange(pageIndex, item.Value);
                pageIndex += item.Value;
                // The document holding the merged pages takes its run back itself; every other key
                // is looked up in docs.
                DiskDocument doc = (item.Key == this.DocumentInfo.Number ? this : docs[item.Key]);
                doc.SetPages(new ObservableList<DiskPage>(pageSubset));
                foreach (DiskPage page in pageSubset)
                {
                    page.OfDocument = doc;
                }
                doc.RenumberPages();
                doc.OfBatch.RecountSheet();
            }
        }

        /// <summary>
        /// Earliest page creation time; with no pages it falls back to the document's own creation
        /// time.
        /// </summary>
        public DateTime ScanDateTime()
        {
            DateTime oldest = DateTime.MaxValue;
            foreach (DiskPage page in Pages)
                if (oldest > page.CreationDateTime)
                    oldest = page.CreationDateTime;
            if (oldest == DateTime.MaxValue)
                oldest = _documentInfo.CreationDateTime;
            return (oldest);
        }

        internal List<PageInfo> GetPagesInfo(ReadOnlyCollection<DiskPage> diskPages)
        {
            List<PageInfo> selectedPages = new List<PageInfo>();
            foreach (DiskPage diskPage in diskPages)
            {
                selectedPages.Add(diskPage.PageInfo);
            }
            return selectedPages;
        }
        #endregion

        /// <summary>
        /// Counts every page in the raw list, including those of a temporarily deleted first sheet,
        /// whose status is not OK.
        /// </summary>
        public int GetInvalidImageCount()
        {
            int nSheets = 0; 
            foreach (DiskPage page in Pages)
                if (page.Page.Status != ImageStatus.OK)
                    nSheets++;
            return (nSheets);
        }

        /// <summary>
        /// Guards use the visible PageCount but indexing uses the raw list. For the front side,
        /// when the last two pages share a sheet, the second-to-last is returned; otherwise, and
        /// for the back side, the last page. Example: sheets ending 4,4 give the front or the back
        /// of sheet 4.
        /// </summary>
        public DiskPage GetLastPage(bool isFront)
        {
            lock (m_PagesListLock)
            {
                if (0 < PageCount)
                {
                    if (1 < PageCount)
                        if (isFront)
                            if (_pages[_pages.Count - 2].SheetNumber == _pages[_pages.Count - 1].SheetNumber)
                                return _pages[_pages.Count - 2];
                    return (_pages[_pages.Count - 1]);
                }
                return (null);
            }
        }

        /// <summary>
        /// Front is the first raw page. Back is the second page when the first two pages share a
        /// sheet, otherwise the first page, as for a single-sided sheet.
        /// </summary>
        public DiskPage GetFirstPage(bool isFront)
        {
            lock (m_PagesListLock)
            {
                if (0 < PageCount)
                {
                    if (isFront)
                        return _pages[0];
                    if (!isFront && (_pages.Count < 2 || _pages[0].SheetNumber != _pages[1].SheetNumber))
                        return _pages[0];
                    return (_pages[1]);
                }
                return (null);
            }
        }

        /// <summary>
        /// pageNumber is a visible number and is shifted past the pages of a temporarily deleted
        /// first sheet: with two such pages, page 1 reads _pages[2]. Numbers outside 1..PageCount
        /// give null.
        /// </summary>
        public DiskPage GetPage(int pageNumber)
        {
            lock (m_PagesListLock)
            {
                int deletedPageCount = 0;
                if (_isTemporaryDeleteFirstSheet)
                {
                    int sheetIndex = Pages[0].SheetNumber;
                    deletedPageCount = Pages.Count(diskPage => diskPage.SheetNumber == sheetIndex);
                }
                if ((0 < pageNumber) && (pageNumber <= PageCount))
                    return _pages[pageNumber - 1 + deletedPageCount];
                return (null);
            }
        }

        /// <summary>
        /// In client mode, the storage's GetPageImage is called for the page's output file before
        /// the page is handed out, while holding the page's SyncRoot so callers for the same page
        /// take turns. The call's result is not used here.
        /// </summary>
        IPage IDocument.GetPage(int pageNumber)
        {
            DiskPage diskPage = GetPage(pageNumber);
            if (OfBatch != null && diskPage != null
                && Galtarix.Eclipse.EclipseStorage.Storage.AppMode == Galtarix.Eclipse.EclipseStorage.AppMode.Client)
            {
                lock (diskPage.SyncRoot)
                {
                    Galtarix.Eclipse.EclipseStorage.Storage.GetImage(Galtarix.Eclipse.EclipseStorage.StorageMode.Default).GetPageImage(
                        OfBatch.Header.JobName, OfBatch.BatchPath,
                        System.IO.Path.GetFileName(diskPage.PageInfo.OutputFileName),
                        Galtarix.Eclipse.EclipseStorage.PageMetaData.OutputImage);
                }
            }
            return diskPage;
        }

        /// <summary>
        /// Returns how many pages actually changed; missing page numbers and pages already in the
        /// wanted state are not counted.
        /// </summary>
        internal int SelectPages(List<int> pageNumbers, bool select)
        {
            int modified = 0;
            foreach (int page in pageNumbers)
            {
                DiskPage diskPage = GetPage(page);
                if (diskPage != null && diskPage.Selected != select)
                {
                    diskPage.Selected = select;
                    ++modified;
                }
            }
            return modified;
        }

        /// <summary>
        /// Two passes: first collect every sheet with at least one selected page, then select the
        /// remaining pages of those sheets. Returns only the newly selected page numbers: if sheet
        /// 2 has pages 3 and 4 and only 3 is selected, the result is [4].
        /// </summary>
        internal List<int> SelectWholeSheets()
        {
            List<int> sheetsModified = new List<int>();
            foreach (DiskPage page in Pages)
            {
                if (page.Selected && !sheetsModified.Contains(page.SheetNumber))
                    sheetsModified.Add(page.SheetNumber);
            }
            List<int> pagesModified = new List<int>();
            foreach (DiskPage page in Pages)
            {
                if (page.Selected == false && sheetsModified.Contains(page.SheetNumber))
                {
                    page.Selected = true;
                    pagesModified.Add(page.Number);
                }
            }
            return (pagesModified);
        }

        internal void SelectAllPages(bool select)
        {
            foreach (DiskPage page in Pages)
                page.Selected = select;
        }

        public List<int> SelectedPages()
        {
            List<int> pageList = new List<int>();
            foreach (DiskPage page in Pages)
            {
                if (page.Selected)
                    pageList.Add(page.Number);
            }
            return pageList;
        }

        /// <summary>
        /// Each selected page contributes the first page of its sheet, once: selecting pages 3 and
        /// 4 of one sheet gives [3].
        /// </summary>
        public List<int> FirstPagesOfSelectedSheets()
        {
            List<int> pageList = new List<int>();
            foreach (DiskPage page in Pages)
            {
                if (page.Selected)
                {
                    int firstPage = GetFirstPageFrom(page);
                    if (!pageList.Contains(firstPage))
                        pageList.Add(firstPage);
                }
            }
            return pageList;
        }

        /// <summary>
        /// Looks only one page back, so it finds the sheet's first page when a sheet holds at most
        /// two pages.
        /// </summary>
        internal int GetFirstPageFrom(DiskPage page)
        {
            int num = page.Number;
            if (num > 1 && GetPage(num - 1).SheetNumber == page.SheetNumber)
                --num;
            return (num);
        }

        /// <summary>
        /// Lists the Number of every raw page, so with a temporarily deleted first sheet its pages
        /// appear with the numbers RenumberPages gave them, 0 and below.
        /// </summary>
        public List<int> AllPages()
        {
            List<int> pageNumbers = new List<int>();
            foreach (DiskPage page in Pages)
                pageNumbers.Add(page.Number);
            return pageNumbers;
        }

        /// <summary>
        /// Builds the page with the raw position Count + 1 as its number and appends it without
        /// calling RenumberPages.
        /// </summary>
        internal DiskPage AppendPage(Page page, int pageSeqNumber, SaveMasterImage saveMasterImage, List<BarcodeDetected> barcodes, string scanProfile)
        {
            lock (m_PagesListLock)
            {
                DiskPage diskPage = new DiskPage(this, page, _pages.Count + 1, pageSeqNumber, saveMasterImage, barcodes, scanProfile);
                _pages.Add(diskPage);
                return (diskPage);
            }
        }

        /// <summary>
        /// Adds the page object as given; its owner and number are not changed here.
        /// </summary>
        internal void AppendPage(DiskPage page)
        {
            lock (m_PagesListLock)
            {
                _pages.Add(page);
            }
        }

        /// <summary>
        /// pageNumber is a 1-based raw position. The page is built outside the lock, inserted at
        /// pageNumber - 1, and then all pages are renumbered.
        /// </summary>
        internal DiskPage InsertPage(int pageNumber, Page page, int pageSeqNumber, SaveMasterImage saveMasterImage, List<BarcodeDetected> barcodes, string scanProfile)
        {
            DiskPage diskPage = new DiskPage(this, page, pageNumber, pageSeqNumber, saveMasterImage, barcodes, scanProfile);
            lock (m_PagesListLock)
            {
                _pages.Insert(pageNumber - 1, diskPage);
            }
            RenumberPages();
            return (diskPage);
        }

        /// <summary>
        /// Numbers pages from their raw index: i + 1 minus the count of pages in a temporarily
        /// deleted first sheet. With two hidden pages, indices 0, 1, 2 get -1, 0, 1, so the first
        /// visible page is 1.
        /// </summary>
        internal void RenumberPages()
        {
            lock (m_PagesListLock)
            {
                // When 'Temporary Delete First Sheet' is checked, the pages of the first sheet are numbered before page 1
                int deletedPageCount = 0;
                if (_isTemporaryDeleteFirstSheet)
                {
                    int sheetIndex = Pages[0].SheetNumber;
                    deletedPageCount = Pages.Count(diskPage => diskPage.SheetNumber == sheetIndex);
                }
                
                for (int i = 0; i < _pages.Count; ++i)
                    _pages[i].Number = i + 1 - deletedPageCount;
            }
        }

        /// <summary>
        /// pageNumber is a 1-based raw position; GetRange and RemoveRange throw when the range does
        /// not fit the list. The removed pages are returned in their old order after
        /// DeleteCachedBarCodes runs, pages are renumbered and sheets recounted.
        /// </summary>
        internal List<DiskPage> DeletePages(int pageNumber, int count)
        {
            lock (m_PagesListLock)
            {
                List<DiskPage> deletedPages = _pages.GetRange(pageNumber - 1, count);
                _pages.RemoveRange(pageNumber - 1, count);
                List<Int32> pageNumbers = new List<Int32>();
                for(int i= pageNumber-1; i<pageNumber+count;i++)
                   pageNumbers.Add(i);

                DeleteCachedBarCodes(pageNumbers);

                RenumberPages();
                OfBatch.RecountSheet();
                return (deletedPages);
            }
        }

        internal List<DiskPage> CopyPages(List<int> pageNumbers)
        {
            return CopyPages(null,  pageNumbers);
        }

        /// <summary>
        /// Page numbers are checked through GetPage, sorted and mapped to raw indices by adding the
        /// count of hidden pages, so copies come back in ascending page order whatever the input
        /// order, and a number listed twice is copied twice. With two hidden pages, page 1 maps to
        /// _pages[2]. Returns the copies made so far when the callback cancels.
        /// </summary>
        internal List<DiskPage> CopyPages(JobsManager.ActionCallBack<ICallbackResult> actionCallBack, List<int> pageNumbers)
        {
            WaitingDialogInfo currentProcessingInfo = new WaitingDialogInfo(String.Empty);
            List<DiskPage> copiedPages = new List<DiskPage>(pageNumbers.Count);
            List<int> validPageNumbers = new List<int>(pageNumbers.Count);
            lock (m_PagesListLock)
            {
            for (int i = 0; i < pageNumbers.Count; ++i)
            {
                DiskPage diskPage = GetPage(pageNumbers[i]);
                if (diskPage != null)
                    validPageNumbers.Add(pageNumbers[i]);
            }
            validPageNumbers.Sort();
            // PageCount excludes the pages of a temporarily deleted first sheet, so the difference
            // is how many raw entries precede visible page 1.
            int deletedPageCount = _pages.Count - PageCount;
            for (int i = 0; i < validPageNumbers.Count; ++i)
            {
                copiedPages.Add(_pages[validPageNumbers[i] - 1 + deletedPageCount].Clone());

                currentProcessingInfo.CurrentItemName = String.Format(Properties.Resources.Waiting_ImageItem, _pages[validPageNumbers[i] - 1 + deletedPageCount].Number);
                currentProcessingInfo.TotalItemsProcessedOfCurrentTask = i+1;
                currentProcessingInfo.CurrentTaskName = String.Format(Properties.Resources.Waiting_DocumentTask, _pages[validPageNumbers[i] - 1 + deletedPageCount].OfDocument.Number);
                currentProcessingInfo.TotalItemsOfCurrentTask = _pages[validPageNumbers[i] - 1 + deletedPageCount].OfDocument.SelectedPages().Count;

                if (actionCallBack != null)
                {
                    if (!actionCallBack.Invoke(currentProcessingInfo))
                        return copiedPages; //canceled
                }
            }
                return (copiedPages);
            }
        }

        /// <summary>
        /// Removes valid pages from the highest index down so the indices still to remove stay
        /// correct: for pages 2 and 5, page 5 goes first. The list is reversed at the end to return
        /// pages in ascending order, and renumbering runs after the lock is released, taking it
        /// again itself.
        /// </summary>
        internal List<DiskPage> DeletePages(List<int> pageNumbers)
        {
            List<DiskPage> deletedPages = new List<DiskPage>(pageNumbers.Count);
            List<int> validPageNumbers = new List<int>(pageNumbers.Count);
            lock (m_PagesListLock)
            {
                for (int i = 0; i < pageNumbers.Count; ++i)
                {
                    DiskPage diskPage = GetPage(pageNumbers[i]);
                    if (diskPage != null)
                        validPageNumbers.Add(pageNumbers[i]);
                }
                validPageNumbers.Sort();
                int deletedPageCount = _pages.Count - PageCount;
                for (int i = validPageNumbers.Count - 1; i >= 0; --i)
                {
                    deletedPages.Add(_pages[validPageNumbers[i] - 1 + deletedPageCount]);
                    _pages.RemoveAt(validPageNumbers[i] - 1 + deletedPageCount);
                }
                // The caller's list is passed as given, including numbers that matched no page.
                DeleteCachedBarCodes(pageNumbers);
            }
            RenumberPages();
            deletedPages.Reverse();
            return (deletedPages);
        }

        /// <summary>
        /// Reinserts pages by their old Number, ascending: with pages 2 and 5 removed from six,
        /// page 2 goes back at index 1 and then page 5 at index 4, restoring the order. Ascending
        /// order matters because each insert shifts later indices. Two pages with the same Number
        /// make SortedList.Add throw.
        /// </summary>
        internal void UndeletePages(List<DiskPage> deletedPages)
        {
            lock (m_PagesListLock)
            {
            ValidatePageCount(_pages.Count + deletedPages.Count);
            SortedList<int, DiskPage> deletedPageNumbers = new SortedList<int, DiskPage>(deletedPages.Count);
            foreach (DiskPage newPageData in deletedPages)
            {
                newPageData.OfDocument = this;
                deletedPageNumbers.Add(newPageData.Number, newPageData);
            }
            for (int i = 0; i < deletedPageNumbers.Count; ++i)
            {
                _pages.Insert(deletedPageNumbers.Values[i].Number - 1, deletedPageNumbers.Values[i]);
            }
            }
            RenumberPages();
        }

        /// <summary>
        /// pageNumber here is the raw index to insert at, not reduced by one: 0 inserts before
        /// every page, and the list count appends. Owners are set before the insert and all pages
        /// renumbered after.
        /// </summary>
        internal void InsertPages(List<DiskPage> insertedPages, int pageNumber)
        {
            lock (m_PagesListLock)
            {
            ValidatePageCount(_pages.Count + insertedPages.Count);
            foreach(DiskPage diskPage in insertedPages)
                diskPage.OfDocument = this;
            _pages.InsertRange(pageNumber, insertedPages);
            }
            RenumberPages();
        }

        /// <summary>
        /// For each requested sheet, finds its first page and, when the next page belongs to the
        /// same sheet, swaps the two in the list and exchanges their numbers. A single-sided sheet,
        /// or one on the last page, is left alone. Each swap adds the two new numbers in list
        /// order, so swapping pages 5 and 6 of sheet 3 adds 5 then 6. A sheet listed twice is
        /// swapped back.
        /// </summary>
        internal List<int> SwapPageSides(JobsManager.ActionCallBack<ICallbackResult> actionCallBack, List<int> sheetNumbers)
        {
            List<int> swappedPageNumbers = new List<int>();
            WaitingDialogInfo currentProcessingInfo = new WaitingDialogInfo(String.Empty);
            lock (m_PagesListLock)
            {
                foreach (int sheetNumber in sheetNumbers)
                {
                    for (int j = 0; j < _pages.Count; ++j)
                    {
                        DiskPage firstPage = _pages[j];
                        if (firstPage.SheetNumber == sheetNumber)
                        {
                            if (j + 1 >= _pages.Count) break;
                            DiskPage secondPage = _pages[j + 1];
                            if (secondPage.SheetNumber != sheetNumber) break;

                            int temp = firstPage.Number;
                            firstPage.Number = secondPage.Number;
                            secondPage.Number = temp;
                            _pages.Remove(secondPage);
                            _pages.Insert(j, secondPage);
                            swappedPageNumbers.Add(secondPage.Number);
                            swappedPageNumbers.Add(firstPage.Number);

                            currentProcessingInfo.CurrentItemName = String.Format(Properties.Resources.Waiting_PageItem, sheetNumber);
                            // Each swap adds two page numbers, so this counts completed swaps.
                            // After 3 swaps it holds 6 entries, which gives 3.
                            currentProcessingInfo.TotalItemsProcessedOfCurrentTask = swappedPageNumbers.Count / 2;
                            currentProcessingInfo.CurrentTaskName = String.Format(Properties.Resources.Waiting_DocumentTask, secondPage.OfDocument.Number);
                            currentProcessingInfo.TotalItemsOfCurrentTask = secondPage.OfDocument.SelectedPages().Count;

                            if (actionCallBack != null)
                            {
                                if (!actionCallBack.Invoke(currentProcessingInfo))
                                    return swappedPageNumbers; //canceled
                            }

                            // Only the first page found for the sheet is handled; the search moves
                            // on to the next sheet number.
                            break;
                        }
                    }
                }

            }
            return (swappedPageNumbers);
        }

        /// <summary>
        /// A page with a master image offers every color mode derived from the master's mode;
        /// without one, only the output image's current mode is available. An unknown page gives an
        /// empty list.
        /// </summary>
        internal List<ColorMode> GetAvailableColors(int pageNumber)
        {
            DiskPage diskPage = GetPage(pageNumber);
            if (diskPage != null)
            {
                List<ColorMode> availableColorMode = new List<ColorMode>();
                if (diskPage.Page.MasterImage != null)
                {
                    availableColorMode = Utils.GetAvailableColors(diskPage.Page.MasterImage.ColorMode);
                }
                else
                {
                    availableColorMode.Add(diskPage.Page.OutputImage.ColorMode);
                }
                return availableColorMode;
            }
            return new List<ColorMode>();
        }

        /// <summary>
        /// ColorMode.Undefined for an unknown page.
        /// </summary>
        internal ColorMode GetSelectedColor(int pageNumber)
        {
            DiskPage diskPage = GetPage(pageNumber);
            if (diskPage != null)
            {
                return diskPage.Page.OutputImage.ColorMode;
            }
            return ColorMode.Undefined;
        }

        /// <summary>
        /// Returns the changed pages grouped by their previous color mode. The batch counters are
        /// updated with the new and old modes for each page that really changed; unchanged and
        /// unknown pages are skipped and not reported to the callback.
        /// </summary>
        internal SortedList<ColorMode, List<Int32>> SetOutputColor(JobsManager.ActionCallBack<ICallbackResult> actionCallBack, List<int> pages, ColorMode newColorMode)
        {
            WaitingDialogInfo currentProcessingInfo = new WaitingDialogInfo(String.Empty);
            List<Int32> changedPages = new List<int>();
            SortedList<ColorMode, List<Int32>> changedPagesList = new SortedList<ColorMode, List<int>>();
            foreach (int page in pages)
            {
                DiskPage diskPage = GetPage(page);
                if (diskPage != null)
                {
                    ColorMode oldOutputColorMode = diskPage.OutputImageColorMode;
                    bool modified = diskPage.SetOutputColor(newColorMode);
                    if (modified)
                    {
                        OfBatch.RecountPagesAfterChangeOutputColor(diskPage.OutputImageColorMode, oldOutputColorMode);
                        changedPages.Add(page);
                        if (!changedPagesList.ContainsKey(oldOutputColorMode))
                        {
                            changedPagesList.Add(oldOutputColorMode, new List<Int32>());
                        }
                        changedPagesList[oldOutputColorMode].Add(page);
                        currentProcessingInfo.CurrentItemName = String.Format(Properties.Resources.Waiting_ImageItem, diskPage.Number);
                        currentProcessingInfo.TotalItemsProcessedOfCurrentTask = changedPages.Count;
                        currentProcessingInfo.CurrentTaskName = String.Format(Properties.Resources.Waiting_DocumentTask, diskPage.OfDocument.Number);
                        currentProcessingInfo.TotalItemsOfCurrentTask = diskPage.OfDocument.SelectedPages().Count;

                        if (actionCallBack != null)
                        {
                            if (!actionCallBack.Invoke(currentProcessingInfo))
                                return changedPagesList;
                        }
                    }
                }
            }
            return changedPagesList;
        }

        /// <summary>
        /// Every existing page in the list is rotated and reported; the rotation's own result is
        /// not checked. Returns the pages done so far when the callback cancels.
        /// </summary>
        internal List<int> RotatePages(JobsManager.ActionCallBack<ICallbackResult> actionCallBack, List<int> pages, CorrectionsSettingsID rotateAngle)
        {
            WaitingDialogInfo currentProcessingInfo = new WaitingDialogInfo(String.Empty);
            List<Int32> rotatedPages = new List<int>();
            foreach (int page in pages)
            {
                DiskPage diskPage = GetPage(page);
                if (diskPage != null)
                {
                    diskPage.RotatePage(rotateAngle);
                    rotatedPages.Add(page);

                    currentProcessingInfo.CurrentItemName = String.Format(Properties.Resources.Waiting_ImageItem, diskPage.Number);
                    currentProcessingInfo.TotalItemsProcessedOfCurrentTask = rotatedPages.Count;
                    currentProcessingInfo.CurrentTaskName = String.Format(Properties.Resources.Waiting_DocumentTask, diskPage.OfDocument.Number);
                    currentProcessingInfo.TotalItemsOfCurrentTask = diskPage.OfDocument.SelectedPages().Count;

                    if (actionCallBack != null)
                    {
                        if (!actionCallBack.Invoke(currentProcessingInfo))
                            return rotatedPages;
                    }
                }
            }
            return rotatedPages;
        }

        /// <summary>
        /// Pairs each existing page number with the correction data its automatic rotation returns;
        /// unknown pages are left out.
        /// </summary>
        internal List<KeyValuePair<int, VrsCorrectionData>> AutoRotatePages(JobsManager.ActionCallBack<ICallbackResult> actionCallBack, List<KeyValuePair<int, VrsCorrectionData>> pages)
        {
            WaitingDialogInfo currentProcessingInfo = new WaitingDialogInfo(String.Empty);
            List<KeyValuePair<int, VrsCorrectionData>> rotatedPages = new List<KeyValuePair<int, VrsCorrectionData>>();
            foreach (KeyValuePair<int, VrsCorrectionData> page in pages)
            {
                DiskPage diskPage = GetPage(page.Key);
                if (diskPage != null)
                {
                    rotatedPages.Add(new KeyValuePair<int, VrsCorrectionData>(page.Key, diskPage.AutoRotatePage()));

                    currentProcessingInfo.CurrentItemName = String.Format(Properties.Resources.Waiting_ImageItem, diskPage.Number);
                    currentProcessingInfo.TotalItemsProcessedOfCurrentTask = rotatedPages.Count;
                    currentProcessingInfo.CurrentTaskName = String.Format(Properties.Resources.Waiting_DocumentTask, diskPage.OfDocument.Number);
                    currentProcessingInfo.TotalItemsOfCurrentTask = diskPage.OfDocument.SelectedPages().Count;

                    if (actionCallBack != null)
                    {
                        if (!actionCallBack.Invoke(currentProcessingInfo))
                            return rotatedPages;
                    }
                }
            }
            return rotatedPages;
        }

        /// <summary>
        /// False for an unknown page; otherwise the page's own refresh result.
        /// </summary>
        internal bool RefreshPageThumbnail(int pageNumber)
        {
            DiskPage diskPage = GetPage(pageNumber);
            if (diskPage != null)
                return diskPage.RefreshThumbnail();
            return false;
        }

        internal void RefreshAllThumbnails()
        {
            foreach (DiskPage page in Pages)
            {
                page.RefreshThumbnail();
            }
        }

        /// <summary>
        /// Null for an unknown page.
        /// </summary>
        internal Bitmap GetThumbnail(int pageNumber, int thumbnailSize)
        {
            DiskPage diskPage = GetPage(pageNumber);
            if (diskPage != null)
            {
                return diskPage.GetThumbnail(thumbnailSize);
            }
            return (null);
        }

        /// <summary>
        /// Counts sheet changes across the first pageNumber raw pages, stopping at the end of the
        /// list, so pages of one sheet must be adjacent to be counted once. Example: sheets
        /// 1,1,2,3,3 with pageNumber 4 give 3.
        /// </summary>
        public int SheetCount(int pageNumber)
        {
            lock (m_PagesListLock)
            {
                int noOfSheets = 0;
                int sheetNumber = 0;
                for (int i = 0; i < pageNumber; ++i)
                {
                    if (i >= _pages.Count) break;
                    if (sheetNumber != _pages[i].SheetNumber)
                    {
                        sheetNumber = _pages[i].SheetNumber;
                        ++noOfSheets;
                    }
                }
                return (noOfSheets);
            }
        }


        /// <summary>
        /// Leaves the page list null; PageCount then reports 0.
        /// </summary>
        public DiskDocument()  
        { 
        }

        /// <summary>
        /// Adopts the given DocumentInfo and wraps each of its stored PageInfo entries in a
        /// DiskPage, in stored order.
        /// </summary>
        internal DiskDocument(DiskBatch ofBatch, DocumentInfo documentInfo)
        {
            _ofBatch = ofBatch;
            _documentInfo = documentInfo;

            ObservableList<PageInfo> pages = new ObservableList<PageInfo>();
            foreach (PageInfo pageInfo in _documentInfo.Pages)
                pages.Add(pageInfo);

            SetPages(pages);
        }

        /// <summary>
        /// Unhooks the change handler from the current list.
        /// </summary>
        ~DiskDocument()
        {
            UnregisterPagesCollectionChangedEvents();
        }

        public bool PagesCollectionChanged
        {
            get
            {
                return _pagesCollectionChanged;
            }
            set
            {
                _pagesCollectionChanged = value;
            }
        }

        /// <summary>
        /// Builds new DiskPage wrappers for the given PageInfo objects and installs them. The
        /// handler is unhooked from the old list first, so the old list no longer sets this
        /// document's flag.
        /// </summary>
        internal void SetPages(ObservableList<PageInfo> pages)
        {
            lock (m_PagesListLock)
            {
                UnregisterPagesCollectionChangedEvents();
                ObservableList<DiskPage> curPages = new ObservableList<DiskPage>();
                foreach (PageInfo page in pages)
                    curPages.Add(new DiskPage(this, page));

                _pages = curPages;
                RegisterPagesCollectionChangedEvents();
            }
        }

        /// <summary>
        /// Installs the list as given; callers set each page's owner and renumber themselves.
        /// </summary>
        private void SetPages(ObservableList<DiskPage> pages)
        {
            lock (m_PagesListLock)
            {
                UnregisterPagesCollectionChangedEvents();
                _pages = pages;
                RegisterPagesCollectionChangedEvents();
            }
        }

        private void RegisterPagesCollectionChangedEvents()
        {
            if (_pages != null)
                _pages.CollectionChanged += new EventHandler(_pages_CollectionChanged);
        }

        /// <summary>
        /// Removing a newly built delegate works because delegates compare equal by target and
        /// method, so this detaches the one RegisterPagesCollectionChangedEvents added.
        /// </summary>
        private void UnregisterPagesCollectionChangedEvents()
        {
            if (_pages != null)
                _pages.CollectionChanged -= new EventHandler(_pages_CollectionChanged);
        }

        void _pages_CollectionChanged(object sender, EventArgs e)
        {
            PagesCollectionChanged = true;
        }

        /// <summary>
        /// The job name; logs an error and returns an empty string when the batch or job is
        /// missing.
        /// </summary>
        string Galtarix.EclipseModule.Document.ClassName
        {
            get
            {
                if (OfBatch != null && OfBatch.OfJob != null)
                {
                    return OfBatch.OfJob.Name;
                }
                LogManager.GetInstance().Log(this, "OfBatch or OfJob is NULL", LogLevel2.Error);
                return string.Empty;

            }
        }

        /// <summary>
        /// Counts through IndexFields, so a missing batch or job gives 0 and logs an error.
        /// </summary>
        int Galtarix.EclipseModule.Document.IndexFieldCount  
        {
            get
            {
                return IndexFields.Count;
            }
        }
        /// <summary>
        /// Returns a new collection on every call, filled from the job's fields; adding or removing
        /// items there does not change the job.
        /// </summary>
        public Galtarix.EclipseModule.IndexFields IndexFields
        {
            get
            {
                Galtarix.EclipseModule.IndexFields ifs = new Galtarix.EclipseModule.IndexFields();
                if (OfBatch != null && OfBatch.OfJob != null)
                {
                    foreach (IndexField indexField in OfBatch.OfJob.IndexFields)
                        ifs.Add(indexField);
                }
                else
                    LogManager.GetInstance().Log(this, "OfBatch or OfJob is NULL", LogLevel2.Error);
                return ifs;
            }
        }

        /// <summary>
        /// A null lease means the remoting object is not released by lease expiry and stays alive
        /// while its application domain runs.
        /// </summary>
        public override object InitializeLifetimeService()
        {
            return null;
        }
    }
}
