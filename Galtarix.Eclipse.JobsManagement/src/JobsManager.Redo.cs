/*
 * Replays undone batch edits on redo, discards the disk and clipboard data an undoable action
 * leaves behind, manages a job's validation script, and applies OCR engine settings from the job
 * or the zonal OCR dialog. EndRedo first restores the batch state and viewer state stored in the
 * action. It then picks a branch by the action's concrete type and re-applies that operation with
 * the start-or-end flag false. Composite actions recurse into their children. StartCleanup follows
 * the same type dispatch, and its done flag picks which side's data is deleted. The
 * validation-script methods work on entry 0 of job.Profile.ValidationScripts and set job.IsChanged
 * before raising OnValidationScriptsChanged. The OCR methods share m_ocrEngineInitialized, which
 * gates runtime updates.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;

namespace Galtarix.Eclipse.JobsManagement
{
    using Galtarix.Eclipse.EclipseStorage;
    using Storage = Galtarix.Eclipse.EclipseStorage;
    using CommonTools = Galtarix.VRS.UI.Common.Tools;
    using OCR = Galtarix.VRS.UI.Common.OCR;
    using IOCR = Galtarix.VRS.UI.Common.IOCR;

    public partial class JobsManager
    {
        #region IUndoableManager Members

        /// <summary>
        /// Re-applies a batch action that was undone. It returns quietly when the current job or
        /// batch is invalid, either up front or after any exception thrown during replay; every
        /// other exception propagates.
        /// </summary>
        public void EndRedo(Tools.CompleteUndoableAction action)
        {
            // Nothing can be replayed without a live job and batch, so redo becomes a no-op here
            // instead of an error.
            if (IsCurrentJobOrBatchInvalid)
                return;

            // Only batch actions carry the BatchState and ViewerState read below; any other action
            // is ignored.
            if (!(action is UndoableBatchAction))
                return;

            try
            {
                // Clean current batch update and set Batch State stored in action
                UndoableBatchAction undoableBatchAction = action as UndoableBatchAction;
                // The batch state is cleared even when the action stores none, so a null
                // BatchState leaves the batch in its cleared state.
                ClearCurrentBatchState();
                if (undoableBatchAction.BatchState != null)
                    RestoreBatchState(undoableBatchAction.BatchState);

                // Restore current working Mode
                EclipseTools.EclipseWorkingMode workingMode = undoableBatchAction.ViewerState.WorkingMode;
                // NONE means no mode was recorded. This same test also guards the tab and
                // image-viewer restores below, so a NONE mode leaves mode, tab and viewer all as
                // they are.
                if (_viewersManager.WorkingMode != workingMode && workingMode != EclipseTools.EclipseWorkingMode.NONE)
                    _viewersManager.SetCurrentWorkingMode(workingMode);

                // Restore selected ribbon tab
                EclipseTools.EclipseRibbonTabID ribbonTabID = undoableBatchAction.ViewerState.SelectedTab;
                // The guard checks the working mode, not the tab value, so a recorded tab is only
                // applied when a real working mode was recorded too.
                if (_viewersManager.CurrentRibbonTabID != ribbonTabID && workingMode != EclipseTools.EclipseWorkingMode.NONE)
                    _viewersManager.SetCurrentRibbonTab(ribbonTabID);

                // Restore selected image viewer
                EclipseTools.EclipseImageViewerID imageViewerID = undoableBatchAction.ViewerState.SelectedImageViewer;
                // Setters run only when the stored value differs from the current one, which
                // avoids redundant viewer switches.
                if (_viewersManager.CurrentImageViewerID != imageViewerID && workingMode != EclipseTools.EclipseWorkingMode.NONE)
                    _viewersManager.SetCurrentImageViewer(imageViewerID);

                // Restore content
                if (!(action is CutDocumentsAction || action is CutPagesAction))
                    CancelCut();
                // Branches are tested in order and the first match wins. CreateDocumentAction,
                // CutDocumentsAction and CutPagesAction are tested before the delete branches,
                // which in StartCleanup treat them as delete-action subtypes, so each takes its
                // own branch. Each operation is re-applied with false for its start-or-end flag.
                if (action is SwapSidesAction)
                    SwapPageSides((action as SwapSidesAction).SheetNumbers, false /*start or end*/);
                else if (action is ChangePagesOutputColorAction)
                {
                    // Only the values of PageIDs are used. Each entry gets the same NewColor.
                    foreach (var kvp in (action as ChangePagesOutputColorAction).PageIDs)
                        SetOutputColor(kvp.Value, (action as ChangePagesOutputColorAction).NewColor, false /*start or end*/);
                }
                else if (action is AutoRotatePagesAction)
                    AutoRotatePages((action as AutoRotatePagesAction).PageIDs, false);
                else if (action is RotatePagesAction)
                    RotatePages((action as RotatePagesAction).PageIDs, (action as RotatePagesAction).RotateType, false);
                else if (action is MovePagesAction)
                    MovePages((action as MovePagesAction).Source, false);
                else if (action is CreateDocumentAction)
                {
                    CreateDocumentAction createDocumentAction = action as CreateDocumentAction;
                    // Brings back the created documents with undeleteExisting true. Unlike paste,
                    // this passes true.
                    UndeleteDocuments(createDocumentAction.Documents, true/*undeleteExisting*/);
                    // DocumentNumbers must hold at least one entry. The view moves to the first
                    // one.
                    MoveToDocument(createDocumentAction.DocumentNumbers[0]);
                }
                else if (action is MergeDocumentsAction)
                {
                    MergeDocumentsAction mergeDocumentAction = action as MergeDocumentsAction;
                    MergeDocuments(mergeDocumentAction.SourceDocumentNumbers, mergeDocumentAction.DestinationDocumentNumber, false /*start or end*/);
                }
                else if (action is SplitDocumentAction)
                {
                    SplitDocumentAction splitDocumentAction = action as SplitDocumentAction;
                    SplitDocumentAction oAction;
                    // The action SplitDocument produces is discarded; redo replays a recorded
                    // action and needs no new one.
                    SplitDocument(splitDocumentAction.DocumentNumber, splitDocumentAction.PageNumber, out oAction);
                }
                else if (action is MergeSegmentsAction)
                {
                    MergeSegmentsAction mergeSegmentAction = action as MergeSegmentsAction;
                    // Each child re-enters EndRedo, so each child also clears and restores batch
                    // and viewer state from its own stored values before its merge is replayed.
                    foreach (MergeDocumentsAction action1 in mergeSegmentAction.Actions)
                        EndRedo(action1);
                }
                else if (action is SplitDocumentsAction)
                {
                    SplitDocumentsAction splitSegmentAction = action as SplitDocumentsAction;
                    // Same recursion as for merged segments. Every child split is replayed in list
                    // order.
                    foreach (SplitDocumentAction action1 in splitSegmentAction.Actions)
                        EndRedo(action1);
                }
                else if (action is CropPagesAction)
                    UndoRedoCrop(action as CropPagesAction, false);
                else if (action is CopyDocumentsAction)
                {
                    CopyDocumentsAction copyDocumentsAction = action as CopyDocumentsAction;
                    
                    // Puts back the clipboard the copy produced. The IsCopied flag is stored with
                    // it.
                    _clipboardManager.Set(copyDocumentsAction.NewClipboard, copyDocumentsAction.IsCopied);
                    // Copied documents are marked, and marked as cut when IsCopied is false.
                    MarkDocuments(copyDocumentsAction.CopiedDocuments, !copyDocumentsAction.IsCopied);
                    // An empty page map clears page marks, so only document marks remain visible.
                    MarkPages(new SortedList<int, List<int>>(), false /*copy or cut*/);
                }
                else if (action is CutDocumentsAction)
                {
                    CutDocumentsAction cutDocumentsAction = action as CutDocumentsAction;
                    // The cut documents are removed again, and their clipboard is restored as a
                    // cut (flag false).
                    DeleteDocuments(cutDocumentsAction.DocumentNumbers, false, false);
                    _clipboardManager.Set(cutDocumentsAction.NewClipboard, false);
                }
                else if (action is PasteDocumentsAction)
                {
                    PasteDocumentsAction pasteDocumentsAction = action as PasteDocumentsAction;
                    // A DeleteDocumentsAction is present only when the paste consumed a cut. In
                    // that case the cut source documents are deleted again.
                    if (pasteDocumentsAction.DeleteDocumentsAction != null)
                        DeleteDocuments(pasteDocumentsAction.DeleteDocumentsAction.DocumentNumbers, false, false);
                    // When that cut is consumed, the clipboard is emptied as well.
                    if (pasteDocumentsAction.DeleteDocumentsAction != null)
                        _clipboardManager.Set(null, true);
                    // The pasted documents are restored with undeleteExisting false, and the view
                    // moves to the first pasted document number.
                    UndeleteDocuments(pasteDocumentsAction.Documents, false);
                    MoveToDocument(pasteDocumentsAction.DocumentNumbers[0]);
                }
                else if (action is DeleteDocumentsAction)
                    DeleteDocuments((action as DeleteDocumentsAction).DocumentNumbers, false, true);
                else if (action is ScanPagesAction)
                {
                    // Scanned pages are restored as they were recorded. The current page then
                    // becomes the last page listed under the first entry of PageNumbers.
                    ScanPagesAction scanPagesAction = action as ScanPagesAction;
                    UndeletePages(scanPagesAction.Pages, false);
                    // Example: if the first entry of PageNumbers holds pages [1, 2, 5], page 5
                    // becomes current. An empty list here throws an exception.
                    SetCurrentPage(scanPagesAction.PageNumbers.Values[0][scanPagesAction.PageNumbers.Values[0].Count - 1]);
                }
                else if (action is CopyPagesAction)
                {
                    CopyPagesAction copyPagesAction = action as CopyPagesAction;

                    // Mirrors the document copy, except document marks are cleared and the copied
                    // pages carry the marks.
                    _clipboardManager.Set(copyPagesAction.NewClipboard, copyPagesAction.IsCopied);
                    MarkDocuments(new List<int>(), false);
                    MarkPages(copyPagesAction.CopiedPages, !copyPagesAction.IsCopied);
                }
                else if (action is CutPagesAction)
                {
                    CutPagesAction cutPagesAction = action as CutPagesAction;

                    // The cut pages are deleted again, and their clipboard is restored as a cut.
                    DeletePages(cutPagesAction.PageNumbers, false, false);
                    _clipboardManager.Set(cutPagesAction.NewClipboard, false);
                }
                else if (action is PastePagesAction)
                {
                    PastePagesAction pastePagesAction = action as PastePagesAction;
                    // A DeletePagesAction is present only when the paste consumed a cut. Its
                    // source pages are deleted and the clipboard emptied.
                    if (pastePagesAction.DeletePagesAction != null)
                        DeletePages(pastePagesAction.DeletePagesAction.PageNumbers, false, false);
                    if (pastePagesAction.DeletePagesAction != null)
                        _clipboardManager.Set(null, true);
                    // The pasted pages are restored and become the only selection, and the last
                    // page of the first entry becomes current.
                    UndeletePages(pastePagesAction.Pages, false);
                    UnselectPages(SelectedPages());
                    SelectPages(pastePagesAction.PageNumbers);
                    SetCurrentPage(pastePagesAction.PageNumbers.Values[0][pastePagesAction.PageNumbers.Values[0].Count - 1]);
                }
                else if (action is DeletePagesAction)
                    DeletePages((action as DeletePagesAction).PageNumbers, false, true);
                else if (action is RescanPagesAction)
                {
                    RescanPagesAction activeAction = action as RescanPagesAction;

                    // The color mode is read before Rescan because Rescan may change it. If the
                    // mode differs afterwards, batch page counts move from the old mode to the new
                    // one.
                    var previousColorMode = activeAction.DiskPage.OutputImageColorMode;
                    // Writes the new page image, sequence number, result and profile stored in the
                    // action back onto the same DiskPage.
                    activeAction.DiskPage.Rescan(activeAction.NewPage, activeAction.NewSeqNumber, Toolkit.ScannerSetting.SaveMasterImage.SaveMasterImage_No, activeAction.NewResult, activeAction.NewProfile, false);
                    if (previousColorMode != activeAction.DiskPage.OutputImageColorMode)
                        CurrentBatch.RecountPagesAfterChangeOutputColor(activeAction.DiskPage.OutputImageColorMode, previousColorMode);

                    // Builds a one-entry map of document number to a list holding just this page's
                    // number, so listeners refresh only the rescanned page.
                    SortedList<int, List<int>> pageIDs = new SortedList<int, List<int>>();
                    pageIDs.Add(activeAction.DiskPage.OfDocument.Number, new List<int>(new int[] { activeAction.DiskPage.Number }));
                    OnPagesChanged(new Tools.PagesChangedEventArgs(pageIDs));
                }
                else if (action is ScanAction)
                {
                    ScanAction scanAction = action as ScanAction;
                    // The action's VRS-deleted count is added to the batch before the scanned
                    // items are replayed.
                    CurrentBatch.VRSDeletedPagesCount += scanAction.VRSDeletedPageCount;
                    // Scanned items that are not batch actions are skipped. Each remaining item is
                    // replayed through EndRedo in scan order.
                    for (int i = 0; i < scanAction.ScannedItems.Count; i++)
                        if (scanAction.ScannedItems[i] is UndoableBatchAction)
                            EndRedo(scanAction.ScannedItems[i] as UndoableBatchAction);
                }
                else if (action is SetIndexValueAction)
                {
                    SetIndexValueAction setIndexValueAction = action as SetIndexValueAction;
                    // Writes back the index values the action recorded as new.
                    UndoRedoSettingIndexValue(setIndexValueAction.NewIndexValues);
                }
            }
            catch
            {
                // means batch has been deleted by user during viewing results
                if (IsCurrentJobOrBatchInvalid)
                    return;
                else
                    throw;
            }
        }

        /// <summary>
        /// Deletes the data an action no longer needs. When done is true, it deletes what the
        /// action replaced: removed documents or pages, the previous clipboard, or old rescan
        /// images. When done is false, it deletes what the action produced: pasted or scanned
        /// pages, pasted documents, the new clipboard, or new rescan images.
        /// </summary>
        public void StartCleanup(Tools.CompleteUndoableAction action, bool done)
        {
            // A null action also fails this test and returns. This is what lets the paste branches
            // pass a possibly null delete action to a recursive call.
            if (!(action is UndoableBatchAction))
                return;

            // A merge only has garbage when done is true, meaning the source documents it
            // absorbed. When done is false, nothing is deleted.
            if(action is MergeDocumentsAction)
            {
                if (!done)
                    return;
                foreach (KeyValuePair<int, DiskDocument> kvp in (action as MergeDocumentsAction).DeletedDocuments)
                    kvp.Value.Delete();
            }
            else if (action is CopyDocumentsAction)
            {
                // The copy branch always discards one clipboard: the previous one if done is true,
                // otherwise the one the copy created.
                CopyDocumentsAction copyDocumentsAction = action as CopyDocumentsAction;
                if (done)
                    CleanupClipboardContent(copyDocumentsAction.PreviousClipboard);
                else
                    CleanupClipboardContent(copyDocumentsAction.NewClipboard);
            }
            else if (action is PasteDocumentsAction)
            {
                // A paste handles the cut it consumed first, through its nested delete action. It
                // then handles its own data.
                PasteDocumentsAction pasteDocumentsAction = action as PasteDocumentsAction;

                // The nested action is null when the paste did not consume a cut. The null check
                // at the top of this method then returns immediately.
                StartCleanup(pasteDocumentsAction.DeleteDocumentsAction, done);

                // if done - delete documents and cleanup clipboard
                if (done)
                {
                    // The previous clipboard is only released when the paste consumed a cut.
                    if (pasteDocumentsAction.DeleteDocumentsAction != null)
                        CleanupClipboardContent(pasteDocumentsAction.PreviousClipboard);
                }
                // delete pasted documents
                else
                {
                    // When done is false, the pasted documents themselves are deleted.
                    foreach (KeyValuePair<int, DiskDocument> kvp in pasteDocumentsAction.Documents)
                        kvp.Value.Delete();
                }
            }
            else if (action is DeleteDocumentsAction)
            {
                // done - clear cut clipboard if necessary
                if (done)
                {
                    // CreateDocumentAction is derived from DeleteDocumentsAction
                    // but it should not be deleted as it is likely to be clipboard document after undo operation
                    if (!(action is CreateDocumentAction))
                    {
                        // The removed documents are deleted for good once the delete stays done.
                        foreach (KeyValuePair<int, DiskDocument> kvp in (action as DeleteDocumentsAction).Documents)
                            kvp.Value.Delete();
                    }
                    // A cut also owns a clipboard. When done is true its previous clipboard is
                    // released; when done is false the clipboard it created is released.
                    if (action is CutDocumentsAction)
                        CleanupClipboardContent((action as CutDocumentsAction).PreviousClipboard);
                }
                else
                {
                    if (action is CutDocumentsAction)
                        CleanupClipboardContent((action as CutDocumentsAction).NewClipboard);
                }
            }
            else if (action is ScanPagesAction)
            {
                // Only an undone scan leaves garbage. Its scanned page images are deleted; a kept
                // scan leaves them.
                if (!done)
                {
                    ScanPagesAction scanPagesAction = action as ScanPagesAction;
                    foreach (KeyValuePair<int, List<DiskPage>> kvp in scanPagesAction.Pages)
                        foreach (DiskPage diskPage in kvp.Value)
                            diskPage.DeleteImages();
                }
            }
            else if (action is CopyPagesAction)
            {
                // Same clipboard choice as for document copies.
                CopyPagesAction copyPagesAction = action as CopyPagesAction;
                if (done)
                    CleanupClipboardContent(copyPagesAction.PreviousClipboard);
                else
                    CleanupClipboardContent(copyPagesAction.NewClipboard);
            }
            else if (action is PastePagesAction)
            {
                PastePagesAction pastePagesAction = action as PastePagesAction;

                // Same handling of the nested, possibly null, cut action as for document pastes.
                StartCleanup(pastePagesAction.DeletePagesAction, done);

                // if done - delete pages and cleanup clipboard
                if (done)
                {
                    if (pastePagesAction.DeletePagesAction != null)
                        CleanupClipboardContent(pastePagesAction.PreviousClipboard);
                }
                else
                {
                    // delete pasted pages
                    foreach (KeyValuePair<int, List<DiskPage>> kvp in pastePagesAction.Pages)
                        foreach (DiskPage diskPage in kvp.Value)
                            diskPage.DeleteImages();
                }
            }
            else if (action is DeletePagesAction)
            {
                // done - clear cut clipboard if necessary
                if (done)
                {
                    // When done is true, the removed pages' images are deleted. A cut additionally
                    // releases its previous clipboard.
                    foreach (KeyValuePair<int, List<DiskPage>> kvp in (action as DeletePagesAction).Pages)
                        foreach (DiskPage diskPage in kvp.Value)
                            diskPage.DeleteImages();
                    if (action is CutPagesAction)
                        CleanupClipboardContent((action as CutPagesAction).PreviousClipboard);
                }
                else
                {
                    // When the cut is undone, only the clipboard it created is released.
                    if (action is CutPagesAction)
                        CleanupClipboardContent((action as CutPagesAction).NewClipboard);
                }
            }
            else if (action is RescanPagesAction)
            {
                // Deletes the old images if done is true, otherwise the new ones. This runs under
                // the page's SyncRoot so it does not interleave with other code that holds the
                // same lock. The cleanup tags come from the current DiskPage.
                RescanPagesAction activeAction = action as RescanPagesAction;

                lock (activeAction.DiskPage.SyncRoot)
                {
                    if (done)
                        Storage.Storage.DeletePageImages(activeAction.OldPage, activeAction.DiskPage.CleanupTagJobName, activeAction.DiskPage.CleanupTagBatchPath);
                    else
                        Storage.Storage.DeletePageImages(activeAction.NewPage, activeAction.DiskPage.CleanupTagJobName, activeAction.DiskPage.CleanupTagBatchPath);
                }
            }
            else if (action is ScanAction)
                foreach (object scanned in (action as ScanAction).ScannedItems)
                    if (scanned is UndoableBatchAction)
                        StartCleanup(scanned as UndoableBatchAction, done);
        }

        /// <summary>
        /// Does nothing; all cleanup work is done in StartCleanup.
        /// </summary>
        public void EndCleanup(Tools.UndoableAction action, bool done)
        {
        }

        #endregion

        #region Script management

        #region IUndoableBatchManager methods

        /// <summary>
        /// Creates a fresh job validation script and makes it the job's only one. Profile and
        /// session each get a list holding the same ValidationScript object, whose type is
        /// JobValidationScript.
        /// </summary>
        public void NewValidationScript(DiskJob job, ScriptType validationScripType)
        {
            if (job == null)
                return;

            try
            {
                // Path.GetRandomFileName yields a random short name. It is used as the script ID
                // and, in DeleteValidationScript, as the script's folder name under ScriptsPath.
                string scriptID = Path.GetRandomFileName();

                Scripting.NetScript.INetScriptGenerator scriptGeneratorSupport = new Scripting.NetScript.NetScriptGenerator();
                // The script is generated before the old entries are cleared, so a generation
                // failure leaves the existing script lists untouched.
                scriptGeneratorSupport.GenerateDocumentScript(Storage.Storage.StorageInfo.ScriptsPath, job.Name, job.Name, job.EclipseModuleIndexFields, scriptID);

                // delete existing script 
                job.Profile.ValidationScripts.Clear();
                // Both lists are cleared, so any earlier script entries are dropped, not kept
                // alongside the new one.
                job.Session.ValidationScripts.Clear();

                EclipseStorage.Metadata.ValidationScript validationScripts = new Storage.Metadata.ValidationScript();
                validationScripts.ScriptType = Galtarix.Eclipse.EclipseStorage.ScriptType.JobValidationScript;
                validationScripts.ScriptID = scriptID;
                // Example: a job named "My Job-1" gets the project name "My_Job_1".
                validationScripts.ProjectName = ReplaceNonAlphanumericCharacters(job.Name);
                job.Profile.ValidationScripts.Add(validationScripts);
                job.Session.ValidationScripts.Add(validationScripts);

                job.IsChanged = true;

                OnValidationScriptsChanged();
            }
            catch (Exception exc)
            {
                // A failed script creation only shows a warning, and the method returns normally.
                // Any other error is rethrown as Save_Fail carrying the original message.
                if (exc is CommonException.EclipseCommonException && (exc as CommonException.EclipseCommonException).ErrorCode == CommonException.DALException.Get_DALProject_FailedScriptCreate)
                    CommonTools.EclipseMessageBox.ShowWarning(exc.Message);
                else
                    throw CommonException.ExceptionFactory.CreateException(CommonException.ValidationScriptExceptionEnum.Save_Fail, new Dictionary<CommonException.ValidationScriptExceptionParamEnum, object>() { { CommonException.ValidationScriptExceptionParamEnum.Message, exc.Message } });
            }
        }

        /// <summary>
        /// Opens the job's first validation script for editing. At least one script must exist,
        /// since an empty list makes index 0 throw, which is reported as Edit_Fail.
        /// </summary>
        public void EditValidationScript(DiskJob job, ScriptType validationScripType)
        {
            if (job == null)
                return;

            try
            {
                string scriptID = job.Profile.ValidationScripts[0].ScriptID;
                string projectName = job.Profile.ValidationScripts[0].ProjectName;

                Scripting.NetScript.INetScriptGenerator scriptGeneratorSupport = new Scripting.NetScript.NetScriptGenerator();
                // The stored project name is used for both name arguments, not the current job
                // name.
                scriptGeneratorSupport.EditDocumentScript(Storage.Storage.StorageInfo.ScriptsPath, projectName, projectName, scriptID);

                // Marks the script entry itself as changed, as well as the job.
                job.Profile.ValidationScripts[0].IsChanged = true;

                job.IsChanged = true;
                OnValidationScriptsChanged();
            }
            catch (Exception exc)
            {
                // A script-creation failure is rethrown unchanged. Any other error is wrapped as
                // Edit_Fail.
                if (exc is CommonException.EclipseCommonException && (exc as CommonException.EclipseCommonException).ErrorCode == CommonException.DALException.Get_DALProject_FailedScriptCreate)
                    throw;
                else
                    throw CommonException.ExceptionFactory.CreateException(CommonException.ValidationScriptExceptionEnum.Edit_Fail, new Dictionary<CommonException.ValidationScriptExceptionParamEnum, object>() { { CommonException.ValidationScriptExceptionParamEnum.Message, exc.Message } });
            }
        }

        /// <summary>
        /// Removes the job's first validation script folder from disk and clears the profile's
        /// script list. A job with no scripts is left unchanged.
        /// </summary>
        public void DeleteValidationScript(DiskJob job, ScriptType validationScripType)
        {
            if (job == null)
                return;

            try
            {
                if (job.Profile.ValidationScripts.Count > 0)
                {
                    // The folder is ScriptsPath joined with the script ID by a backslash, matching
                    // the ID NewValidationScript used for generation.
                    string scriptFullPath = string.Format(@"{0}\{1}", Storage.Storage.StorageInfo.ScriptsPath, job.Profile.ValidationScripts[0].ScriptID);
                    // The folder is deleted before the ID is recorded. If deletion throws, the
                    // profile keeps its script and the failure is reported as Delete_Fail.
                    CommonTools.Utilities.DeleteDirectory(scriptFullPath);

                    // remember which script has to be deleted for the job after job end edit if the scripts is used in job file storage
                    job._deletedScriptIDs.Add(job.Profile.ValidationScripts[0].ScriptID);

                    job.Profile.ValidationScripts.Clear();

                    job.IsChanged = true;
                    OnValidationScriptsChanged();
                }
            }
            catch (Exception exc)
            {
                throw CommonException.ExceptionFactory.CreateException(CommonException.ValidationScriptExceptionEnum.Delete_Fail, new Dictionary<CommonException.ValidationScriptExceptionParamEnum, object>() { { CommonException.ValidationScriptExceptionParamEnum.Message, exc.Message } });
            }
        }

        /// <summary>
        /// True when the profile holds at least one script. The job must not be null.
        /// </summary>
        public bool ValidationScriptExists(DiskJob job, ScriptType validationScripType)
        {
            if (job.Profile.ValidationScripts.Count > 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Returns true for a null job, offline mode, no script, or a compiled script. It returns
        /// false after warning when compilation is needed. Any other exception is swallowed and
        /// also gives false, with no message.
        /// </summary>
        public bool IsValidationScriptCompiled(DiskJob job, ScriptType validationScripType)
        {
            if (job == null)
                return true;

            try
            {
                // In offline mode the compile check is skipped entirely, and the method returns
                // true.
                if (Storage.Storage.AppMode != Storage.AppMode.Offline)
                {
                    if (job.Profile.ValidationScripts.Count > 0)
                    {
                        string projectName = job.Profile.ValidationScripts[0].ProjectName;
                        Scripting.NetScript.INetScriptGenerator scriptGeneratorSupport = new Scripting.NetScript.NetScriptGenerator();
                        // An uncompiled script is signalled by throwing CompileScriptRequired,
                        // which the catch below turns into a warning and a false result.
                        if (!scriptGeneratorSupport.IsDocumentScriptCompiled(Storage.Storage.StorageInfo.ScriptsPath, projectName, projectName, job.Profile.ValidationScripts[0].ScriptID))
                            throw CommonException.ExceptionFactory.CreateException(CommonException.ValidationScriptExceptionEnum.CompileScriptRequired);
                    }
                }
                return true;
            }
            catch (Exception exc)
            {
                if (exc is CommonException.EclipseCommonException && (exc as CommonException.EclipseCommonException).ErrorCode == CommonException.ValidationScriptException.CompileScriptRequired)
                    CommonTools.EclipseMessageBox.ShowWarning(Properties.Resources.Warning_CompileValidationScriptRequired);
            }
            // Only reached from the catch block, after any exception.
            return false;
        }

        #endregion

        /// <summary>
        /// For each script ID recorded by DeleteValidationScript, removes that script from DB-mode
        /// storage if it exists there. A failure is logged as critical and the loop moves on to the
        /// next ID. The recorded ID list is not cleared here.
        /// </summary>
        private void DeleteObsoleteValidationScripts(DiskJob currentJob)
        {
            foreach (string scriptID in currentJob._deletedScriptIDs)
            {
                //remove obsolete scripts if the scripts is in file storage
                try
                {
                    if (Storage.Storage.GetJob(StorageMode.DBMode).ValidationScriptExists(currentJob.Name, false, scriptID))
                        Storage.Storage.GetJob(StorageMode.DBMode).DeleteValidationScript(currentJob.Name, false, scriptID);
                }
                catch (Exception exc)
                {
                    CommonTools.LogManager.GetInstance().Log(this, exc, CommonTools.LogLevel2.Critical);
                }
            }
        }


        #endregion

        /// <summary>
        /// \W matches any character that is not a letter, digit or underscore, and each match
        /// becomes one underscore. Runs are not collapsed, so "a  b" becomes "a__b".
        /// </summary>
        private string ReplaceNonAlphanumericCharacters(string strSource)
        {
            //This regex will find charcters that are neither letters nor digitis.
            System.Text.RegularExpressions.Regex theRegex = new System.Text.RegularExpressions.Regex(@"\W");
            //replace characters matched by regex with "_". 
            return theRegex.Replace(strSource, "_");
        }


        #region ZonalOCR

        /// <summary>
        /// Reports the m_ocrEngineInitialized flag that gates runtime OCR updates.
        /// InitializeOCRSettings sets it to false after a failure.
        /// </summary>
        public bool OcrEngineInitialized
        {
            get { return m_ocrEngineInitialized; }
        }

        /// <summary>
        /// Runs zonal OCR once on a bundled sample image, then initializes the classifier. Any
        /// failure is swallowed without changing the initialized flag.
        /// </summary>
        public void InitOCREngineAndClassifier()
        {
            try
            {
                // some fields may not be OCR, but sample image will still be loaded into memory!
                ZonalOCRHelper.DoZonalOCR(Properties.Resources.sample_bw, false);
                ZonalOCRHelper.InitializeClassifier();
            }
            catch
            {
                //don't report the error here
            }
        }

        /// <summary>
        /// Copies the current job's profile OCR settings onto the shared OCR engine. On failure it
        /// logs the error, shows a message only for an engine load error, and marks the engine as
        /// not initialized.
        /// </summary>
        public void InitializeOCRSettings()
        {
            if (CurrentJob == null)
                return;

            try
            {
                Storage.Metadata.ZonalOCRSettings ocrSettings = CurrentJob.Profile.OCRSettings;

                IOCR.IOCREngine ocrEngine = OCR.OCREngineLoader.GetInstance().GetOCREngine();
                // When the app setting asks for FRE9 defaults, version 9 defaults are selected;
                // otherwise that engine setting is not touched.
                if (EclipseTools.AppSettingsManager.GetInstance().UseFre9Defaults)
                    ocrEngine.Settings.UseDefaultsOfFRVersion = 9;
                ocrEngine.Settings.JpegQualityForExportPDF = EclipseTools.AppSettingsManager.GetInstance().JpegQualityForExportPDF;
                // The engine's language list is cleared, then refilled from the profile. Names
                // that resolve to no language, or to one without a display name, are skipped, so
                // the list can end up empty.
                ocrEngine.Settings.Languages.Clear();
                if ((ocrSettings.Languages != null) && (ocrSettings.Languages.Count > 0))
                {
                    foreach (string ocrLangName in ocrSettings.Languages)
                    {
                        IOCR.OCRLanguage language = OCR.OCREngineLoader.GetInstance().GetLanguage(ocrLangName);
                        if (language != null && !String.IsNullOrEmpty(language.DisplayName))
                            ocrEngine.Settings.Languages.Add(language);
                    }
                }
                // Print type is always set to Machine here, whatever the profile holds.
                ocrEngine.Settings.PrintType = IOCR.PrintTypeEnum.Machine;
                ocrEngine.Settings.FastMode = ocrSettings.FastMode;
            }
            catch (Exception ex)
            {
                CommonTools.LogManager.GetInstance().Log(this, ex.Message, CommonTools.LogLevel2.Error);
                if (ex is IOCR.Exceptions.LoadEngineException)
                    CommonTools.EclipseMessageBox.ShowError(Galtarix.Eclipse.JobsManagement.Properties.Resources.Ex_ZonalOCR_EngineNotLoaded);

                m_ocrEngineInitialized = false;
            }
        }

        /// <summary>
        /// Saves the input ZonalOCRSettings as OCRSettings.
        /// This is from the half dialog.
        /// </summary>
        /// <param name="settings"></param>
        public void SaveOCRSettings(Storage.Metadata.ZonalOCRSettings settings, bool isIndexFieldSettings, bool runtime)
        {
            // when we are running as a half dialog, EclipseData is not reloaded,
            // same for ocr engine
            if (runtime && m_ocrEngineInitialized == false)
                return;

            //D: only save OCR settings at runtime. Profile will be saved with the actual "Save As" in the
            //   half dialog when the job profile properties were set.
            if (runtime)
            {
                // Index-field settings are stored per current field under the profile's
                // template-mode flag. Otherwise the whole profile OCR settings object is replaced
                // by the one passed in.
                if (isIndexFieldSettings)
                {
                    SetIndexFieldSettingsByMode(CurrentIndexField.Id, settings, CurrentJob.Profile.OCRSettings.TemplateZones);
                }
                else
                    CurrentJob.Profile.OCRSettings = settings;

            }
        }

        /// <summary>
        /// Gets the related zonal OCR settings
        /// The caller should not try to modify the contents
        /// </summary>
        public Galtarix.Eclipse.EclipseStorage.Metadata.ZonalOCRSettings GetZonalOCRSetting(bool ofIndexField)
        {
            // Returns the profile's own settings object, not a copy.
            if (ofIndexField == false)
            {
                return CurrentJob.Profile.OCRSettings;
            }
            else
            {
                // Looks up the current index field's settings under the profile's template-mode
                // flag. A current index field must exist.
                return GetIndexFieldSettingsByMode(CurrentIndexField.Id, CurrentJob.Profile.OCRSettings.TemplateZones);
            }
        }

        /// <summary>
        /// D: this is for EclipseData to update current index field zone to default
        /// </summary>
        public void OCRSettingsChanged(bool bNeedClassify)
        {
            // Resets the current index field's zone to the current document's adjusted zone, or to
            // Rectangle.Empty when there is no current document, then raises
            // OnCurrentIndexFieldChanged.
            if (CurrentIndexField != null)
            {
                Guid curField = CurrentIndexField.Id;

                //D: for template case, CurrentDocument.GetIndexAdjustedZone returns empty;
                // template auto locating should happen and current zone changed later
                Rectangle newZone = Rectangle.Empty;
                if (CurrentDocument != null)
                    newZone = CurrentDocument.GetIndexAdjustedZone(curField);

                // Passes false as the second argument to SetCurrentIndexFieldZone.
                SetCurrentIndexFieldZone(newZone, false);
                OnCurrentIndexFieldChanged();
            }
        }

        /// <summary>
        /// This is called during zonal OCR half dialog init
        /// OffLine is not affected
        /// </summary>
        public void UpdateOCREngineSettings(Galtarix.Eclipse.EclipseStorage.Metadata.ZonalOCRSettings settings, bool runtime)
        {
            // Applies dialog settings to the shared OCR engine, only at runtime and only when the
            // engine is marked initialized. Errors are only logged.
            if (CurrentJob == null)
                return;

            // when we are running as a half dialog, EclipseData is not reloaded,
            // same for ocr engine
            if (runtime && m_ocrEngineInitialized == false)
                return;

            if (runtime)
            {
                try
                {
                    IOCR.IOCREngine ocrEngine = OCR.OCREngineLoader.GetInstance().GetOCREngine();
                    if (EclipseTools.AppSettingsManager.GetInstance().UseFre9Defaults)
                        ocrEngine.Settings.UseDefaultsOfFRVersion = 9;
                    ocrEngine.Settings.JpegQualityForExportPDF = EclipseTools.AppSettingsManager.GetInstance().JpegQualityForExportPDF;
                    ocrEngine.Settings.Languages.Clear();
                    // Languages are trimmed before lookup. An empty list falls back to the
                    // engine's default language, so the engine always ends with at least that
                    // language in this case.
                    if (settings.Languages.Count > 0)
                    {
                        foreach (string langName in settings.Languages)
                        {
                            string trimlang = langName.Trim();
                            IOCR.OCRLanguage lang = OCR.OCREngineLoader.GetInstance().GetLanguage(trimlang);
                            if (lang != null && !string.IsNullOrEmpty(lang.DisplayName))
                            {
                                if (runtime)
                                    ocrEngine.Settings.Languages.Add(lang);
                            }
                        }
                    }
                    else
                    {
                        ocrEngine.Settings.Languages.Add(ocrEngine.Capabilities.DefaultLanguage);
                    }

                    ocrEngine.Settings.FastMode = settings.FastMode;

                    // D: we need to set ICR as we use this to know which zone needs to be OCR'ed. 
                    // D: setting OCRAutoDetect and ICR to false because LocalExtractExport later will consult these two vars; if they are true it may overwirte zonal settings
                    if (settings.PrintType == EclipseTools.OCRPrintType.ICR)
                    {
                        // ICR marks a zone for handwriting recognition. Auto-detect and both MICR
                        // modes are forced off so later extraction does not override the zonal
                        // settings.
                        ocrEngine.Settings.ICR = true;
                        ocrEngine.Settings.ICRFieldMarkingTypeEnum = settings.ICRType;
                        ocrEngine.Settings.ICRCellCount = settings.CellCount;
                        ocrEngine.Settings.OCRAutoDetect = false;
                        ocrEngine.Settings.MICR_CMC7 = false;
                        ocrEngine.Settings.MICR_E13B = false;
                    }
                    else
                    {
                        // Outside ICR, each flag follows PrintType. For example, CMC7 gives
                        // OCRAutoDetect false, MICR_CMC7 true and MICR_E13B false, with the ICR
                        // cell count reset to 1.
                        ocrEngine.Settings.ICR = false;
                        ocrEngine.Settings.ICRFieldMarkingTypeEnum = IOCR.FieldMarkingType.Unknown;
                        ocrEngine.Settings.ICRCellCount = 1;
                        ocrEngine.Settings.OCRAutoDetect = settings.PrintType == EclipseTools.OCRPrintType.Auto;
                        ocrEngine.Settings.MICR_CMC7 = settings.PrintType == EclipseTools.OCRPrintType.CMC7;
                        ocrEngine.Settings.MICR_E13B = settings.PrintType == EclipseTools.OCRPrintType.E13B;
                    }
                    // OCR content and the confidence threshold are applied in both print-type
                    // cases.
                    ocrEngine.Settings.OCRContent = settings.OCRContent;
                    //D: this is only for zonal OCR (template only) case, doesn't relate to page zone index field pair which is template independent
                    ocrEngine.Settings.IndexFieldThresholdSetting = settings.IndexFieldConfidenceThreshold;
                }
                catch (Exception ex)
                {
                    // An engine error is only logged, and the engine keeps whatever settings were
                    // applied before the failure.
                    CommonTools.LogManager.GetInstance().Log(this, ex.Message, CommonTools.LogLevel2.Error);
                }
            }
        }

        /// <summary>
        /// This is called during zonal OCR half dialog init
        /// OffLine is not affected
        /// </summary>
        public void UpdateOCRSettingsMemorizeZones(bool memorizeZones, bool runtime)
        {
            // Updates the profile's MemorizeZones flag, and only writes when the value changes.
            if (CurrentJob == null)
                return;

            if (CurrentJob.Profile.OCRSettings.MemorizeZones != memorizeZones)
            {
                CurrentJob.Profile.OCRSettings.MemorizeZones = memorizeZones;
            }
        }

        /// <summary>
        /// Updates the template indexing mode in the job profile
        /// </summary>
        /// <param name="isTemplateMode"></param>
        public void UpdateOCRSettingsTemplateMode(bool isTemplateMode)
        {
            // Before switching the profile's template flag, copies each index field's zone info
            // into the slot for the new mode. Entering template mode copies the non-template zone;
            // leaving it writes each field's ZoneInfo into the non-template slot.
            if (CurrentJob == null)
                return;

            // need to swap OCR zone info now, when toggling Template mode at design time
            if (isTemplateMode == true)
            {
                foreach (Galtarix.Eclipse.JobsManagement.IndexField field in CurrentJob.IndexFields)
                {
                    // Template mode takes each field's zone from the session, whose copy of it is
                    // made the first time it is read (a job made from a template has none yet).
                    SetIndexFieldZoneInfoByMode(field.Id, GetIndexFieldZoneInfoByMode(field.Id, false), isTemplateMode);
                }
            }
            else
            {
                foreach (Galtarix.Eclipse.JobsManagement.IndexField field in CurrentJob.IndexFields)
                {
                    SetIndexFieldZoneInfoByMode(field.Id, field.ZoneInfo, isTemplateMode);
                }
            }

            // The flag is written only when it changes, after every field's zones have been
            // copied.
            if (CurrentJob.Profile.OCRSettings.TemplateZones != isTemplateMode)
            {
                CurrentJob.Profile.OCRSettings.TemplateZones = isTemplateMode;
            }
        }

        #endregion ZonalOCR
    }
}
