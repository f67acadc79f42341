/*
 * Implements cut, copy and paste of documents and pages within the current batch, cropping of a
 * page image with undo and redo, and the accessors, events and shared-instance getters of the jobs
 * manager. Copy and cut both put items on the clipboard manager: a copy sets the copied flag and a
 * cut clears it. Pasting cut content first deletes the originals and then inserts renumbered
 * items. Each operation that records undo takes a BatchState snapshot before changing the batch,
 * then adds an action to the undo/redo manager afterwards. Crop writes cropped images through a
 * temporary folder using a native conversion call, and UndoRedoCrop writes either side back from
 * the recorded action. IsPasting and IsCopying stay set for the length of an operation and are
 * cleared in finally blocks, including on early returns.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Galtarix.Eclipse.Base;
using Galtarix.Eclipse.DataContract;
using Galtarix.Eclipse.EclipseScanManagement;
using Galtarix.Eclipse.EclipseStorage;
using Galtarix.Eclipse.EclipseStorage.Metadata;
using Galtarix.Eclipse.EclipseTools;
using Galtarix.Eclipse.JobsManagement.KCECRelease;
using Galtarix.Eclipse.Tools;
using Galtarix.Eclipse.Toolkit;
using Galtarix.Eclipse.Toolkit.Pages;
using Galtarix.Eclipse.Toolkit.Storage;
using Galtarix.VRS.UI.Common.Tools;

namespace Galtarix.Eclipse.JobsManagement
{
    // ReSharper disable once CheckNamespace
    public partial class JobsManager : IUndoableManager
    {
        #region Variables

        /// <summary>
        /// Exporter list searched by id in PDFExporter and PDFAExporter and exposed as is through
        /// Exporters.
        /// </summary>
        private List<IExporter> _exporters = new List<IExporter>();
        /// <summary>
        /// Release scripts behind both ReleaseScripts and the id-filtered ReleaseScriptsBuildin.
        /// </summary>
        private List<IReleaseScript> _releaseScripts = new List<IReleaseScript>();
        private List<object> _scannedItems = new List<object>();
        /// <summary>
        /// Set from the application settings in the constructor.
        /// </summary>
        private string _userName = string.Empty;

        private KCECReleaseManager m_KCECReleaseScript = new KCECReleaseManager();
        private object m_JobsListLock = new object();
        private string m_FolderScanInputFilePath = string.Empty;

        readonly Queue<BatchWorkItem> _workItems = new Queue<BatchWorkItem>();

        private bool m_ocrEngineInitialized = true;

        #endregion

        #region Properties

        /// <summary>
        /// Inserts the given documents into the current batch at the current document's number, or
        /// after the last document when none is current. It renumbers documents, sheets and page
        /// sequence numbers, raises the count and selection events, makes the last pasted document
        /// current and selects every pasted document. When addToUndoList is false, no snapshot is
        /// taken and no action is recorded.
        /// </summary>
        private void PasteDocuments(List<DiskDocument> clipDocs, bool addToUndoList)
        {
            IsPasting = true;

            try
            {
                DiskBatch currentBatch = CurrentBatch;
                if (currentBatch == null) return;

                // A CurrentDocumentNumber of 0 means no current document, so the paste goes one
                // past the last one. For example, with documents 1 to 7 and none current, the
                // paste starts at number 8.
                int documentNumber = currentBatch.CurrentDocumentNumber;
                if (documentNumber == 0) documentNumber = currentBatch.LastDocumentNumber + 1;

                // The snapshot must be taken before deletion or insertion changes the batch,
                // because the undo action restores from it.
                BatchState oldBatchState = addToUndoList ? new BatchState(currentBatch) : null;

                DeleteDocumentsAction deleteDocsAction = null;
                // The previous clipboard contents and copied flag are captured before the cut
                // branch clears them, so the undo action can put them back.
                object oldClipboardContents = _clipboardManager.Get();
                bool isCopied = _clipboardManager.IsCopied();
                // Cut content: the originals are still in the batch and are deleted first. Each
                // cut document numbered below the target moves the target down by one. For
                // example, with a target of 5 and cut documents 2 and 3, the target becomes 3.
                if (!_clipboardManager.IsCopied())
                {
                    List<int> clipDocNumbers = new List<int>();

                    foreach (DiskDocument doc in clipDocs)
                    {
                        clipDocNumbers.Add(doc.Number);
                        if (doc.Number < documentNumber) documentNumber--;
                    }

                    // The target is clamped to 1 so it stays a valid document number even when
                    // every cut document lay before it.
                    if (documentNumber < 1) documentNumber = 1;

                    // The returned delete action is kept and stored inside the
                    // PasteDocumentsAction.
                    deleteDocsAction = DeleteDocuments(clipDocNumbers, null, false);

                    // The clipboard is emptied after cut content is pasted, so those documents are
                    // not pasted a second time.
                    _clipboardManager.Set(null, true);
                }

                int nextDocNumber = documentNumber;
                // A target number not found in the batch gives -1, and the documents are then
                // appended at index DocumentCount.
                int nextIndex = currentBatch.GetDocumentIndex(nextDocNumber);
                if (nextIndex == -1) nextIndex = currentBatch.DocumentCount;

                // Keyed by batch index, which rises by one per document, so keys never collide.
                SortedList<int, DiskDocument> docsToInsert = new SortedList<int, DiskDocument>();

                // Maps the sheet numbers found in the clipboard to new sheet numbers continuing
                // from the batch counter. Pages that shared a sheet still share one afterwards.
                // For example, with batch SheetNumber 10 and page sheets 3, 3 and 4, the new
                // sheets are 11, 11 and 12.
                SortedList<int, int> sheetNumConversion = new SortedList<int, int>();

                // Both counters advance once per new sheet or page and are written back to the
                // batch after the loop.
                int pageNumber = currentBatch.PageSeqNumber;
                int sheetNumber = currentBatch.SheetNumber;

                foreach (DiskDocument doc in clipDocs)
                {
                    // Pasted documents get consecutive numbers starting at the target number.
                    doc.Number = nextDocNumber;
                    nextDocNumber++;

                    docsToInsert.Add(nextIndex, doc);
                    nextIndex++;

                    foreach (DiskPage page in doc.Pages)
                    {
                        if (!sheetNumConversion.ContainsKey(page.SheetNumber))
                            sheetNumConversion.Add(page.SheetNumber, ++sheetNumber);

                        page.SheetNumber = sheetNumConversion[page.SheetNumber];

                        page.PageSeqNumber = ++pageNumber;
                    }
                }

                currentBatch.SheetNumber = sheetNumber;
                currentBatch.PageSeqNumber = pageNumber;

                SortedList<int, DiskDocument> addedDocuments;
                // Returns the resulting document numbers in order, and the documents actually
                // added through the out parameter.
                List<int> docNumbersOrder = currentBatch.UndeleteDocuments(docsToInsert, out addedDocuments);

                foreach (DiskDocument doc in clipDocs)
                {
                    // File names are corrected only after the pages carry their new numbers and
                    // sit in the batch.
                    foreach (DiskPage page in doc.Pages) page.CorrectFileNames();

                    // Zone info is corrected per document for each index field of the current job,
                    // and skipped when the job has none.
                    if (CurrentJob != null && CurrentJob.IndexFields != null && CurrentJob.IndexFields.Length != 0)
                    {
                        for (int i = 0; i < CurrentJob.IndexFields.Length; i++)
                        {
                            doc.CorrectImageInfoInZoneInfo(CurrentJob.IndexFields[i].Id);
                        }
                    }
                }

                OnDocumentsCreated(new DocumentsCreatedEventArgs(docNumbersOrder, addedDocuments));

                OnBatchDocumentCountChanged();
                OnBatchPageCountChanged();
                OnBatchSelectedDocumentCountChanged();
                OnBatchSelectedPageCountChanged();

                // The last entry of docNumbersOrder becomes the current document.
                SetCurrentDocument(docNumbersOrder[docNumbersOrder.Count - 1]);

                // The existing selection is replaced by exactly the pasted documents.
                UnselectDocuments(SelectedDocuments());
                SelectDocuments(docNumbersOrder);

                if (addToUndoList)
                {
                    // The action holds the pre-paste snapshot, the inserted documents, the earlier
                    // clipboard state, the delete action of a cut (null for a copy) and the viewer
                    // state.
                    PasteDocumentsAction action = new PasteDocumentsAction(oldBatchState, docsToInsert,
                        docNumbersOrder, oldClipboardContents, isCopied, deleteDocsAction,
                        _viewersManager.GetCurrentViewerState());

                    _undoRedoManager.Add(this, action);
                }
            }
            catch
            {
                //if current job or batch is null this case flowes to here
                //if so Ignore the exception
                if (IsCurrentJobOrBatchInvalid)
                    return;

                // Any failure while the current job and batch are still valid reaches the caller
                // unchanged.
                throw;
            }
            finally
            {
                IsPasting = false;
            }
        }

        /// <summary>
        /// Puts the pages given as document number to page numbers onto the clipboard. isCopied
        /// true means copy, and false means cut, as used by CutPages. Unlike the paste methods,
        /// this always records an undo action. An empty pageIDs returns before any snapshot or
        /// clipboard change.
        /// </summary>
        private void CopyPages(SortedList<int, List<int>> pageIDs, bool isCopied)
        {
            IsCopying = true;

            try
            {
                DiskBatch currentBatch = CurrentBatch;
                if (currentBatch == null) return;

                if (pageIDs.Count == 0) return;

                BatchState oldBatchState = new BatchState(currentBatch);

                // The batch returns the copied pages grouped by document number.
                SortedList<int, List<DiskPage>> copiedPages = currentBatch.CopyPages(pageIDs);

                object oldClipboardContents = _clipboardManager.Get();
                bool wasCopied = _clipboardManager.IsCopied();
                // The old clipboard state is read before Set replaces it, so CopyPagesAction can
                // restore it.
                _clipboardManager.Set(copiedPages, isCopied);

                // Document marks are always cleared. Cut pages are marked, while a copy clears all
                // page marks.
                MarkDocuments(new List<int>(), false);
                if (!isCopied) MarkPages(pageIDs, true);
                else MarkPages(new Dictionary<int, List<int>>(), false);

                CopyPagesAction action = new CopyPagesAction(oldBatchState, copiedPages, oldClipboardContents,
                    wasCopied, isCopied, pageIDs, _viewersManager.GetCurrentViewerState());

                _undoRedoManager.Add(this, action);
            }
            catch
            {
                //if current job or batch is null this case flowes to here
                //if so Ignore the exception
                if (IsCurrentJobOrBatchInvalid)
                    return;

                throw;
            }
            finally
            {
                IsCopying = false;
            }
        }

        /// <summary>
        /// A cut is a copy with isCopied false, and the pages stay in place until a paste deletes
        /// them.
        /// </summary>
        private void CutPages(SortedList<int, List<int>> pageIDs, bool addToUndoList)
        {
            CopyPages(pageIDs, false);
        }

        /// <summary>
        /// Inserts the clipboard pages into the current document at _insertScanPosition, whichever
        /// documents they came from. Renumbering and sheet handling match PasteDocuments. Returns
        /// early when there is no batch, no clipboard pages or no current document.
        /// </summary>
        private void PastePages(SortedList<int, List<DiskPage>> clipPages, bool addToUndoList)
        {
            IsPasting = true;

            try
            {
                DiskBatch currentBatch = CurrentBatch;
                if (currentBatch == null) return;

                if (clipPages.Count == 0) return;

                DiskDocument currentDocument = currentBatch.CurrentDocument;
                if (currentDocument == null) return;

                BatchState oldBatchState = addToUndoList ? new BatchState(currentBatch) : null;

                // An insert position of 0 means none is set, so pages are appended. For example,
                // with PageCount 4 the position becomes 5.
                if (_insertScanPosition == 0)
                    _insertScanPosition = currentDocument.PageCount + 1;
                //If current page is the first page of a sheet, sets the insert position in the same sheet
                if (_insertScanPosition <= currentDocument.PageCount &&
                    _insertScanPosition > 1 &&
                    currentDocument.GetPage(_insertScanPosition).SheetNumber ==
                    currentDocument.GetPage(_insertScanPosition - 1).SheetNumber)
                    _insertScanPosition--;

                DeletePagesAction deletePagesAction = null;

                object oldClipboardContents = _clipboardManager.Get();
                bool wasCopied = _clipboardManager.IsCopied();
                // Cut content: insPos is adjusted on a copy so every comparison uses the original
                // position. Only cut pages from the current document below that position move it
                // down. Pages from other documents do not.
                if (!_clipboardManager.IsCopied())
                {
                    SortedList<int, List<int>> clipPagesIDs = new SortedList<int, List<int>>();

                    int insPos = _insertScanPosition;

                    foreach (KeyValuePair<int, List<DiskPage>> item in clipPages)
                    {
                        clipPagesIDs.Add(item.Key, new List<int>());

                        foreach (DiskPage page in item.Value)
                        {
                            clipPagesIDs[item.Key].Add(page.Number);

                            if (item.Key == currentDocument.Number && page.Number < _insertScanPosition) insPos--;
                        }
                    }

                    _insertScanPosition = insPos;

                    // The originals are deleted before insertion, and the returned action is
                    // stored inside PastePagesAction.
                    deletePagesAction = DeletePages(clipPagesIDs, null, false);

                    _clipboardManager.Set(null, true);
                }

                SortedList<int, List<DiskPage>> pagesToInsert = new SortedList<int, List<DiskPage>>();
                SortedList<int, List<int>> selectedPages = new SortedList<int, List<int>>();

                int docNumber = currentDocument.Number;
                int position = _insertScanPosition;

                // Both lists hold a single entry keyed by the current document's number, because
                // every pasted page lands there.
                pagesToInsert.Add(docNumber, new List<DiskPage>());
                selectedPages.Add(docNumber, new List<int>());

                // One sheet map covers all clipboard entries, so equal old sheet numbers map to
                // one new sheet number across source documents.
                SortedList<int, int> sheetNumConversion = new SortedList<int, int>();
                int pageNumber = currentBatch.PageSeqNumber;
                int sheetNumber = currentBatch.SheetNumber;

                foreach (KeyValuePair<int, List<DiskPage>> item in clipPages)
                {
                    foreach (DiskPage page in item.Value)
                    {
                        // Pages are numbered consecutively from the insert position, and
                        // selectedPages records the same numbers for selection.
                        page.Number = position;

                        pagesToInsert[docNumber].Add(page);
                        selectedPages[docNumber].Add(position);

                        if (!sheetNumConversion.ContainsKey(page.SheetNumber))
                            sheetNumConversion.Add(page.SheetNumber, ++sheetNumber);

                        page.SheetNumber = sheetNumConversion[page.SheetNumber];

                        page.PageSeqNumber = ++pageNumber;

                        position++;
                    }
                }

                currentBatch.SheetNumber = sheetNumber;
                currentBatch.PageSeqNumber = pageNumber;

                currentDocument.RenumberPages();

                List<int> pageNumbersOrder = currentBatch.UndeletePages(pagesToInsert);

                // File names are corrected for every page of the current document, not only the
                // pasted ones.
                foreach (DiskPage page in currentDocument.Pages) page.CorrectFileNames();

                // Listeners receive the page order returned by UndeletePages.
                OnDocumentsChanged(new DocumentsChangedEventArgs(pageNumbersOrder));

                OnBatchPageCountChanged();
                OnBatchSelectedPageCountChanged();

                UnselectPages(SelectedPages());
                SelectPages(selectedPages);

                // The last pasted page becomes current, and the next insert position follows it.
                // For example, pages pasted at 3 and 4 make page 4 current and set the position to
                // 5.
                SetCurrentPage(selectedPages.Values[0][selectedPages.Values[0].Count - 1]);

                _insertScanPosition = CurrentPage.Number + 1;

                if (addToUndoList)
                {
                    PastePagesAction action = new PastePagesAction(oldBatchState, pagesToInsert, selectedPages,
                        oldClipboardContents, wasCopied, deletePagesAction, _viewersManager.GetCurrentViewerState());

                    _undoRedoManager.Add(this, action);
                }
            }
            catch
            {
                if (IsCurrentJobOrBatchInvalid)
                    return;

                throw;
            }
            finally
            {
                IsPasting = false;
            }
        }

        /// <summary>
        /// Builds the crop operation text passed to ImgConvProcess. For example, a rectangle at
        /// 10,20 with size 300x400 gives "Crop,10,20,300,400".
        /// </summary>
        private string CreateCropOpString(Rectangle rc)
        {
            return string.Format("Crop,{0},{1},{2},{3}", rc.Left, rc.Top, rc.Width, rc.Height);
        }

        /// <summary>
        /// Names shorter than 128 characters are returned unchanged. Longer ones go through the
        /// Win32 GetShortPathName call with a 256-character buffer. A result of 0 from that call
        /// falls back to the original name, and null or empty input is returned as given.
        /// </summary>
        private static string ToShortPathName(string longName)
        {
            if (string.IsNullOrEmpty(longName))
                return longName;

            StringBuilder shortNameBuffer = new StringBuilder(256);
            if (longName.Length >= 128)
            {
                uint bufferSize = (uint)shortNameBuffer.Capacity;
                uint BufSize = GetShortPathName(longName, shortNameBuffer, bufferSize);

                if ((BufSize == 0) && (0 < longName.Length))
                {
                    return longName;
                }
            }
            else
                shortNameBuffer.Append(longName);

            return shortNameBuffer.ToString();
        }

        /// <summary>
        /// Crops a page to rc. The output and master images are cropped into a temporary folder,
        /// saved back under their original file names, and the page's size and rotation settings
        /// are updated. ImageUpdated is raised and a CropPagesAction is recorded. Conversion work
        /// happens on the clone cropDp, whose images are deleted at the end.
        /// </summary>
        public void Crop(DiskPage dp, Rectangle rc)
        {
            IImageStorage imageStorage = Storage.GetImage(StorageMode.Local);
            // A random name gives each call its own temporary folder, which is deleted before each
            // normal return.
            string tempFolder = System.IO.Path.Combine(System.IO.Path.GetTempPath(), System.IO.Path.GetRandomFileName());
            System.IO.Directory.CreateDirectory(tempFolder);

            string oldMasterPath = dp.Page.MasterImage.Filename;
            string oldOutPath = dp.Page.OutputImage.Filename;
            // Cloned before any change, so it keeps the pre-crop page for undo.
            DiskPage oldDp = dp.Clone();
            Size oldOutputSize = dp.Page.OutputImage.SizeInPixels;

            DiskPage cropDp = dp.Clone();
            cropDp.OfDocument = dp.OfDocument;

            const string tiffExt = ".tif";

            #region ConvertMasterImageToTiff

            // For any colour mode other than Bw, the clone's master and output images are renamed
            // to .tif names under the short form of their directory.
            if (dp.OutputImageColorMode != ColorMode.Bw)
            {
                string imagePath = string.Empty;

                if (!cropDp.Page.MasterImage.Filename.EndsWith(tiffExt))
                {
                    imagePath = cropDp.Page.MasterImage.Filename;

                    cropDp.Page.MasterImage.Rename(System.IO.Path.Combine(Utilities.ToShortPathName(System.IO.Path.GetDirectoryName(imagePath)),
                        System.IO.Path.GetFileNameWithoutExtension(imagePath) + tiffExt));
                }

                if (!cropDp.Page.OutputImage.Filename.EndsWith(tiffExt))
                {
                    imagePath = cropDp.Page.OutputImage.Filename;

                    cropDp.Page.OutputImage.Rename(System.IO.Path.Combine(Utilities.ToShortPathName(System.IO.Path.GetDirectoryName(imagePath)),
                    System.IO.Path.GetFileNameWithoutExtension(imagePath) + tiffExt));

                    cropDp.PageInfo.OutputFileName = cropDp.Page.OutputImage.Filename;
                }
            }

            #endregion ConvertMasterImageToTiff

            // The output crop reads dp.OutputFileName from the unchanged page, not from the
            // renamed clone.
            string retImageTempPathOut = CropFile(dp.OutputFileName, tempFolder, rc);

            string newPath = cropDp.Page.OutputImage.Filename;

            // When VrsCmdSettings.ColorMode is not 1, the clone page is converted under the shared
            // ImageStorage lock, and newPath becomes the converted file. Otherwise the clone's
            // output file is cropped. A conversion failure is logged and rethrown.
            if (dp.Page.VrsCmdSettings.ColorMode != 1)
            {
                lock (ImageStorage.Lock)
                {
                    try
                    {
                        ImageStorage.ConvertPageToColorMode(cropDp.Page, out newPath);
                    }
                    catch (System.Exception ex)
                    {
                        LogManager.GetInstance().Log(null, ex, LogLevel2.Public);
                        throw;
                    }
                }
            }

            string retImageTempPathMaster = CropFile(newPath, tempFolder, rc);

            // CropFile returns null when the conversion fails, and either failure leaves dp
            // untouched while removing the temporary folder and the clone's images.
            if (retImageTempPathOut == null || retImageTempPathMaster == null)
            {
                System.IO.Directory.Delete(tempFolder, true);
                cropDp.DeleteImages();
                return;
            }

            #region SetPageImages

            // Each crop result is saved under the page's original file name, so the page keeps its
            // file names.
            dp.PageInfo.Page.MasterImage.Filename = imageStorage.SavePageImage(retImageTempPathMaster, dp.OfBatch.OfJob.Name, dp.OfBatch.BatchPath, System.IO.Path.GetFileName(oldMasterPath),
                true, PageMetaData.MasterImage);

            dp.PageInfo.OutputFileName = imageStorage.SavePageImage(retImageTempPathOut, dp.OfBatch.OfJob.Name, dp.OfBatch.BatchPath, System.IO.Path.GetFileName(oldOutPath),
                true, PageMetaData.OutputImage);

            // The license validator is rebuilt against the newly saved master file.
            dp.Page.MasterImage.LicenseValidator = GaltarixLicenseManager.GetImageValidator(new ImageInfo(dp.PageInfo.Page.MasterImage.Filename), dp.Page.EclipseLicenseLevel);

            // The output size becomes the crop rectangle's size.
            dp.Page.OutputImage.SizeInPixels = rc.Size;

            dp.Page.VrsCmdSettings.RotateFront = 1; //0:0degrees, 1:90degrees, 2:180degrees, 3:270degrees
            dp.Page.VrsCmdSettings.RotateBack = 1;  //0:0degrees, 1:90degrees, 2:180degrees, 3:270degrees

            dp.IsCropped = true;

            PageID crpNewPageID = new PageID(dp.OfDocument.Number, dp.Number);
            OnImageUpdated(new JobImageUpdatedEventArgs(crpNewPageID, new ImageUpdatedEventArgs(dp.Page, ImageStatus.None, ECGMIDs.EV_OUTPUT_IMAGE_UPDATED)));

            #endregion SetPageImages

            // This clone is taken after cropping, so the action holds the page both before and
            // after the crop.
            DiskPage oldDpClone = dp.Clone();

            BatchState oldBatchState = new BatchState(CurrentBatch);

            CropPagesAction action = new CropPagesAction(oldBatchState, oldDp, oldDpClone, rc, oldOutputSize, EclipseViewersManager.GetInstance().GetCurrentViewerState());

            _undoRedoManager.Add(this, action);

            System.IO.Directory.Delete(tempFolder, true);

            cropDp.DeleteImages();
            cropDp = null;
        }

        /// <summary>
        /// Runs ImgConvProcess with the crop operation, TIFF output and automatic compression. On a
        /// return code of 0, it returns the expected path sOutDir plus the source name with .tif;
        /// on any other code it returns null. For example, page1.jpg becomes page1.tif in sOutDir.
        /// </summary>
        private string CropFile(string filePath, string sOutDir, Rectangle rc)
        {
            string filename = System.IO.Path.GetFileNameWithoutExtension(filePath);
            int nNumPages = 0;
            int nOutFileBufLen = 260;
            StringBuilder sbOutFileBuf = new StringBuilder(nOutFileBufLen);

            //
            // ImgConvProcess() doesn't work well if filePath contains spaces.
            // Convert filePath to short file path.
            //
            string filePathShort = ToShortPathName(filePath);

            int ret = ImgConvProcess(filePathShort, sOutDir, (int)ImageIO.FileType.TIFF,
                 (int)ImageIO.TIFFCompressionType.AUTO, CreateCropOpString(rc), out nNumPages, sbOutFileBuf, nOutFileBufLen, 1);

            return (ret == 0) ? System.IO.Path.Combine(sOutDir, filename + ".tif") : null;
        }

        /// <summary>
        /// Applies one side of a recorded crop to the page of the current document with the
        /// action's page number. Undo uses OldPage and OldSize, and redo uses NewPage and
        /// Rect.Size. Images are saved under the target page's existing file names, IsCropped is
        /// copied from the chosen side, and ImageUpdated is raised.
        /// </summary>
        private void UndoRedoCrop(CropPagesAction action, bool bUndo)
        {
            IImageStorage imageStorage = Storage.GetImage(StorageMode.Local);

            DiskPage oldDp = CurrentDocument.GetPage(action.OldPage.Number);


            DiskPage tmpDp = null;
            if (bUndo)
            {
                // Working from a clone leaves the recorded page in the action unchanged.
                tmpDp = action.OldPage.Clone();

            }
            else
            {
                tmpDp = action.NewPage.Clone();

            }

            oldDp.PageInfo.Page.MasterImage.Filename = imageStorage.SavePageImage(tmpDp.Page.MasterImage.Filename, oldDp.OfBatch.OfJob.Name, oldDp.OfBatch.BatchPath,
                    System.IO.Path.GetFileName(oldDp.PageInfo.Page.MasterImage.Filename), true, PageMetaData.MasterImage);

            oldDp.PageInfo.OutputFileName = imageStorage.SavePageImage(tmpDp.Page.OutputImage.Filename, oldDp.OfBatch.OfJob.Name, oldDp.OfBatch.BatchPath,
                System.IO.Path.GetFileName(oldDp.PageInfo.OutputFileName),
                true, PageMetaData.OutputImage);

            oldDp.PageInfo.Page.MasterImage.LicenseValidator = GaltarixLicenseManager.GetImageValidator(new ImageInfo(oldDp.PageInfo.Page.MasterImage.Filename), oldDp.Page.EclipseLicenseLevel);

            if (bUndo)
            {
                oldDp.Page.OutputImage.SizeInPixels = action.OldSize;
            }
            else
            {
                oldDp.Page.OutputImage.SizeInPixels = action.Rect.Size;
            }

            oldDp.IsCropped = tmpDp.IsCropped;

            PageID pgID = new PageID(oldDp.OfDocument.Number, oldDp.Number);
            OnImageUpdated(new JobImageUpdatedEventArgs(pgID, new ImageUpdatedEventArgs(oldDp.Page, ImageStatus.None, ECGMIDs.EV_OUTPUT_IMAGE_UPDATED)));

        }
        #endregion

        #region Methods

        /// <summary>
        /// Registers itself as the shared instance, so a manager made with new is what GetInstance
        /// returns afterwards. Starts with an empty job list and no current job, and initialises
        /// the workflow client.
        /// </summary>
        public JobsManager()
        {
            _jobsManager = this;
            _opened = true;
            _userName = AppSettingsManager.GetInstance().UserName;
            _jobs = new List<DiskJob>();
            _currentJob = null;
            BatchWorkflowClient.InitializeWorkflowClient();
        }

        ~JobsManager()
        {
        }

        /// <summary>
        /// Returns null when no scan manager is set, so callers must check for null, as they must
        /// for the two correction managers below.
        /// </summary>
        private EScanSettingsManager EScanSettingsManager
        {
            get
            {
                if (_eclipseScanManager != null)
                {
                    return _eclipseScanManager.EScanSettingsManager;
                }

                return null;
            }
        }

        private ECorrectionsManager ECorrectionsManager
        {
            get
            {
                if (_eclipseScanManager != null)
                {
                    return _eclipseScanManager.ECorrectionsManager;
                }

                return null;
            }
        }

        private EBackgroundCorrectionsManager EBackgroundCorrectionsManager
        {
            get
            {
                if (_eclipseScanManager != null)
                {
                    return _eclipseScanManager.EBackgroundCorrectionsManager;
                }

                return null;
            }
        }

        public DiskJob CurrentJob
        {
            get
            {
                return _currentJob;
            }
        }

        /// <summary>
        /// Determine if either CurrentJob or CurrentBatch objects are invalidated.
        /// </summary>
        public bool IsCurrentJobOrBatchInvalid
        {
            get
            {
                return IsCurrentJobInvalid || IsCurrentBatchInvalid;
            }
        }

        /// <summary>
        /// Determine if CurrentJob object is invalidated.
        /// </summary>
        private bool IsCurrentJobInvalid
        {
            get;
            set;
        }

        /// <summary>
        /// Determine if CurrentBatch object is invalidated.
        /// </summary>
        private bool IsCurrentBatchInvalid
        {
            get;
            set;
        }

        public IndexField CurrentIndexField
        {
            get
            {
                if (CurrentJob != null)
                {
                    return CurrentJob.CurrentIndexField;
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Returns -1 when there is no current job.
        /// </summary>
        public int CurrentIndexFieldPosition
        {
            get
            {
                if (CurrentJob != null)
                {
                    return CurrentJob.CurrentIndexFieldPosition;
                }
                else
                {
                    return -1;
                }
            }
        }

        /// <summary>
        /// Returns null without a current job, so CurrentDocument and CurrentPage below fall back
        /// to null and their numbers to 0.
        /// </summary>
        public DiskBatch CurrentBatch
        {
            get
            {
                if (CurrentJob != null)
                {
                    return CurrentJob.CurrentBatch;
                }
                else
                {
                    return null;
                }
            }
        }

        public DiskDocument CurrentDocument
        {
            get
            {
                if (CurrentBatch != null)
                {
                    return CurrentBatch.CurrentDocument;
                }
                else
                {
                    return null;
                }
            }
        }

        public int CurrentDocumentNumber
        {
            get
            {
                if (CurrentBatch != null)
                {
                    return CurrentBatch.CurrentDocumentNumber;
                }
                else
                {
                    return 0;
                }
            }
        }

        public DiskPage CurrentPage
        {
            get
            {
                if (CurrentBatch != null)
                {
                    return CurrentBatch.CurrentPage;
                }
                else
                {
                    return null;
                }
            }
        }

        public int CurrentPageNumber
        {
            get
            {
                if (CurrentBatch != null)
                {
                    return CurrentBatch.CurrentPageNumber;
                }
                else
                {
                    return 0;
                }
            }
        }

        public string NextBatchName
        {
            get
            {
                if (CurrentJob != null)
                {
                    return CurrentJob.Header.NextBatchName;
                }
                else
                {
                    return String.Empty;
                }
            }
        }

        /// <summary>
        /// Falls back from the batch to the job's session, then to the profile's default document
        /// number.
        /// </summary>
        public string ScanningDocument
        {
            get
            {
                if (CurrentBatch != null)
                {
                    return CurrentBatch.ScanningDocument;
                }
                else if (CurrentJob != null)
                {
                    return CurrentJob.Session.ScanningDocument;
                }
                else
                {
                    return BatchProfile.DefaultDocumentNumber.ToString();
                }
            }
        }

        /// <summary>
        /// AsReadOnly wraps the live list, so callers see later changes but cannot modify it.
        /// </summary>
        public ReadOnlyCollection<DiskJob> JobsList
        {
            get
            {
                return _jobs.AsReadOnly();
            }
        }

        public ReadOnlyCollection<DiskJob> JobTemplatesList
        {
            get
            {
                return _jobTemplates.AsReadOnly();
            }
        }

        /// <summary>
        /// Returns null, not an empty collection, when no job is current.
        /// </summary>
        public ReadOnlyCollection<DiskBatch> BatchesList
        {
            get
            {
                if (CurrentJob != null)
                {
                    return CurrentJob.Batches;
                }
                else
                {
                    return null;
                }
            }
        }

        public IndexField[] IndexFieldsList
        {
            get
            {
                if (CurrentJob != null)
                {
                    return CurrentJob.IndexFields;
                }
                else
                {
                    return null;
                }
            }
        }

        public List<IExporter> Exporters
        {
            get
            {
                return _exporters;
            }
        }

        /// <summary>
        /// Ids are compared as strings, and List.Find returns null when no exporter matches.
        /// </summary>
        public IExporter PDFExporter
        {
            get
            {
                return _exporters.Find(exp => exp.Id.ToString() == KCECSetupManager.PDF_EXPORTER_ID.ToString());
            }
        }

        public IExporter PDFAExporter
        {
            get
            {
                return _exporters.Find(exp => exp.Id.ToString() == KCECSetupManager.PDFA_EXPORTER_ID.ToString());
            }
        }

        /// <summary>
        /// Keeps only the scripts whose id equals one of four fixed id strings and returns a
        /// snapshot list, so later changes to _releaseScripts are not reflected.
        /// </summary>
        public ReadOnlyCollection<IReleaseScript> ReleaseScriptsBuildin
        {
            get
            {
                var builtinReleaseScripts = _releaseScripts.Where(
                    r =>
                    {
                        var id = r.Id.ToString();
                        if (id == "ea82d56b-26e9-40fa-beea-2e5de54bd52d" || id == "9ac3fd0c-5753-42fc-907a-587948ac9585" ||
                            id == "ebc7ed66-99f2-44e2-ae0e-b65b23fab6cb" || id == "25a3b41e-43ef-4e92-8120-52282eaa063b")
                            return true;

                        return false;
                    });

                return builtinReleaseScripts.ToList().AsReadOnly();
            }
        }

        public ReadOnlyCollection<IReleaseScript> ReleaseScripts
        {
            get
            {
                return _releaseScripts.AsReadOnly();
            }
        }

        #endregion

        #region Events

        /// <summary>
        /// The paste and crop code above calls the On... helpers named after DocumentsCreated,
        /// DocumentsChanged, the batch count events and ImageUpdated.
        /// </summary>
        public event EventHandler<JobsListChangedEventArgs> JobsListChanged;

        public event EventHandler JobTemplatesListChanged;

        public event EventHandler<BatchesListChangedEventArgs> BatchesListChanged;

        public event EventHandler IndexFieldsListChanged;

        public event EventHandler BatchLoaded;

        public event EventHandler<BatchClosedEventArgs> BatchClosed;

        public event EventHandler<BatchLoadingEventArgs> BatchLoading;

        public event EventHandler<BatchClosingEventArgs> BatchClosing;

        public event EventHandler<DocumentThumbnailImagesLoadedSavedEventArgs> DocumentThumbnailImagesLoaded;

        public event EventHandler<DocumentThumbnailImagesLoadedSavedEventArgs> DocumentThumbnailImagesSaved;

        public event EventHandler CurrentJobClosing;

        public event EventHandler CurrentBatchClosing;

        public event EventHandler CurrentJobChanged;

        public event EventHandler CurrentBatchChanged;

        public event EventHandler CurrentBatchChangeCompleted;

        public event EventHandler<CurrentDocumentChangedEventArgs> CurrentDocumentChanged;

        public event EventHandler CurrentPageChanged;

        public event EventHandler CurrentReleaseScriptChanged;

        public event EventHandler CurrentIndexFieldChanged;

        public event EventHandler ValidationScriptsChanged;

        public event EventHandler<IndexFieldSettingChangedEventArgs> CurrentIndexFieldSettingsChanged;

        public event EventHandler CurrentJobSettingsChanged;

        public event EventHandler<IndexValueChangedEventArgs> IndexValueChanged;

        public event EventHandler NextBatchNameChanged;

        public event EventHandler ScanningDocumentNumberChanged;

        public event EventHandler<JobCreatedEventArgs> JobCreated;

        public event EventHandler<JobDeletedEventArgs> JobDeleted;

        public event EventHandler<BatchCreatedEventArgs> BatchCreated;

        public event EventHandler<BatchDeletedEventArgs> BatchDeleted;

        public event EventHandler<BatchesRefreshedEventArgs> BatchesRefreshed;

        public event EventHandler<BatchStatusChangedEventArgs> BatchStatusChanged;

        public event EventHandler<BatchRenamedEventArgs> BatchRenamed;

        public event EventHandler<DocumentsCreatedEventArgs> DocumentsCreated;

        public event EventHandler<DocumentsDeletedEventArgs> DocumentsDeleted;

        public event EventHandler<DocumentsUnselectedEventArgs> DocumentsUnselected;

        public event EventHandler<DocumentsSelectedEventArgs> DocumentsSelected;

        public event EventHandler<DocumentsSelectedEventArgs> DocumentsMarked;

        public event EventHandler<DocumentsChangedEventArgs> DocumentsChanged;

        public event EventHandler<PageCreatedEventArgs> PageCreated;

        public event EventHandler<PagesUnselectedEventArgs> PagesUnselected;

        public event EventHandler<PagesSelectedEventArgs> PagesSelected;

        public event EventHandler<PagesSelectedEventArgs> PagesMarked;

        public event EventHandler<PagesChangedEventArgs> PagesChanged;

        public event EventHandler<PagesDeletedEventArgs> PagesDeleted;

        public event EventHandler<BatchDocumentCountChangedEventArgs> BatchDocumentCountChanged;

        public event EventHandler<BatchPageCountChangedEventArgs> BatchPageCountChanged;

        public event EventHandler<BatchDocumentCountChangedEventArgs> BatchSelectedDocumentCountChanged;

        public event EventHandler<BatchPageCountChangedEventArgs> BatchSelectedPageCountChanged;

        public event EventHandler<JobImageUpdatedEventArgs> ImageUpdated;

        public event EventHandler<ImageUpdatedEventArgs> PreviewImageUpdated;

        #endregion

        #region Interface Accessors

        /// <summary>
        /// Gets the shared instance of JobsManager.
        /// </summary>
        [Obsolete("CreateInstance() is now obsoleted.")]
        public static JobsManager CreateInstance()
        {
            // Behaves the same as GetInstance.
            if (_jobsManager == null)
            {
                _jobsManager = new JobsManager();
            }
            return _jobsManager;
        }

        /// <summary>
        /// Gets the shared instance of JobsManager.
        /// </summary>
        /// <returns>JobManager</returns>
        public static JobsManager GetInstance()
        {
            // Creates the instance on the first call and returns the same object afterwards.
            if (_jobsManager == null)
            {
                _jobsManager = new JobsManager();
            }
            return _jobsManager;
        }
        #endregion
    }
}
