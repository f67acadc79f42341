/*
 * Binds the ribbon's scanning, document, page, clipboard and undo commands, and the thumbnails'
 * context menu, each to an action and to a test that decides when it is enabled. The actions call
 * the jobs manager, the scan manager, the viewers and the undo manager. These are reached through
 * static properties that fetch the current batch or singleton on every read, so each test sees the
 * state at the moment it runs. Where a command can act on either the selected pages or the current
 * page, the command and its enable test both choose by PagesSelected, so the test checks the same
 * pages the command will change. Scans run with a handler that lets the window handle input after
 * every sheet, and the context menu re-runs its enable tests each time it opens.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Windows.Forms;

using Galtarix.Eclipse.CommonException;
using Galtarix.Eclipse.EclipseScanManagement;
using Galtarix.Eclipse.GeneralUI;
using Galtarix.Eclipse.JobsManagement;
using Galtarix.Eclipse.Toolkit;
using Galtarix.Eclipse.Tools;
using Galtarix.VRS.UI.Common.Tools;

namespace Galtarix.Eclipse.EclipseTools
{
    public partial class RibbonBarManager
    {
        /// <summary>
        /// Read from JobsManager.CurrentBatch on every use and never cached, so it can be null;
        /// that is why the enable tests below check Batch != null before reading its counts.
        /// </summary>
        private static DiskBatch Batch
        {
            get { return JobsManager.CurrentBatch; }
        }

        /// <summary>
        /// This property and the two after it call GetInstance on every read and keep nothing in a
        /// field.
        /// </summary>
        private static EclipseScanManager ScanManager
        {
            get { return EclipseScanManager.GetInstance(); }
        }

        private static EclipseViewersManager Viewers
        {
            get { return EclipseViewersManager.GetInstance(); }
        }

        private static UndoRedoManager UndoRedo
        {
            get { return UndoRedoManager.GetInstance(); }
        }

        /// <summary>
        /// Each Add call pairs an item identifier with the action to run and the test that decides
        /// when the item is enabled. AddKey links a key action to an item identifier. The
        /// thumbnails' menu is built last and handed to the viewers.
        /// </summary>
        partial void AddPageCommands()
        {
            // Pages in: the scanner's sheets, and image files.
            Add(EclipseRibbonItemID.barButtonItemScanAll, () => ScanSheets(() => JobsManager.Scan(ScanMode.Append), false), CanScan);
            // Scan one runs the same append scan as scan all; the true argument makes ScanSheets
            // stop the scanner as soon as the first sheet is fed.
            Add(EclipseRibbonItemID.barButtonItemScanOne, () => ScanSheets(() => JobsManager.Scan(ScanMode.Append), true), CanScan);
            // Stop is enabled only while the scan mode is not NONE, the opposite of the mode test
            // in CanScan, so the scan items and Stop are never enabled at the same time.
            Add(EclipseRibbonItemID.barButtonItemStopScan, () => ScanManager.StopScan(), () => ScanManager.CurrentScanMode != ScanMode.NONE);
            // The three rescan variants pass a JobsManager method as the scan to run, and they
            // need selected pages as well as an idle scanner.
            Add(EclipseRibbonItemID.barButtonItemRescan, () => ScanSheets(JobsManager.Rescan, false), () => CanScan() && PagesSelected());
            Add(EclipseRibbonItemID.barButtonItemRescanInsert, () => ScanSheets(JobsManager.RescanInsert, false), () => CanScan() && PagesSelected());
            Add(EclipseRibbonItemID.barButtonItemRescanMultifeed, () => ScanSheets(JobsManager.RescanMultifeed, false), () => CanScan() && PagesSelected());
            AddKey(EclipseKeysAction.AS_Main_Batch_Scan, EclipseRibbonItemID.barButtonItemScanAll);

            // Documents.
            Add(EclipseRibbonItemID.barButtonItemNewDocument, () => JobsManager.NewDocument(), () => JobsManager.CurrentJob != null);
            Add(EclipseRibbonItemID.barButtonItemNewDocumentSmallButton, () => JobsManager.NewDocument(), () => JobsManager.CurrentJob != null);
            // Deleting documents is enabled by the count of selected documents, while most other
            // commands here look at selected pages.
            Add(EclipseRibbonItemID.barButtonItemDocumentEditingDeleteDocument, () => JobsManager.DeleteSelectedDocuments(), () => Batch != null && Batch.SelectedDocumentCount > 0);
            Add(EclipseRibbonItemID.barButtonItemDocumentEditingDeleteEndOfDocument, () => JobsManager.DeleteEndOfDocuments(), PagesSelected);
            Add(EclipseRibbonItemID.barButtonItemDocumentEditingMergeDocuments, () => JobsManager.MergeSelectedDocuments(), () => CanMerge(0));
            Add(EclipseRibbonItemID.barButtonItemDocumentEditingMergeWithPreviousDocument, () => JobsManager.MergeWithPreviousDocument(), () => CanMerge(1));
            Add(EclipseRibbonItemID.barButtonItemDocumentEditingMergeWithNextDocument, () => JobsManager.MergeWithNextDocument(), () => CanMerge(2));
            Add(EclipseRibbonItemID.barButtonItemDocumentEditingSplitDocument, () => JobsManager.SplitFromSelectedPages(), () => PagesSelected() && JobsManager.CanSplit());
            Add(EclipseRibbonItemID.barButtonItemKFIFirstDocument, () => JobsManager.MoveToTopOfBatch(), () => JobsManager.CanGotoFirstDocument());
            Add(EclipseRibbonItemID.barButtonItemKFIPreviousDocument, () => JobsManager.MoveToPrevDoc(), () => JobsManager.CanGotoPreviousDocument());
            Add(EclipseRibbonItemID.barButtonItemKFINextDocument, () => JobsManager.MoveToNextDoc(), () => JobsManager.CanGotoNextDocument());
            // Goes to page 1 of the last document. Batch is read here without a null test; the
            // item is enabled only while CanGotoLastDocument is true.
            Add(EclipseRibbonItemID.barButtonItemKFILastDocument, () => JobsManager.MoveToPage(Batch.LastDocumentNumber, 1), () => JobsManager.CanGotoLastDocument());
            AddKey(EclipseKeysAction.AS_General_Document_Delete, EclipseRibbonItemID.barButtonItemDocumentEditingDeleteDocument);
            AddKey(EclipseKeysAction.AS_General_Document_Merge, EclipseRibbonItemID.barButtonItemDocumentEditingMergeDocuments);
            AddKey(EclipseKeysAction.AS_General_Document_Split, EclipseRibbonItemID.barButtonItemDocumentEditingSplitDocument);

            // Pages: the selected ones, or the current one where the jobs manager can do either.
            Add(EclipseRibbonItemID.barButtonItemPageEditingDelete, () => JobsManager.DeleteSelectedPages(), PagesSelected);
            // Both directions share MovePages and CanMovePages; -1 moves the pages left and 1
            // moves them right.
            Add(EclipseRibbonItemID.MT_Page_MoveLeft, () => MovePages(-1), CanMovePages);
            Add(EclipseRibbonItemID.MT_Page_MoveRight, () => MovePages(1), CanMovePages);
            // Rotation is enabled whenever there is a current page, even with nothing selected,
            // because RotatePages falls back to the current page.
            Add(EclipseRibbonItemID.barButtonItemPageEditingRotateLeft, () => RotatePages(CorrectionsSettingsID.Rotate270), () => JobsManager.CurrentPage != null);
            Add(EclipseRibbonItemID.barButtonItemPageEditingRotateRight, () => RotatePages(CorrectionsSettingsID.Rotate90), () => JobsManager.CurrentPage != null);
            Add(EclipseRibbonItemID.barButtonItemPageEditingRotate180, () => RotatePages(CorrectionsSettingsID.Rotate180), () => JobsManager.CurrentPage != null);
            // Auto-rotate acts only on the selected pages, so it has no current-page fallback and
            // needs a selection.
            Add(EclipseRibbonItemID.barButtonItemVRSAutoRotate, () => JobsManager.AutoRotateSelectedPages(), PagesSelected);
            // Each colour item is enabled only when its mode is among those offered for the pages
            // SetOutputColor would change.
            Add(EclipseRibbonItemID.barButtonItemVRSColorCorrectionsSwitchToBW, () => SetOutputColor(ColorMode.Bw), () => CanSetOutputColor(ColorMode.Bw));
            Add(EclipseRibbonItemID.barButtonItemVRSColorCorrectionsSwitchToGray, () => SetOutputColor(ColorMode.Gray), () => CanSetOutputColor(ColorMode.Gray));
            Add(EclipseRibbonItemID.barButtonItemVRSColorCorrectionsSwitchToColor, () => SetOutputColor(ColorMode.Color), () => CanSetOutputColor(ColorMode.Color));
            // Crop does not crop by itself: it turns rectangle selection on, and it is disabled
            // while selection is already on, when submit and cancel become the enabled items.
            Add(EclipseRibbonItemID.barButtonItemPageEditingCrop, () => Viewers.SelectingRectangle = true, () => JobsManager.CurrentPage != null && !Viewers.SelectingRectangle);
            Add(EclipseRibbonItemID.barButtonItemPageEditingSelectRectangle, () => Viewers.SelectingRectangle = true, () => Viewers.SelectingRectangle);
            // Submit needs a current page because CropSubmit crops JobsManager.CurrentPage.
            Add(EclipseRibbonItemID.barButtonItemPageEditingCropSubmit, CropSubmit, () => Viewers.SelectingRectangle && JobsManager.CurrentPage != null);
            // Cancel only sets the selection flag back to false, without calling the jobs manager.
            Add(EclipseRibbonItemID.barButtonItemPageEditingCropCancel, () => Viewers.SelectingRectangle = false, () => Viewers.SelectingRectangle);
            AddKey(EclipseKeysAction.AS_General_Page_Delete, EclipseRibbonItemID.barButtonItemPageEditingDelete);
            AddKey(EclipseKeysAction.AS_General_Page_MoveLeft, EclipseRibbonItemID.MT_Page_MoveLeft);
            AddKey(EclipseKeysAction.AS_General_Page_MoveRight, EclipseRibbonItemID.MT_Page_MoveRight);

            // Clipboard and undo.
            Add(EclipseRibbonItemID.barButtonItemCut, () => TakeClipboard(JobsManager.Cut), () => JobsManager.CanCutOrCopy());
            Add(EclipseRibbonItemID.barButtonItemCopy, () => TakeClipboard(JobsManager.Copy), () => JobsManager.CanCutOrCopy());
            Add(EclipseRibbonItemID.barButtonItemPaste, () => JobsManager.Paste(), () => JobsManager.CanPaste());
            // Undo queues a work item for the batch carrying the first entry of UndoDescriptions.
            // The entry is read only when the item runs, and the item is enabled only while that
            // list is not empty. Redo below does the same with RedoDescriptions.
            Add(EclipseRibbonItemID.barButtonItemUndo, () => JobsManager.QueueUncountableTask(new JobsManager.UndoActionsWorkItem(Batch, UndoRedo, 1, UndoRedo.UndoDescriptions[0])), () => UndoRedo.UndoDescriptions.Count > 0);
            Add(EclipseRibbonItemID.barButtonItemRedo, () => JobsManager.QueueUncountableTask(new JobsManager.RedoActionsWorkItem(Batch, UndoRedo, 1, UndoRedo.RedoDescriptions[0])), () => UndoRedo.RedoDescriptions.Count > 0);
            AddKey(EclipseKeysAction.AS_General_Edit_Undo, EclipseRibbonItemID.barButtonItemUndo);
            AddKey(EclipseKeysAction.AS_General_Edit_Redo, EclipseRibbonItemID.barButtonItemRedo);

            // The jobs with no item of their own are on the thumbnails' menu.
            ContextMenuStrip menu = new ContextMenuStrip();
            // Select Documents needs selected pages, since it selects the documents those pages
            // belong to.
            AddMenuItem(menu, "Select Documents", SelectDocuments, () => Batch != null && Batch.SelectedPageCount > 0);
            AddMenuItem(menu, "Select All", () => JobsManager.SelectAll(), () => Batch != null);
            // Unselect All is enabled when either pages or documents are selected, to match
            // UnselectAll, which clears both.
            AddMenuItem(menu, "Unselect All", UnselectAll, () => Batch != null && (Batch.SelectedPageCount > 0 || Batch.SelectedDocumentCount > 0));
            AddMenuItem(menu, "Insert Document Before", () => JobsManager.InsertDocumentBefore(), () => JobsManager.CurrentDocument != null);
            AddMenuItem(menu, "Delete Pages", () => JobsManager.DeleteSelectedPages(), PagesSelected);
            AddMenuItem(menu, "Move Pages To...", MovePagesTo, CanMovePages);
            // Swap Sides checks Batch itself before asking the jobs manager whether a swap is
            // possible.
            AddMenuItem(menu, "Swap Sides", () => JobsManager.SwapPageSidesOfSelectedSheets(), () => Batch != null && JobsManager.CanSwap());
            AddMenuItem(menu, "Import Images...", ImportImages, () => JobsManager.CurrentJob != null);
            // The three save items share SaveAs, which asks for a file name and picks the
            // converter. Each one passes the JobsManager method for its scope: the current page,
            // the selected pages or the current document.
            AddMenuItem(menu, "Save Page As...", () => SaveAs(JobsManager.SaveCurrentPageAs), () => JobsManager.CurrentPage != null);
            AddMenuItem(menu, "Save Selected Pages As...", () => SaveAs(JobsManager.SaveSelectedPagesAs), PagesSelected);
            AddMenuItem(menu, "Save Document As...", () => SaveAs(JobsManager.SaveCurrentDocumentAs), () => JobsManager.CurrentDocument != null);
            // Enable states are worked out again each time the menu opens, so they follow whatever
            // changed since it last opened.
            menu.Opening += (sender, e) =>
            {
                // Every item in the menu must carry a Func<bool> in its Tag, as AddMenuItem sets
                // it; an item added any other way would make this cast fail or the call throw.
                foreach (ToolStripItem item in menu.Items)
                    item.Enabled = ((Func<bool>)item.Tag)();
            };
            // The menu is handed to the viewers only after all its items are added.
            Viewers.ThumbnailsMenu = menu;
        }

        /// <summary>
        /// A scan can start only with a current job and with the scan mode at NONE.
        /// </summary>
        private static bool CanScan()
        {
            return JobsManager.CurrentJob != null && ScanManager.CurrentScanMode == ScanMode.NONE;
        }

        /// <summary>
        /// Several commands use this to choose between the selected pages and the current page.
        /// </summary>
        private static bool PagesSelected()
        {
            return Batch != null && Batch.SelectedPageCount > 0;
        }

        /// <summary>
        /// Both checks must pass: some pages are selected, and the jobs manager allows a move.
        /// </summary>
        private static bool CanMovePages()
        {
            return PagesSelected() && JobsManager.CanMovePages();
        }

        /// <summary>
        /// Whether the selected documents can be merged together (0), with the previous (1) or
        /// with the next document (2).
        /// </summary>
        private static bool CanMerge(int merge)
        {
            // With no batch, no merge is offered and AvailableMerges is not called.
            if (Batch == null)
                return false;
            bool[] merges = new bool[3];
            // One call fills all three flags, in the order merge selected, with previous, with
            // next, which is the order of the indexes.
            JobsManager.AvailableMerges(out merges[0], out merges[1], out merges[2]);
            // An index outside 0 to 2 throws IndexOutOfRangeException; the callers pass only 0, 1
            // and 2.
            return merges[merge];
        }

        /// <summary>
        /// A current page is required even when pages are selected. The available colours then come
        /// from the selected pages if any are selected, otherwise from the current page, which is
        /// the same choice SetOutputColor makes.
        /// </summary>
        private static bool CanSetOutputColor(ColorMode colorMode)
        {
            return JobsManager.CurrentPage != null
                && (PagesSelected() ? JobsManager.GetAvailableColorsOfSelectedPages() : JobsManager.GetAvailableColorsOfCurrentPage()).Contains(colorMode);
        }

        /// <summary>
        /// Runs a scan; the window is brought up to date after each sheet, so that Stop can be
        /// pressed. With oneSheet, the scan stops after the first sheet.
        /// </summary>
        private static void ScanSheets(Action scan, bool oneSheet)
        {
            // Runs on each preview image update. With oneSheet it stops the scan at the first
            // update, and in every case it lets the window process pending input, such as a click
            // on Stop, while scan() has not yet returned.
            EventHandler<ImageUpdatedEventArgs> sheetFed = (sender, e) =>
            {
                if (oneSheet)
                    ScanManager.StopScan();
                Application.DoEvents();
            };
            // Subscribed before the scan starts, so the first sheet is caught.
            ScanManager.PreviewImageUpdated += sheetFed;
            try
            {
                scan();
            }
            finally
            {
                // Removed in finally, even when scan() throws, so a later scan does not inherit
                // this handler and, with it, a one-sheet stop it did not ask for.
                ScanManager.PreviewImageUpdated -= sheetFed;
            }
        }

        /// <summary>
        /// Cuts or copies: what the application holds takes the place of what the system
        /// clipboard holds, whose files would otherwise be pasted first.
        /// </summary>
        private static void TakeClipboard(Action copy)
        {
            Clipboard.Clear();
            copy();
        }

        /// <summary>
        /// Makes the same PagesSelected choice as the enable tests: the selected pages when there
        /// are any, else the current page.
        /// </summary>
        private static void RotatePages(CorrectionsSettingsID rotateAngle)
        {
            if (PagesSelected())
                JobsManager.RotateSelectedPages(rotateAngle);
            else
                JobsManager.RotateCurrentPage(rotateAngle);
        }

        private static void SetOutputColor(ColorMode colorMode)
        {
            if (PagesSelected())
                JobsManager.SetOutputColorOfSelectedPages(colorMode, true);
            else
                JobsManager.SetOutputColorOfCurrentPage(colorMode, true);
        }

        /// <summary>
        /// Moves the selected pages one page left (before the page before the first of them) or
        /// right (after the page after the last of them); past the end of their document they go
        /// to the end of the previous or the start of the next one.
        /// </summary>
        private static void MovePages(int step)
        {
            // SelectedPages maps document numbers to their selected page numbers, with the keys in
            // ascending order. The first document is used when moving left and the last when
            // moving right, together with the first or last entry of that document's list.
            SortedList<int, List<int>> pages = JobsManager.SelectedPages();
            // The list is read without an emptiness check; the command is enabled only while
            // PagesSelected is true.
            int documentNumber = step < 0 ? pages.Keys[0] : pages.Keys[pages.Count - 1];
            List<int> numbers = pages[documentNumber];
            // The target is a page to move before, counted before the move. Left is one before the
            // first selected page; right is two after the last, which puts the pages after the
            // page that follows them. Example: in a 5-page document with pages 2 and 3 selected,
            // left gives 1 and right gives 5.
            int pageNumber = step < 0 ? numbers[0] - 1 : numbers[numbers.Count - 1] + 2;
            DiskDocument document = Batch.GetDocument(documentNumber);
            // Valid targets run from 1 to PageCount + 1, where the last means the end of the
            // document. Example: with pages 4 and 5 of 5 selected, right gives 7, past 6, so the
            // pages go to page 1 of the next document. With page 1 selected, left gives 0, so they
            // go to the end of the previous document.
            if (pageNumber < 1 || pageNumber > document.PageCount + 1)
            {
                document = step < 0 ? Batch.GetPreviousDocument(documentNumber) : Batch.GetNextDocument(documentNumber);
                // When there is no previous or next document, nothing moves.
                if (document == null)
                    return;
                pageNumber = step < 0 ? document.PageCount + 1 : 1;
            }
            JobsManager.MoveSelectedPagesTo(new PageID(document.Number, pageNumber));
        }

        /// <summary>
        /// Asks for a target written as document.page, filled in with the current page, and moves
        /// the selected pages before it.
        /// </summary>
        private void MovePagesTo()
        {
            PageID current = new PageID(JobsManager.CurrentDocumentNumber, JobsManager.CurrentPageNumber);
            string place = InputDialog.Ask(Owner, "Move Pages", "Move the selected pages before page (document.page):", current.DocumentNumber + "." + current.PageNumber);
            if (place == null)
                return;
            // Example: 2.5 splits into 2 and 5, giving document 2, page 5; text such as 2 or 2.5.1
            // has the wrong number of parts and is refused.
            string[] numbers = place.Split('.');
            int documentNumber, pageNumber;
            // Only the document number is checked against the batch here; the page number goes to
            // MoveSelectedPagesTo as typed.
            if (numbers.Length != 2 || !int.TryParse(numbers[0], out documentNumber) || !int.TryParse(numbers[1], out pageNumber) || Batch.GetDocument(documentNumber) == null)
            {
                EclipseMessageBox.ShowMessage(string.Format("There is no page {0} to move the pages before.", place));
                return;
            }
            JobsManager.MoveSelectedPagesTo(new PageID(documentNumber, pageNumber));
        }

        /// <summary>
        /// Rectangle selection ends only after a crop. With an empty rectangle the method shows a
        /// hint and leaves selection on, so the user can drag again.
        /// </summary>
        private static void CropSubmit()
        {
            if (Viewers.SelectedRectangle.IsEmpty)
            {
                EclipseMessageBox.ShowMessage("Drag a rectangle on the page to crop it to.");
                return;
            }
            JobsManager.Crop(JobsManager.CurrentPage, Viewers.SelectedRectangle);
            Viewers.SelectingRectangle = false;
        }

        /// <summary>
        /// The documents of the selected pages become the selected documents.
        /// </summary>
        private static void SelectDocuments()
        {
            // The keys of SelectedPages are the document numbers that have a selected page, so
            // each such document is passed once.
            JobsManager.SelectDocuments(new List<int>(JobsManager.SelectedPages().Keys));
        }

        private static void UnselectAll()
        {
            // Documents are unselected first, then pages; each call gets the current selection
            // from the jobs manager.
            JobsManager.UnselectDocuments(JobsManager.SelectedDocuments());
            JobsManager.UnselectPages(JobsManager.SelectedPages());
        }

        /// <summary>
        /// Image files chosen by the user are pasted into the current document, as files copied in
        /// a file manager are.
        /// </summary>
        private void ImportImages()
        {
            // The filter lists common image extensions, with All files as a fallback; Multiselect
            // lets several files be imported at once.
            using (OpenFileDialog dialog = new OpenFileDialog { Multiselect = true, Title = "Import Images", Filter = "Images|*.tif;*.tiff;*.png;*.jpg;*.jpeg;*.bmp;*.gif|All files|*.*" })
            {
                if (dialog.ShowDialog(Owner) != DialogResult.OK)
                    return;
                StringCollection files = new StringCollection();
                files.AddRange(dialog.FileNames);
                // Setting the files as a file drop list replaces whatever the system clipboard
                // held, so the Paste below reads these files.
                Clipboard.SetFileDropList(files);
            }
            // Paste runs after the dialog is disposed, and only when the user chose files; Cancel
            // returns before it.
            JobsManager.Paste();
        }

        /// <summary>
        /// Saves as the file the user names: a PDF file when its name ends in .pdf, else a TIFF
        /// file.
        /// </summary>
        private void SaveAs(Action<OutputConverter, string> save)
        {
            // OverwritePrompt is off, so the dialog does not ask before an existing file is
            // chosen.
            using (SaveFileDialog dialog = new SaveFileDialog { OverwritePrompt = false, Filter = "TIFF image (*.tif)|*.tif|PDF document (*.pdf)|*.pdf" })
            {
                if (dialog.ShowDialog(Owner) != DialogResult.OK)
                    return;
                // The converter follows the extension of the name, compared without regard to
                // case, and not the filter chosen. For example, report.PDF gives a PDF file, while
                // report.tif or any other extension gives a TIFF file.
                bool pdf = string.Equals(Path.GetExtension(dialog.FileName), ".pdf", StringComparison.OrdinalIgnoreCase);
                save(pdf ? (OutputConverter)new PdfOutputConverter() : new TiffOutputConverter(), dialog.FileName);
            }
        }

        /// <summary>
        /// An item of the thumbnails' menu, enabled when enabled says so; a refusal of the jobs
        /// manager is shown, as for the ribbon's items.
        /// </summary>
        private void AddMenuItem(ContextMenuStrip menu, string text, Action command, Func<bool> enabled)
        {
            // The item's Tag holds the enable test, which the menu's Opening handler in
            // AddPageCommands reads back.
            ToolStripItem item = menu.Items.Add(text);
            item.Tag = enabled;
            // Only EclipseCommonException is caught and shown; any other exception leaves the
            // handler before UpdateUI runs.
            item.Click += (sender, e) =>
            {
                try
                {
                    command();
                }
                catch (EclipseCommonException ex)
                {
                    EclipseMessageBox.ShowMessage(ex.Message);
                }
                // UpdateUI runs after every command, including one refused with a message, so the
                // ribbon's states follow the change.
                UpdateUI();
            };
        }
    }
}
