/*
 * Inserts scanned sheets into the current document and, as it goes, records the inserted pages as
 * undoable scan actions. It also holds helpers that select whole sheets, handlers for scan-status
 * and scan-settings events, a queue of background work items with its waiting-dialog plumbing, and
 * the undo dispatcher. During a scan, NewInsertSheet adds ScanPagesAction entries to
 * _scannedItems. When the scan ends, the status handler wraps those entries, the VRS deleted-page
 * count and _preScanState into one ScanAction and adds it to _undoRedoManager, so a single undo
 * reverses the whole scan. StartUndo later takes that ScanAction and undoes its children in
 * reverse by calling itself. Work items are enqueued under a lock on _workItems and the worker is
 * woken through its ManualResetEvent, so StartThread must run before any task is queued.
 */
using System;
using System.Threading;
using System.Drawing;
using System.Collections.Generic;
using Galtarix.Eclipse.Toolkit;
using Galtarix.Eclipse.Toolkit.Controllers;
using Galtarix.Eclipse.Toolkit.Pages;
using Galtarix.Eclipse.Toolkit.ScannerSetting;
using Galtarix.Eclipse.Tools;
using Galtarix.Eclipse.EclipseTools;
using Galtarix.Eclipse.CommonException;
using Galtarix.Eclipse.EclipseScanManagement;
using Galtarix.VRS.UI.Common.Tools;

namespace Galtarix.Eclipse.JobsManagement
{
    /// <summary>
    /// Main class for managing projects, batches, docs and pages.
    /// </summary>	
    public partial class JobsManager : IUndoableManager
    {
        #region Private Methods


        /// <summary>
        /// Inserts every page of one scanned sheet into the current document at
        /// _insertScanPosition, which carries over between calls. When it is zero, it is first set
        /// to just past the document's end: a document of 3 pages gives position 4, a duplex
        /// sheet's two pages land at 4 and 5, and the position is left at 6 for the next sheet.
        /// barcodesForIndexing is read with the SortedList indexer, so it must have a key for every
        /// page type on the sheet.
        /// </summary>
        private void NewInsertSheet(Sheet sheet,
             SaveMasterImage saveMasterImage,
             System.Collections.Generic.SortedList<Page.Type, List<BarcodeDetected>> barcodesForIndexing, bool requestSaveBatch)
        {
            DiskBatch theBatch = CurrentBatch;
            DiskDocument curDoc = CurrentDocument;
            if (curDoc == null)
            {
                // The throw comes before SheetNumber is incremented, so a missing document leaves
                // the batch counters untouched.
                throw ExceptionFactory.CreateException(DocumentExceptionEnum.DocumentIsNotReady);
            }

            // The sheet number goes up once per call, and every page of this sheet is stamped with
            // the same value below.
            theBatch.SheetNumber++;
            if (_insertScanPosition == 0)
            {
                _insertScanPosition = curDoc.PageCount + 1;
            }

            foreach (Page page in sheet.Pages)
            {
                // Checked against the count the document would reach once this page is added.
                DiskDocument.ValidatePageNumber(curDoc.PageCount + 1);

                // Reaching the batch page limit only asks the scanner to stop; the loop does not
                // break, so the page in hand is still inserted.
                if (!theBatch.ValidatePageCount(theBatch.PageCount + 1))
                {
                    _eclipseScanManager.StopScan();
                }

                page.SheetNumber = theBatch.SheetNumber;
                // The position is post-incremented and the sequence number pre-incremented, so
                // with position 4 and PageSeqNumber 10 the page goes to position 4 with sequence
                // 11, and both counters are ready for the next page.
                DiskPage diskPage = curDoc.InsertPage(_insertScanPosition++, page, ++theBatch.PageSeqNumber
                                                      , saveMasterImage, barcodesForIndexing[page.TypeOf]
                                                      , this.EScanSettingsManager.CurrentScanProfileName
                    );
                // These single-entry maps, keyed by document number, seed a new ScanPagesAction:
                // one holds the DiskPage, the other its page number.
                var pageNumbers = new System.Collections.Generic.SortedList<int, List<DiskPage>> {{
                    curDoc.Number, new System.Collections.Generic.List<DiskPage>() {
                        diskPage
                    }
                }};
                var pageNumbersIndex = new System.Collections.Generic.SortedList<int, List<int>> {{
                    curDoc.Number, new System.Collections.Generic.List<int>() {
                        diskPage.Number
                    }
                }};
                // The new action is kept only when the last recorded item is not a ScanPagesAction
                // for this same document. Otherwise the page and its number are appended to that
                // action's first map entry, and this action, with the viewer state it captured, is
                // dropped. Pages scanned in a row into one document therefore form one action, and
                // moving to another document starts a new entry. Only Keys[0] is compared because
                // actions built here always have exactly one key.
                var scanPagesAction
                    = new ScanPagesAction(
                        null
                        , pageNumbers
                        , pageNumbersIndex
                        , _viewersManager.GetCurrentViewerState()
                        );
                // Check whether its an append or creating new document
                if (_scannedItems.Count > 0 
                    && _scannedItems[_scannedItems.Count-1] is ScanPagesAction scanAction
                        && scanAction.PageNumbers.Keys[0] == curDoc.Number) 
                {
                    // Document exists - append
                    (_scannedItems[_scannedItems.Count-1] as ScanPagesAction).PageNumbers.Values[0].Add(diskPage.Number);
                    (_scannedItems[_scannedItems.Count-1] as ScanPagesAction).Pages.Values[0].Add(diskPage);
                }
                else
                {
                    // New documet
                    _scannedItems.Add(scanPagesAction);
                }

                //notify about any page insert for thumbnail's event
                OnPageCreated(new PageCreatedEventArgs(
                    curDoc.Number, diskPage, page.ThumbnailImage.Bitmap));

                // recount Sheet for tiff format
                theBatch.RecountPagesAfterInsert(diskPage);

                //notify about batch's pagecount changed
                OnBatchPageCountChanged();

                // Runs once per page, so the last page of the sheet ends up as the current page.
                SetCurrentPage(diskPage.Number);


                // Auto-save counts pages, not sheets, and only when the caller asks for it. With
                // AutoSaveBatchPerScanningPages set to 10, the batch is saved after the 10th,
                // 20th, 30th page and so on.
                if (requestSaveBatch)
                {
                    // The counter goes up before the setting is checked, and this code never
                    // resets it, so turning auto-save on mid-run works from the count already
                    // reached.
                    ++m_CounterForAutoSaveBatchPerScanningPages;
                    if (AppSettingsManager.GetInstance().AutoSaveBatchPerPages &&
                        (m_CounterForAutoSaveBatchPerScanningPages %
                            AppSettingsManager.GetInstance().AutoSaveBatchPerScanningPages == 0))
                    {
                        SaveCurrentBatch();
                    }

                }
            }

            // Recounted once after all the sheet's pages are in, not per page.
            theBatch.RecountSheet();
        }

        // Return a list of all the pages on a selected sheet
        private List<DiskPage> PagesOfFirstSelectedSheet()
        {
            // Finds the first selected page, then collects every page of that page's document with
            // the same SheetNumber, in document order. Sides of the same sheet number in other
            // documents are not collected. If no document or page matches the found PageID,
            // including the default one returned when nothing is selected, the list is empty.
            List<DiskPage> pages = new List<DiskPage>();
            PageID header = FirstSelectedPage();
            DiskDocument d = CurrentBatch.GetDocument(header.DocumentNumber);
            if (d != null)
            {
                DiskPage p = d.GetPage(header.PageNumber);
                if (p != null)
                {
                    foreach (DiskPage page in d.Pages)
                    {
                        if (p.SheetNumber == page.SheetNumber)
                        {
                            pages.Add(page);
                        }
                    }
                }
            }
            return pages;
        }

        // Return the first (in viewer sequence) selected page
        private PageID FirstSelectedPage()
        {
            // Walks documents and then pages in batch order, and returns on the first selected
            // page, so earlier documents win.
            foreach (DiskDocument doc in CurrentBatch.Documents)
            {
                foreach (DiskPage page in doc.Pages)
                {
                    if (page.Selected)
                    {
                        return new PageID(page.OfDocument.Number, page.Number);
                    }
                }
            }
            // The default PageID stands for "nothing selected"; callers pass it on to GetDocument
            // and GetPage as is.
            return new PageID();
        }

        // Select all sides of selected sheets
        // if only one side on one sheet is selected
        private void SelectAllSidesOfSelectedSheets()
        {
            // Compares each page with the one before it in the same document. When both share a
            // sheet but differ in selection, the unselected one is collected: if page 7 is
            // selected and page 8 on the same sheet is not, 8 is added, and the reverse adds 7.
            // Selection flags are read before any change is applied, and only neighbouring pages
            // are compared. On a three-sided sheet with only its first side selected, only the
            // second side is added.
            var pageNumbers = new System.Collections.Generic.SortedList<int, List<int>>();
            foreach (DiskDocument d in CurrentBatch.Documents)
            {
                // Reset for each document, so a sheet number is never matched across a document
                // boundary.
                DiskPage lastPage = null;
                foreach (DiskPage page in d.Pages)
                {
                    if (lastPage != null)
                    {
                        if (lastPage.SheetNumber == page.SheetNumber)
                        {
                            if (page.Selected != lastPage.Selected)
                            {
                                if (!pageNumbers.ContainsKey(d.Number))
                                    pageNumbers.Add(d.Number, new List<int>());
                                pageNumbers[d.Number].Add(((page.Selected) ?
                                    lastPage.Number : page.Number));
                            }
                        }
                    }
                    lastPage = page;
                }
            }
            // All collected pages are selected in one SelectPages call, made only when at least
            // one was found.
            if (0 < pageNumbers.Count)
            {
                SelectPages(pageNumbers);
            }
        }

        // Select all sides of the sheet identified by the given PageID
        private void SelectAllSidesOfSheet(PageID pageID)
        {
            // GetPage's result is dereferenced directly, so the PageID must name an existing page
            // whenever its document exists. SelectPages is called once for each matching side,
            // each time with a one-page map.
            DiskDocument d = CurrentBatch.GetDocument(pageID.DocumentNumber);
            if (d != null)
            {
                int sheet = d.GetPage(pageID.PageNumber).SheetNumber;
                foreach (DiskPage page in d.Pages)
                {
                    if (sheet == page.SheetNumber)
                    {
                        var pageNumbers 
                            = new System.Collections.Generic.SortedList<int, List<int>> {{
                            d.Number, new System.Collections.Generic.List<int>() {
                                page.Number
                            }
                        }};
                        SelectPages(pageNumbers);
                    }
                }
            }
        }
        #endregion

        #region Event Handlers
        /// <summary>
        /// Canceled, ErrorInScan, Stopped and StoppedByBatchingSize all end a scan. Each of them
        /// turns whatever was recorded into one undoable ScanAction.
        /// </summary>
        private void EclipseScanManager_ScanStatusChanged(object sender, ScanStatusChangedEventArgs e)
        {
            switch (e.Mode)
            {
                case EclipseScanStatus.Canceled:
                case EclipseScanStatus.ErrorInScan:
                case EclipseScanStatus.Stopped:
                case EclipseScanStatus.StoppedByBatchingSize:
                    //add scanning action to UndoRedoManager
                    if (_scannedItems.Count > 0 || _vrsDeletedPageCount > 0)
                    {
                        // Built when pages were recorded or VRS deleted pages, or both. The last
                        // argument is true when only VRS deletions occurred. After the add, the
                        // accumulators and _preScanState are reset so the next scan starts its own
                        // record.
                        ScanAction scanAction
                            = new ScanAction(
                                _preScanState
                                , _scannedItems
                                , _vrsDeletedPageCount 
                                , _viewersManager.GetCurrentViewerState()
                                , _scannedItems.Count == 0
                            );
                        _undoRedoManager.Add(this, scanAction);
                        _scannedItems.Clear();
                        _vrsDeletedPageCount = 0;
                        _preScanState = null;

                        CurrentBatch.RecountSheet();
                    }

                    // Among the scan-ending statuses, only StoppedByBatchingSize clears the
                    // folder-scan input path, and only when the scanner name is exactly
                    // "FolderScan".
                    if (e.Mode == EclipseScanStatus.StoppedByBatchingSize)
                    {
                        if (this.EScanSettingsManager.CurrentScannerName == "FolderScan")
                        {
                            this.m_FolderScanInputFilePath = string.Empty;
                        }
                    }

                    // Once scanning has stopped, always re-enable the batching size check
                    if (e.Mode == EclipseScanStatus.Stopped
                        || e.Mode == EclipseScanStatus.StoppedByBatchingSize)
                    {
                        CurrentBatch.StopIgnoringBatchingSizeStopLevel();
                    }

                    break;

                case EclipseScanStatus.ErrorScanDeviceBusyOpen:
                    if (this.EScanSettingsManager.CurrentScannerName == "FolderScan")
                    {
                        this.m_FolderScanInputFilePath = string.Empty;
                    }

                    break;

                // No scanner needs no action; any status not listed here falls through the switch
                // unhandled.
                case EclipseScanStatus.ErrorScanNoScanner:
                    break;
            }
        }

        /// <summary>
        /// Any mismatch notification marks the open job's settings as changed; the IsChanged test
        /// only avoids setting the flag again.
        /// </summary>
        private void EScanSettingsManager_IsNotMatchChanged(object sender, EventArgs e)
        {
            if (CurrentJob != null && !CurrentJob.Settings.IsChanged)
            {
                CurrentJob.Settings.IsChanged = true;
            }
        }

        /// <summary>
        /// Only value changes in the Corrections or InputImage categories mark the job as changed.
        /// The cast to EclipseController&lt;ScanSettingsID&gt; runs before the value check, so
        /// every notification received while a job is open must carry such a controller.
        /// </summary>
        private void EScanSettingsManager_ControllerChanged(object sender, ChangedEventArgs e)
        {
            if (CurrentJob != null)
            {
                ScanSettingsID scanSettingsID =
                    ((EclipseController<ScanSettingsID>)e.Control).SettingsType;
                if (e.Changes.ValueChanged)
                {
                    ScanSettingsCategoryID category =
                        EScanSettingsManager.GetControllerCategory(scanSettingsID);
                    if ((category == ScanSettingsCategoryID.Corrections
                         || category == ScanSettingsCategoryID.InputImage)
                        && CurrentJob.Settings.IsChanged == false)
                    {
                        CurrentJob.Settings.IsChanged = true;
                    }
                }
            }
        }

        #endregion

        #region IJobsManager Members

        #region Jobs Manager Public Methods

        #region Events
        /// <summary>
        /// Event fires when a new batch work item has been started
        /// </summary>
        public event EventHandler<BatchWorkItemEventArgs> WorkItemStarted;

        /// <summary>
        /// Event fires when a new batch work item has been stopped
        /// </summary>
        public event EventHandler<BatchWorkItemStoppedEventArgs> WorkItemStopped;

        /// <summary>
        /// Starts a new thread within the JobsManager to process background work requests.
        /// </summary>
        private void StartThread()
        {
            // Creates the worker around this manager and starts it on an STA thread.
            // SetApartmentState has to precede Start, and the UI culture is copied so the worker
            // formats and localizes like the caller.
            _waitingDialogManager.CancellAllRequested += 
                new EventHandler(waitingDialogManager_CancellAllRequested);

            _jobsManagerThreadInstance = new JobsManagerThread(this);
            _theThread = new Thread(_jobsManagerThreadInstance.ThreadRun);
            _theThread.SetApartmentState(ApartmentState.STA);
            _theThread.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
            _theThread.Start();
        }

        /// <summary>
        /// Stops the thread within the JobsManager that processes background work requests.
        /// </summary>
        public void StopThread()
        {
            // Removing a new delegate instance works because delegates compare equal by target and
            // method.
            _waitingDialogManager.CancellAllRequested -= 
                new EventHandler(waitingDialogManager_CancellAllRequested);

            // Both flags are set before the queue is emptied and the worker is told to exit.
            _isCancel	= true;
            _isStopped	= true;   

            // Uses the same lock as the enqueue calls, so no item can slip in mid-clear.
            lock (_workItems)
                _workItems.Clear();
            _jobsManagerThreadInstance.Exit();
        }


        public bool IsRunning
        {
            // Reports the ReleaseManager singleton's state, not whether this manager's worker
            // thread is alive.
            get { return ReleaseManager.GetInstance().IsRunning; }
        }

        private void waitingDialogManager_CancellAllRequested(object sender, EventArgs e)
        {
            // Invoke runs this same handler again, synchronously, on the main form's UI thread, so
            // CancelAll always runs there.
            if (EclipseToolsManager.GetInstance().MainForm.GetMainForm().InvokeRequired)
            {
                EclipseToolsManager.GetInstance().MainForm.GetMainForm().Invoke(
                    new EventHandler(waitingDialogManager_CancellAllRequested),
                    new object[] {sender, e});
            }
            else
            {
                CancelAll();
            }
        }

        /// <summary>
        /// Queues a new task.
        /// </summary>
        /// <param name="workItem">The time consuming method to be called from the thread.</param>
        public void QueueCountableTask(BatchWorkItem workItem)
        {
            // Show the waiting dialog
            ShowWaitingDialog();

            // Clear out any current cancel state
            this._isCancel = false;
            // _isCancel is cleared before the enqueue so an earlier cancel does not abort the new
            // item; the lock pairs with the one in CancelAll and StopThread.
            lock (this._workItems)
                this._workItems.Enqueue(workItem);

            // Wakes the worker, which may be blocked on this event waiting for work.
            this._jobsManagerThreadInstance.ManualResetEvent.Set();
        }

        /// <summary>
        /// Same as QueueCountableTask, except that it shows the marquee dialog instead of the
        /// progress dialog, for work whose length is not counted.
        /// </summary>
        public void QueueUncountableTask(BatchWorkItem workItem)
        {
            // Show the waiting dialog
            ShowMarqueeDialog();

            // Clear out any current cancel state
            this._isCancel = false;
            lock (this._workItems)
                this._workItems.Enqueue(workItem);

            this._jobsManagerThreadInstance.ManualResetEvent.Set();
        }

        /// <summary>
        /// Cancels the current work item
        /// </summary>
        public void Cancel()
        {
            // Only flags the running item and wakes the worker; queued items stay and run
            // afterwards.
            this._isCancel = true;
            this._jobsManagerThreadInstance.ManualResetEvent.Set();
        }

        /// <summary>
        /// Cancels the current work item and clears all pending work items 
        /// </summary>
        public void CancelAll()
        {
            // Flags the running item and also empties the queue under the lock, then wakes the
            // worker so it sees the flag.
            this._isCancel = true;
            lock (this._workItems)
                this._workItems.Clear();
            this._jobsManagerThreadInstance.ManualResetEvent.Set();
        }

        /// <summary>
        /// Fires the WorkItemStarted event
        /// </summary>
        /// <param name="theBatch"></param>
        private void OnWorkItemStarted(DiskBatch theBatch)
        {
            // Raised only when the batch being worked on is the one open now, compared by Name;
            // work on any other batch raises nothing.
            if (WorkItemStarted != null && CurrentBatch != null
                && CurrentBatch.Name.Equals(theBatch.Name))
            {
                WorkItemStarted(this, new BatchWorkItemEventArgs(theBatch));
            }
        }

        /// <summary>
        /// Fires the WorkItemStopped event
        /// </summary>
        private void OnWorkItemStopped(DiskBatch theBatch, Exception exception)
        {
            // Uses the same batch-name filter as OnWorkItemStarted, so start and stop events come
            // in pairs for the open batch.
            if (WorkItemStopped != null && CurrentBatch != null
                && CurrentBatch.Name.Equals(theBatch.Name))
            {
                WorkItemStopped(
                    this, new BatchWorkItemStoppedEventArgs(theBatch, exception));
            }
        }

        private void ShowWaitingDialog()
        {
            _waitingDialogManager.ShowDialog();
        }

        private void OnTaskStarted(WaitingDialogInfo waitingDialogInfo)
        {
            // Opens the progress entry for a counted task, as opposed to the marquee for uncounted
            // ones.
            Open(waitingDialogInfo);
        }

        private void OnItemDone(WaitingDialogInfo waitingDialogInfo)
        {
            // Called per finished item to move the progress display forward.
            Update(waitingDialogInfo);
        }

        private void OnTaskStopped()
        {
            // Closes both dialog kinds, so it suits either kind of task.
            Close();
        }
        
        private void ShowMarqueeDialog()
        {
            _waitingDialogManager.ShowMarqueeDialog();
        }

        private void OnUncomputableTaskStarted(string caption)
        {
            _waitingDialogManager.OpenMarquee(caption);
        }

        private void OnUncomputableTaskStopped()
        {
            _waitingDialogManager.CloseMarquee();
        }

        private void Open(WaitingDialogInfo waitingDialogInfo)
        {
            _waitingDialogManager.Open(waitingDialogInfo);
        }

        private void Update(WaitingDialogInfo waitingDialogInfo)
        {
            _waitingDialogManager.UpdateUI_ActionInProgress(waitingDialogInfo);
        }

        /// <summary>
        /// Both Close and CloseMarquee are called whatever dialog was shown.
        /// </summary>
        private void Close()
        {
            // Hide the progress bar for this particular item
            _waitingDialogManager.Close();

            // Close the dialog
            _waitingDialogManager.CloseMarquee();
        }

        #endregion

        #endregion
        #endregion

        #region IUndoManager Members

        /// <summary>
        /// Starts the undo process
        /// </summary>
        /// <param name="action">The action being undone.</param>
        public void StartUndo(CompleteUndoableAction action)
        {
            // Undo is silently skipped while the job or batch is invalid, and for any action that
            // is not an UndoableBatchAction. Each action type is undone by its inverse operation,
            // chosen in the chain of type checks below.
            if (this.IsCurrentJobOrBatchInvalid)
            {
                return;
            }

            if(!(action is UndoableBatchAction))
            {
                return;
            }
            try
            {
                // we have an UndoableBatchAction we need to:
                //		- clear out the current selections
                //		- perform the Undo
                //		- restore the selections
                UndoableBatchAction uba = action as UndoableBatchAction;
                // Clearing the selection happens only when a batch state was saved, and it pairs
                // with RestoreBatchState at the end.
                if(uba.BatchState != null)
                {
                    ClearCurrentBatchState();
                }

                // if the viewer isn't in the proper location we need to move it there
                EclipseWorkingMode workingMode = 
                    uba.ViewerState.WorkingMode;
                // The viewer is moved back to where the action happened; a saved working mode of
                // NONE skips this and the tab and image-viewer moves below.
                if (_viewersManager.WorkingMode != workingMode && workingMode != EclipseWorkingMode.NONE)
                {
                    _viewersManager.SetCurrentWorkingMode(workingMode);
                }

                // if the viewer isn't in the proper location we need to move it there
                EclipseRibbonTabID tabId = 
                    uba.ViewerState.SelectedTab;
                if(_viewersManager.CurrentRibbonTabID != tabId && workingMode != EclipseWorkingMode.NONE)
                {
                    _viewersManager.SetCurrentRibbonTab(tabId);
                }

                // if the viewer isn't in the proper location we need to move it there
                EclipseImageViewerID imageViewerId = 
                    uba.ViewerState.SelectedImageViewer;
                if (_viewersManager.CurrentImageViewerID != imageViewerId && workingMode != EclipseWorkingMode.NONE)
                {
                    _viewersManager.SetCurrentImageViewer(imageViewerId);
                }

                // Swapping the sides of the same sheets again puts them back as they were.
                if (action is SwapSidesAction)
                {
                    SwapPageSides((action as SwapSidesAction).SheetNumbers, false);
                }
                else if (action is ChangePagesOutputColorAction)
                {
                    foreach (var pageColor
                             in (action as ChangePagesOutputColorAction).PageIDs)
                    {
                        // Each page gets back the output color stored for it in the action.
                        SetOutputColor(pageColor.Value, pageColor.Key, false);
                    }
                }
                else if (action is AutoRotatePagesAction)
                {
                    AutoRotatePages((action as AutoRotatePagesAction).PageIDs, true);
                }
                else if (action is RotatePagesAction)
                {
                    // Rotation is undone by the opposite turn: 90 maps to 270, 270 maps to 90, and
                    // anything else maps to 180, which undoes itself.
                    CorrectionsSettingsID rotateType
                        = ((action as RotatePagesAction).RotateType == CorrectionsSettingsID.Rotate90) ?
							CorrectionsSettingsID.Rotate270
						: 
						((action as RotatePagesAction).RotateType == CorrectionsSettingsID.Rotate270) ?
							CorrectionsSettingsID.Rotate90
                        : CorrectionsSettingsID.Rotate180;
                    RotatePages((action as RotatePagesAction).PageIDs, rotateType, false);
                }
                else if (action is MovePagesAction)
                {
                    MovePages((action as MovePagesAction).Destination);
                }
                else if (action is CreateDocumentAction)
                {
                    // A created document is undone by deleting it.
                    DeleteDocuments(
                        (action as CreateDocumentAction).DocumentNumbers, new bool?(false),
                         true);
                }
                else if (action is MergeDocumentsAction)
                {
                    MergeDocumentsAction mda = (action as MergeDocumentsAction);
                    // The page map and the saved deleted documents let the merged pages go back to
                    // their source documents.
                    UnmergeDocuments(
                        mda.DestinationDocumentNumber, mda.PageMap,
                        mda.SourceDocumentNumbers, mda.DeletedDocuments);
                }
                else if (action is SplitDocumentAction)
                {
                    SplitDocumentAction sda = (action as SplitDocumentAction);
                    // A split of document N is undone by merging N and N+1 back into N: splitting
                    // document 3 is reversed by merging documents 3 and 4 into 3.
                    MergeDocuments(
                        new List<int>(new int[] { sda.DocumentNumber,
                                                  sda.DocumentNumber + 1 }),
                        sda.DocumentNumber, false);
                }
                else if (action is MergeSegmentsAction)
                {
                    MergeSegmentsAction msa = (action as MergeSegmentsAction);
                    // Sub-actions are undone in reverse, so later changes are reversed before the
                    // ones they depended on.
                    for (int i = msa.Actions.Count - 1; 0 <= i; --i)
                    {
                        StartUndo(msa.Actions[i]);
                    }
                }
                else if (action is SplitDocumentsAction)
                {
                    SplitDocumentsAction splitDocumentsAction = (action as SplitDocumentsAction);
                    for (int i = splitDocumentsAction.Actions.Count - 1; 0 <= i; --i)
                    {
                        StartUndo(splitDocumentsAction.Actions[i]);
                    }
                }
                else if (action is CropPagesAction)
                {
                    CropPagesAction cpa = (action as CropPagesAction);
                    UndoRedoCrop(cpa, true);
                }
                else if (action is CopyDocumentsAction)
                {
                    CopyDocumentsAction cda = (action as CopyDocumentsAction);
                    // Copying changed only the clipboard, so putting back its previous content is
                    // the whole undo.
                    _clipboardManager.Set(cda.PreviousClipboard, cda.PreviousClipboardCopied);
                }
                else if (action is CutDocumentsAction)
                {
                    CutDocumentsAction cda = (action as CutDocumentsAction);
                    // The cut documents are restored first, then the clipboard they replaced.
                    UndeleteDocuments(cda.Documents, false);
                    _clipboardManager.Set(cda.PreviousClipboard, cda.PreviousClipboardCopied);
                }
                else if (action is PasteDocumentsAction)
                {
                    PasteDocumentsAction pda = (action as PasteDocumentsAction);
                    // The pasted documents are removed first, then any documents the paste
                    // replaced are restored, then the old clipboard.
                    DeleteDocuments(pda.DocumentNumbers, new bool?(false), false);
                    if (pda.DeleteDocumentsAction != null)
                    {
                        UndeleteDocuments(pda.DeleteDocumentsAction.Documents, false);
                    }
                    _clipboardManager.Set(pda.PreviousClipboard, pda.PreviousClipboardCopied);
                }
                else if (action is DeleteDocumentsAction)
                {
                    DeleteDocumentsAction dda = (action as DeleteDocumentsAction);
                    UndeleteDocuments(dda.Documents, true);
                }
                else if (action is ScanPagesAction)
                {
                    ScanPagesAction spa = (action as ScanPagesAction);
                    // The pages recorded during scanning are deleted again.
                    DeletePages(spa.PageNumbers, new bool?(false), false);
                }
                else if (action is CopyPagesAction)
                {
                    CopyPagesAction cpa = (action as CopyPagesAction);
                    _clipboardManager.Set(cpa.PreviousClipboard, cpa.PreviousClipboardCopied);
                }
                else if (action is CutPagesAction)
                {
                    CutPagesAction cpa = (action as CutPagesAction);
                    UndeletePages(cpa.Pages, false);
                    _clipboardManager.Set(cpa.PreviousClipboard, cpa.PreviousClipboardCopied);
                }
                else if (action is PastePagesAction)
                {
                    PastePagesAction ppa = (action as PastePagesAction);
                    // Follows the document paste order: remove the pasted pages, restore any pages
                    // they replaced, then reset the clipboard.
                    DeletePages(ppa.PageNumbers, new bool?(false), false);
                    if (ppa.DeletePagesAction != null)
                    {
                        UndeletePages(ppa.DeletePagesAction.Pages, false);
                    }
                    _clipboardManager.Set(ppa.PreviousClipboard, ppa.PreviousClipboardCopied);
                }
                else if (action is DeletePagesAction)
                {
                    DeletePagesAction dpa = (action as DeletePagesAction);
                    UndeletePages(dpa.Pages, true);
                }
                else if (action is RescanPagesAction)
                {
                    RescanPagesAction rpa = (action as RescanPagesAction);
                    // The current output color is read before the page is returned to its old
                    // scan, so the batch color counts are adjusted only when the rescan had
                    // changed the color.
                    ColorMode oldOutputColor = rpa.DiskPage.OutputImageColorMode;
                    rpa.DiskPage.Rescan(
                        rpa.OldPage, rpa.OldSeqNumber, SaveMasterImage.Yes,
                        rpa.OldResult, rpa.OldProfile, false);
                    if (oldOutputColor != rpa.DiskPage.OutputImageColorMode)
                    {
                        CurrentBatch.RecountPagesAfterChangeOutputColor(
							rpa.DiskPage.OutputImageColorMode, oldOutputColor);
                    }
                    System.Collections.Generic.SortedList<int, List<int>> pageNumbers
                        = new System.Collections.Generic.SortedList<int, List<int>>();
                    // A single-entry map for the one rescanned page, used to raise PagesChanged.
                    pageNumbers.Add(
                        rpa.DiskPage.OfDocument.Number,
                        new System.Collections.Generic.List<int>(
                            new int[] { rpa.DiskPage.Number }));
                    OnPagesChanged(new PagesChangedEventArgs(pageNumbers));
                }
                else if (action is ScanAction)
                {
                    ScanAction scanAction = (action as ScanAction);
                    // The VRS deleted-page count is given back first. Each recorded scan item is
                    // then undone in reverse, through its own branch above; items that are not
                    // UndoableBatchAction are skipped.
                    CurrentBatch.VRSDeletedPagesCount -= scanAction.VRSDeletedPageCount;
                    for (int i = scanAction.ScannedItems.Count - 1; 0 <= i; --i)
                    {
                        if (scanAction.ScannedItems[i] is UndoableBatchAction)
                            StartUndo(scanAction.ScannedItems[i] as UndoableBatchAction);
                    }
                }
                else if (action is SetIndexValueAction)
                {
                    SetIndexValueAction siva = (action as SetIndexValueAction);
                    // The document is made current before its old index values are written back.
                    SetCurrentDocument(siva.DocumentNumber);
                    UndoRedoSettingIndexValue(siva.OldIndexValues);
                }

                // restore the selection state
                if (uba.BatchState != null)
                {
                    RestoreBatchState(uba.BatchState);
                }
            }
            catch
            {
                // An exception is swallowed if the job or batch became invalid during the undo;
                // otherwise `throw;` rethrows it with its stack intact.
                if (this.IsCurrentJobOrBatchInvalid)
                {
                    return;
                }
                else
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Ends the undo process
        /// </summary>
        /// <param name="action">The action being undone.</param>
        public void EndUndo(UndoableAction action)
        {

        }

        /// <summary>
        /// Starts the restore process
        /// </summary>
        /// <param name="action">The action being restored.</param>
        public void StartRedo(UndoableAction action)
        {
        }
        #endregion
    }


}
