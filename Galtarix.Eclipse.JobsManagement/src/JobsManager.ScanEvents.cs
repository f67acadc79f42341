/*
 * Moves the cursor through a batch's pages and documents, and applies sheets from the scan manager
 * to the current batch by appending them, inserting them after a multifeed, or rescanning selected
 * pages. Navigation methods work out a target index, or a document and page number, and end in
 * MoveToPageIndex or MoveToPage; MoveToPage also resets the selection to the target page. The scan
 * handlers share several pieces of state: counters for missing pages and autosave, the undo list
 * _scannedItems, and the multifeed insertion state. The corrections handlers move to the affected
 * page before undo or redo and keep batch color counts in step. Every handler first returns
 * without changes when the job or batch is invalid.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using Galtarix.Eclipse;
using Galtarix.Eclipse.Tools;
using Galtarix.Eclipse.Base;
using Galtarix.Eclipse.DataContract;
using Galtarix.Eclipse.Toolkit;
using Galtarix.Eclipse.Toolkit.Pages;
using Galtarix.Eclipse.CommonException;
using Galtarix.Eclipse.EclipseScanManagement;
using Galtarix.Eclipse.EclipseTools;
using Galtarix.VRS.UI.Common.Tools;

namespace Galtarix.Eclipse.JobsManagement
{
	/// <summary>
	/// This class contain the methods that power the job management
	/// functions such as: move to first page, go to next document etc.
	/// </summary>
	public partial class JobsManager : IUndoableManager
	{
        /// <summary>
        /// Advances one step in the batch's extended index order, starting from the current
        /// document and page. When crossDocument is false and the next index belongs to a different
        /// document number, the call does nothing, which keeps the cursor inside one document. The
        /// move itself is left to MoveToPageIndex.
        /// </summary>
        public void MoveToNextPage(bool crossDocument)
        {
            if (CurrentBatch == null)
            {
                return;
            }

            int extendedIndex = CurrentBatch.GetExtendedIndex(new PageID(CurrentDocumentNumber, CurrentPageNumber));
            // Without a current document there is no position to step from, so the first index of
            // the batch is used instead of incrementing.
            if (CurrentDocument == null)
            {
                extendedIndex = 0;
            }
            else
            {
                extendedIndex++;
            }

            // Example: on the last page of document 2 with crossDocument false, the next index
            // maps to document 3, so the method returns without moving.
            if (CurrentBatch.GetPageID(extendedIndex).DocumentNumber != CurrentDocumentNumber && !crossDocument)
            {
                return;
            }

            MoveToPageIndex(extendedIndex);
        }

        /// <summary>
        /// Parameterless overload that always allows crossing into the previous document.
        /// </summary>
        public void MoveToPrevPage()
        {
            MoveToPrevPage(true);
        }

        /// <summary>
        /// Steps back one index. Without a current document it jumps to the last index of the
        /// batch, which is the range minus one.
        /// </summary>
        public void MoveToPrevPage(bool crossDocument)
        {
            if (CurrentBatch == null)
            {
                return;
            }

            int extendedIndex = CurrentBatch.GetExtendedIndex(new PageID(CurrentDocumentNumber, CurrentPageNumber));
            if (CurrentDocument == null)
            {
                extendedIndex = CurrentBatch.GetExtendedIndexRange() - 1;
            }
            else if (CurrentDocument.PageCount == 0 || CurrentPage != null)
            {
                // The index is only decremented when the document has no pages or a page is
                // current. If the document has pages but none is current, the index found for the
                // current position is used as it is.
                extendedIndex--;
            }

            // Clamps to the first index. For example, stepping back from index 0 gives -1, which
            // becomes 0, so moving back at the top of the batch stays at the top.
            if (extendedIndex < 0)
            {
                extendedIndex = 0;
            }

            if (CurrentBatch.GetPageID(extendedIndex).DocumentNumber != CurrentDocumentNumber && !crossDocument)
            {
                return;
            }

            MoveToPageIndex(extendedIndex);
        }

        /// <summary>
        /// Makes a single page both the selection and the current position. Every selected page is
        /// unselected first, then only the target page is selected under its document number, and
        /// only then does SetCurrent move the cursor.
        /// </summary>
        public void MoveToPage(int documentNumber, int pageNumber)
        {
            if (CurrentBatch == null)
            {
                return;
            }

            UnselectPages(SelectedPages()); // unselect all pages

            SortedList<int, List<int>> pagesToSelect = new SortedList<int, List<int>>();
            pagesToSelect.Add(documentNumber, new List<int>(new int[] {pageNumber}));
            SelectPages(pagesToSelect);

            SetCurrent(documentNumber, pageNumber);
        }

        public void MoveToTopOfBatch()
        {
            MoveToPageIndex(0);
        }

        /// <summary>
        /// The bottom is the last extended index, which is the range minus one; for example, a
        /// range of 12 moves to index 11.
        /// </summary>
        public void MoveToBottomOfBatch()
        {
            if (CurrentBatch == null)
            {
                return;
            }

            MoveToPageIndex(CurrentBatch.GetExtendedIndexRange() - 1);
        }

        /// <summary>
        /// Goes to the page that GetLastPage picks for isFront in the highest-numbered document,
        /// falling back to page 1 of that document when it returns null. A missing batch or a batch
        /// with no documents leaves the position unchanged.
        /// </summary>
        public void MoveToLastPageOfBatch(bool isFront)
        {
            if (CurrentBatch == null)
            {
                return;
            }
            if (CurrentBatch.DocumentCount == 0)
            {
                return;
            }

            DiskDocument diskDocument = CurrentBatch.GetDocument(CurrentBatch.LastDocumentNumber);
            DiskPage diskPage = diskDocument.GetLastPage(isFront);

            if (diskPage != null)
            {
                MoveToPage(CurrentBatch.LastDocumentNumber, diskPage.Number);
            }
            else
            {
                MoveToPage(CurrentBatch.LastDocumentNumber, 1);
            }
        }

        /// <summary>
        /// Only acts on a current document that has pages. Page numbers here start at 1, so the top
        /// of a document is page 1.
        /// </summary>
        public void MoveToTopOfDoc()
        {
            if (CurrentDocument != null && CurrentDocument.PageCount > 0)
            {
                MoveToPage(CurrentDocumentNumber, 1);
            }
        }

        /// <summary>
        /// Page numbers are 1-based, so PageCount is also the number of the last page; for example,
        /// a 5-page document moves to page 5.
        /// </summary>
        public void MoveToBottomOfDoc()
        {
            if (CurrentDocument != null && CurrentDocument.PageCount > 0)
            {
                MoveToPage(CurrentDocumentNumber, CurrentDocument.PageCount);
            }
        }

        /// <summary>
        /// Same page choice as MoveToLastPageOfBatch, but within the current document. The
        /// PageCount check keeps the page-1 fallback from targeting an empty document.
        /// </summary>
        public void MoveToLastPageOfDoc(bool isFront)
        {
            if (CurrentDocument != null && CurrentDocument.PageCount > 0)
            {
                DiskPage diskPage = CurrentDocument.GetLastPage(isFront);
                if (diskPage != null)
                {
                    MoveToPage(CurrentDocument.Number, diskPage.Number);
                }
                else
                {
                    MoveToPage(CurrentDocument.Number, 1);
                }
            }
        }

        /// <summary>
        /// Moves to the next document number and wraps from the last document back to the first.
        /// The landing page is the current index field's OnPage, so a field on page 2 lands on page
        /// 2 of the next document; without a current index field it is page 1.
        /// </summary>
        public void MoveToNextDoc()
        {
            if (CurrentDocument == null)
            {
                return;
            }

            // Example: with documents 1 to 4 and document 4 current, the next document is document
            // 1.
            DiskDocument newDocument = CurrentDocumentNumber < CurrentBatch.LastDocumentNumber ? CurrentBatch.GetDocument(CurrentDocumentNumber + 1) : CurrentBatch.GetDocument(CurrentBatch.FirstDocumentNumber);
            if (CurrentIndexField == null)
            {
                MoveToPage(newDocument.Number, 1);
            }
            else
            {
                MoveToPage(newDocument.Number, CurrentIndexField.OnPage);
            }
        }

        /// <summary>
        /// Mirror of MoveToNextDoc: steps to the previous document number, wraps from the first to
        /// the last, and lands on the current index field's page or on page 1.
        /// </summary>
        public void MoveToPrevDoc()
        {
            if (CurrentDocument == null)
            {
                return;
            }

            DiskDocument newDocument = CurrentDocumentNumber > CurrentBatch.FirstDocumentNumber ? CurrentBatch.GetDocument(CurrentDocumentNumber - 1) : CurrentBatch.GetDocument(CurrentBatch.LastDocumentNumber);
            int newPageNumber = CurrentIndexField == null ? 1 : CurrentIndexField.OnPage;

            MoveToPage(newDocument.Number, newPageNumber);
        }

        /// <summary>
        /// Appends every page of a normally scanned sheet to the end of the current document. For
        /// each page it updates the batch sheet and sequence numbers, page counts, the undo list
        /// and listeners, and then makes that page current. Without a current document an exception
        /// is thrown, which the catch block reports before stopping the scan.
        /// </summary>
        private void EclipseScanManager_NewSheetAvailable(object sender, NewSheetAvailableEventArgs e)
        {
            try
            {
                // When the job or batch is invalid, the sheet is dropped without any change to the
                // batch.
                if (IsCurrentJobOrBatchInvalid)
                {
                    return;
                }

                DiskBatch batch = CurrentBatch;

                if (CurrentDocument == null)
                {
                    throw ExceptionFactory.CreateException(DocumentExceptionEnum.eDiskDocumentCurrentIsNull);
                }

                // Pages missing from the sheet compared with what the scanner settings expect: the
                // integer value of Sides plus one, minus the pages delivered. Example: if Sides
                // casts to 1 and the sheet arrives with one page, 1 + 1 - 1 = 1 is added to both
                // the manager's running total and the batch total.
                int vrsDeletedPageCount = (int)EScanSettingsManager.ScannerSettingsManager.ScannerSettings.Sides + 1 - e.Sheet.Pages.Length;
                _vrsDeletedPageCount = _vrsDeletedPageCount + vrsDeletedPageCount;
                batch.VRSDeletedPagesCount = batch.VRSDeletedPagesCount + vrsDeletedPageCount;

                bool documentSeparation;
                // Document separation is decided before any page is added and is given the current
                // document's page count. When it reports a separation, this method adds no pages.
                PerformDocumentSeparation(e.Sheet, e.BarcodeSeparatorFound, CurrentDocument.PageCount, out documentSeparation);

                if (documentSeparation)
                {
                    return;
                }

                bool acknowledgeScanningImageWritingDone = false;
                DiskDocument diskDocument = CurrentDocument;
                // Recorded before appending, so the sticky value step after the loop runs only
                // when the document was empty as the sheet arrived.
                bool documentEmpty = diskDocument.PageCount == 0;
                // One sheet number per event; all pages of this sheet get the same number.
                batch.SheetNumber++;

                foreach (Galtarix.Eclipse.Toolkit.Pages.Page page in e.Sheet.Pages)
                {
                    // The next page number and the batch page count are checked before appending.
                    // A failed batch count check only asks the scan manager to stop; the page is
                    // still appended afterwards.
                    DiskDocument.ValidatePageNumber(diskDocument.PageCount + 1);
                    if (!batch.ValidatePageCount(batch.PageCount + 1))
                    {
                        _eclipseScanManager.StopScan();
                    }

                    page.SheetNumber = batch.SheetNumber;
                    // Pre-increment: the page gets the next sequence number and the batch keeps it
                    // as its last used one. Barcodes for indexing are looked up by the page's side
                    // type.
                    DiskPage scannedDiskPage = diskDocument.AppendPage(page, ++batch.PageSeqNumber, e.SaveMasterImage, e.BarcodesForIndexing[page.TypeOf], EScanSettingsManager.CurrentScanProfileName);

                    // Batch counts are updated from the newly appended page.
                    batch.RecountPagesAfterInsert(scannedDiskPage);

                    // generate scan undo for the scanned pages
                    SortedList<int, List<DiskPage>> insertedPages = new SortedList<int, List<DiskPage>>(1);
                    insertedPages.Add(diskDocument.Number, new List<DiskPage>(new DiskPage[] { scannedDiskPage }));
                    SortedList<int, List<int>> pageNumbersToScan = new SortedList<int, List<int>>(1);
                    pageNumbersToScan.Add(diskDocument.Number, new List<int>(new int[] { scannedDiskPage.Number }));
                    ScanPagesAction scannedPagesAction = new ScanPagesAction(null, insertedPages, pageNumbersToScan, _viewersManager.GetCurrentViewerState());

                    // Consecutive pages scanned into the same document are merged into the last
                    // undo entry when that entry is a ScanPagesAction whose first key is this
                    // document, so one undo covers the whole run. A page for another document, or
                    // one following a different action, starts a new entry. For example, three
                    // pages appended to document 2 in a row give one entry.
                    if (_scannedItems.Count > 0 && _scannedItems[_scannedItems.Count - 1] is ScanPagesAction && (_scannedItems[_scannedItems.Count - 1] as ScanPagesAction).PageNumbers.Keys[0] == diskDocument.Number)
                    {
                        (_scannedItems[_scannedItems.Count - 1] as ScanPagesAction).PageNumbers.Values[0].Add(scannedDiskPage.Number);
                        (_scannedItems[_scannedItems.Count - 1] as ScanPagesAction).Pages.Values[0].Add(scannedDiskPage);
                    }
                    else
                    {
                        _scannedItems.Add(scannedPagesAction);
                    }

                    // Listeners learn about the page and its thumbnail before the page count event
                    // and before the page becomes current.
                    OnPageCreated(new PageCreatedEventArgs(diskDocument.Number, scannedDiskPage, page.ThumbnailImage.Bitmap));

                    OnBatchPageCountChanged();
                    // Each appended page becomes current in turn, so after the loop the last page
                    // of the sheet is current.
                    SetCurrentPage(scannedDiskPage.Number);

                    // This counter carries over between events and handlers. With autosave per
                    // pages turned on, every multiple of AutoSaveBatchPerScanningPages sets the
                    // flag; with 10, that is the 10th, 20th and 30th scanned page. The save itself
                    // waits until the whole sheet is processed.
                    m_CounterForAutoSaveBatchPerScanningPages++;
                    if (AppSettingsManager.GetInstance().AutoSaveBatchPerPages &&
                        m_CounterForAutoSaveBatchPerScanningPages % AppSettingsManager.GetInstance().AutoSaveBatchPerScanningPages == 0)
                    {
                        acknowledgeScanningImageWritingDone = true;
                    }
                }

                // Sticky values are computed only after the first pages land in a document that
                // was empty, followed by an index value change notification with an empty Guid.
                if (documentEmpty)
                {
                    CalculateStickyValues(diskDocument.Number);
                    OnIndexValueChanged(Guid.Empty);
                }

                if (acknowledgeScanningImageWritingDone)
                {
                    SaveCurrentBatch();
                }

            }
            catch (Exception ex)
            {
                // Errors raised while the job or batch is invalid are dropped without notice.
                // Otherwise the message is shown, scanning is stopped and the exception is logged,
                // in that order.
                if (IsCurrentJobOrBatchInvalid)
                {
                    return;
                }

                EclipseMessageBox.ShowError(ex.Message);
                _eclipseScanManager.StopScan();
                LogManager.GetInstance().Log(this, ex, LogLevel2.Error);
            }
        }

        /// <summary>
        /// Handles sheets rescanned after a multifeed detection. The first such sheet in a scan
        /// removes the pages of the first selected sheet and queues that removal in the undo list.
        /// That sheet and each following multifeed sheet are then inserted at _insertScanPosition,
        /// which moves forward after each insert so the sheets stay in scan order.
        /// </summary>
        private void EclipseScanManager_NewMultifeedSheetAvailable(object sender, NewSheetAvailableEventArgs e)
        {
            try
            {
                if (IsCurrentJobOrBatchInvalid)
                {
                    return;
                }

                if (_firstMultifeedSheet)
                {
                    // If the user scans, removes a page from the ADF feeder tray and then scans again because
                    // of multifeed, we cannot use the normal behavior for multifeed because the other pages
                    // are still thrown away. In this case, we must perform an "insert at 1" whenever the scanner
                    // sends us a multifeed detection event in the same scan.
                    _firstMultifeedSheet = false;
                    // The first selected sheet supplies one or two pages. Their page numbers are
                    // gathered under the first page's document number, and the first page's number
                    // becomes the insertion point.
                    List<DiskPage> selectedSheetsPages = PagesOfFirstSelectedSheet();
                    SortedList<int, List<int>> firstAndSecondPages = new SortedList<int, List<int>>();
                    firstAndSecondPages.Add(selectedSheetsPages[0].OfDocument.Number, new List<int>(new int[] { selectedSheetsPages[0].Number }));
                    if (1 < selectedSheetsPages.Count)
                    {
                        firstAndSecondPages[selectedSheetsPages[1].OfDocument.Number].Add(selectedSheetsPages[1].Number);
                    }
                    // Example: if the selected sheet holds pages 4 and 5, both are deleted and the
                    // next insert goes to position 4.
                    _insertScanPosition = selectedSheetsPages[0].Number;
                    SortedList<int, List<DiskPage>> deletePages = CurrentBatch.DeletePages(firstAndSecondPages, true);
                    if (0 < deletePages.Count)
                    {
                        // Only when something was deleted are listeners told about the changed
                        // documents and counts. If the current page was among the deleted ones,
                        // the current page is cleared by setting 0.
                        OnDocumentsChanged(new DocumentsChangedEventArgs(deletePages.Keys));
                        OnBatchPageCountChanged();
                        OnBatchSelectedPageCountChanged();
                        int tempDocumentNumber = CurrentDocumentNumber;
                        if (firstAndSecondPages.ContainsKey(tempDocumentNumber) && firstAndSecondPages[tempDocumentNumber].Contains(CurrentPageNumber))
                        {
                            SetCurrentPage(0);
                        }
                    }
                    // The removal is queued with the other scanned items whether or not anything
                    // was deleted.
                    DeletePagesAction deletePagesAction = new DeletePagesAction(null, deletePages, firstAndSecondPages, _viewersManager.GetCurrentViewerState());
                    _scannedItems.Add(deletePagesAction);
                }

                bool documentSeparation;
                // Separation is given the number of pages before the insertion point; for example,
                // an insert position of 4 passes 3.
                PerformDocumentSeparation(e.Sheet, e.BarcodeSeparatorFound, _insertScanPosition - 1, out documentSeparation);

                if (documentSeparation)
                {
                    return;
                }

                NewInsertSheet(e.Sheet, e.SaveMasterImage, e.BarcodesForIndexing, true);
                // The next multifeed sheet goes right after the page that is current after this
                // insert; for example, current page 5 gives position 6.
                _insertScanPosition = CurrentPage.Number + 1;
            }
            catch (Exception ex)
            {
                if (IsCurrentJobOrBatchInvalid)
                {
                    return;
                }

                EclipseMessageBox.ShowError(ex.Message);
                _eclipseScanManager.StopScan();
                LogManager.GetInstance().Log(this, ex, LogLevel2.Error);
            }
        }

        /// <summary>
        /// Replaces the pages of the first selected sheet with a rescanned sheet. A one-page
        /// selection is rescanned with the new first page, and a second new page, if there is one,
        /// is inserted right after it. A two-page selection is rescanned in order with the new
        /// pages. Each replaced or inserted page is queued in the undo list and counted toward
        /// autosave, and the batch is saved at the end if that count reached its multiple.
        /// </summary>
        private void EclipseScanManager_NewRescannedSheetAvailable(object sender, NewRescannedSheetAvailableEventArgs e)
        {
            try
            {
                if (IsCurrentJobOrBatchInvalid)
                {
                    return;
                }

                DiskBatch batch = CurrentBatch;

                if (batch != null)
                {
                    bool acknowledgeScanningImageWritingDone = false;

                    Galtarix.Eclipse.Toolkit.Pages.Sheet sheet = e.Sheet;
                    string scanProfileName = EScanSettingsManager.CurrentScanProfileName;

                    // Same missing-page count as for normal sheets.
                    int vrsDeletedPageCount = (int)EScanSettingsManager.ScannerSettingsManager.ScannerSettings.Sides + 1 - e.Sheet.Pages.Length;
                    _vrsDeletedPageCount = _vrsDeletedPageCount + vrsDeletedPageCount;
                    batch.VRSDeletedPagesCount = batch.VRSDeletedPagesCount + vrsDeletedPageCount;

                    // The current page is cleared first and set again to the last rescanned page
                    // once the changes are announced.
                    SetCurrentPage(0);

                    if (sheet.Pages.Length > 0)
                    {
                        List<DiskPage> selectedSheetsPages = PagesOfFirstSelectedSheet();

                        // Only selections of one or two pages are rescanned. Any other count
                        // leaves the batch unchanged apart from the counters above.
                        if (1 <= selectedSheetsPages.Count && selectedSheetsPages.Count <= 2)
                        {
                            DiskPage rescannedDiskPage = null;

                            // The first new page is used first. In the two-page branch this
                            // variable moves on to the second new page, or to null, after each
                            // replacement.
                            Galtarix.Eclipse.Toolkit.Pages.Page page = sheet.Pages[0];

                            SortedList<int, List<int>> changedDocuments = new SortedList<int, List<int>>();

                            if (1 == selectedSheetsPages.Count)
                            {
                                DiskPage selectedPage = selectedSheetsPages[0];
                                // The new page keeps the sheet number of the page it replaces.
                                page.SheetNumber = selectedPage.SheetNumber;

                                // Each replaced page is counted as manually deleted.
                                CurrentBatch.ManuallyDeletedPagesCount++;
                                // The undo entry holds the old page's image, sequence number,
                                // barcodes and profile together with the new ones. Its new
                                // sequence number is batch.PageSeqNumber + 1, which equals the
                                // pre-incremented value Rescan receives just below, so the entry
                                // must be built before that increment.
                                RescanPagesAction rescanPagesAction = new RescanPagesAction(selectedPage, selectedPage.Page, selectedPage.PageSeqNumber, selectedPage.BarCodes, selectedPage.ScanProfile, page, batch.PageSeqNumber + 1, e.BarcodesForIndexing[Page.Type.Frontside], scanProfileName, _viewersManager.GetCurrentViewerState());
                                _scannedItems.Add(rescanPagesAction);

                                // The previous output color mode is kept so that batch color
                                // counts are moved from the old mode to the new one only when the
                                // rescan changed it.
                                ColorMode previousColorMode = selectedPage.OutputImageColorMode;

                                // Front side barcodes are used here whatever the new page's side
                                // type is.
                                selectedPage.Rescan(page, ++batch.PageSeqNumber, e.SaveMasterImage, e.BarcodesForIndexing[Page.Type.Frontside], scanProfileName, true);

                                if (previousColorMode != selectedPage.OutputImageColorMode)
                                {
                                    batch.RecountPagesAfterChangeOutputColor(selectedPage.OutputImageColorMode, previousColorMode);
                                }

                                // Changed pages are gathered by document number; they drive the
                                // unselect call and the change notification after the branches.
                                int selectedPagesDocNumber = selectedPage.OfDocument.Number;
                                if (!changedDocuments.ContainsKey(selectedPagesDocNumber))
                                {
                                    changedDocuments.Add(selectedPagesDocNumber, new List<int>());
                                }
                                changedDocuments[selectedPagesDocNumber].Add(selectedPage.Number);
                                rescannedDiskPage = selectedPage;

                                m_CounterForAutoSaveBatchPerScanningPages++;
                                if (AppSettingsManager.GetInstance().AutoSaveBatchPerPages &&
                                    m_CounterForAutoSaveBatchPerScanningPages % AppSettingsManager.GetInstance().AutoSaveBatchPerScanningPages == 0)
                                {
                                    acknowledgeScanningImageWritingDone = true;
                                }

                                // A two-page sheet for a one-page selection: the second new page
                                // is inserted right after the rescanned page, so rescanning page 3
                                // inserts it as page 4.
                                if (2 == sheet.Pages.Length)
                                {
                                    Galtarix.Eclipse.Toolkit.Pages.Page page2 = sheet.Pages[1];
                                    DiskDocument diskDocument = selectedPage.OfDocument;

                                    // As when appending, a failed batch count check only asks the
                                    // scan manager to stop; the insert still happens.
                                    DiskDocument.ValidatePageNumber(diskDocument.PageCount + 1);
                                    if (!batch.ValidatePageCount(batch.PageCount + 1))
                                    {
                                        _eclipseScanManager.StopScan();
                                    }

                                    page2.SheetNumber = selectedPage.SheetNumber;
                                    DiskPage rescannedDiskPageSecond = diskDocument.InsertPage(selectedPage.Number + 1, page2, ++batch.PageSeqNumber, e.SaveMasterImage, e.BarcodesForIndexing[page2.TypeOf], scanProfileName);

                                    // generate scan undo for the scanned pages
                                    SortedList<int, List<DiskPage>> insertedPages = new SortedList<int, List<DiskPage>>(1);
                                    insertedPages.Add(diskDocument.Number, new List<DiskPage>(new DiskPage[] { rescannedDiskPageSecond }));
                                    SortedList<int, List<int>> pageNumbersToScan = new SortedList<int, List<int>>(1);
                                    pageNumbersToScan.Add(diskDocument.Number, new List<int>(new int[] { rescannedDiskPageSecond.Number }));
                                    // The inserted page always gets its own new ScanPagesAction,
                                    // unlike the merging done for normal sheets.
                                    ScanPagesAction scannedPagesAction = new ScanPagesAction(null, insertedPages, pageNumbersToScan, _viewersManager.GetCurrentViewerState());
                                    _scannedItems.Add(scannedPagesAction);

                                    OnPageCreated(new PageCreatedEventArgs(diskDocument.Number, rescannedDiskPageSecond, page2.ThumbnailImage.Bitmap));

                                    batch.RecountPagesAfterInsert(rescannedDiskPageSecond);

                                    OnBatchPageCountChanged();
                                    // The inserted page, not the rescanned one, is the page made
                                    // current later.
                                    rescannedDiskPage = rescannedDiskPageSecond;

                                    m_CounterForAutoSaveBatchPerScanningPages++;
                                    if (AppSettingsManager.GetInstance().AutoSaveBatchPerPages &&
                                        m_CounterForAutoSaveBatchPerScanningPages % AppSettingsManager.GetInstance().AutoSaveBatchPerScanningPages == 0)
                                    {
                                        acknowledgeScanningImageWritingDone = true;
                                    }
                                }
                            }
                            else // if (1 == selectedSheetsPages.Count)
                            {
                                // Two-page selection: the old pages are paired with the new
                                // sheet's pages in order. With manual feed only pages still marked
                                // as selected are replaced; with any other feeder every page of
                                // the selected sheet is visited.
                                foreach (DiskPage selectedPage in selectedSheetsPages)
                                {
                                    if (Galtarix.Eclipse.Toolkit.ScannerSetting.Feeder.Manual != e.RescanFeeder ||
                                        selectedPage.Selected)
                                    {
                                        // The new sheet has no page left for this old page. Manual
                                        // feed leaves the old page in place, while any other
                                        // feeder deletes it; in both cases the loop stops.
                                        if (null == page)
                                        {
                                            if (e.RescanFeeder == Galtarix.Eclipse.Toolkit.ScannerSetting.Feeder.Manual)
                                            {
                                                // remaining pages are flatbed pages while rescanning in manual mode --> break from the foreach
                                                break;
                                            }
                                            SortedList<int, List<int>> pageNumbersToDelete = new SortedList<int, List<int>>();
                                            pageNumbersToDelete.Add(selectedPage.OfDocument.Number, new List<int>(new int[] { selectedPage.Number }));
                                            DeletePages(pageNumbersToDelete, true, true);
                                            // remaining pages are flatbed pages while rescanning in auto-feed mode --> break from the foreach
                                            break;
                                        }

                                        // Barcodes are looked up by the side the scanner reported,
                                        // before the new page takes over the side type of the page
                                        // it replaces. For example, a page delivered as front that
                                        // replaces a back page keeps its front barcodes but
                                        // becomes a back page.
                                        List<BarcodeDetected> codes = e.BarcodesForIndexing[page.TypeOf];
                                        page.TypeOf = selectedPage.Page.TypeOf;
                                        page.SheetNumber = selectedPage.SheetNumber;

                                        CurrentBatch.ManuallyDeletedPagesCount++;
                                        RescanPagesAction rescanPagesAction = new RescanPagesAction(selectedPage, selectedPage.Page, selectedPage.PageSeqNumber, selectedPage.BarCodes, selectedPage.ScanProfile, page, batch.PageSeqNumber + 1, codes, scanProfileName, _viewersManager.GetCurrentViewerState());
                                        _scannedItems.Add(rescanPagesAction);

                                        selectedPage.Rescan(page, ++batch.PageSeqNumber, e.SaveMasterImage, codes, scanProfileName, true);

                                        int selectedPagesDocNumber = selectedPage.OfDocument.Number;
                                        if (!changedDocuments.ContainsKey(selectedPagesDocNumber))
                                        {
                                            changedDocuments.Add(selectedPagesDocNumber, new List<int>());
                                        }
                                        changedDocuments[selectedPagesDocNumber].Add(selectedPage.Number);
                                        rescannedDiskPage = selectedPage;

                                        // Moves on to the second new page for the next old page,
                                        // or to null when the sheet had only one page.
                                        if (2 == sheet.Pages.Length)
                                        {
                                            page = sheet.Pages[1];
                                        }
                                        else
                                        {
                                            page = null;
                                        }

                                        m_CounterForAutoSaveBatchPerScanningPages++;
                                        if (AppSettingsManager.GetInstance().AutoSaveBatchPerPages &&
                                            m_CounterForAutoSaveBatchPerScanningPages % AppSettingsManager.GetInstance().AutoSaveBatchPerScanningPages == 0)
                                        {
                                            acknowledgeScanningImageWritingDone = true;
                                        }
                                    }
                                }
                            }

                            if (0 < changedDocuments.Count) // might be zero when in autofeed mode, no sheet was in the adf and at least one flatbed sheet was scanned
                            {
                                UnselectPages(changedDocuments); // unselect page after deletion because the ADF pages that got deleted are selected
                                OnPagesChanged(new PagesChangedEventArgs(changedDocuments));
                                // rescannedDiskPage is the last page handled, so that page becomes
                                // current.
                                if (rescannedDiskPage != null)
                                {
                                    SetCurrentPage(rescannedDiskPage.Number);
                                }
                                if (CurrentDocument != null)
                                {
                                    // All auto index values of the current document are set again
                                    // after its pages changed.
                                    CurrentDocument.SetAllAutoIndexValues(true);
                                }
                            }
                        }
                    }

                    // Saving waits until every page of the sheet is handled, even if the counter
                    // reached its multiple on the first page.
                    if (acknowledgeScanningImageWritingDone)
                    {
                        SaveCurrentBatch();
                    }

                }
            }
            catch (Exception ex)
            {
                if (IsCurrentJobOrBatchInvalid)
                {
                    return;
                }

                EclipseMessageBox.ShowError(ex.Message);
                _eclipseScanManager.StopScan();
                LogManager.GetInstance().Log(this, ex, LogLevel2.Error);
            }
        }

        /// <summary>
        /// Handles a sheet scanned in insert mode. After the missing-page count and the separation
        /// check, NewInsertSheet places the sheet at _insertScanPosition. Unlike the multifeed
        /// handler, this method does not move the insert position forward.
        /// </summary>
        private void EclipseScanManager_NewInsertSheetAvailable(object sender, NewSheetAvailableEventArgs e)
        {
            try
            {
                if (IsCurrentJobOrBatchInvalid)
                {
                    return;
                }

                int vrsDeletedPageCount = (int)EScanSettingsManager.ScannerSettingsManager.ScannerSettings.Sides + 1 - e.Sheet.Pages.Length;
                _vrsDeletedPageCount = _vrsDeletedPageCount + vrsDeletedPageCount;
                CurrentBatch.VRSDeletedPagesCount = CurrentBatch.VRSDeletedPagesCount + vrsDeletedPageCount;

                bool documentSeparation;
                PerformDocumentSeparation(e.Sheet, e.BarcodeSeparatorFound, _insertScanPosition - 1, out documentSeparation);

                if (documentSeparation)
                {
                    return;
                }

                NewInsertSheet(e.Sheet, e.SaveMasterImage, e.BarcodesForIndexing, true);
            }
            catch (Exception ex)
            {
                if (IsCurrentJobOrBatchInvalid)
                {
                    return;
                }

                EclipseMessageBox.ShowError(ex.Message);
                // Same error handling as for normal sheets: show the message, stop scanning, then
                // log.
                _eclipseScanManager.StopScan();
                LogManager.GetInstance().Log(this, ex, LogLevel2.Error);
            }
        }

        /// <summary>
        /// Starts the next rescan with false passed to Rescan. Exceptions are rethrown to the event
        /// source unless the job or batch has become invalid in the meantime, in which case they
        /// are swallowed; the handlers below follow the same rule.
        /// </summary>
        private void EclipseScanManager_NextRescan(object sender, NextRescanEventArgs e)
        {
            try
            {
                if (IsCurrentJobOrBatchInvalid)
                {
                    return;
                }

                Rescan(false);
            }
            catch (Exception)
            {
                if (IsCurrentJobOrBatchInvalid)
                {
                    return;
                }

                throw;
            }
        }

        /// <summary>
        /// Forwards image updates from the corrections manager as job events keyed by document and
        /// page number. The page must carry its DiskPage in Tag, and that page must belong to a
        /// document; otherwise an ArgumentException is thrown.
        /// </summary>
        private void EclipseScanManager_CorrectionsManagerImageUpdated(object sender, ImageUpdatedEventArgs e)
        {
            try
            {
                if (IsCurrentJobOrBatchInvalid)
                {
                    return;
                }

                Page page = e.Page;

                if (page != null)
                {
                    if (page.Tag == null || !(page.Tag is DiskPage))
                    {
                        throw new ArgumentException();
                    }

                    DiskPage diskPage = (DiskPage)page.Tag;

                    if (diskPage.OfDocument == null)
                    {
                        throw new ArgumentException();
                    }

                    PageID pageID = new PageID(diskPage.OfDocument.Number, diskPage.Number);

                    OnImageUpdated(new JobImageUpdatedEventArgs(pageID, e));
                }
                else
                {
                    // Without a page, the event refers to page 0 of the current document, or to
                    // document 0 when no document is current.
                    PageID pageID = new PageID(CurrentDocument == null ? 0 : CurrentDocument.Number, 0);

                    OnImageUpdated(new JobImageUpdatedEventArgs(pageID, e));
                }
            }
            catch (Exception)
            {
                if (IsCurrentJobOrBatchInvalid)
                {
                    return;
                }

                throw;
            }
        }

        /// <summary>
        /// Relays preview image updates unchanged, with this manager as sender. The null check
        /// skips raising the event when nobody has subscribed.
        /// </summary>
        private void EclipseScanManager_PreviewImageUpdated(object sender, ImageUpdatedEventArgs e)
        {
            try
            {
                if (IsCurrentJobOrBatchInvalid)
                {
                    return;
                }

                if (PreviewImageUpdated != null)
                {
                    PreviewImageUpdated(this, e);
                }
            }
            catch (Exception)
            {
                if (IsCurrentJobOrBatchInvalid)
                {
                    return;
                }

                throw;
            }
        }

        /// <summary>
        /// Before a corrections redo, moves to the page the undo data belongs to, found through the
        /// page's Tag. That page becomes the current and only selected page. Any other undo action
        /// type, or a page without a DiskPage tag, raises an ArgumentException.
        /// </summary>
        private void ECorrectionsManager_BeforeRedoing(object sender, RedoingEventArgs e)
        {
            try
            {
                if (IsCurrentJobOrBatchInvalid)
                {
                    return;
                }

                if (e.UndoableAction is ECorrectionsSettingsUndoData)
                {
                    ECorrectionsSettingsUndoData correctionsSettingsUndoData = (ECorrectionsSettingsUndoData)e.UndoableAction;

                    Page page = correctionsSettingsUndoData.Page;

                    if (page.Tag == null || !(page.Tag is DiskPage))
                    {
                        throw new ArgumentException();
                    }

                    DiskPage scannedDiskPage = (DiskPage)page.Tag;

                    MoveToPage(scannedDiskPage.OfDocument.Number, scannedDiskPage.Number);
                }
                else
                {
                    throw new ArgumentException();
                }
            }
            catch (Exception)
            {
                if (IsCurrentJobOrBatchInvalid)
                {
                    return;
                }

                throw;
            }
        }

        /// <summary>
        /// Only color mode changes matter here: the batch that owns the page moves its color count
        /// from the old mode to the page's current output mode. All other settings are ignored.
        /// </summary>
        private void ECorrectionsManager_ValueChanged(object sender, ValueChangedArgs e)
        {
            try
            {
                if (IsCurrentJobOrBatchInvalid)
                {
                    return;
                }

                if (e.CorrectionsSettingsID == CorrectionsSettingsID.ColorMode)
                {
                    Page page = e.Page;

                    if (page.Tag == null || !(page.Tag is DiskPage))
                    {
                        throw new ArgumentException();
                    }

                    DiskPage scannedDiskPage = (DiskPage)page.Tag;

                    ColorMode oldColorMode = (ColorMode)e.OldValue;

                    scannedDiskPage.OfDocument.OfBatch.RecountPagesAfterChangeOutputColor(scannedDiskPage.OutputImageColorMode, oldColorMode);
                }
            }
            catch (Exception)
            {
                if (IsCurrentJobOrBatchInvalid)
                {
                    return;
                }

                throw;
            }
        }

        /// <summary>
        /// Same navigation as before a redo, so the page whose corrections are being undone becomes
        /// the current and only selected page.
        /// </summary>
        private void ECorrectionsManager_BeforeUndoing(object sender, UndoingEventArgs e)
        {
            try
            {
                if (IsCurrentJobOrBatchInvalid)
                {
                    return;
                }

                if (e.UndoableAction is ECorrectionsSettingsUndoData)
                {
                    ECorrectionsSettingsUndoData correctionsSettingsUndoData = (ECorrectionsSettingsUndoData)e.UndoableAction;

                    Page page = correctionsSettingsUndoData.Page;

                    if (page.Tag == null || !(page.Tag is DiskPage))
                    {
                        throw new ArgumentException();
                    }

                    DiskPage scannedDiskPage = (DiskPage)page.Tag;

                    MoveToPage(scannedDiskPage.OfDocument.Number, scannedDiskPage.Number);
                }
                else
                {
                    throw new ArgumentException();
                }
            }
            catch (Exception)
            {
                if (IsCurrentJobOrBatchInvalid)
                {
                    return;
                }

                throw;
            }
        }
	}
}
