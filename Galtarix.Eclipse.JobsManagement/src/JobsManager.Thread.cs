/*
 * Runs batch-editing jobs on a background worker. Callers wrap each request in a BatchWorkItem
 * subclass and put it on the manager's _workItems queue. The JobsManagerThread loop waits on a
 * ManualResetEvent, takes one item at a time under a lock on the queue, and dispatches it by type
 * to a Run method. Each Run method shows a progress dialog, calls into the batch or the manager,
 * and may record an undo action. All dispatch runs inside lock(Manager), so calls from other
 * threads that lock the manager wait until the item is finished.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using Galtarix.Eclipse.DataContract;
using Galtarix.Eclipse.EclipseTools;
using Galtarix.Eclipse.Tools;

namespace Galtarix.Eclipse.JobsManagement
{
    public partial class JobsManager : IUndoableManager
    {
        #region Public Classes, Delegate

        /// <summary>
        /// Receives the progress dialog description when a batch operation starts.
        /// </summary>
        public delegate void BatchStartedCallback(WaitingDialogInfo waitingDialogInfo);

        /// <summary>
        /// Takes a batch name and whether updates should be sent while that batch is opened.
        /// </summary>
        public delegate void OpenBatchCallback(string batchName, bool sendUpdate);

        public delegate void BatchCallback(WaitingDialogInfo waitingDialogInfo);

        public delegate void BatchStoppedCallback();

        /// <summary>
        /// Per-item progress hook for batch operations. Its bool result is what the operation gets
        /// back after each step; HandleActionCallBack returns false once the manager's cancel flag
        /// is set.
        /// </summary>
        public delegate bool ActionCallBack<T>(T item);

        /// <summary>
        /// Receives the opened DiskBatch and the exception, if any, that ended the open.
        /// </summary>
        public delegate void OpenBatchWorkItemCallback(DiskBatch theBatch, Exception exception);

        /// <summary>
        /// Carries the document numbers to cut; RunCutDocuments passes them and the Undoable flag
        /// to Manager.CutDocuments. Readonly fixes only the list reference, so the list itself can
        /// still be changed by whoever holds it before the worker reads it.
        /// </summary>
        public class CutDocumentsWorkItem : BatchWorkItem
        {
            public readonly List<int> DocumentNumbers;
            public readonly bool Undoable;

            public CutDocumentsWorkItem(DiskBatch theBatch, List<int> documentNumbers, bool bUndoable)
                : base(theBatch)
            {
                DocumentNumbers = documentNumbers;
                Undoable = bUndoable;
            }
        }

        public class CopyPagesWorkItem : BatchWorkItem
        {
            /// <summary>
            /// Document number mapped to the page numbers within it that are to be copied.
            /// </summary>
            public readonly SortedList<int, List<int>> Pages;
            public readonly bool Undoable;

            public CopyPagesWorkItem(DiskBatch theBatch, SortedList<int, List<int>> pages, bool bUndoable)
                : base(theBatch)
            {
                Pages = pages;
                Undoable = bUndoable;
            }
        }

        /// <summary>
        /// Carries the document numbers to copy; the worker drops the item when the list is empty
        /// or the batch is null.
        /// </summary>
        public class CopyDocumentsWorkItem : BatchWorkItem
        {
            public readonly List<int> DocumentNumbers;
            public readonly bool Undoable;

            public CopyDocumentsWorkItem(DiskBatch theBatch, List<int> documentNumbers, bool bUndoable)
                : base(theBatch)
            {
                DocumentNumbers = documentNumbers;
                Undoable = bUndoable;
            }
        }

        public class PastePagesWorkItem : BatchWorkItem
        {
            /// <summary>
            /// Document key mapped to the DiskPage objects to paste; passed unchanged to
            /// Manager.PastePages.
            /// </summary>
            public readonly SortedList<int, List<DiskPage>> Pages;
            public readonly bool Undoable;

            public PastePagesWorkItem(DiskBatch theBatch, SortedList<int, List<DiskPage>> pages, bool bUndoable)
                : base(theBatch)
            {
                Pages = pages;
                Undoable = bUndoable;
            }
        }

        /// <summary>
        /// Carries file paths to paste into the batch at InsertionPoint; the worker runs it only
        /// when the batch has a current document.
        /// </summary>
        public class PasteFilesWorkItem : BatchWorkItem
        {
            public readonly List<string> CopiedListFiles;
            /// <summary>
            /// Position handed to Manager.PasteFiles, telling it where the files go in the batch.
            /// </summary>
            public readonly int InsertionPoint;
            public readonly bool Undoable;

            public PasteFilesWorkItem(DiskBatch theBatch, List<string> copiedListFiles, int insertionPoint, bool bUndoable)
                : base(theBatch)
            {
                CopiedListFiles = copiedListFiles;
                InsertionPoint = insertionPoint;
                Undoable = bUndoable;
            }
        }

        public class PasteDocumentsWorkItem : BatchWorkItem
        {
            /// <summary>
            /// Holds DiskDocument objects, not numbers, and is passed as is to
            /// Manager.PasteDocuments.
            /// </summary>
            public readonly List<DiskDocument> DocumentNumbers;
            public readonly bool Undoable;

            public PasteDocumentsWorkItem(DiskBatch theBatch, List<DiskDocument> documentNumbers, bool bUndoable)
                : base(theBatch)
            {
                DocumentNumbers = documentNumbers;
                Undoable = bUndoable;
            }
        }

        /// <summary>
        /// Asks the worker to undo Count steps on the given UndoRedoManager, showing Message as the
        /// text of the waiting dialog.
        /// </summary>
        public class UndoActionsWorkItem : BatchWorkItem
        {
            public readonly UndoRedoManager UndoRedoManager;
            /// <summary>
            /// Number of steps passed to Undo; zero makes the worker skip the item entirely.
            /// </summary>
            public readonly int Count;
            public readonly string Message;

            public UndoActionsWorkItem(DiskBatch theBatch, UndoRedoManager undoRedoManager, int count, string message)
                : base(theBatch)
            {
                UndoRedoManager = undoRedoManager;
                Count = count;
                Message = message;
            }
        }

        /// <summary>
        /// Mirror of UndoActionsWorkItem that calls Redo instead of Undo.
        /// </summary>
        public class RedoActionsWorkItem : BatchWorkItem
        {
            public readonly UndoRedoManager UndoRedoManager;
            public readonly int Count;
            public readonly string Message;

            public RedoActionsWorkItem(DiskBatch theBatch, UndoRedoManager undoRedoManager, int count, string message)
                : base(theBatch)
            {
                UndoRedoManager = undoRedoManager;
                Count = count;
                Message = message;
            }
        }

        /// <summary>
        /// Worker loop that drains the manager's work queue, one item at a time, on its own thread.
        /// </summary>
        internal class JobsManagerThread
        {
            private readonly JobsManager Manager;
            /// <summary>
            /// Starts unsignalled, so the loop blocks on its first WaitOne until something sets the
            /// event. Queueing code and Exit set it to wake the loop.
            /// </summary>
            public ManualResetEvent ManualResetEvent;

            public JobsManagerThread(JobsManager manager)
            {
                ManualResetEvent = new ManualResetEvent(false);
                Manager = manager;
            }

            /// <summary>
            /// Only wakes the loop. It stops when the manager's _isStopped flag is seen at the top
            /// of the next pass; if the flag is not set, the loop simply finds the queue empty and
            /// waits again.
            /// </summary>
            internal void Exit()
            {
                ManualResetEvent.Set();
            }

            public void ThreadRun()
            {
                while (true)
                {
                    // Checked before waiting and again after each item, so a stop request ends the
                    // loop once the current item is done.
                    if (Manager._isStopped)
                    {
                        return;
                    }

                    ManualResetEvent.WaitOne();

                    BatchWorkItem item = null;

                    // The queue is shared with the code that adds items, so reading and dequeuing
                    // happen under its lock. Only one item is taken per pass.
                    lock (Manager._workItems)
                    {
                        if (Manager._workItems.Count > 0)
                        {
                            item = Manager._workItems.Dequeue();
                        }
                    }

                    // The queue is empty, so the event is reset and the next WaitOne blocks until
                    // something sets it again. Without the reset the loop would spin. An item
                    // queued between the empty read and the reset sets the event again.
                    if (item == null)
                    {
                        ManualResetEvent.Reset();
                        lock (Manager._workItems)
                        {
                            // Looks at the queue again under its lock after the reset, so an item
                            // added in the gap is not left waiting on an unsignalled event.
                            if (Manager._workItems.Count > 0)
                            {
                                ManualResetEvent.Set();
                            }
                        }
                    }
                    else
                    {
                        DoWorkItem(item);
                    }
                }
            }

            /// <summary>
            /// Runs one work item. It marks the manager busy, reinitializes image storage, raises
            /// the started and stopped notifications and dispatches by type. On any exception it
            /// cancels all pending work and closes the manager.
            /// </summary>
            private void DoWorkItem(BatchWorkItem item)
            {
                lock (Manager)
                {
                    // When the current job or batch is invalid, the item is dropped here, before
                    // the try block. No notifications are raised, _isInProgress is not set, and
                    // image storage is neither initialized nor terminated.
                    if (Manager.IsCurrentJobOrBatchInvalid)
                    {
                        return;
                    }

                    Manager._isInProgress = true;
                }

                Exception exception = null;

                try
                {
                    // Workaround code to fix issue:
                    //     1. Improts batch 
                    //     2. Touch clean ups (moves the page and use the preview without actually cleaning up)
                    //     3. Open batch
                    //     4. Open image viewer
                    //     Image viewer shows Red X
                    // Root cause:
                    //     Once 'Out of date' message box shown, image storage mudule is in half terminated state. 
                    //     Image storage is re initialized without closing it.
                    Toolkit.Storage.ImageStorage.Initialize();

                    // Raised under the manager lock so listeners see the start before any Run
                    // method changes the batch.
                    lock (Manager)
                    {
                        Manager.OnWorkItemStarted(item.TheBatch);
                    }

                    lock (Manager)
                    {
                        // The first matching test wins, so a type that derives from another work
                        // item type must be tested before its base. An item matching no test does
                        // nothing, but it still gets the started and stopped notifications.
                        if (item is OpenBatchWorkItem)
                        {
                            RunOpenBatch(item as OpenBatchWorkItem);
                        }
                        else if (item is RenameBatchWorkItem)
                        {
                            RunRenameBatch(item as RenameBatchWorkItem);
                        }
                        else if (item is SetOutputColorWorkItem)
                        {
                            RunSetOutputColor(item as SetOutputColorWorkItem);
                        }
                        else if (item is RotatePagesWorkItem)
                        {
                            RunRotatePages(item as RotatePagesWorkItem);
                        }
                        else if (item is AutoRotatePagesWorkItem)
                        {
                            RunAutoRotatePages(item as AutoRotatePagesWorkItem);
                        }
                        else if (item is SwapPagesWorkItem)
                        {
                            RunSwapPages(item as SwapPagesWorkItem);
                        }
                        else if (item is CutPagesWorkItem)
                        {
                            RunCutPages(item as CutPagesWorkItem);
                        }
                        else if (item is CutDocumentsWorkItem)
                        {
                            RunCutDocuments(item as CutDocumentsWorkItem);
                        }
                        else if (item is CopyPagesWorkItem)
                        {
                            RunCopyPages(item as CopyPagesWorkItem);
                        }
                        else if (item is CopyDocumentsWorkItem)
                        {
                            RunCopyDocuments(item as CopyDocumentsWorkItem);
                        }
                        else if (item is PastePagesWorkItem)
                        {
                            RunPastePages(item as PastePagesWorkItem);
                        }
                        else if (item is PasteDocumentsWorkItem)
                        {
                            RunPasteDocuments(item as PasteDocumentsWorkItem);
                        }
                        else if (item is PasteFilesWorkItem)
                        {
                            RunPasteFiles(item as PasteFilesWorkItem);
                        }
                        else if (item is UndoActionsWorkItem)
                        {
                            RunUndoActions(item as UndoActionsWorkItem);
                        }
                        else if (item is RedoActionsWorkItem)
                        {
                            RunRedoActions(item as RedoActionsWorkItem);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Kept so that the finally block can pass it to OnWorkItemStopped; it is not
                    // rethrown.
                    exception = ex;
                    lock (Manager)
                    {
                        // Cancels pending work and then closes the manager, so a failed item does
                        // not leave later items running against a half-changed batch.
                        Manager.CancelAll();
                        Manager.Close();
                    }
                }
                finally
                {
                    lock (Manager)
                    {
                        // The stopped notification is sent only while the job or batch is still
                        // valid. After the Close in the catch block it may be skipped, but
                        // _isInProgress is cleared either way.
                        if (!Manager.IsCurrentJobOrBatchInvalid)
                        {
                            Manager.OnWorkItemStopped(item.TheBatch, exception);
                        }

                        Manager._isInProgress = false;
                    }

                    // Paired with the Initialize at the start of the try block, so storage is
                    // terminated on success and on failure alike.
                    Toolkit.Storage.ImageStorage.Terminate();
                }
            }

            /// <summary>
            /// Used as the ActionCallBack for batch operations. It pushes the WaitingDialogInfo to
            /// the manager's progress display and returns false when cancel is set, without
            /// updating. If t is not a WaitingDialogInfo, the cast gives null and that null is
            /// passed to Update.
            /// </summary>
            private bool HandleActionCallBack<T>(T t)
            {
                var waitingDialogInfo = t as WaitingDialogInfo;

                if (Manager._isCancel)
                {
                    return false;
                }
                Manager.Update(waitingDialogInfo);
                return true;
            }

            /// <summary>
            /// Opening has no known item count, so an uncomputable (indeterminate) progress dialog
            /// wraps Manager.OpenBatch.
            /// </summary>
            private void RunOpenBatch(OpenBatchWorkItem item)
            {
                Manager.OnUncomputableTaskStarted(String.Format(Properties.Resources.Waiting_OpenBatch,
                                                                item.TheBatch.Name,
                                                                item.TheBatch.OfJob.Name));

                Manager.OpenBatch(item.TheBatch.Name, item.Cleanup, item.SendUpdates);

                Manager.OnUncomputableTaskStopped();
            }

            private void RunRenameBatch(RenameBatchWorkItem item)
            {
                // Reuses the open-batch waiting text, filled with the new name and the job name.
                Manager.OnUncomputableTaskStarted(String.Format(Properties.Resources.Waiting_OpenBatch,
                                                                item.NewName,
                                                                item.TheBatch.OfJob.Name));

                Manager.Rename(item.CurrentName, item.NewName);

                Manager.OnUncomputableTaskStopped();
            }

            /// <summary>
            /// Sets the output color of the given pages and records an undo action through a
            /// background undo session.
            /// </summary>
            private void RunSetOutputColor(SetOutputColorWorkItem item)
            {
                // if there are no pages to change the color, return
                if (item.TheBatch == null || item.Pages.Count == 0)
                {
                    return;
                }

                var actionCallback = new ActionCallBack<ICallbackResult>(HandleActionCallBack);

                // TotalTasks counts documents, TotalItemsOfCurrentTask is the page count of the
                // first document, and TotalItems adds up only documents the batch can find. For
                // example, {1:[1,2], 3:[4], 7:[1,2,3]} with document 7 missing gives 3 tasks, 2
                // items in the first task and 3 items in all.
                var waitingDialogInfo = new WaitingDialogInfo()
                                            {
                                                ActionDialogName = Properties.Resources.Waiting_SetOutputColor,
                                                TotalTasks = item.Pages.Keys.Count,
                                                TotalItemsOfCurrentTask = item.Pages.Values[0].Count,
                                                TotalItems = 0
                                            };
                foreach (var document in item.Pages)
                {
                    var doc = item.TheBatch.GetDocument(document.Key);
                    if (doc != null)
                    {
                        waitingDialogInfo.TotalItems += document.Value.Count;
                    }
                }

                Manager.OnTaskStarted(waitingDialogInfo);

                // The snapshot is taken before the colors change, so the undo action can refer to
                // the batch as it was.
                var batchState = item.Undoable ? new BatchState(item.TheBatch) : null;

                UndoSession session = null;

                if (item.Undoable)
                {
                    // The session is opened only for undoable items; otherwise it stays null and
                    // is never touched, because the commit branch also requires Undoable.
                    session = EclipseScanManagement.EclipseScanManager.GetInstance().Vrs_BeginBackgroundUndoSession();
                }

                // Returns the earlier color mode of the changed pages, grouped by mode and then by
                // document. An empty result means nothing changed, and no undo action is added.
                SortedList<Toolkit.ColorMode, SortedList<int, List<int>>> oldColorModeOfPages = item.TheBatch.SetOutputColor(actionCallback, item.Pages, item.NewColorMode);

                if (item.Undoable && oldColorModeOfPages.Count > 0)
                {
                    var action = new ChangePagesOutputColorAction(batchState, 
                        oldColorModeOfPages,
                        item.NewColorMode, 
                        Manager._viewersManager.GetCurrentViewerState());
                    // Recorded together with the viewer state, so an undo can restore the view as
                    // well as the colors.
                    session.Add(Manager, action, true);
                    EclipseScanManagement.EclipseScanManager.GetInstance().Vrs_CommitBackgroundUndoSession(session);
                }

                Manager.OnTaskStopped();
            }

            /// <summary>
            /// Rotates the listed pages by RotateAngle. Its progress totals follow the same scheme
            /// as RunSetOutputColor.
            /// </summary>
            private void RunRotatePages(RotatePagesWorkItem item)
            {
                // if there are no pages to rotate, return
                if (item.TheBatch == null || item.Pages.Count == 0)
                {
                    return;
                }

                var actionCallback = new ActionCallBack<ICallbackResult>(HandleActionCallBack);

                var waitingDialogInfo = new Galtarix.Eclipse.EclipseTools.WaitingDialogInfo()
                                            {
                                                ActionDialogName = Galtarix.Eclipse.JobsManagement.Properties.Resources.Waiting_RotatePages,
                                                TotalTasks = item.Pages.Keys.Count,
                                                TotalItemsOfCurrentTask = item.Pages.Values[0].Count,
                                                TotalItems = 0
                                            };
                foreach (var document in item.Pages)
                {
                    var doc = item.TheBatch.GetDocument(document.Key);
                    if (doc != null)
                    {
                        waitingDialogInfo.TotalItems += document.Value.Count;
                    }
                }

                Manager.OnTaskStarted(waitingDialogInfo);

                // Returns the pages that were actually rotated, keyed by document; this set, not
                // the requested one, goes into the undo action.
                SortedList<int, List<int>> rotatedPages = item.TheBatch.RotatePages(actionCallback, item.Pages, item.RotateAngle);
                
                var batchState = item.Undoable ? new BatchState(item.TheBatch) : null;

                if (item.Undoable)
                {
                    var rotateAction = new RotatePagesAction(
                        batchState,
                        rotatedPages,
                        item.RotateAngle,
                        Manager._viewersManager.GetCurrentViewerState());
                    // Added straight to the shared UndoRedoManager instead of a background
                    // session. It is added whenever the item is undoable, even if no page was
                    // rotated.
                    UndoRedoManager.GetInstance().Add(Manager, rotateAction);

                }

                Manager.OnTaskStopped();
            }

            /// <summary>
            /// Lets the batch pick each page's rotation. The correction data it returns is what the
            /// undo action needs to reverse it.
            /// </summary>
            private void RunAutoRotatePages(AutoRotatePagesWorkItem item)
            {
                // if there are no pages to rotate, return
                if (item.TheBatch == null || item.Pages.Count == 0)
                {
                    return;
                }

                var actionCallback = new ActionCallBack<ICallbackResult>(HandleActionCallBack);

                var waitingDialogInfo = new WaitingDialogInfo()
                                            {
                                                ActionDialogName = Properties.Resources.Waiting_AutoRotatePages,
                                                TotalTasks = item.Pages.Keys.Count,
                                                TotalItemsOfCurrentTask = item.Pages.Values[0].Count,
                                                TotalItems = 0
                                            };
                foreach (var document in item.Pages)
                {
                    var doc = item.TheBatch.GetDocument(document.Key);
                    if (doc != null)
                    {
                        waitingDialogInfo.TotalItems += document.Value.Count;
                    }
                }

                Manager.OnTaskStarted(waitingDialogInfo);

                var pagesCorrectedData = item.TheBatch.AutoRotatePages(actionCallback, item.Pages);
                
                var batchState = item.Undoable ? new BatchState(item.TheBatch) : null;
                
                if (item.Undoable)
                {
                    var rotateAction = new AutoRotatePagesAction(
                                                       batchState,
                                                       pagesCorrectedData,
                                                       Manager._viewersManager.GetCurrentViewerState());
                    UndoRedoManager.GetInstance().Add(Manager, rotateAction);

                }

                Manager.OnTaskStopped();
            }

            /// <summary>
            /// Swaps the sides of the listed sheets. Progress is counted per document, with each
            /// value list's length taken as its item count.
            /// </summary>
            private void RunSwapPages(SwapPagesWorkItem item)
            {
                // if there are no pages to Swap, return
                if (item.TheBatch == null || item.Sheets.Count == 0)
                {
                    return;
                }

                var actionCallback = new ActionCallBack<ICallbackResult>(HandleActionCallBack);

                var waitingDialogInfo = new WaitingDialogInfo()
                                            {
                                                ActionDialogName = Properties.Resources.Waiting_SwapPages,
                                                TotalTasks = item.Sheets.Keys.Count,
                                                TotalItemsOfCurrentTask = item.Sheets.Values[0].Count,
                                                TotalItems = 0
                                            };
                foreach (var document in item.Sheets)
                {
                    var doc = item.TheBatch.GetDocument(document.Key);
                    if (doc != null)
                    {
                        waitingDialogInfo.TotalItems += document.Value.Count;
                    }
                }

                Manager.OnTaskStarted(waitingDialogInfo);

                // Captured before the swap so the undo action refers to the batch as it was
                // before.
                var batchState = item.Undoable ? new BatchState(item.TheBatch) : null;

                var swappedSides = item.TheBatch.SwapPageSides(actionCallback, item.Sheets);

                // Listeners are told about the pages only when at least one side was swapped.
                if (swappedSides.Count > 0)
                {
                    Manager.OnPagesChanged(new PagesChangedEventArgs(swappedSides));
                }

                // To Refresh the pages in the UI
                if ((Manager.CurrentPage != null))
                {
                    // Moving to page 0 and back makes the current page be set again, even though
                    // its number does not change.
                    var number = Manager.CurrentPage.Number;
                    Manager.SetCurrentPage(0);
                    Manager.SetCurrentPage(number);
                }

                if (item.Undoable && swappedSides.Count > 0)
                {
                    var action = new SwapSidesAction(
                                                       batchState,
                                                       item.Sheets,
                                                       item.TheBatch.PagesOfSheets(item.Sheets),
                                                       Manager._viewersManager.GetCurrentViewerState());
                    UndoRedoManager.GetInstance().Add(Manager, action);
                }

                Manager.OnTaskStopped();
            }

            /// <summary>
            /// Cut, copy and paste have no per-item progress here, so each one is wrapped in an
            /// indeterminate dialog and the work is left to the matching manager method.
            /// </summary>
            private void RunCutPages(CutPagesWorkItem item)
            {
                // if there are no pages to cut, return
                if (item.TheBatch == null || item.Pages.Count == 0)
                {
                    return;
                }

                Manager.OnUncomputableTaskStarted(Properties.Resources.Waiting_CutPages);

                Manager.CutPages(item.Pages, item.Undoable);

                Manager.OnUncomputableTaskStopped();
            }

            private void RunCutDocuments(CutDocumentsWorkItem item)
            {
                // if there are no documents to cut, return
                if (item.TheBatch == null || item.DocumentNumbers.Count == 0)
                {
                    return;
                }

                Manager.OnUncomputableTaskStarted(Properties.Resources.Waiting_CutDocuments);

                Manager.CutDocuments(item.DocumentNumbers, item.Undoable);

                Manager.OnUncomputableTaskStopped();
            }

            private void RunCopyPages(CopyPagesWorkItem item)
            {
                // if there are no pages to copy, return
                if (item.TheBatch == null || item.Pages.Count == 0)
                {
                    return;
                }

                Manager.OnUncomputableTaskStarted(Properties.Resources.Waiting_CopyPages);

                // Always passes true as the second argument; the item's Undoable field plays no
                // part here.
                Manager.CopyPages(item.Pages, true);

                Manager.OnUncomputableTaskStopped();
            }

            private void RunCopyDocuments(CopyDocumentsWorkItem item)
            {
                // if there are no source documents, return
                if (item.TheBatch == null || item.DocumentNumbers.Count == 0)
                {
                    return;
                }

                Manager.OnUncomputableTaskStarted(Properties.Resources.Waiting_CopyDocuments);

                Manager.CopyDocuments(item.DocumentNumbers, true);

                Manager.OnUncomputableTaskStopped();
            }

            private void RunPastePages(PastePagesWorkItem item)
            {
                // if there are no dest pages, return
                if (item.TheBatch == null || item.Pages.Count == 0)
                {
                    return;
                }

                // Pasting needs a current document in the batch. Without one, the item ends
                // silently, before any dialog is shown.
                var currentDocument = item.TheBatch.CurrentDocument;
                if (currentDocument == null)
                {
                    return;
                }

                Manager.OnUncomputableTaskStarted(Properties.Resources.Waiting_PastePages);

                Manager.PastePages(item.Pages, item.Undoable);

                Manager.OnUncomputableTaskStopped();
            }

            private void RunPasteFiles(PasteFilesWorkItem item)
            {
                // if there are no files to paste, return
                if (item.TheBatch == null || item.CopiedListFiles.Count == 0)
                {
                    return;
                }

                // Same rule as for pasting pages: no current document means no paste and no
                // dialog.
                var currentDocument = item.TheBatch.CurrentDocument;
                if (currentDocument == null)
                {
                    return;
                }

                // Shows the paste-pages waiting text for file pastes too.
                Manager.OnUncomputableTaskStarted(Properties.Resources.Waiting_PastePages);

                Manager.PasteFiles(item.CopiedListFiles, item.InsertionPoint, item.Undoable);

                Manager.OnUncomputableTaskStopped();
            }

            private void RunPasteDocuments(PasteDocumentsWorkItem item)
            {
                // if there are no dest documents, return
                if (item.TheBatch == null || item.DocumentNumbers.Count == 0)
                {
                    return;
                }

                Manager.OnUncomputableTaskStarted(Properties.Resources.Waiting_PasteDocuments);

                Manager.PasteDocuments(item.DocumentNumbers, item.Undoable);

                Manager.OnUncomputableTaskStopped();
            }

            /// <summary>
            /// Undoes Count steps with the UndoRedoManager carried by the item, then refreshes the
            /// UI. A zero count or a null manager makes it return before any dialog opens.
            /// </summary>
            private void RunUndoActions(UndoActionsWorkItem item)
            {
                if (item.Count == 0 || item.UndoRedoManager == null)
                {
                    return;
                }

                Manager.OnUncomputableTaskStarted(item.Message);

                item.UndoRedoManager.Undo(item.Count);

                Manager.OnUncomputableTaskStopped();
                // Runs after the dialog is closed, so the page-change notification comes after the
                // undo has finished.
                RefreshUIAfterUndoRedo();
            }

            /// <summary>
            /// Redo counterpart of RunUndoActions, with the same early return and the same refresh
            /// afterwards.
            /// </summary>
            private void RunRedoActions(RedoActionsWorkItem item)
            {
                if (item.Count == 0 || item.UndoRedoManager == null)
                {
                    return;
                }

                Manager.OnUncomputableTaskStarted(item.Message);

                item.UndoRedoManager.Redo(item.Count);

                Manager.OnUncomputableTaskStopped();
                RefreshUIAfterUndoRedo();
            }
            /// <summary>
            /// Raises the manager's current-page notification after an undo or redo. It skips this
            /// while the selected tab is the batch manager or the image viewer, and does nothing
            /// when there is no viewers manager instance.
            /// </summary>
            private void RefreshUIAfterUndoRedo()
            {
                var viewersManager = EclipseViewersManager.GetInstance();

                if (viewersManager != null)
                {
                    switch (EclipseViewersManager.GetInstance().GetCurrentImageViewerState().SelectedTab)
                    {
                        case EclipseRibbonTabID.BatchManager:
                        case EclipseRibbonTabID.ImageViewer:
                            break;
                        default:
                            Manager.OnCurrentPageChanged();
                            break;
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// Private delegate type that takes an ExportDataCollection and returns a bool.
        /// </summary>
        private delegate bool ExportDelegate(ExportDataCollection exportData);
    }
}
