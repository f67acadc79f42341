/*
 * Drives scanning, rescanning, cut/copy/paste and the batch-opening permission checks for the
 * current batch. Before each scan, rescan or insert, the code clears _scannedItems and snapshots
 * the batch into _preScanState. Actions gathered afterwards can then be bundled into one undoable
 * step, as PasteFiles does with an ImportAction. Paste and RescanInsert set _insertScanPosition,
 * which PasteFiles reads and moves as sheets are inserted. Pasting draws on three sources in a
 * fixed order: the Windows file drop list, then the ClipboardManager's document or page content,
 * then a Windows clipboard image. The IsCutting, IsCopying and IsPasting flags are raised for the
 * length of each operation and cleared in finally blocks.
 */
using Galtarix.Eclipse.CommonException;
using Galtarix.Eclipse.DataContract;
using Galtarix.Eclipse.EclipseScanManagement;
using Galtarix.Eclipse.EclipseStorage;
using Galtarix.Eclipse.EclipseStorage.Metadata;
using Galtarix.Eclipse.EclipseTools;
using Galtarix.Eclipse.JobsManagement.Properties;
using Galtarix.Eclipse.Toolkit;
using Galtarix.Eclipse.Toolkit.Controllers;
using Galtarix.Eclipse.Toolkit.Pages;
using Galtarix.Eclipse.Tools;
using Galtarix.VRS.UI.Common.Tools;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.ServiceModel;
using System.Windows.Forms;

namespace Galtarix.Eclipse.JobsManagement
{
    /// <summary>
    /// Provides function for application to handle jobs/batches, i.e.
    /// creation/retrieving/updating/closing and other batch/page handling functions.
    /// </summary>
    public partial class JobsManager : Tools.IUndoableManager
    {
        #region Scan
        public void Scan(ScanMode scanMode)
        {
            // A missing batch, or one whose name is currently exporting or queued, makes the scan
            // start in a fresh batch. If NewBatch still leaves CurrentBatch null, the scan is
            // dropped silently.
            if (CurrentBatch == null || (CurrentBatch != null && IsExportingOrQueued(_currentJob.Name, CurrentBatch.Name)))
            {
                NewBatch(true);
            }
            if (CurrentBatch == null)
            {
                return;
            }
            // ScanningDocument names the target document. An empty batch with no requested number
            // falls back to the profile's default document number.
            string documentNumber = ScanningDocument;
            if (CurrentBatch != null && (CurrentBatch.DocumentCount == 0) && (String.IsNullOrEmpty(documentNumber)))
            {
                documentNumber = BatchProfile.DefaultDocumentNumber.ToString(); 
            }
            int docNumber;
            bool newCurrentDocument;
            bool newDocumentCreated;
            // Validation reports problems as an EclipseCommonException. Only
            // INVALID_NEW_DOC_NUMBER is recovered, and only when the batch already has documents:
            // scanning is redirected into the last document. For example, with documents 1 to 3
            // and an invalid request, the scan goes into document 3. Every other error, including
            // an invalid number in an empty batch, is rethrown.
            try
            {
                DiskBatch.ValidateDocumentNumber(documentNumber);
            }
            catch (EclipseCommonException ex)
            {
                if (ex.ErrorCode == (int)ImageExceptionEnum.INVALID_NEW_DOC_NUMBER && CurrentBatch != null && CurrentBatch.DocumentCount > 0)
                {
                    SetCurrentDocument(CurrentBatch.LastDocumentNumber);
                    documentNumber = CurrentBatch.LastDocumentNumber.ToString();
                }
                else
                {
                    throw;
                }
            }

            docNumber = Convert.ToInt32(documentNumber);
            // This is decided before any document is created, so it compares against the document
            // that was current when the scan was requested.
            newCurrentDocument = (CurrentDocument == null || (docNumber != CurrentDocument.Number));
            // Starting from an empty action list and a fresh snapshot means that undoing the scan
            // returns exactly to this moment, including any document created just below.
            _scannedItems.Clear();
            _preScanState = new BatchState(CurrentBatch);
            // Cut marks are cleared before scanning; CancelCut also resets the clipboard manager
            // if anything was marked.
            CancelCut();
            newDocumentCreated = (!CurrentBatch.DocumentExists(docNumber));
            // A missing document is validated as an integer number and created. Its creation
            // action is recorded first in _scannedItems, so undoing the scan removes it too.
            if (newDocumentCreated)
            {
                DiskBatch.ValidateDocumentNumber(docNumber);
                CreateDocumentAction createDocumentAction;
                NewDocument(docNumber, false, out createDocumentAction);
                _scannedItems.Add(createDocumentAction);
            }
            if (newCurrentDocument)
            {
                SetCurrentDocument(docNumber);
            }
            // Both limits are checked for one extra page before the scanner starts. A full batch
            // or a full current document therefore throws here, not partway through a scan.
            CurrentBatch.ValidatePageCount(CurrentBatch.PageCount + 1);
            DiskDocument.ValidatePageNumber(CurrentDocument.PageCount + 1);
            _eclipseScanManager.Scan(scanMode);
        }
        #endregion Scan

        #region Rescan
        public void RescanMultifeed()
        {
            if (CurrentBatch == null)
            {
                return;
            }
            // When the rescan feeder setting is Front, a multifeed rescan does nothing.
            if (Toolkit.ScannerSetting.Feeder.Front == EScanSettingsManager.RescanFeeder.Value)
            {
                return;
            }
            PageID firstSelectedPage = FirstSelectedPage();
            // A document number of zero or less is treated as no usable selection, and the rescan
            // is skipped without touching the undo state.
            if (firstSelectedPage.DocumentNumber > 0)
            {
                _scannedItems.Clear();
                _preScanState = new BatchState(CurrentBatch);
                // Every side of the first selected sheet is selected and its page made current
                // before the scanner is asked to rescan. _firstMultifeedSheet flags that the next
                // sheet received starts the multifeed replacement.
                SelectAllSidesOfSheet(firstSelectedPage);
                SetCurrentPage(new PageID(firstSelectedPage.DocumentNumber, firstSelectedPage.PageNumber));
                _firstMultifeedSheet = true;
                _eclipseScanManager.RescanMultifeed();
            }
        }

        public void Rescan()
        {
            Rescan(true);
        }

        /// <summary>
        /// Set clearScanItems to false to keep the existing _scannedItems and _preScanState, so a
        /// rescan can join an undo step already in progress. The public overload always passes
        /// true.
        /// </summary>
        private void Rescan(bool clearScanItems)
        {
            if (CurrentBatch == null)
            {
                return;
            }
            if (SelectedPages().Count > 0)
            {
                if (clearScanItems)
                {
                    _scannedItems.Clear();
                    _preScanState = new BatchState(CurrentBatch);
                    CancelCut();
                }
                // The side count defaults to 1 and changes only with the rear feeder. For
                // single-sided scanning, all sides of the selected sheets are selected and
                // counted. Otherwise the selected pages are counted as they are. For example,
                // pages 1 and 2 of document 1 plus page 4 of document 3 give a count of 3.
                int rescanSideCount = 1;
                if (Toolkit.ScannerSetting.Feeder.Rear == EScanSettingsManager.RescanFeeder.Value)
                {
                    if (Toolkit.ScannerSetting.Sides.Single == EScanSettingsManager.Sides.Value)
                    {
                        SelectAllSidesOfSelectedSheets();
                        rescanSideCount = 0;
                        foreach (KeyValuePair<int, List<int>> pair in SelectedSheets())
                        {
                            rescanSideCount += pair.Value.Count;
                        }
                    }
                    else
                    {
                        rescanSideCount = 0;
                        foreach (KeyValuePair<int, List<int>> pair in SelectedPages())
                        {
                            rescanSideCount += pair.Value.Count;
                        }
                    }
                }
                PageID firstSelectedPage = FirstSelectedPage();

                // The rescan starts at the first selected page, which becomes the current page.
                // With no valid first page, nothing is sent to the scanner even though the undo
                // state may already have been reset above.
                if (firstSelectedPage.DocumentNumber > 0)
                {                    
                    SetCurrentPage(new PageID(firstSelectedPage.DocumentNumber, firstSelectedPage.PageNumber));
                    _eclipseScanManager.Rescan(rescanSideCount);
                }
            }
        }

        public void RescanInsert()
        {
            if (CurrentBatch == null)
            {
                return;
            }
            // The insert position is the number of the first page on the first selected sheet. An
            // empty selection leaves the batch untouched.
            List<DiskPage> firstSheetSelectedPages = PagesOfFirstSelectedSheet();
            if (firstSheetSelectedPages.Count != 0)
            {
                RescanInsert(firstSheetSelectedPages[0].Number);
            }
        }

        public void RescanInsert(int insertPosition)
        {
            if (CurrentDocument == null)
            {
                return;
            }
            // Positions below 1 are raised to 1. A position past the last page becomes an ordinary
            // append scan. For example, a 4-page document with position 5 calls Scan(Append),
            // which resets the undo state itself.
            _insertScanPosition = Math.Max(insertPosition, 1);
            if (_insertScanPosition > CurrentDocument.PageCount)
            {
                Scan(ScanMode.Append);
                return;
            }
            _scannedItems.Clear();
            _preScanState = new BatchState(CurrentBatch);            
            _eclipseScanManager.RescanInsert();
        }
        #endregion Rescan

        #region Save
        public void SaveCurrentBatch()
        {
            // Only a batch that is open is saved; calling this with no batch or a closed batch
            // does nothing.
            if (CurrentBatch != null && CurrentBatch.IsOpened)
            {
                CurrentBatch.Save();
            }
        }
        #endregion Save

        #region Cut/Copy        
        /// <summary>
        /// Sets Marked to status for documents listed in docNumbers and to false for all others, so
        /// the call replaces the whole marking. Only documents whose flag actually changes are
        /// counted and reported. The DocumentsMarked event is raised even when that list is empty.
        /// Passing an empty list with false clears every mark, and the return value is the number
        /// of documents changed.
        /// </summary>
        private int MarkDocuments(ICollection<int> docNumbers, bool status)
        {
            int cutNumber = 0;
            List<int> numbers = new List<int>(CurrentBatch.DocumentCount);
            foreach (DiskDocument document in CurrentBatch.Documents)
            {
                bool newStatus = status;
                if (!docNumbers.Contains(document.Number))
                {
                    newStatus = false;
                }
                if (newStatus != document.Marked)
                {
                    cutNumber++;
                    document.Marked = newStatus;
                    numbers.Add(document.Number);
                }
            }
            if (DocumentsMarked != null)
            {
                DocumentsMarked(this, new DocumentsSelectedEventArgs(numbers));
            }
            return cutNumber;
        }

        /// <summary>
        /// Same replace-all marking at page level. A page counts as listed only if its document
        /// number is a key and its page number is in that key's list. Changed pages are reported
        /// grouped by document number in a sorted list. For example, unmarking pages 2 and 3 of
        /// document 1 reports {1: [2, 3]}.
        /// </summary>
        private int MarkPages(IDictionary<int, List<int>> pageNumbers, bool status)
        {
            int cutNumber = 0;
            SortedList<int, List<int>> numbers = new SortedList<int, List<int>>(CurrentBatch.DocumentCount);
            foreach (DiskDocument document in CurrentBatch.Documents)
            {
                foreach (DiskPage page in document.Pages)
                {
                    bool newStatus = status;
                    if (!pageNumbers.ContainsKey(document.Number) || !pageNumbers[document.Number].Contains(page.Number))
                    {
                        newStatus = false;
                    }
                    if (newStatus != page.Marked)
                    {
                        cutNumber++;
                        page.Marked = newStatus;
                        if (!numbers.ContainsKey(document.Number))
                        {
                            numbers.Add(document.Number, new List<int>());
                        }
                        numbers[document.Number].Add(page.Number);
                    }
                }
            }
            if (PagesMarked != null)
            {
                PagesMarked(this, new PagesSelectedEventArgs(numbers));
            }
            return cutNumber;
        }

        /// <summary>
        /// Clears all document and page marks. The clipboard manager is reset only if at least one
        /// mark actually changed, so the clipboard is left alone when no cut is pending.
        /// </summary>
        private void CancelCut()
        {
            int docCutCount = MarkDocuments(new List<int>(), false);
            int pageCutCount = MarkPages(new SortedList<int, List<int>>(), false);
            if (docCutCount + pageCutCount == 0)
            {
                return;
            }
            _clipboardManager.Set(null, true);
        }
        #endregion Cut/Copy

        #region State History
        public void RestoreBatchState(BatchState state)
        {
            if (state == null)
            {
                return;
            }
            // The current marks and selection are wiped first, so nothing from the present state
            // survives alongside the restored one.
            ClearCurrentBatchState();
            // A saved page selection takes precedence; document selection is restored only when no
            // pages were selected.
            if (state.SelectedPages.Count > 0)
            {
                SelectPages(state.SelectedPages);
            }
            else
            {
                SelectDocuments(state.SelectedDocuments);
            }
            MarkDocuments(state.MarkedDocuments, true);
            MarkPages(state.MarkedPages, true);
            SetCurrentPage(new PageID(state.CurrentDocumentNumber, state.CurrentPageNumber));
            SetCurrentIndexField(state.CurrentIndexFieldId);
        }

        /// <summary>
        /// Requires CurrentBatch to be set, since its selection lists are read without a null
        /// check. Marks are cleared before the selections are removed.
        /// </summary>
        private void ClearCurrentBatchState()
        {
            DiskBatch batch = CurrentBatch;
            MarkDocuments(new List<int>(), false);
            MarkPages(new SortedList<int, List<int>>(), false);
            UnselectPages(batch.SelectedPages());
            UnselectDocuments(batch.SelectedDocuments());
        }
        #endregion State History

        #region Permission

        public bool CanCreateBatch(string jobName)
        {
            DiskJob job = GetJob(jobName, false);
            // The job must exist. In Client mode any role may create batches; otherwise index and
            // QA operators may not.
            return ((job != null) && ((Storage.AppMode == AppMode.Client)
                || ((AppSettingsManager.GetInstance().RoleType != RoleType.IndexOperator)
                    && ((AppSettingsManager.GetInstance().RoleType != RoleType.QAOperator)))));
        }

        public bool CanOpenBatch(string jobName, string batchName)
        {
            DiskJob job = GetJob(jobName, false);
            if (job != null && job.BatchExists(batchName))
            {
                // Client mode skips the header, state and access checks entirely once the batch
                // exists.
                if (Storage.AppMode == AppMode.Client)
                {
                    return true;
                }

                // Otherwise the batch header must load, its state must suit the user's role and
                // batch filter, and the header must grant access. Access is judged on the license
                // level (None when no license manager is present) and the full user name.
                BatchHeader batchHeader = DiskBatch.LoadBatchHeader(job, batchName);
                if (batchHeader != null)
                {
                    AppSettingsManager appSettings = AppSettingsManager.GetInstance();
                    if (IsBatchStateOK(batchHeader.State, appSettings.RoleType, appSettings.BatchFilterState))
                    {
                        if (batchHeader.IsAccessible(ToolkitManager.TheLicenseManager != null ? ToolkitManager.GetLicenseLevel(true) : EclipseLicenseLevel.None,
                            Utilities.GetFullUserName()))
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// For the three operator roles, a batch must be in that role's working state or
        /// Unavailable. A filter set to Unavailable or to the role's state narrows this to that one
        /// state. For example, ScanOperator with filter Ready accepts only Ready batches, while a
        /// filter such as Indexing leaves both Ready and Unavailable allowed. Administrators and
        /// viewers accept any state unless the filter is one of the five listed values, in which
        /// case the state must match it. Any other role is allowed.
        /// </summary>
        private bool IsBatchStateOK(BatchHeaderState batchState, RoleType role, EclipseTools.BatchState batchFilterState)
        {
            switch (role)
            {
                case RoleType.ScanOperator:
                    if (((batchState == BatchHeaderState.Ready || batchState == BatchHeaderState.Unavailable)
                           && (batchFilterState != EclipseTools.BatchState.Unavailable || batchState == BatchHeaderState.Unavailable)
                           && (batchFilterState != EclipseTools.BatchState.Ready || batchState == BatchHeaderState.Ready)))
                    {
                        return true;
                    }
                    return false;
                case RoleType.IndexOperator:
                    if ((batchState == BatchHeaderState.Indexing
                        || batchState == BatchHeaderState.Unavailable)
                        && (batchFilterState != EclipseTools.BatchState.Unavailable || batchState == BatchHeaderState.Unavailable)
                        && (batchFilterState != EclipseTools.BatchState.Indexing || batchState == BatchHeaderState.Indexing))
                    {
                        return true;
                    }
                    return false;
                case RoleType.QAOperator:
                    if ((batchState == BatchHeaderState.Verifying
                        || batchState == BatchHeaderState.Unavailable)
                        && (batchFilterState != EclipseTools.BatchState.Unavailable || batchState == BatchHeaderState.Unavailable)
                        && (batchFilterState != EclipseTools.BatchState.Verifying || batchState == BatchHeaderState.Verifying))
                    {
                        return true;
                    }
                    return false;
                case RoleType.Administrator:
                case RoleType.Viewer:
                    if ((batchFilterState == EclipseTools.BatchState.Unavailable && batchState != BatchHeaderState.Unavailable)
                        || (batchFilterState == EclipseTools.BatchState.Verifying && batchState != BatchHeaderState.Verifying)
                        || (batchFilterState == EclipseTools.BatchState.Indexing && batchState != BatchHeaderState.Indexing)
                        || (batchFilterState == EclipseTools.BatchState.Ready && batchState != BatchHeaderState.Ready)
                        || (batchFilterState == EclipseTools.BatchState.Unknown && batchState != BatchHeaderState.Unknown))
                    {
                        return false;
                    }
                    break;
                default:
                    break;
            }
            return true;
        }
        #endregion Permission

        /// <summary>
        /// These flags are true only while the matching operation runs, and each is reset in a
        /// finally block even when an exception escapes.
        /// </summary>
        internal bool IsCopying { get; set; }
        internal bool IsCutting { get; set; }
        internal bool IsPasting { get; set; }

        public bool CanCutOrCopy()
        {
            DiskBatch batch = CurrentBatch;
            // Cutting or copying needs a current batch with at least one selected document or
            // page.
            return (batch != null && (batch.SelectedDocumentCount > 0 || batch.SelectedPageCount > 0));
        }

        public void Cut()
        {
            IsCutting = true;
            try
            {
                // In TextOrImage working mode cut does nothing, leaving the text or image editor
                // to handle the command.
                if (_viewersManager.WorkingMode == EclipseWorkingMode.TextOrImage)
                {
                    return;
                }
                DiskBatch batch = CurrentBatch;
                if (batch == null)
                {
                    return;
                }
                // When both are selected, documents take precedence over pages. The work is handed
                // to QueueUncountableTask rather than done inline.
                if (batch.SelectedDocumentCount > 0)
                {
                    QueueUncountableTask(new CutDocumentsWorkItem(batch, batch.SelectedDocuments(), true));
                }
                else if (batch.SelectedPageCount > 0)
                {
                    QueueUncountableTask(new CutPagesWorkItem(batch, batch.SelectedPages(), true));
                }
            }
            catch
            {
                // Exceptions are swallowed when the current job or batch has become invalid; any
                // other exception is rethrown after IsCutting is reset.
                if (IsCurrentJobOrBatchInvalid)
                {
                    return;
                }
                throw;
            }
            finally
            {
                IsCutting = false;
            }
        }

        /// <summary>
        /// Mirrors Cut, but queues copy work items: documents take precedence over pages,
        /// TextOrImage mode does nothing, and an invalid job or batch swallows the exception.
        /// </summary>
        public void Copy()
        {
            IsCopying = true;
            try
            {
                if (_viewersManager.WorkingMode == EclipseWorkingMode.TextOrImage)
                {
                    return;
                }
                DiskBatch batch = CurrentBatch;
                if (batch == null)
                {
                    return;
                }
                if (batch.SelectedDocumentCount > 0)
                {
                    QueueUncountableTask(new CopyDocumentsWorkItem(batch, batch.SelectedDocuments(), true));
                }
                else if (batch.SelectedPageCount > 0)
                {
                    QueueUncountableTask(new CopyPagesWorkItem(batch, batch.SelectedPages(), true));
                }
            }
            catch
            {
                if (IsCurrentJobOrBatchInvalid)
                {
                    return;
                }
                throw;
            }
            finally
            {
                IsCopying = false;
            }
        }

        /// <summary>
        /// The sources are checked in priority order. Any file drop list makes paste possible
        /// whenever a batch exists. Otherwise, internal clipboard content decides on its own: only
        /// a document list or a sorted page list qualifies, and any other object gives false
        /// without looking for an image. A Windows image is considered only when the internal
        /// clipboard is empty, and it is refused while IsFirstpageCopiedFromKXP is set.
        /// </summary>
        public bool CanPaste()
        {
            DiskBatch batch = CurrentBatch;
            bool containsCopiedFile;
            try
            {
                containsCopiedFile = Clipboard.ContainsFileDropList();
            }
            catch  //Clipboard.ContainsFileDropList may throw UnauthorizedAccessException as workaround in Windows 10 platform
            {
                containsCopiedFile = false;
            }
            if (!containsCopiedFile)
            {
                object clip = ClipboardManager.GetInstance().Get();
                if (clip != null)
                {
                    return (batch != null && (clip is List<DiskDocument> || clip is SortedList<int, List<DiskPage>>));
                }

                bool containsImage;
                try
                {
                    containsImage = Clipboard.ContainsImage();
                }
                catch  //Clipboard.ContainsImage may throw UnauthorizedAccessException as workaround in Windows 10 platform
                {
                    containsImage = false;
                }

                return (batch != null && containsImage && !ClipboardManager.GetInstance().IsFirstpageCopiedFromKXP);
            }
            return (batch != null);
        }

        public void Paste()
        {
            // The current page number serves as the insertion point.
            Paste(CurrentPageNumber);
        }

        public void Paste(int insertionPoint)
        {
            IsPasting = true;
            try
            {
                if (_viewersManager.WorkingMode == EclipseWorkingMode.TextOrImage)
                {
                    return;
                }

                // The paste conditions are checked again here because this overload can be called
                // directly.
                if (!CanPaste())
                {
                    return;
                }

                DiskBatch batch = CurrentBatch;
                if (batch == null)
                {
                    return;
                }

                bool containsCopiedFile;

                if (CurrentDocument != null)
                {
                    // Out-of-range points append after the last page; for a 3-page document, 0 or
                    // 7 both become 4.
                    if (insertionPoint < 1 || insertionPoint > CurrentDocument.PageCount + 1)
                    {
                        insertionPoint = CurrentDocument.PageCount + 1;
                    }
                    else
                    {
                        // An in-range point that falls on the second side of a sheet moves back by
                        // one so the paste does not split the sheet. For example, if pages 3 and 4
                        // share a sheet number, insertion point 4 becomes 3. This adjustment is
                        // made only when there is a current page.
                        DiskPage page = batch.GetPage(CurrentDocument.Number, insertionPoint);
                        if (page != null && CurrentPageNumber != 0)
                        {
                            DiskPage prevPage = batch.GetPage(CurrentDocument.Number, insertionPoint - 1);
                            if (prevPage != null && prevPage.SheetNumber == page.SheetNumber)
                            {
                                insertionPoint--;
                            }
                        }
                    }
                    _insertScanPosition = insertionPoint;
                }
                else
                {
                    // With no current document, pasted sheets start at position 1 of the document
                    // created below.
                    _insertScanPosition = 1;
                }

                try
                {
                    containsCopiedFile = Clipboard.ContainsFileDropList();
                }
                catch  //Clipboard.ContainsFileDropList may throw UnauthorizedAccessException as workaround in Windows 10 platform
                {
                    containsCopiedFile = false;
                }

                if (containsCopiedFile)
                {                    
                    // File pastes clear any pending cut first and make sure a document exists to
                    // receive the pages.
                    CancelCut();
                    if (CurrentDocument == null)
                    {
                        NewDocument();
                    }

                    List<string> fileNames = new List<string>();
                    foreach (string fileName in Clipboard.GetFileDropList())
                    {
                        fileNames.Add(fileName);
                    }
                    // Names are sorted with the default string comparer, so pages are inserted in
                    // alphabetical file-name order regardless of drop order. The page limit is
                    // checked for all files before any work is queued.
                    fileNames.Sort();
                    batch.ValidatePageCount(batch.PageCount + fileNames.Count);
                    QueueUncountableTask(new PasteFilesWorkItem(batch, fileNames, insertionPoint, true));
                }
                else
                {
                    object clip = ClipboardManager.GetInstance().Get();
                    if (clip != null)
                    {
                        // Crash error - when paste documents and there are documents which are cut in Clipboard.
                        bool isCutDocuments = !ClipboardManager.GetInstance().IsCopied();
                        clip = CloneClipboardContent(clip);
                        if (clip is List<DiskDocument>)
                        {
                            // A cut only moves documents inside the batch, so the document and
                            // page counts do not grow and no limit check is needed.
                            if (!isCutDocuments)
                            {
                                List<DiskDocument> listDocs = clip as List<DiskDocument>;
                                batch.ValidateDocumentCount(batch.DocumentCount + listDocs.Count);
                                int totalPageCount = 0;

                                foreach (DiskDocument doc in listDocs)
                                {
                                    totalPageCount += doc.PageCount;
                                }

                                batch.ValidatePageCount(batch.PageCount + totalPageCount);
                            }
                            QueueUncountableTask(new PasteDocumentsWorkItem(batch, clip as List<DiskDocument>, true));
                        }
                        else if (clip is SortedList<int, List<DiskPage>>)
                        {
                            // Pasted pages need a target document; one is created when none is
                            // current. Only copied pages, not cut ones, are checked against the
                            // page limit.
                            if (CurrentDocument == null)
                            {
                                NewDocument();
                            }
                            if (!isCutDocuments)
                            {
                                SortedList<int, List<DiskPage>> listPages = clip as SortedList<int, List<DiskPage>>;                                    
                                int totalPageCount = 0;
                                foreach (KeyValuePair<int, List<DiskPage>> docPages in listPages)
                                {
                                    totalPageCount += docPages.Value.Count;
                                }
                                batch.ValidatePageCount(batch.PageCount + totalPageCount);
                            }
                            QueueUncountableTask(new PastePagesWorkItem(batch, clip as SortedList<int, List<DiskPage>>, true));
                        }
                    }
                    else
                    {
                        bool containsImage;
                        try
                        {
                            containsImage = Clipboard.ContainsImage();
                        }
                        catch  //Clipboard.ContainsImage may throw UnauthorizedAccessException as workaround in Windows 10 platform
                        {
                            containsImage = false;
                        }

                        if (containsImage)
                        {                            
                            //Crash error - when paste an image ,need to cancel the cut to make right index for the coming paste.
                            CancelCut();
                            if (CurrentDocument == null)
                            {
                                NewDocument();
                            }
                            Image image = Clipboard.GetImage();
                            // GetTempFileName creates a unique name in the temp folder; only its
                            // extension is replaced. For example, tmpAB12.tmp becomes tmpAB12.jpg
                            // in the same folder. The image is saved there as JPEG and then
                            // imported through the same file-paste work item.
                            string tempFile = Path.GetTempFileName();
                            tempFile = Path.GetDirectoryName(tempFile) + "\\" + Path.GetFileNameWithoutExtension(tempFile) + ".jpg";
                            image.Save(tempFile, ImageFormat.Jpeg);

                            List<string> fileNames = new List<string>();
                            fileNames.Add(tempFile);
                            batch.ValidatePageCount(batch.PageCount + fileNames.Count);
                            QueueUncountableTask(new PasteFilesWorkItem(batch, fileNames, insertionPoint, true));
                        }
                    }
                }
            }
            catch (EclipseCommonException)
            {
                // Only EclipseCommonException is filtered here. It is swallowed if the current job
                // or batch has become invalid; every other exception type propagates unchanged.
                if (IsCurrentJobOrBatchInvalid)
                {
                    return;
                }
                throw;
            }
            finally
            {
                IsPasting = false;
            }
        }

        private void PasteFiles(List<string> copiedListFiles, int insertionPoint, bool addToUndoList)
        {
            IsPasting = true;
            // Insertion starts at the given point; each successfully inserted sheet may advance
            // _insertScanPosition.
            _insertScanPosition = insertionPoint;
            try
            {
                int numberOfFiles = copiedListFiles.Count;
                if (numberOfFiles > 0)
                {
                    String[] strFiles = new String[numberOfFiles];

                    String defaultDir = AppSettingsManager.GetInstance().AppDataPath;
                    String importPathWithLongPathSupport = null;
                    bool isCut = false;
                    string wrapError = null;
                    SortedList<string, string> failedList = new SortedList<string, string>();
                    SortedList<string, string> failedDeleteList = new SortedList<string, string>();

                    copiedListFiles.CopyTo(strFiles, 0);
                    // The import output folder is deleted and recreated on every call, so
                    // leftovers from an earlier paste never mix with this one.
                    string desDir = Path.Combine(defaultDir, DES_IMAGE_IMPORTING_DIR);
                    Utilities.DeleteDirectory(desDir);
                    System.IO.Directory.CreateDirectory(desDir);

                    bool copiedToTempDirectory = false;
                    // Source paths longer than 126 characters are copied into a separate temporary
                    // folder, created on the first such path, under an index-based name. For
                    // example, the third file, report.png, becomes 2.png. The copy's attributes
                    // are reset to Normal so the later cleanup can delete it.
                    for (int i = 0; i < numberOfFiles; i++)
                    {
                        if (strFiles[i].Length > 126)
                        {
                            if (!copiedToTempDirectory)
                            {
                                importPathWithLongPathSupport = Path.Combine(defaultDir, TEMP_IMAGE_IMPORTING_DIR);
                                Utilities.DeleteDirectory(importPathWithLongPathSupport);
                                System.IO.Directory.CreateDirectory(importPathWithLongPathSupport);
                            }
                            String srcPath = Path.Combine(importPathWithLongPathSupport, i.ToString() + Path.GetExtension(strFiles[i]));
                            if (!Directory.Exists(strFiles[i]))
                            {
                                File.Copy(strFiles[i], srcPath, true);
                            }
                            strFiles[i] = srcPath;
                            File.SetAttributes(strFiles[i], FileAttributes.Normal);
                            copiedToTempDirectory = true;
                        }
                    }

                    ImportedImages[] importedImages;
                    // Each source file yields an ImportedImages entry with its own status and
                    // output sheets, while result reports the run as a whole.
                    int result = ImageImport.ImportImage2SingleTif(strFiles, desDir, out importedImages);

                    // StatusCannotCreateFolder means nothing was imported. StatusOK,
                    // StatusSomeFilesFailed and StatusAllFilesFailed still go on to insert whatever
                    // was imported. Any other code turns into a single wrapped error that is
                    // thrown after cleanup.
                    if (result == ImageImport.StatusCannotCreateFolder)
                    {
                        EclipseMessageBox.ShowMessage(string.Format(Resources.JobsManager_CannotCreateSubDir, desDir));
                    }
                    else
                    {
                        if (result == ImageImport.StatusOK
                            || result == ImageImport.StatusSomeFilesFailed
                            || result == ImageImport.StatusAllFilesFailed
                            )
                        {
                            foreach (ImportedImages importedImage in importedImages)
                            {
                                if (importedImage.Status == ImageImport.StatusOK)
                                {
                                    foreach (Sheet sheet in importedImage.OutputSheets)
                                    {
                                        // Crash error - if next sheet is failed to insert into the batch
                                        int tmpInsertScanPosition = _insertScanPosition;
                                        try
                                        {
                                            SortedList<Page.Type, List<BarcodeDetected>> barcode = new SortedList<Page.Type, List<BarcodeDetected>>();
                                            barcode.Add(Page.Type.Starter, null);
                                            NewInsertSheet
                                                (sheet
                                                , Toolkit.ScannerSetting.SaveMasterImage.Yes
                                                , barcode
                                                , false);
                                        }
                                        catch
                                        {
                                            // If the failed insert had already advanced the insert
                                            // position, it is stepped back one so the next sheet
                                            // lands where this one should have. The file is then
                                            // marked StatusInsertFailed so it appears in the error
                                            // report.
                                            if (tmpInsertScanPosition != _insertScanPosition)
                                            {
                                                _insertScanPosition--;
                                            }
                                            // paste fail caused by unknown reason, we need to report
                                            importedImage.Status = ImageImport.StatusInsertFailed;
                                        }
                                    }
                                }
                            }

                            // Only when something was inserted: the next insert point moves past
                            // the current page, pages are renumbered and those after the insertion
                            // point get their file names corrected. The whole import becomes one
                            // ImportAction on the undo stack.
                            if (_scannedItems.Count > 0)
                            {
                                _insertScanPosition = CurrentPage.Number + 1;
                                CurrentDocument.RenumberPages();
                                foreach (DiskPage page in CurrentDocument.Pages)
                                {
                                    if (page.Number > insertionPoint)
                                    {
                                        page.CorrectFileNames(); //Repair the invalid name if it is exist due to remain info in sheet
                                    }
                                }
                                ImportAction importAction = new ImportAction(_preScanState, _scannedItems, _viewersManager.GetCurrentViewerState());
                                UndoRedoManager.GetInstance().Add(this, importAction);
                                _scannedItems.Clear();
                                _preScanState = null;

                                // For a cut, the batch is saved and the Windows clipboard cleared
                                // before the source files are deleted below.
                                isCut = ClipboardManager.GetInstance().IsCut();
                                if (isCut)
                                {
                                    CurrentBatch.Save();
                                    Clipboard.Clear();
                                }
                            }

                            // The index relies on importedImages lining up one-to-one and in order
                            // with copiedListFiles. Successful files are deleted only for a cut,
                            // and deletion failures are collected rather than thrown. Each failed
                            // import is recorded with its status text.
                            int fileIndex = 0;
                            foreach (ImportedImages importedImage in importedImages)
                            {
                                if (importedImage.Status == ImageImport.StatusOK)
                                {
                                    if (isCut)
                                    {
                                        try
                                        {
                                            if (File.Exists(copiedListFiles[fileIndex]))
                                            {
                                                File.Delete(copiedListFiles[fileIndex]);
                                            }
                                        }
                                        catch (Exception ex)
                                        {
                                            failedDeleteList.Add(copiedListFiles[fileIndex], ex.Message);
                                        }
                                    }
                                }
                                else
                                {
                                    failedList.Add(copiedListFiles[fileIndex], ToolkitManager.StatusToErrorText(importedImage.Status));
                                }
                                fileIndex++;
                            }
                        }
                        else
                        {
                            wrapError = ToolkitManager.StatusToErrorText(result);
                        }
                    }
                    // Both working folders are removed before any error is thrown, so failures do
                    // not leave temporary files behind. Per-file failures are reported in
                    // preference to a whole-run error code.
                    Utilities.DeleteDirectory(importPathWithLongPathSupport);
                    Utilities.DeleteDirectory(desDir);

                    if (failedList.Count > 0 || failedDeleteList.Count > 0)
                    {
                        throw ExceptionFactory.CreateException(ImageExceptionEnum.PASTE_TIF
                            , new Dictionary<ImageExceptionParamEnum, Object>() {
                                { ImageExceptionParamEnum.File_Names, failedList },
                                { ImageExceptionParamEnum.Failed_Delete_File_Names, failedDeleteList },
                                { ImageExceptionParamEnum.Detailed_Reason, Resources.JobsManager_ImportedFilesFailed }
                        });
                    }

                    if (wrapError != null)
                    {
                        throw new EclipseExceptionEx(wrapError);
                    }
                }
            }
            catch
            {
                // As elsewhere, an invalid current job or batch turns any failure into a silent
                // return.
                if (IsCurrentJobOrBatchInvalid)
                {
                    return;
                }
                throw;
            }
            finally
            {
                IsPasting = false;
            }
        }

        #region Cut/Copy/Paste
        /// <summary>
        /// Document content is deleted as whole documents, while page content has only its images
        /// deleted. Any other object, or null, is ignored, and the clipboard itself is not cleared
        /// here.
        /// </summary>
        private static void CleanupClipboardContent(object clip)
        {
            if (clip != null && (clip is List<DiskDocument> || clip is SortedList<int, List<DiskPage>>))
            {
                if (clip is List<DiskDocument>)
                {
                    foreach (DiskDocument document in clip as List<DiskDocument>)
                    {
                        document.Delete();
                    }
                }
                else if (clip is SortedList<int, List<DiskPage>>)
                {
                    foreach (KeyValuePair<int, List<DiskPage>> pair in clip as SortedList<int, List<DiskPage>>)
                    {
                        foreach (DiskPage page in pair.Value)
                        {
                            page.DeleteImages();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns deep copies of document or page clipboard content, unmarked, with every sheet
        /// number made negative. Math.Abs comes first so an already negative number stays negative:
        /// 5 and -5 both become -5. Page content keeps its document-number keys. Null and other
        /// types give null.
        /// </summary>
        private static object CloneClipboardContent(object clip)
        {
            if (clip == null)
            {
                return null;
            }
            if (clip is List<DiskDocument>)
            {
                List<DiskDocument> newDocumentContent = new List<DiskDocument>();
                foreach (DiskDocument document in clip as List<DiskDocument>)
                {
                    DiskDocument newDocument = document.Clone();
                    newDocument.Marked = false;
                    foreach (DiskPage newPage in newDocument.Pages)
                    {
                        newPage.SheetNumber = -Math.Abs(newPage.SheetNumber);
                    }
                    newDocumentContent.Add(newDocument);
                }
                return newDocumentContent;
            }
            if (clip is SortedList<int, List<DiskPage>>)
            {
                SortedList<int, List<DiskPage>> newPageContent = new SortedList<int, List<DiskPage>>();
                foreach (KeyValuePair<int, List<DiskPage>> pair in clip as SortedList<int, List<DiskPage>>)
                {
                    newPageContent.Add(pair.Key, new List<DiskPage>());
                    foreach (DiskPage page in pair.Value)
                    {
                        DiskPage newPage = page.Clone();
                        newPage.Marked = false;
                        newPage.SheetNumber = -Math.Abs(newPage.SheetNumber);
                        newPageContent[pair.Key].Add(newPage);
                    }
                }
                return newPageContent;
            }
            return null;
        }

        private void CopyDocuments(List<int> docNumbers, bool isCopied)
        {
            IsCopying = true;
            try
            {
                DiskBatch batch = CurrentBatch;
                if (batch == null || docNumbers.Count == 0)
                {
                    return;
                }
                // The batch state, old clipboard content and old copied flag are captured before
                // Set replaces them, so the undo action can restore all three.
                BatchState preState = new BatchState(batch);
                List<DiskDocument> copiedDocuments = batch.CopyDocuments(docNumbers);
                object oldClip = _clipboardManager.Get();
                bool oldCopied = _clipboardManager.IsCopied();
                _clipboardManager.Set(copiedDocuments, isCopied);
                // A cut marks exactly the given documents; a copy clears document marks instead.
                // Page marks are cleared in both cases, so only one kind of cut is ever pending.
                if (!isCopied)
                {
                    MarkDocuments(docNumbers, true);
                }
                else
                {
                    MarkDocuments(new List<int>(), false);
                }
                MarkPages(new SortedList<int, List<int>>(), false);
                CopyDocumentsAction copyDocumentsAction
                    = new CopyDocumentsAction(preState, copiedDocuments, oldClip, oldCopied, isCopied, docNumbers, _viewersManager.GetCurrentViewerState());
                _undoRedoManager.Add(this, copyDocumentsAction);
            }
            catch
            {
                if (IsCurrentJobOrBatchInvalid)
                {
                    return;
                }
                throw;
            }
            finally
            {
                IsCopying = false;
            }
        }

        private void CutDocuments(List<int> docNumbers, bool addToUndoList)
        {
            // A cut is a copy with isCopied false, which makes the clipboard content a cut and
            // marks the documents.
            CopyDocuments(docNumbers, false); 
        }
        #endregion Cut/Copy/Paste
    }
}
