/*
 * Edits the documents of the current batch: inserting, deleting and restoring, merging, splitting,
 * saving one as a file, setting index values, and managing the job's index fields. Most edits
 * follow the same sequence. Check that CurrentBatch exists, optionally snapshot it into a
 * BatchState, call the DiskBatch operation (which hands back page maps), raise the change events,
 * update the current document and selection, then record an undo action with _undoRedoManager.
 * Merge and split walk their segments from last to first and gather the per-segment actions into
 * one compound action. That compound action carries a snapshot taken before the first change. The
 * private helpers can either register their action or return it to a caller that composes them.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Collections.Generic;

using Galtarix.Eclipse.Base;
using Galtarix.Eclipse.EclipseTools;
using Galtarix.Eclipse.EclipseStorage;
using Galtarix.Eclipse.EclipseStorage.Metadata;
using Galtarix.Eclipse.EclipseScanManagement;
using Galtarix.Eclipse.Tools;
using Galtarix.Eclipse.CommonException;

using Galtarix.Eclipse.Toolkit;

using System.Collections;
using Galtarix.Eclipse.JobsManagement.KCECRelease;
using Galtarix.VRS.UI.Common.DatabaseLookup.Entities.Data;
using Galtarix.VRS.UI.Common.DatabaseLookup.Utils;

namespace Galtarix.Eclipse.JobsManagement
{
    public partial class JobsManager : IUndoableManager
    {
        #region Insert/Create Document

        /// <summary>
        /// Checks the document limit for one extra document before anything is changed. Takes a
        /// snapshot only when an undo entry will be recorded. Afterwards the current document
        /// becomes docNumber + 1, because the new document is reported under docNumber.
        /// </summary>
        private void InsertDocumentBefore(int docNumber, bool addToUndoList)
        {
            DiskBatch batch = CurrentBatch;
            if (batch == null)
            {
                return;
            }
            // Validation runs before the snapshot and the insert, so a count that breaks the limit
            // is rejected while the batch is still untouched.
            batch.ValidateDocumentCount(batch.DocumentCount + 1);
            var batchState = addToUndoList ? new BatchState(batch) : null;

            SortedList<int, int> pageMap;
            DiskDocument diskDocument = batch.InsertDocumentBefore(docNumber, out pageMap);
            int index = batch.Documents.IndexOf(diskDocument);
            // The new document is keyed by its position in batch.Documents rather than by its
            // number; CreateDocumentAction receives it in that form.
            var newDocs = new SortedList<int, DiskDocument> { { index, diskDocument } };
            var selectedDocs = new List<int> { docNumber };

            CalculateStickyValues(docNumber);

            var results = new List<int> { docNumber };

            OnDocumentsCreated(new DocumentsCreatedEventArgs(results, pageMap));
            OnBatchDocumentCountChanged();
            SetCurrentDocument(docNumber + 1);

            // add to undo list
            if (addToUndoList)
            {
                // The viewer state is read after SetCurrentDocument, so the undo entry stores the
                // view as it is after the insert.
                var createDocumentAction = new CreateDocumentAction(batchState, newDocs, selectedDocs, _viewersManager.GetCurrentViewerState()); 
                _undoRedoManager.Add(this, createDocumentAction);
            }
        }

        /// <summary>
        /// When addToUndoList is true, the action is registered here and undoAction stays null.
        /// When it is false, no snapshot is taken and a stateless action comes back through
        /// undoAction for the caller to combine. The new document is docNumber + 1; it becomes the
        /// selection and the target of MoveToDocument.
        /// </summary>
        private void InsertDocumentAfter(int docNumber, bool addToUndoList, out CreateDocumentAction undoAction)
        {
            undoAction = null;

            DiskBatch batch = CurrentBatch;
            if (batch == null)
            {
                return;
            }
            var batchState = addToUndoList ? new BatchState(batch) : null;

            SortedList<int, int> pageMap;
            DiskDocument diskDocument = batch.InsertDocumentAfter(docNumber, out pageMap);
            // Drops the entry keyed by the anchor document from the page map before it reaches
            // DocumentsCreated listeners.
            pageMap.Remove(docNumber);
            int index = batch.Documents.IndexOf(diskDocument);
            var newDocs = new SortedList<int, DiskDocument> { { index, diskDocument } };
            var selectedDocs = new List<int> { docNumber + 1 };
            var results = new List<int> { docNumber + 1 };

            OnDocumentsCreated(new DocumentsCreatedEventArgs(results, pageMap));
            OnBatchDocumentCountChanged();

            // Sticky values for the new document are calculated after the events but before moving
            // to that document.
            CalculateStickyValues(docNumber + 1);

            MoveToDocument(docNumber + 1);

            // add to undo list
            if (addToUndoList)
            {
                var createDocumentAction = new CreateDocumentAction(batchState, newDocs, selectedDocs, _viewersManager.GetCurrentViewerState());
                _undoRedoManager.Add(this, createDocumentAction);
            }
            else
            {
                undoAction = new CreateDocumentAction(null, newDocs, selectedDocs, _viewersManager.GetCurrentViewerState());
            }
        }
       
        #endregion

        #region Working with pages
       
        /// <summary>
        /// With no batch loaded, these colour queries return an empty list, and GetSelectedColor
        /// returns ColorMode.Bw.
        /// </summary>
        public List<ColorMode> GetAvailableColorsOfSelectedPages()
        {
            if (CurrentBatch != null)
            {
                return CurrentBatch.GetAvailableColors(CurrentBatch.SelectedPages());
            }

            return new List<ColorMode>();
        }

        public List<ColorMode> GetAvailableColorsOfCurrentPage()
        {
            if (CurrentBatch != null)
            {
                return CurrentBatch.GetAvailableColors(CurrentBatch.CurrentDocumentAndPage());
            }

            return new List<ColorMode>();
        }

        public List<ColorMode> GetAvailableColors(SortedList<int, List<int>> pages)
        {
            if (CurrentBatch != null)
            {
                return CurrentBatch.GetAvailableColors(pages);
            }

            return new List<ColorMode>();
        }

        public ColorMode GetSelectedColor()
        {
            if (CurrentBatch != null)
            {
                // The selected colour is taken across all selected pages of the batch, not only
                // the current page.
                return CurrentBatch.GetSelectedColor(CurrentBatch.SelectedPages());
            }

            return ColorMode.Bw;
        }
       
        #endregion

        #region Delete

        public void DeleteSelectedDocuments()
        {
            if (CurrentBatch != null)
            {
                DeleteDocuments(CurrentBatch.SelectedDocuments(), true, true);
            }
        }
        /// <summary>
        /// Does nothing in Scanning mode. When any whole documents are selected, only those are
        /// deleted and any page selection is ignored; page deletion happens only when no document
        /// is selected.
        /// </summary>
        public void DeleteSelected()
        {
            if (_viewersManager.WorkingMode == EclipseWorkingMode.Scanning || CurrentBatch == null)
            { return; }

            if (CurrentBatch.SelectedDocumentCount > 0)
            {
                DeleteSelectedDocuments();
                return;
            }

            DeleteSelectedPages();
        }

        /// <summary>
        /// addToUndoList has three states. Null takes a snapshot and returns the action without
        /// registering it, for a caller that composes actions. True also cancels a pending cut,
        /// registers the action and returns it. False takes no snapshot and returns null.
        /// </summary>
        private DeleteDocumentsAction DeleteDocuments(List<int> documentNumbers, bool? addToUndoList, bool isManualDelete)
        {
            DiskBatch batch = CurrentBatch;
            if (batch == null || documentNumbers.Count == 0)
            {
                return null;
            }

            // if deleted selected docs
            bool deletedCurrentDocument = documentNumbers.Contains(CurrentDocumentNumber);
            var batchState = !addToUndoList.HasValue || addToUndoList.Value ? new BatchState(batch) : null;

            // Cancel cut operation
            if (addToUndoList.HasValue && addToUndoList.Value)
            {
                this.CancelCut();
            }
            SortedList<int, int> pageMaps;

            // pageMaps is filled by the batch and passed unchanged to DocumentsDeleted listeners;
            // the returned documents are kept for UndeleteDocuments.
            var deletedDocs = batch.DeleteDocuments(documentNumbers, out pageMaps, isManualDelete);

            // Events are raised in a fixed order: the deletion first, then document, page,
            // selected-document and selected-page counts.
            OnDocumentsDeleted(new DocumentsDeletedEventArgs(documentNumbers, pageMaps));
            OnBatchDocumentCountChanged();
            OnBatchPageCountChanged();
            OnBatchSelectedDocumentCountChanged();
            OnBatchSelectedPageCountChanged();

            if (deletedCurrentDocument)
            {
                // after to delete document, set current document to first document
                SetCurrentDocument(0);
            }
            else
            {
                // Re-applies the same number so the current-document setter runs against the batch
                // as it is after the deletion.
                SetCurrentDocument(CurrentDocumentNumber);
            }
            if (addToUndoList.HasValue && !addToUndoList.Value)
            {
                return null;
            }

            DeleteDocumentsAction deleteDocumentsAction = new DeleteDocumentsAction(batchState,deletedDocs,
                                                        documentNumbers, _viewersManager.GetCurrentViewerState());

            // add to undo list
            if (addToUndoList.HasValue)
            {
                _undoRedoManager.Add(this, deleteDocumentsAction);
            }
            return deleteDocumentsAction;
        }

        /// <summary>
        /// Puts previously deleted documents back into the batch, which reports their new numbers.
        /// Listeners see them as newly created documents. The old selection is cleared first, so
        /// the restored documents end up as the only selection.
        /// </summary>
        private void UndeleteDocuments(SortedList<int, DiskDocument> deletedDocuments,bool isManualDelete)
        {
            DiskBatch batch = CurrentBatch;
            if (batch == null)
            {
                return;
            }

            SortedList<int, int> pageMaps;

            List<int> undeletedDocs = batch.UndeleteDocuments(deletedDocuments, out pageMaps, isManualDelete);

            OnDocumentsCreated(new DocumentsCreatedEventArgs(undeletedDocs, pageMaps));
            OnBatchDocumentCountChanged();
            OnBatchPageCountChanged();
            OnBatchSelectedDocumentCountChanged();
            OnBatchSelectedPageCountChanged();

            UnselectDocuments(SelectedDocuments());
            SelectDocuments(undeletedDocs);
        }

        #endregion

        #region Merge

        /// <summary>
        /// Returns null without changes when there is no batch, an empty list, or a single document
        /// that is already the destination. Even with addToUndoList true, the action is only
        /// returned, never registered; the public merge methods wrap it. Listeners see dest as
        /// changed and the absorbed documents as deleted, in that order.
        /// </summary>
        private MergeDocumentsAction MergeDocuments(List<int> docNumbers, int dest, bool addToUndoList)
        {
            DiskBatch batch = CurrentBatch;
            if (batch == null || docNumbers.Count == 0 || (docNumbers.Count == 1 && docNumbers[0] == dest))
            {
                return null;
            }

            // The snapshot and the cut cancel happen only for the undoable path; with false the
            // merge runs with no state captured.
            var batchState = addToUndoList ? new BatchState(batch) : null;

            if (addToUndoList)
            {
                // Cancel cut operation
                this.CancelCut();
            }

            SortedList<int, int> pages;
            SortedList<int, DiskDocument> deletedDocuments;
            List<int> deletedDocumentNumbers;

            // The batch returns three things for the undo: the numbers it removed, the removed
            // documents themselves, and the page map of the merged result.
            SortedList<int, int> newPages = batch.MergeDocuments(docNumbers, dest, out deletedDocumentNumbers,
                out deletedDocuments, out pages);

            OnDocumentsChanged(new DocumentsChangedEventArgs(new List<int>() { dest }));
            OnDocumentsDeleted(new DocumentsDeletedEventArgs(deletedDocumentNumbers, pages));
            OnBatchDocumentCountChanged();
            OnBatchSelectedDocumentCountChanged();

            UnselectDocuments(SelectedDocuments());
            // Selection is cleared and the destination becomes current, so after a merge the
            // merged document is shown.
            SetCurrentDocument(dest);

            if (addToUndoList)
            {

                var mergeDocumentsAction = new MergeDocumentsAction(batchState, docNumbers, dest,
                                                        newPages, deletedDocuments, _viewersManager.GetCurrentViewerState());
                return mergeDocumentsAction;
            }
            return null;
        }

        /// <summary>
        /// Reverses a merge from the saved page map and the removed documents. It raises
        /// DocumentsCreated for the documents the batch restores, then DocumentsChanged for every
        /// document keyed in pageMap. Selection and the current document are left as they are.
        /// </summary>
        private void UnmergeDocuments(int source, SortedList<int, int> pageMap, List<int> docNumbers, 
            SortedList<int, DiskDocument> deletedDocs)
        {
            DiskBatch batch = CurrentBatch;
            if (batch == null)
            {
                return;
            }

            SortedList<int, int> pages;
            List<int> undeletedDocuments;

            batch.UnmergeDocuments(source, pageMap, docNumbers, deletedDocs, out undeletedDocuments, out pages);

            OnDocumentsCreated(new DocumentsCreatedEventArgs(undeletedDocuments, pages));
            OnDocumentsChanged(new DocumentsChangedEventArgs(pageMap.Keys));
            OnBatchDocumentCountChanged();
            OnBatchSelectedDocumentCountChanged();
        }

        public void MergeSelectedDocuments()
        {
            if (CurrentBatch == null)
            {
                return;
            }

            // create a a copy
            BatchState batchStateBeforeMerge = new BatchState(CurrentBatch);

            List<MergeDocumentsAction> mergeActions = new List<MergeDocumentsAction>();

            // Segments are processed last to first, so a merge changes the batch only after the
            // earlier segments have already been read from this list.
            List<List<int>> segments = CurrentBatch.SelectedSegments();
            for (int i = segments.Count - 1; i >= 0; i--)
            {
                // A segment of one document has nothing to merge and is skipped; each longer
                // segment collapses into its first entry.
                if (segments[i].Count > 1)
                {
                    MergeDocumentsAction mergeDocumentsAction = MergeDocuments(segments[i], segments[i][0], true);
                    mergeActions.Add(mergeDocumentsAction);
                }
            }
            // All segment merges become one MergeSegmentsAction, so they sit in the undo list as a
            // single entry; nothing is recorded when no segment qualified.
            if (mergeActions.Count > 0)
            {
                _undoRedoManager.Add(this, new MergeSegmentsAction(batchStateBeforeMerge, mergeActions, _viewersManager.GetCurrentViewerState()));
            }
        }

        /// <summary>
        /// Extends each selected segment with the document right after its last entry and merges
        /// the lot into the segment's first entry. Example: segment {4, 5} in a batch whose last
        /// document is 9 becomes {4, 5, 6}, merged into 4. A segment ending at LastDocumentNumber
        /// is skipped.
        /// </summary>
        public void MergeWithNextDocument()
        {
            // create a a copy
            BatchState batchStateBeforeMerge = new BatchState(CurrentBatch);

            List<MergeDocumentsAction> mergeActions = new List<MergeDocumentsAction>();

            List<List<int>> segments = CurrentBatch.SelectedSegments();
            for (int i = segments.Count - 1; i >= 0; i--)
            {
                if (segments[i].Count > 0)
                {
                    int docNo = segments[i][segments[i].Count - 1] + 1;
                    if (docNo <= CurrentBatch.LastDocumentNumber)
                    {
                        segments[i].Add(docNo);

                        MergeDocumentsAction mergeDocumentsAction = MergeDocuments(segments[i], segments[i][0], true);
                        mergeActions.Add(mergeDocumentsAction);
                    }
                }
            }
            if (mergeActions.Count > 0)
            {
                _undoRedoManager.Add(this, new MergeSegmentsAction(batchStateBeforeMerge, mergeActions, _viewersManager.GetCurrentViewerState()));
            }
        }

        /// <summary>
        /// Adds the document just before each segment's first entry and merges everything into that
        /// earlier document. Example: segment {4, 5} becomes the list {4, 5, 3}, with destination
        /// 3. The added number goes at the end of the list, but it is passed as dest explicitly. A
        /// segment that starts at FirstDocumentNumber is skipped.
        /// </summary>
        public void MergeWithPreviousDocument()
        {
            // create a a copy
            BatchState batchStateBeforeMerge = new BatchState(CurrentBatch);

            List<MergeDocumentsAction> mergeActions = new List<MergeDocumentsAction>();

            List<List<int>> segments = CurrentBatch.SelectedSegments();
            for (int i = segments.Count - 1; i >= 0; i--)
            {
                if (segments[i].Count > 0)
                {
                    int docNo = segments[i][0] - 1;
                    if (docNo >= CurrentBatch.FirstDocumentNumber)
                    {
                        segments[i].Add(docNo);

                        // Passing docNo instead of segments[i][0] is what makes the earlier
                        // document the one that survives.
                        MergeDocumentsAction mergeDocumentsAction = MergeDocuments(segments[i], docNo, true);
                        mergeActions.Add(mergeDocumentsAction);
                    }
                }
            }
            if (mergeActions.Count > 0)
            {
                _undoRedoManager.Add(this, new MergeSegmentsAction(batchStateBeforeMerge, mergeActions, _viewersManager.GetCurrentViewerState()));
            }
        }

        /// <summary>
        /// Mirrors the conditions of the three merge methods so callers can enable them. Each flag
        /// is OR-ed over all selected segments and becomes true if any one segment qualifies.
        /// Example: with selected segments {1} and {4, 5} in a batch numbered 1 to 9, all three
        /// flags come out true.
        /// </summary>
        public void AvailableMerges(out bool merge, out bool mergeWithPrev, out bool mergeWithNext)
        {
            merge = mergeWithPrev = mergeWithNext = false;

            List<List<int>> segments = CurrentBatch.SelectedSegments();
            for (int i = segments.Count - 1; i >= 0; i--)
            {
                if (segments[i].Count > 0)
                {
                    mergeWithPrev |= (segments[i][0] - 1 >= CurrentBatch.FirstDocumentNumber);
                    mergeWithNext |= (segments[i][segments[i].Count - 1] + 1 <= CurrentBatch.LastDocumentNumber);
                }

                merge |= (segments[i].Count > 1);
            }
        }
        #endregion

        #region Split

        /// <summary>
        /// Ignores document number 0. After the split, the new document docNumber + 1 is reported
        /// as created, both halves as changed, and sticky values are computed for the new one. The
        /// selection is cleared and the current page becomes page 1 of the new document. The action
        /// carries no snapshot and is never registered here; SplitFromPages wraps it.
        /// </summary>
        private void SplitDocument(int docNumber, int pageNumber, out SplitDocumentAction undoAction)
        {
            undoAction = null;

            DiskBatch batch = CurrentBatch;
            if (batch == null || docNumber == 0)
            {
                return ;
            }

            SortedList<int, int> pageMaps;

            batch.SplitDocument(docNumber, pageNumber, out pageMaps);

            OnDocumentsCreated(new DocumentsCreatedEventArgs(new List<int> { docNumber + 1 }, pageMaps));
            OnDocumentsChanged(new DocumentsChangedEventArgs(new List<int>() { docNumber, docNumber + 1 }));
            OnBatchDocumentCountChanged();
            OnBatchSelectedDocumentCountChanged();

            CalculateStickyValues(docNumber + 1);

            UnselectDocuments(SelectedDocuments());
            UnselectPages(SelectedPages());
            SetCurrentPage(new PageID(docNumber + 1, 1));

            undoAction = new SplitDocumentAction(null, docNumber, pageNumber, _viewersManager.GetCurrentViewerState());
        }

        /// <summary>
        /// Moves the chosen page back to the first page of its sheet through GetFirstPageFrom, so
        /// the split lands on a sheet boundary. It does nothing when there is no current document
        /// or the page number is not found in it.
        /// </summary>
        public void SplitFrom(int pageNumber)
        {
            if (CurrentDocument == null)
            { return; }

            DiskPage splitPage = CurrentDocument.GetPage(pageNumber);
            if (splitPage == null)
            {
                return;
            }

            SortedList<int, List<int>> pages = new SortedList<int, List<int>>();
            pages.Add(CurrentDocument.Number, new List<int>());
            pages[CurrentDocument.Number].Add(CurrentDocument.GetFirstPageFrom(splitPage));

            SplitFromPages(pages);
        }

        public void SplitFromSelectedPages()
        {
            if (CurrentBatch == null)
            { return; }

            // Takes the first page of every selected sheet, keyed by document number, so each
            // selected sheet starts a new document.
            SplitFromPages(CurrentBatch.FirstPagesOfSelectedSheets());
        }

        private void SplitFromPages(SortedList<int, List<int>> pages)
        {
            if (CurrentBatch == null)
            {
                return;
            }
            // Each page listed past the first of its document starts one more document.
            CurrentBatch.ValidateDocumentCount(CurrentBatch.DocumentCount + pages.Values.Sum(documentPages => documentPages.Count(pageNumber => pageNumber > 1)));

            // The snapshot follows validation, so a split that would break the limit never reaches
            // the undo list.
            BatchState batchStateBeforeSplit = new BatchState(CurrentBatch);

            List<SplitDocumentAction> splitActions = new List<SplitDocumentAction>();

            // Unlike merge, this cancels a pending cut on every call, because split is always
            // undoable.
            this.CancelCut();

            // Documents run from last to first, and pages within a document from highest to
            // lowest. Splitting at a later page first keeps the smaller page numbers of the same
            // document valid. Example: for document 2 with pages [3, 5], the split at 5 comes
            // first, and page 3 still belongs to document 2 for the next split.
            for (int i = pages.Count - 1; i >= 0; i--)
            {
                for (int j = pages.Values[i].Count - 1; j >= 0; j--)
                {
                    // Page 1 already begins its document, so it produces no split; this matches
                    // the count used for validation.
                    if(pages.Values[i][j] > 1)
                    {
                        SplitDocumentAction splitDocumentAction;
                        SplitDocument(pages.Keys[i], pages.Values[i][j], out splitDocumentAction);

                        splitActions.Add(splitDocumentAction);
                    }
                }
            }
            if (splitActions.Count > 0)
            {
                _undoRedoManager.Add(this, new SplitDocumentsAction(batchStateBeforeSplit, splitActions, _viewersManager.GetCurrentViewerState()));
            }
        }

        /// <summary>
        /// Returns false in Scanning and Review modes. Otherwise it returns true as soon as any
        /// selected page could begin a new document. A page beyond 2 always qualifies. Page 2
        /// qualifies only when it lies on a different sheet from page 1. Page 1 never qualifies.
        /// </summary>
        public bool CanSplit()
        {
            if (_viewersManager.WorkingMode == EclipseWorkingMode.Scanning || _viewersManager.WorkingMode == EclipseWorkingMode.Review)
            {
                return false;
            }
            foreach (KeyValuePair<int, List<int>> selectedPages in SelectedPages())
            {
                foreach (int pageNumber in selectedPages.Value)
                {
                    if (pageNumber > 2)
                    {
                        return true;
                    }
                    // The first page of document is the back side of last sheet of the previous document and the current page is front side
                    if (pageNumber == 2 && CurrentBatch.GetDocument(selectedPages.Key).GetPage(pageNumber).SheetNumber != CurrentBatch.GetDocument(selectedPages.Key).GetPage(pageNumber - 1).SheetNumber)
                    {
                        return true;
                    }
                }
            }
            return false;
        }
        #endregion

        #region Save Document
        /// <summary>
        /// Does nothing without a current document. The file name is trimmed first. When
        /// ProcessExistedFile returns true, the save is abandoned before any conversion. Any
        /// failure inside the try becomes a DocumentCannotBeSavedAsFile exception that carries the
        /// current document number and the original message.
        /// </summary>
        public void SaveCurrentDocumentAs(IDocumentOutputConverter converter, string outputFileName)
        {
            if (CurrentDocument == null)
            { return; }

            outputFileName = outputFileName.Trim();
            if (ProcessExistedFile(outputFileName))
                return;

            try
            {
                // In DiskInfinity mode, every page's original image is requested through Storage
                // under that page's SyncRoot lock before conversion; the returned image is not
                // kept here.
                if (Storage.AppMode == AppMode.DiskInfinity)
                {
                    foreach (DiskPage page in CurrentDocument.Pages)
                    {
                        if (CurrentBatch != null)
                        {
                            lock (page.SyncRoot)
                            {
                                Storage.GetImage(StorageMode.Original).GetPageImage(
                                        CurrentBatch.Header.JobName,
                                        CurrentBatch.BatchPath,
                                        Path.GetFileName(page.PageInfo.OutputFileName),
                                        PageMetaData.AllData
                                    );
                            }
                        }
                    }
                }
                // A new instance of the converter's runtime type is created, so the passed object
                // only supplies its type. That type needs a public parameterless constructor,
                // otherwise CreateInstance throws and the error is wrapped like any other.
                var outputConvert = Activator.CreateInstance(converter.GetType()) as IDocumentOutputConverter;
                outputConvert.Convert(CurrentDocument, outputFileName);
            }
            catch (Exception exception)
            {
                throw ExceptionFactory.CreateException(
                    DocumentExceptionEnum.DocumentCannotBeSavedAsFile,
                    new Dictionary<DocumentExceptionParamEnum, object>
                {
                    { DocumentExceptionParamEnum.DocNumber, CurrentDocumentNumber },
                    { DocumentExceptionParamEnum.ExceptionMessage, exception.Message }
                }
                    );
            }
        }

        #endregion

        #region Working with index fields / sticky values
        /// <summary>
        /// For every document and every job index field that has neither an entered value nor an
        /// auto-indexed value, stores an auto value taken from GetIndexValueData. If reading that
        /// value throws, null is stored instead. Either way the field then has an auto entry, so a
        /// later call skips it.
        /// </summary>
        public void SetAllIndexValues()
        {
            foreach (DiskDocument diskDocument in CurrentBatch.Documents)
            {
                foreach (IndexField indexField in CurrentJob.IndexFields)
                {
                    if (!diskDocument.DocumentInfo.IndexValues.ContainsKey(indexField.Id) && !diskDocument.DocumentInfo.AutoIndexedValues.ContainsKey(indexField.Id))
                    {
                        try
                        {
                            IndexValueData iVD = diskDocument.GetIndexValueData(indexField.Id);
                            diskDocument.SetAutoIndexValueData(indexField.Id, iVD.Value);
                        }
                        catch
                        {
                            diskDocument.SetAutoIndexValueData(indexField.Id, null);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Does nothing without a batch; each document drops its own unused index values.
        /// DeleteCurrentIndexField calls this once the field is gone.
        /// </summary>
        public void RemoveUnusedIndexValues()
        {
            if (CurrentBatch == null)
            {
                return;
            }

            foreach (DiskDocument d in CurrentBatch.Documents)
            {
                d.RemoveUnusedIndexValues();
            }
        }

        /// <summary>
        /// The public entry point always records an undo entry when the value really changes.
        /// </summary>
        public void SetIndexValue(Guid guid, string value, int nConfidence, bool validate)
        {
            SetIndexValue(guid, value, nConfidence, validate, true);
        }

        /// <summary>
        /// Takes before and after images only when addToUndoList is true. For ODBC fields, the
        /// images also include every document field that references the job's default ODBC source,
        /// because ForceUpdateOdbc can rewrite them. A non-ODBC change is dropped early when the
        /// old value is non-empty and both value and confidence are unchanged. An empty old value
        /// never short-circuits.
        /// </summary>
        private void SetIndexValue(Guid guid, string value, int nConfidence, bool validate, bool addToUndoList)
        {
            if (CurrentDocument == null)
            { return; }

            var batchInfo = addToUndoList ? new BatchState(CurrentBatch) : null;

            // get old value index value before change to undo-list? 
            IndexField indexField = CurrentJob.GetIndexField(guid);
            string oldValue = string.Empty;

            SortedList<Guid, string> oldIndexValues = new SortedList<Guid, string>();
            SortedList<Guid, string> newIndexValues = new SortedList<Guid, string>();
            int oldConfidence = 0;

            if (addToUndoList)
            {
                // Read before SetIndexValue, so it holds the value that undo must restore; a null
                // value is compared as an empty string.
                IndexValueData iVD = CurrentDocument.GetINDEXEDValueData(guid);
                oldValue = iVD.Value == null ? string.Empty : iVD.Value;

                oldIndexValues.Add(iVD.Id, iVD.Value);

                if (indexField.FieldType == IndexFieldInfo.Type.ODBC)
                {
                    foreach (IndexField f in CurrentDocument.IndexFields)
                    {
                        if (f.HasDbReference(CurrentDocument.OfBatch.OfJob.DefaultIndexValue.Odbc))
                        {
                            IndexValueData iVData = CurrentDocument.GetINDEXEDValueData(f.Id);
                            oldIndexValues.Add(iVData.Id, iVData.Value == null ? string.Empty : iVData.Value);
                        }
                    }
                }
                oldConfidence = iVD.Confidence;

                // only insert into undo-list when value changed
                if (indexField.FieldType != IndexFieldInfo.Type.ODBC)
                {
                    if (!string.IsNullOrEmpty(oldValue) && oldValue.Equals(value) && oldConfidence == nConfidence)
                    {
                        return;
                    }
                }
            }

            // The ODBC row is loaded before the field is set, so the linked fields are already
            // updated when IndexValueChanged fires.
            if (indexField.FieldType == IndexFieldInfo.Type.ODBC)
                ForceUpdateOdbc(indexField.DataSource, value);
            CurrentDocument.SetIndexValue(guid, value, nConfidence, validate, true);
            
            // get new value index value after change
            OnIndexValueChanged(guid);

            if (addToUndoList)
            {
                newIndexValues.Add(guid, value);

                if (indexField.FieldType == IndexFieldInfo.Type.ODBC)
                {
                    foreach (IndexField f in CurrentDocument.IndexFields)
                    {
                        if (f.HasDbReference(CurrentDocument.OfBatch.OfJob.DefaultIndexValue.Odbc))
                        {
                            IndexValueData iVData = CurrentDocument.GetINDEXEDValueData(f.Id);
                            newIndexValues.Add(iVData.Id, iVData.Value == null ? string.Empty : iVData.Value);
                        }
                    }
                }
                // check anythings changed ?
                bool isChanged = !oldValue.Equals(value);
                // Besides the main value, a change in any ODBC-linked field counts. Fields missing
                // from either image are skipped. Example: the key stays "100" but a linked field
                // goes from "A" to "B", so the entry is still recorded.
                foreach (IndexField f in CurrentDocument.IndexFields)
                {
                    if (f.HasDbReference(CurrentDocument.OfBatch.OfJob.DefaultIndexValue.Odbc))
                    { 
                        oldIndexValues.TryGetValue(f.Id, out var oldVal);
                        newIndexValues.TryGetValue(f.Id, out var newVal);
                        if (oldVal != null && newVal != null)
                        {
                            if (!oldVal.Equals(newVal))
                            {
                                isChanged = true;
                                break;
                            }
                        }
                    }
                }
                if (isChanged)
                { 
                    // The action holds both images plus the document number and field label, so
                    // undo can rewrite every affected field and not only the edited one.
                    var setIndexValueAction = new SetIndexValueAction(batchInfo, oldValue, value, guid, CurrentJob.GetIndexField(guid).Label, CurrentDocument.Number, oldIndexValues, newIndexValues, _viewersManager.GetCurrentViewerState());
                    _undoRedoManager.Add(this, setIndexValueAction);
                }
            }
        }
        /// <summary>
        /// Keeps the field's existing confidence instead of taking a new one.
        /// </summary>
        private void SetIndexValue(Guid guid, string value, bool validate, bool addToUndoList)
        {
            int nConfidence = CurrentDocument.GetConfidenceValue(guid);
            SetIndexValue(guid, value, nConfidence, validate, addToUndoList);
        }

        /// <summary>
        /// Writes each saved value back with the field's current confidence and no validation. It
        /// then re-runs matching-row validation and raises IndexValueChanged per field. It touches
        /// only CurrentDocument and records nothing in the undo list.
        /// </summary>
        private void UndoRedoSettingIndexValue(SortedList<Guid, string> indexValues)
        {
            foreach (KeyValuePair<Guid, string> pair in indexValues)
            {
                int confidence = CurrentDocument.GetConfidenceValue(pair.Key);
                CurrentDocument.SetIndexValue(pair.Key, pair.Value, confidence, false, false);
                CurrentDocument.ValidateMatchingRowValue(pair.Key, pair.Value, false);
                OnIndexValueChanged(pair.Key);
            }
        }
        #endregion

        #region Navigation
        /// <summary>
        /// Each navigation check returns false without a batch. It returns true only when the
        /// target document exists and is a different object from CurrentDocument, so a
        /// single-document batch allows no movement.
        /// </summary>
        public bool CanGotoLastDocument()
        {
            if (CurrentBatch == null)
            {
                return false;
            }

            DiskDocument docInLastPage = CurrentBatch.GetDocument(CurrentBatch.LastDocumentNumber);
            return docInLastPage != null && docInLastPage != CurrentDocument;
        }

        public bool CanGotoNextDocument()
        {
            if (CurrentBatch == null)
            {
                return false;
            }

            // Uses the batch's notion of "next" from the current number rather than adding 1, so
            // gaps in numbering are handled by the batch.
            DiskDocument nextDoc = CurrentBatch.GetNextDocument(CurrentDocumentNumber);
            return nextDoc != null && nextDoc != CurrentDocument;
        }

        public bool CanGotoPreviousDocument()
        {
            if (CurrentBatch == null)
            {
                return false;
            }

            DiskDocument prevDoc = CurrentBatch.GetPreviousDocument(CurrentDocumentNumber);
            return prevDoc != null && prevDoc != CurrentDocument;
        }

        public bool CanGotoFirstDocument()
        {
            if (CurrentBatch == null)
            {
                return false;
            }

            DiskDocument firstDocument = CurrentBatch.GetDocument(CurrentBatch.FirstDocumentNumber);
            return firstDocument != null && firstDocument != CurrentDocument;
        }
        #endregion

        #region Working with ODBC table
        /// <summary>
        /// Loads the row matching value into CurrentDocument.OdbcIndexValues, then refreshes the
        /// fields bound to it. When DataSourceIsEmpty is true, the row comes from a lookup for
        /// value, and the first row of the result is used. Otherwise the active table is searched
        /// for an exact match. In the lookup branch a null table leaves the document's ODBC values
        /// as they were.
        /// </summary>
        private void ForceUpdateOdbc(DataSourceObject dataSource, string value)
        {
            if (DataHelper.DataSourceIsEmpty(dataSource))
            {
                DataTable dt = DataHelper.GetExistedFieldDataTable(value, dataSource);
                // The raw DataTable is wrapped in a TableObject only so the same ExtractRowValue
                // used by the other branch can read its first row.
                TableObject tableObj = new TableObject();
                tableObj.Data = dt;
                if (dt != null)
                {
                    // get the 1st row in result
                    CurrentDocument.OdbcIndexValues.Clear();
                    CurrentDocument.OdbcIndexValues = tableObj.ExtractRowValue(0);
                    CurrentDocument.UpdateRelatedDbIndexFields();
                }
            }
            else
            {
                CurrentDocument.OdbcIndexValues.Clear();
                int index = dataSource.ActiveTable.FindItemExaclty(value);
                CurrentDocument.OdbcIndexValues = dataSource.ActiveTable.ExtractRowValue(index);
                CurrentDocument.UpdateRelatedDbIndexFields();
            }
        }
        #endregion

        #region Working with IndexField

        /// <summary>
        /// Compares against the position read back after assignment, so CurrentIndexFieldChanged
        /// fires only when the stored position actually differs.
        /// </summary>
        public void SetCurrentIndexFieldPosition(int pos)
        {
            if (CurrentJob == null)
            {
                return;
            }

            int tmp = CurrentJob.CurrentIndexFieldPosition;
            CurrentJob.CurrentIndexFieldPosition = pos;
            if (tmp != CurrentJob.CurrentIndexFieldPosition)
            {
                OnCurrentIndexFieldChanged();
            }
        }

        public void SetCurrentIndexField(Guid guid)
        {
            SetCurrentIndexField(guid, false);
        }

        /// <summary>
        /// sendUpdate forces the event even when the current field was already the one selected.
        /// </summary>
        public void SetCurrentIndexField(Guid guid, bool sendUpdate)
        {
            if (CurrentJob == null)
            {
                return;
            }

            int tmp = CurrentJob.CurrentIndexFieldPosition;
            CurrentJob.SetCurrentIndexField(guid);
            if (tmp != CurrentJob.CurrentIndexFieldPosition || sendUpdate)
            {
                OnCurrentIndexFieldChanged();
            }
        }

        /// <summary>
        /// Reorders the current field to index. Both the list event and the current-field event
        /// fire only when its position actually changed.
        /// </summary>
        public void MoveCurrentIndexFieldTo(int index)
        {
            if (CurrentJob == null)
            {
                return;
            }

            int tmp = CurrentJob.CurrentIndexFieldPosition;
            CurrentJob.MoveCurrentIndexFieldTo(index);
            if (tmp != CurrentJob.CurrentIndexFieldPosition)
            {
                OnIndexFieldsListChanged();
                OnCurrentIndexFieldChanged();
            }
        }

        /// <summary>
        /// Creates a new field on the job and raises the list event and then the current-field
        /// event.
        /// </summary>
        public void NewIndexField()
        {
            if (CurrentJob == null)
            {
                return;
            }

            CurrentJob.NewIndexField();

            OnIndexFieldsListChanged();
            OnCurrentIndexFieldChanged();
        }

        /// <summary>
        /// Before deletion, an ODBC field resets the job's default ODBC value and flags that REGEX
        /// masks need rebuilding. The field's data source is dropped, and its template zone image
        /// file is deleted if present, ignoring any error. Afterwards the field's values are
        /// removed from every document, the events fire, and KCEC is told about the deletion. When
        /// no fields remain, template zones are switched off.
        /// </summary>
        public void DeleteCurrentIndexField()
        {
            if (CurrentJob == null)
            {
                return;
            }

            bool isDeletedOdbcField = false;

            if (CurrentJob.CurrentIndexField.FieldType == IndexFieldInfo.Type.ODBC)
            {
                CurrentJob.DefaultIndexValue.ResetOdbc();
                isDeletedOdbcField = true;
            }

            // cause deallocate preview table
            CurrentJob.CurrentIndexField.DataSource = null;

            // Looks up the zone for this field; its image file is tied to the field and is removed
            // along with it.
            if (GetIndexFieldZoneInfoByMode(CurrentJob.CurrentIndexField.Id,CurrentJob.Profile.OCRSettings.TemplateZones) != null)
            {
                string fileImageName = GetIndexFieldZoneInfoByMode(CurrentJob.CurrentIndexField.Id, CurrentJob.Profile.OCRSettings.TemplateZones).Image;
                if (!string.IsNullOrEmpty(fileImageName) && File.Exists(fileImageName))
                {
                    try
                    {
                        File.Delete(fileImageName);
                    }
                    catch
                    {
                        // Do nothing
                    }
                }
            }
            // Kept because CurrentIndexField refers to a different field once
            // DeleteCurrentIndexField has run, and the KCEC notification needs the deleted field's
            // label.
            var currentField = CurrentJob.CurrentIndexField;
            CurrentJob.DeleteCurrentIndexField();
            RemoveUnusedIndexValues();

            if (isDeletedOdbcField)
            {
                // Only REGEX fields rebuild their element masks, and only when an ODBC field was
                // removed.
                foreach (IndexField indexField in CurrentJob.IndexFields)
                {
                    if (indexField.FieldType == IndexFieldInfo.Type.REGEX)
                    {
                        indexField.UpdateElementMask();
                    }
                }
            }

            OnIndexFieldsListChanged();
            OnCurrentIndexFieldChanged();

            if (CurrentJob != null && IsReleaseScriptKCEC(CurrentJob.Profile.CurrentReleaseScriptId))
            {
                KCECSetupManager.NotifyIndexDeleteEvent(CurrentJob, currentField.Label);
            }

            if (CurrentJob.IndexFields == null || CurrentJob.IndexFields.Length == 0)
            {
                CurrentJob.Profile.OCRSettings.TemplateZones = false;
            }
        }

        /// <summary>
        /// Allowed whenever a job is loaded; there is no limit on the number of fields.
        /// </summary>
        public bool NewIndexFieldAllowed()
        {
            return CurrentJob != null;
        }

        /// <summary>
        /// Acts only when the flag really changes. Changing read-only clears the whole undo/redo
        /// history, so no earlier action can be replayed against the new setting.
        /// </summary>
        public void SetCurrentIndexFieldReadOnly(bool value)
        {
            if (CurrentIndexField != null && CurrentIndexField.ReadOnly != value)
            {
                CurrentIndexField.ReadOnly = value;

                OnCurrentIndexFieldSettingsChanged(IndexFieldSettingChangedType.ReadOnly);
                _undoRedoManager.Clear();
            }
        }

        /// <summary>
        /// Unlike ReadOnly, changing this flag leaves the undo history intact.
        /// </summary>
        public void SetCurrentIndexFieldShowInDocTitle(bool value)
        {
            if (CurrentIndexField != null && CurrentIndexField.ShowInDocTitle != value)
            {
                CurrentIndexField.ShowInDocTitle = value;

                OnCurrentIndexFieldSettingsChanged(IndexFieldSettingChangedType.ShowInDocTitle);
            }
        }

        /// <summary>
        /// Validates a proposed new label for the current field. A label equal to the current one,
        /// ignoring case under the current culture, is accepted with no check. Example: renaming
        /// "Invoice" to "INVOICE" passes straight through. Any other label that already exists on
        /// the job throws IndexNameFieldExisted before ValidateLabel runs.
        /// </summary>
        public void ValidateIndexField(string value)
        {
            if (!CurrentIndexField.Label.Equals(value, StringComparison.CurrentCultureIgnoreCase))
            {
                if (CurrentJob.IndexFieldExists(value))
                {
                    throw ExceptionFactory.CreateException(
                        IndexingExceptionEnum.IndexNameFieldExisted,
                        new Dictionary<IndexingExceptionParamEnum, object>
                    {
                        { IndexingExceptionParamEnum.FieldName, value }
                    }
                        );
                }
                CurrentIndexField.ValidateLabel(value);
            }
        }
        #endregion
    }
}
