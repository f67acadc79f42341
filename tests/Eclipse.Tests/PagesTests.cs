using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using Galtarix.Eclipse.CommonException;
using Galtarix.Eclipse.EclipseScanManagement;
using Galtarix.Eclipse.EclipseTools;
using Galtarix.Eclipse.JobsManagement;
using Galtarix.Eclipse.Toolkit;
using Galtarix.Eclipse.Toolkit.ScannerSetting;
using Galtarix.Eclipse.Tools;
using Galtarix.VRS.UI.Common.Tools;
using Xunit;

namespace Eclipse.Tests
{
    /// <summary>
    /// The pages in, documents, pages, clipboard and undo jobs, as the ribbon runs them, and what
    /// storage holds after them. Pages are told by their sequence numbers, in the order they came.
    /// </summary>
    public class PagesTests
    {
        private static JobsManager Jobs { get { return Eclipse.Jobs; } }

        [Fact]
        public void ScannedRescannedAndImportedPagesAreKept()
        {
            NewJob("PagesIn", 0);
            Scanner(2);
            Jobs.Scan(ScanMode.Append);
            Assert.Equal("1:1,2", Layout());
            Jobs.SelectPages(Pages(1, 2));
            Jobs.RescanInsert();
            Assert.Equal("1:1,3,4,2", Layout());
            Jobs.UnselectPages(Jobs.SelectedPages());
            Jobs.SelectPages(Pages(1, 1));
            Jobs.Rescan();
            Assert.Equal("1:5,3,4,2", Layout());
            Jobs.SetCurrentPage(1);
            Eclipse.Paste(Eclipse.Images(1));
            Assert.Equal("1:6,5,3,4,2", Reopen("PagesIn"));
            Jobs.CloseJob();
        }

        [Fact]
        public void ABatchIsSavedEveryNumberOfScannedPagesTheSettingsSay()
        {
            // The job first: the fixture points the settings at the tests' folder.
            NewJob("PagesAutoSave", 0);
            AppSettingsManager settings = AppSettingsManager.GetInstance();
            settings.AutoSaveBatchPerScanningPages = 3;
            try
            {
                Scanner(1);
                Jobs.Scan(ScanMode.Append);
                // The pages are counted anew in each batch opened.
                Jobs.NewBatch(true);
                Scanner(2);
                Jobs.Scan(ScanMode.Append);
                Assert.Equal(0, Stored().PageCount);
                Scanner(1);
                Jobs.Scan(ScanMode.Append);
                Assert.Equal(3, Stored().PageCount);
                Jobs.CloseJob();
            }
            finally
            {
                settings.AutoSaveBatchPerScanningPages = 25;
            }
        }

        [Fact]
        public void DocumentsAreSplitMergedInsertedDeletedAndSaved()
        {
            NewJob("PagesDocuments", 6);
            Jobs.SelectPages(Pages(1, 3, 5));
            Jobs.SplitFromSelectedPages();
            Assert.Equal("1:1,2 2:3,4 3:5,6", Layout());
            Jobs.SelectDocuments(new List<int> { 2, 3 });
            Jobs.MergeSelectedDocuments();
            Jobs.SetCurrentDocument(2);
            Jobs.InsertDocumentBefore();
            Jobs.NewDocument();
            Assert.Equal("1:1,2 2: 3:3,4,5,6 4:", Layout());
            Jobs.SelectDocuments(new List<int> { 2, 4 });
            Jobs.DeleteSelectedDocuments();
            Jobs.SetCurrentDocument(1);
            Jobs.MergeWithNextDocument();
            Jobs.SelectPages(Pages(1, 5));
            Jobs.DeleteEndOfDocuments();
            string file = Path.Combine(Eclipse.Instance.Folder, "PagesDocuments.tif");
            Jobs.SaveCurrentDocumentAs(new TiffOutputConverter(), file);
            using (Image tiff = Image.FromFile(file))
                Assert.Equal(4, tiff.GetFrameCount(System.Drawing.Imaging.FrameDimension.Page));
            Assert.Equal("1:1,2,3,4", Reopen("PagesDocuments"));
            Jobs.CloseJob();
        }

        [Fact]
        public void PagesAreMovedDeletedTurnedRecolouredCroppedSwappedAndSaved()
        {
            NewJob("PagesPages", 4);
            Jobs.SelectPages(Pages(1, 2));
            Jobs.MoveSelectedPagesTo(new PageID(1, 5));
            Assert.Equal("1:1,3,4,2", Layout());
            Jobs.DeleteSelectedPages();
            Jobs.MoveToTopOfBatch();
            Eclipse.Run(() => Jobs.RotateSelectedPages(CorrectionsSettingsID.Rotate90));
            Assert.Equal(new Size(160, 120), ImageSize(1));
            Jobs.RotateCurrentPage(CorrectionsSettingsID.Rotate180);
            Eclipse.Run(Jobs.AutoRotateSelectedPages);
            Eclipse.Run(() => Jobs.SetOutputColorOfSelectedPages(ColorMode.Bw, true));
            Jobs.Crop(Jobs.CurrentPage, new Rectangle(10, 20, 100, 50));
            // Two pages saved as one file are a sheet of two sides to the duplex scanner.
            string folder = Path.Combine(Eclipse.Instance.Folder, "PagesPages");
            Directory.CreateDirectory(folder);
            Jobs.MoveToNextPage();
            Jobs.SelectPages(Pages(1, 3));
            Jobs.SaveSelectedPagesAs(new TiffOutputConverter(), Path.Combine(folder, "sheet.tif"));
            Jobs.SaveCurrentPageAs(new PdfOutputConverter(), Path.Combine(Eclipse.Instance.Folder, "PagesPages.pdf"));
            Assert.True(File.Exists(Path.Combine(Eclipse.Instance.Folder, "PagesPages.pdf")));
            EScanSettingsManager scanSettings = EclipseScanManager.GetInstance().EScanSettingsManager;
            scanSettings.SetValue(ScanSettingsID.ScanElementsFolderPath, folder);
            scanSettings.Sides.Value = Sides.Duplex;
            Jobs.Scan(ScanMode.Append);
            scanSettings.Sides.Value = Sides.Single;
            Jobs.MoveToBottomOfBatch();
            Eclipse.Run(Jobs.SwapPageSidesOfSelectedSheets);
            Assert.Equal("1:1,3,4,6,5", Reopen("PagesPages"));
            Assert.Equal(new Size(100, 50), ImageSize(1));
            Assert.Equal(ColorMode.Bw, Jobs.CurrentBatch.GetPage(1, 1).OutputImageColorMode);
            Jobs.CloseJob();
            Assert.False(Jobs.CanSwap());
        }

        [Fact]
        public void ScanSettingsSetFromTheRibbonSeparateEveryNSheetsScanBothSidesAndComeBackWithTheJob()
        {
            NewJob("PagesScanSettings", 0);
            var ribbon = new Ribbon();
            var manager = new RibbonBarManager(ribbon);
            try
            {
                manager.Execute(EclipseRibbonItemID.barButtonItemDocumentSeparationEveryNSheets);
                ribbon.SetValue(EclipseRibbonItemID.barEditItemDocumentSeparationSheetCount, 2m);
                Scanner(4);
                Jobs.Scan(ScanMode.Append);
                Assert.Equal("1:1,2 2:3,4", Layout());
                // Each document saved as one file is a sheet of two sides to the duplex scanner.
                string folder = Path.Combine(Eclipse.Instance.Folder, "PagesScanSettings");
                Directory.CreateDirectory(folder);
                Jobs.SetCurrentDocument(1);
                Jobs.SaveCurrentDocumentAs(new TiffOutputConverter(), Path.Combine(folder, "1.tif"));
                Jobs.SetCurrentDocument(2);
                Jobs.SaveCurrentDocumentAs(new TiffOutputConverter(), Path.Combine(folder, "2.tif"));
                manager.Execute(EclipseRibbonItemID.barButtonItemScanSettingsBothSides);
                EclipseScanManager.GetInstance().EScanSettingsManager.SetValue(ScanSettingsID.ScanElementsFolderPath, folder);
                Jobs.Scan(ScanMode.Append);
                Jobs.MoveToBottomOfBatch();
                Eclipse.Run(Jobs.SwapPageSidesOfSelectedSheets);
                Assert.Equal("1:1,2 2:3,4 3:5,6,8,7", Reopen("PagesScanSettings"));
                Assert.Equal(new[] { true, false, true }, new[] { EclipseRibbonItemID.barButtonItemScanSettingsBothSides, EclipseRibbonItemID.barButtonItemScanSettingsOneSide,
                    EclipseRibbonItemID.barButtonItemDocumentSeparationEveryNSheets }.Select(ribbon.IsChecked));
                Assert.Equal(2, ribbon.GetValue(EclipseRibbonItemID.barEditItemDocumentSeparationSheetCount));
            }
            finally
            {
                manager.Exit();
                Jobs.CloseJob();
            }
        }

        [Fact]
        public void CopiedAndCutPagesAndDocumentsArePasted()
        {
            NewJob("PagesClipboard", 4);
            Jobs.SelectPages(Pages(1, 3));
            Jobs.SplitFromSelectedPages();
            Jobs.SelectPages(Pages(1, 1));
            Eclipse.Run(Jobs.Copy);
            Jobs.SetCurrent(2, 2);
            Eclipse.Run(Jobs.Paste);
            Assert.Equal("1:1,2 2:3,5,4", Layout());
            Jobs.SelectDocuments(new List<int> { 1 });
            Eclipse.Run(Jobs.Cut);
            Jobs.SetCurrentDocument(0);
            Eclipse.Run(Jobs.Paste);
            Assert.Equal("1:3,5,4 2:6,7", Reopen("PagesClipboard"));
            Jobs.CloseJob();
        }

        [Fact]
        public void UndoAndRedoBringBackTheBatchAsItWasStepByStep()
        {
            NewJob("PagesUndo", 3);
            Jobs.SelectPages(Pages(1, 2));
            Jobs.SplitFromSelectedPages();
            Jobs.SetCurrentDocument(1);
            Jobs.MergeWithNextDocument();
            Jobs.SelectPages(Pages(1, 1));
            Jobs.DeleteSelectedPages();
            Assert.Equal("1:2,3", Layout());
            Assert.Equal(new[] { "1:1,2,3", "1:1 2:2,3", "1:1,2,3", "1:" }, new[] { Undo(true), Undo(true), Undo(true), Undo(true) });
            Assert.Equal(new[] { "1:1,2,3", "1:1 2:2,3" }, new[] { Undo(false), Undo(false) });
            Jobs.SelectPages(Pages(2, 2));
            Jobs.DeleteSelectedPages();
            Assert.Empty(UndoRedoManager.GetInstance().RedoDescriptions);
            Assert.Equal("1:1 2:2", Reopen("PagesUndo"));
            Jobs.CloseJob();
        }

        [Fact]
        public void OutputColoursAreUndoneAndRedoneStepByStep()
        {
            // The pages pasted are grey ones.
            NewJob("PagesColourUndo", 1);
            Jobs.SelectPages(Pages(1, 1));
            foreach (ColorMode colour in new[] { ColorMode.Bw, ColorMode.Gray })
                Eclipse.Run(() => Jobs.SetOutputColorOfSelectedPages(colour, true));
            var colours = new List<ColorMode>();
            foreach (bool undo in new[] { true, true, false, false })
            {
                Undo(undo);
                colours.Add(Jobs.CurrentBatch.GetPage(1, 1).OutputImageColorMode);
            }
            Assert.Equal("Bw Gray Bw Gray", string.Join(" ", colours));
            Jobs.CloseJob();
        }

        [Fact]
        public void MergesAndSplitsKeepEveryPageInOrder()
        {
            NewJob("PagesMergeSplit", 5);
            // A split before the first page of a document is none.
            Jobs.SelectPages(Pages(1, 1, 3));
            Jobs.SplitFromSelectedPages();
            Assert.Equal("1:1,2 2:3,4,5", Layout());
            bool merge, previous, next;
            Jobs.AvailableMerges(out merge, out previous, out next);
            Assert.Equal(new[] { false, true, false }, new[] { merge, previous, next });
            Jobs.MergeWithNextDocument();
            Assert.Equal("1:1,2 2:3,4,5", Layout());
            Jobs.MergeWithPreviousDocument();
            Assert.Equal("1:1,2,3,4,5", Layout());
            Jobs.CloseJob();
        }

        [Fact]
        public void FilesArePastedIntoAnotherBatchButTheBatchsOwnClipboardGoesWithIt()
        {
            NewJob("PagesOtherBatch", 2);
            Jobs.SelectPages(Pages(1, 1));
            Eclipse.Run(Jobs.Copy);
            Assert.True(Jobs.CanPaste());
            Jobs.NewBatch(true);
            Assert.False(Jobs.CanPaste());
            Jobs.NewDocument();
            Eclipse.Paste(Eclipse.Images(2));
            Assert.Equal("1:1,2", Reopen("PagesOtherBatch"));
            Jobs.CloseJob();
        }

        [Fact]
        public void ABatchPastTheDemoLimitsIsRefused()
        {
            NewJob("PagesDemoLimits", 2);
            for (int i = 1; i < 10; i++)
                Jobs.NewDocument();
            AssertDemoLimits(() => Jobs.NewDocument());
            Jobs.SetCurrentDocument(1);
            AssertDemoLimits(() => Jobs.InsertDocumentBefore());
            Jobs.SelectPages(Pages(1, 2));
            AssertDemoLimits(Jobs.SplitFromSelectedPages);
            Jobs.SelectDocuments(new List<int> { 1 });
            Eclipse.Run(Jobs.Copy);
            AssertDemoLimits(Jobs.Paste);
            // A scan separating every sheet shows the refusal at its second sheet and stops.
            EclipseScanManager.GetInstance().EScanSettingsManager.DocumentSeparationEnable.Value = true;
            Jobs.SetCurrentDocument(10);
            Scanner(3);
            using (var boxes = new MessageBoxes())
            {
                Jobs.Scan(ScanMode.Append);
                Assert.Equal(1, boxes.Closed);
            }
            Assert.EndsWith("EclipseCommonException: The demo version allows batches of at most 10 documents and 100 pages.",
                File.ReadAllLines(LogManager.GetInstance().LogFilePath).Last(line => line.Contains("[Error]")));
            string batchName = Jobs.CurrentBatch.Name;
            Jobs.CloseJob();
            Jobs.OpenJob("PagesDemoLimits", batchName, false);
            Assert.Equal("1:1,2 2: 3: 4: 5: 6: 7: 8: 9: 10:3", Layout());
            Jobs.CloseJob();
        }

        private static void AssertDemoLimits(Action job)
        {
            EclipseCommonException refusal = Assert.Throws<EclipseCommonException>(job);
            Assert.Equal((int)BatchExceptionEnum.BatchExceedsDemoVersionLimits, refusal.ErrorCode);
        }

        /// <summary>
        /// Undoes (or redoes) a step as the ribbon does, and gives the layout it leaves.
        /// </summary>
        private static string Undo(bool undo)
        {
            UndoRedoManager history = UndoRedoManager.GetInstance();
            if (undo)
                Eclipse.Run(new JobsManager.UndoActionsWorkItem(Jobs.CurrentBatch, history, 1, history.UndoDescriptions[0]));
            else
                Eclipse.Run(new JobsManager.RedoActionsWorkItem(Jobs.CurrentBatch, history, 1, history.RedoDescriptions[0]));
            return Layout();
        }

        private static Size ImageSize(int pageNumber)
        {
            using (Image image = Image.FromFile(Jobs.CurrentBatch.GetPage(1, pageNumber).OutputFileName))
                return image.Size;
        }

        /// <summary>
        /// A new job with a new open batch, holding one document with the given pages pasted.
        /// </summary>
        private static void NewJob(string name, int pages)
        {
            Jobs.NewJob(name);
            Jobs.NewBatch(true);
            if (pages > 0)
            {
                Jobs.NewDocument();
                Eclipse.Paste(Eclipse.Images(pages));
            }
        }

        /// <summary>
        /// The folder scanner's feeder holds that many new image files.
        /// </summary>
        private static void Scanner(int sheets)
        {
            string folder = Path.GetDirectoryName(Eclipse.Images(sheets)[0]);
            EclipseScanManager.GetInstance().EScanSettingsManager.SetValue(ScanSettingsID.ScanElementsFolderPath, folder);
        }

        private static SortedList<int, List<int>> Pages(int document, params int[] pages)
        {
            return new SortedList<int, List<int>> { { document, pages.ToList() } };
        }

        /// <summary>
        /// The batch's documents with the sequence numbers of their pages, e.g. "1:1,2 2:3".
        /// </summary>
        private static string Layout()
        {
            return string.Join(" ", Jobs.CurrentBatch.Documents.Select(document =>
                document.Number + ":" + string.Join(",", document.Pages.Select(page => page.PageSeqNumber))));
        }

        /// <summary>
        /// The current batch as storage holds it now.
        /// </summary>
        private static DiskBatch Stored()
        {
            return DiskBatch.Load(Jobs.CurrentJob, Jobs.CurrentJob.JobBatchesPath(), Jobs.CurrentBatch.Name);
        }

        /// <summary>
        /// The layout of the batch as storage gives it back after the job is closed and opened.
        /// </summary>
        private static string Reopen(string jobName)
        {
            Jobs.CloseJob();
            Jobs.OpenJob(jobName);
            return Layout();
        }
    }
}
