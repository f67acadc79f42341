/*
 * Tests drive the shared jobs manager through zone OCR and barcodes, validation scripts, templates
 * and export, much as the window's ribbon does. Each test builds a job with NewJob, whose pages
 * are images with drawn text that OCR can read back, and ends with Close, which saves and closes
 * the job. Scripts are compiled through the real editor form, which a timer answers while
 * EditValidationScript waits on it. Exports run in the background, so WaitFor pumps messages until
 * a condition holds, failing on any message box or after a minute.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Galtarix.Eclipse.CommonException;
using Galtarix.Eclipse.DataContract;
using Galtarix.Eclipse.EclipseScanManagement;
using Galtarix.Eclipse.EclipseStorage;
using Galtarix.Eclipse.EclipseStorage.Metadata;
using Galtarix.Eclipse.EclipseTools;
using Galtarix.Eclipse.JobsManagement;
using Galtarix.Eclipse.JobsManagement.KCECRelease;
using Galtarix.Eclipse.Toolkit;
using Galtarix.Eclipse.Tools;
using Xunit;

namespace Eclipse.Tests
{
    /// <summary>
    /// Zonal OCR and barcodes, validation scripts and export, as the window's ribbon runs them.
    /// </summary>
    public class ExportTests
    {
        /// <summary>
        /// One manager serves every test, so each test must close its job for the next one to start
        /// from no open job.
        /// </summary>
        private static JobsManager Jobs { get { return Eclipse.Jobs; } }

        [Fact]
        public void AZoneReadsItsFieldByOcrOrBarcodeAndIsKeptForTheNextDocument()
        {
            NewJob("ExportZones", "INVOICE 4711", "INVOICE 4712", "INVOICE 4713");
            Jobs.UpdateOCRSettingsMemorizeZones(true, true);
            Jobs.SetCurrent(1, 1);
            // The zone spans x 80 to 680 and y 80 to 200; PageImage draws its text at (100, 100)
            // in 28-point type, which places it inside the zone.
            Jobs.SetCurrentIndexFieldZone(new Rectangle(80, 80, 600, 120), false);
            Assert.Equal("INVOICE 4711", Value(1));
            // The zone just set can be removed; after RemoveCurrentIndexFieldZone below, it
            // cannot.
            Assert.True(Jobs.CanRemoveZone());

            // The kept zone reads the next document when it becomes current.
            Jobs.SetCurrent(2, 1);
            // Applies the kept zones to document 2, and the next call reads them by OCR, so the
            // kept zone is proven to read the new page.
            Jobs.UpdateCurrentDocumentZones(1);
            Jobs.OcrAllIndexFields(1, false);
            Assert.Equal("INVOICE 4712", Value(2));

            // A barcode the scan found in the zone is the value, without OCR.
            Jobs.SetCurrent(3, 1);
            // The barcode spans x 120 to 320 and y 120 to 121, wholly inside the same zone, so its
            // value is taken in place of the OCR text.
            Jobs.CurrentPage.Page.VrsResults.BarcodesDetected = new[] { new BarcodeDetected { Value = "BC-99", BarcodeType = BarcodeTypeFlags.Code128_GS1128, X = 120, Y = 120, Width = 200, Height = 1 } };
            Jobs.SetCurrentIndexFieldZone(new Rectangle(80, 80, 600, 120), false);
            Assert.Equal("BC-99", Value(3));

            Jobs.RemoveCurrentIndexFieldZone();
            Assert.False(Jobs.CanRemoveZone());
            Close();
        }

        [Fact]
        public void AZoneReadsAPageScannedAt200DpiWhichKeepsItsOwnResolution()
        {
            // A scan kept as a PNG, whose resolution is stored per metre.
            string scan = PageImage("INVOICE 4712");
            // ImageMagick convert rewrites the file with a density of 200 per inch; PNG stores
            // density as whole pixels per metre, so 7874 is stored, and 7874 × 0.0254 ≈ 199.9996
            // must come back as 200.
            using (var convert = System.Diagnostics.Process.Start("convert", scan + " -units PixelsPerInch -density 200 " + scan))
                Assert.True(convert.WaitForExit(30000), "convert did not write the 200 DPI scan");
            NewJob("ExportDpi");
            Jobs.NewDocument();
            Eclipse.Paste(new List<string> { scan });
            // The page keeps the file's own resolution, and the zone below is read against it.
            Assert.Equal(200, Jobs.CurrentPage.Page.VrsResults.ImageHDPI);
            Jobs.SetCurrentIndexFieldZone(new Rectangle(80, 80, 600, 120), false);
            Assert.Equal("INVOICE 4712", Value(1));
            Close();
        }

        [Fact]
        public void AKeptZoneReadsTheDocumentAScanMakesCurrent()
        {
            NewJob("ExportScanZones", "INVOICE 4711");
            var manager = new RibbonBarManager(new Ribbon());
            try
            {
                // The Keep Zones ribbon item is run before the zone is drawn, so the zone is kept
                // for documents that a scan adds later.
                manager.Execute(EclipseRibbonItemID.barButtonItemKeepZones);
                Jobs.SetCurrentIndexFieldZone(new Rectangle(80, 80, 600, 120), false);
                string folder = Path.Combine(Eclipse.Instance.Folder, "ExportScanZones");
                Directory.CreateDirectory(folder);
                File.Copy(PageImage("INVOICE 4712"), Path.Combine(folder, "1.png"));
                // The scan takes its pages from this folder, which holds a single page image.
                EclipseScanManager.GetInstance().EScanSettingsManager.SetValue(ScanSettingsID.ScanElementsFolderPath, folder);
                Jobs.NewBatch(true);
                // Append mode adds the scanned page as document 1 of the new batch, and the kept
                // zone reads it.
                Jobs.Scan(ScanMode.Append);
                Assert.Equal("INVOICE 4712", Value(1));
            }
            finally
            {
                // The ribbon manager is exited and the job closed even when an assertion fails, so
                // later tests start clean.
                manager.Exit();
                Close();
            }
        }

        [Fact]
        public void TemplateModeTogglesOnAJobMadeFromATemplate()
        {
            NewJob("ExportTemplateSource");
            // The template is made from the open job; the job made from it becomes current, and
            // template mode is switched on for it.
            Jobs.SaveCurrentJobAsTemplate("ExportTemplate", false);
            Jobs.NewJobFromTemplate("ExportFromTemplate", "ExportTemplate");
            Jobs.UpdateOCRSettingsTemplateMode(true);
            Assert.True(Jobs.CurrentJob.Profile.OCRSettings.TemplateZones);
            Close();
            // The template is deleted after the job is closed.
            Jobs.DeleteJobTemplate("ExportTemplate");
        }

        [Fact]
        public void ABarcodeIsTheZonesWhenMostOfItLiesInsideAndTheTopmostWins()
        {
            var low = new BarcodeDetected { Value = "LOW", X = 10, Y = 50, Width = 100, Height = 10 };
            var high = new BarcodeDetected { Value = "HIGH", X = 60, Y = 20, Width = 100, Height = 10 };
            // Both barcodes lie wholly in the zone, so the topmost wins: HIGH at y 20 beats LOW at
            // y 50.
            Assert.Equal("HIGH", Jobs.DetectBarcodesWithZone(new Rectangle(0, 0, 200, 100), new[] { low, high }).Value);
            // Half of HIGH inside the zone is enough, less than half of it is not.
            Assert.Equal("HIGH", Jobs.DetectBarcodesWithZone(new Rectangle(110, 0, 100, 40), new[] { high }).Value);
            // The zone starts at x 111, which overlaps HIGH's x 60 to 160 by 49 of 100 pixels,
            // under half; at x 110 the overlap is exactly 50, which is enough.
            Assert.Null(Jobs.DetectBarcodesWithZone(new Rectangle(111, 0, 100, 40), new[] { high }).Value);
        }

        [Fact]
        public void AValidationScriptIsMadeForTheJobsFieldsAndDeleted()
        {
            NewJob("ExportScripts", "1");
            DiskJob job = Jobs.CurrentJob;
            Jobs.NewValidationScript(job, ScriptType.JobValidationScript);
            // The job now holds exactly one validation script.
            ValidationScript script = job.Profile.ValidationScripts.Single();
            // Its files live in a folder named by the script's ID.
            string folder = Path.Combine(Storage.StorageInfo.ScriptsPath, script.ScriptID);
            // The generated source is named after the job and holds a validate method for the
            // Number field.
            Assert.Contains("Number_Validate", File.ReadAllText(Path.Combine(folder, "ExportScripts.cs")));
            Assert.True(Jobs.ValidationScriptExists(job, ScriptType.JobValidationScript));

            Jobs.DeleteValidationScript(job, ScriptType.JobValidationScript);
            Assert.Empty(job.Profile.ValidationScripts);
            // Deleting the script also removes its folder.
            Assert.False(Directory.Exists(folder));
            Close();
        }

        [Fact]
        public void ACompiledValidationScriptRefusesAFieldsValueAndItsDocumentCheckStopsTheExport()
        {
            NewJob("ExportScriptRun", "1");
            DiskJob job = Jobs.CurrentJob;
            Jobs.NewValidationScript(job, ScriptType.JobValidationScript);
            // The field check throws for a value with a leading zero; the document check is left
            // empty.
            CompileScript(job, "if (value.StartsWith(\"0\")) throw new Exception(\"No leading zero.\");", "");
            // The script's exception comes back as EclipseExceptionEx carrying the script's own
            // message.
            var refused = Assert.Throws<EclipseExceptionEx>(() => Jobs.SetIndexValue(Jobs.CurrentIndexField.Id, "0999", 100, true));
            Assert.Equal("No leading zero.", refused.Message);
            Jobs.SetIndexValue(Jobs.CurrentIndexField.Id, "4711", 100, true);

            // Compiled again, the script is the one used from then on.
            CompileScript(job, "", "throw new Exception(\"Not checked yet.\");");
            // Only the document check throws now, and the readiness check for export runs it.
            var stopped = Assert.Throws<EclipseExceptionEx>(() => JobsManager.IsBatchReadyToBeExported(Jobs.CurrentBatch, job, ToolkitManager.GetLicenseLevel(false)));
            Assert.Equal("Not checked yet.", stopped.Message);
            Close();
        }

        [Fact]
        public void TheBatchIsExportedThroughTheFolderConnectorAndThenDeleted()
        {
            string releaseFolder = Path.Combine(Eclipse.Instance.Folder, "release");
            // The folder connector writes the release under this path, in the layout asserted
            // below.
            Environment.SetEnvironmentVariable("KCEC_RELEASE_FOLDER", releaseFolder);
            NewJob("ExportRelease", "A-1", "B-2");
            // NewJob leaves its last document current, so this value goes to document 2; document
            // 1 is set next.
            Jobs.SetIndexValue(Jobs.CurrentIndexField.Id, "B-2", 100, false);
            Jobs.SetCurrentDocument(1);
            Jobs.SetIndexValue(Jobs.CurrentIndexField.Id, "A-1", 100, false);
            RegisterFolderRelease();
            Jobs.SetCurrentReleaseScript("Folder Release");
            DiskJob job = Jobs.CurrentJob;
            // Set so that the batch is deleted once its export is done, which is the condition
            // WaitFor waits on.
            job.Profile.DeleteBatchAfterExport = true;
            string batchName = Jobs.CurrentBatch.Name;

            Export();
            WaitFor(() => !job.BatchExists(batchName));

            // Layout: release folder, then job name, then batch name, then a four-digit folder per
            // document holding index.txt and its pages.
            string exported = Path.Combine(releaseFolder, job.Name, batchName);
            Assert.Equal(new[] { "Number=A-1" }, File.ReadAllLines(Path.Combine(exported, "0001", "index.txt")));
            Assert.Equal(new[] { "Number=B-2" }, File.ReadAllLines(Path.Combine(exported, "0002", "index.txt")));
            Assert.True(File.Exists(Path.Combine(exported, "0002", "page0001.tif")));
            Assert.False(Directory.Exists(Path.Combine(job.JobBatchesPath(), batchName)));
            Close();
        }

        [Fact]
        public void TheExportItemReadsStopExportWhileItsBatchIsQueuedOrExportedInTheBackground()
        {
            Environment.SetEnvironmentVariable("KCEC_RELEASE_FOLDER", Path.Combine(Eclipse.Instance.Folder, "release"));
            NewJob("ExportBackground", "A-1");
            RegisterFolderRelease();
            Jobs.SetCurrentReleaseScript("Folder Release");
            Jobs.CurrentJob.Profile.IsBackgroundExport = true;
            // The job's document check holds each release until the test lets it go.
            var held = new ManualResetEvent(false);
            var hold = new ManualResetEvent(false);
            // The events are passed through AppDomain data, which the separately compiled script
            // reads with GetData.
            AppDomain.CurrentDomain.SetData("ExportHeld", held);
            AppDomain.CurrentDomain.SetData("ExportHold", hold);
            Jobs.NewValidationScript(Jobs.CurrentJob, ScriptType.JobValidationScript);
            CompileScript(Jobs.CurrentJob, "", "((System.Threading.EventWaitHandle)AppDomain.CurrentDomain.GetData(\"ExportHeld\")).Set(); " +
                "((System.Threading.EventWaitHandle)AppDomain.CurrentDomain.GetData(\"ExportHold\")).WaitOne(30000);");
            var ribbon = new Ribbon();
            var manager = new RibbonBarManager(ribbon);
            // The Export item's caption shows whether the current batch is exporting or queued.
            Func<string> caption = () => ribbon.GetText(EclipseRibbonItemID.barButtonItemReleaseBatch);
            string job = Jobs.CurrentJob.Name, first = Jobs.CurrentBatch.Name;
            try
            {
                manager.Execute(EclipseRibbonItemID.barButtonItemReleaseBatch);
                // Waits until the first release is blocked inside the script, so the caption is
                // read while that export is running.
                WaitFor(() => held.WaitOne(0));
                Assert.Equal("Stop Export", caption());

                // A second batch waits behind the first.
                Jobs.NewBatch(true);
                // The second batch becomes current and is neither queued nor exporting yet, so the
                // caption goes back to Export Batch.
                Jobs.NewDocument();
                Eclipse.Paste(Eclipse.Images(1));
                Assert.Equal("Export Batch", caption());
                manager.Execute(EclipseRibbonItemID.barButtonItemReleaseBatch);
                WaitFor(() => caption() == "Stop Export");
                // The first batch is still the one exporting; the second waits behind it.
                Assert.True(Jobs.IsExporting(job, first));

                hold.Set();
                // After the script is released, both batches must finish and the caption return.
                WaitFor(() => !Jobs.IsExportingOrQueued() && caption() == "Export Batch");
            }
            finally
            {
                // Set again so that a test failing mid-way does not leave the script waiting out
                // its 30 seconds.
                hold.Set();
                manager.Exit();
                Close();
            }
        }

        [Fact]
        public void ABatchOverTheDemoLimitsIsRefusedForExport()
        {
            // The demo level allows 10 documents and 100 pages a batch; the 11th document is put
            // in as storage takes it, past the jobs manager's checks (as a batch made elsewhere).
            NewJob("ExportDemo", Enumerable.Range(1, 10).Select(i => i.ToString()).ToArray());
            // Inserted through the batch itself, which goes around the manager's limit checks and
            // leaves 11 documents.
            Jobs.CurrentBatch.InsertDocumentBefore(1, out _);
            var refused = Assert.Throws<EclipseCommonException>(() => JobsManager.IsBatchReadyToBeExported(Jobs.CurrentBatch, Jobs.CurrentJob, ToolkitManager.GetLicenseLevel(false)));
            Assert.Equal((int)BatchExceptionEnum.BatchExceedsDemoVersionLimits, refused.ErrorCode);
            // The message names the limit of 10 documents.
            Assert.Contains("10", refused.Message);
            Close();
        }

        [Fact]
        public void TheConnectorSetupGetsTheJobsIndexFieldsByLabel()
        {
            NewJob("ExportMapping", "1");
            // The minimum length set here is what the connector sees as the field's length, 300.
            Jobs.SetCurrentIndexFieldMinimumLength(300);
            RegisterFolderRelease();
            Jobs.SetCurrentReleaseScript("Folder Release");
            // The setup manager is disposed before the job is closed.
            using (var setup = new KCECSetupManager(Jobs.CurrentJob))
            {
                // Fields are keyed by their label, Number.
                var field = setup.SetupDataAdapter.IndexFields["Number"];
                Assert.Equal(Jobs.CurrentIndexField.IndexFieldInfo.FieldID, field.FieldID);
                Assert.Equal((short)System.Data.SqlDbType.VarChar, field.Type);
                Assert.Equal(300, field.FieldTypeLength);
            }
            Close();
        }

        /// <summary>
        /// A new job with an index field "Number" and a batch of one-page documents, each page
        /// showing its text.
        /// </summary>
        private static void NewJob(string name, params string[] texts)
        {
            // The index field is added after the documents exist; its label Number is what Value
            // reads and what the script's Number_Validate method is named from.
            Jobs.NewJob(name);
            Jobs.NewBatch(true);
            for (int document = 1; document <= texts.Length; document++)
            {
                Jobs.NewDocument();
                Eclipse.Paste(new List<string> { PageImage(texts[document - 1]) });
            }
            Jobs.NewIndexField();
            Jobs.SetCurrentIndexFieldLabel("Number");
        }

        /// <summary>
        /// Saves the job's changes, as the window asks on closing, and closes it.
        /// </summary>
        private static void Close()
        {
            // Saving first keeps the job's changes, which a template or a later reopen may need.
            Jobs.SaveCurrentJob();
            Jobs.CloseJob();
        }

        private static string PageImage(string text)
        {
            // A GUID name keeps each page image unique across tests.
            string file = Path.Combine(Eclipse.Instance.Folder, "images", Guid.NewGuid().ToString("N") + ".png");
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            using (var bitmap = new Bitmap(800, 600))
            {
                // Pages are drawn at 200 DPI.
                bitmap.SetResolution(200, 200);
                using (var graphics = Graphics.FromImage(bitmap))
                {
                    graphics.Clear(Color.White);
                    graphics.DrawString(text, new Font(FontFamily.GenericSansSerif, 28), Brushes.Black, 100, 100);
                }
                bitmap.Save(file);
            }
            return file;
        }

        /// <summary>
        /// Exports the current batch as the Export Batch item does it.
        /// </summary>
        private static void Export()
        {
            // The batch is saved first, so the export reads the batch as it is now.
            Jobs.SaveCurrentBatch();
            var item = new ExportDataItem(Jobs.CurrentJob.Name, Jobs.CurrentBatch.Name);
            item.UpdateItemWithJobExportSettings(Jobs.CurrentJob);
            // Background or normal export follows the job's profile, as the Export item does.
            item.ExportType = Jobs.CurrentJob.Profile.IsBackgroundExport ? ExportType.Background : ExportType.Normal;
            var exportData = new ExportDataCollection();
            exportData.Items.Add(item);
            // The export finds the job by its name in this map.
            exportData.Jobs[Jobs.CurrentJob.Name] = Jobs.CurrentJob;
            Jobs.BeginExport(exportData);
        }

        private static string Value(int document)
        {
            // Documents are counted from 1.
            return Jobs.CurrentBatch.GetDocument(document).GetIndexDataValue("Number");
        }

        /// <summary>
        /// Writes the script with the bodies of Number_Validate and DocumentValidate in the job's
        /// script editor, compiles it there and closes the editor, as Edit Validation Script lets
        /// the user do.
        /// </summary>
        private static void CompileScript(DiskJob job, string fieldBody, string documentBody)
        {
            string errors = null;
            // A Windows Forms timer ticks on the UI thread inside the editor's modal loop, while
            // EditValidationScript waits for the editor to close.
            using (var timer = new System.Windows.Forms.Timer { Interval = 100 })
            {
                timer.Tick += (sender, e) =>
                {
                    // The editor's title is the job's name; until the editor is shown, the tick
                    // returns and the timer keeps running.
                    Form editor = Application.OpenForms.Cast<Form>().FirstOrDefault(form => form.Text == job.Name);
                    if (editor == null)
                        return;
                    // Stopped first, so the editor is filled and compiled only once.
                    timer.Stop();
                    TextBox[] boxes = editor.Controls.OfType<TextBox>().ToArray();
                    // The only editable text box gets a class named after the job, holding both
                    // method bodies.
                    boxes.Single(box => !box.ReadOnly).Text = "using System; using Galtarix.EclipseModule; namespace EclipseScripts { public class " + job.Name +
                        " { public void DocumentValidate(Document document) { " + documentBody + " } public void Number_Validate(Document document, string value) { " + fieldBody + " } } }";
                    editor.Controls.OfType<FlowLayoutPanel>().Single().Controls.OfType<Button>().Single(button => button.Text == "Compile").PerformClick();
                    // The read-only box shows the compiler output, which must read Compiled.
                    errors = boxes.Single(box => box.ReadOnly).Text;
                    // Closing the editor lets EditValidationScript return.
                    editor.Close();
                };
                timer.Start();
                Jobs.EditValidationScript(job, ScriptType.JobValidationScript);
            }
            Assert.Equal("Compiled.", errors);
        }

        /// <summary>
        /// Registers the release host's folder connector, as the window does at its start.
        /// </summary>
        private static void RegisterFolderRelease()
        {
            string inf = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "KCECReleaseHost.inf");
            // Only connectors whose ScriptId is empty are registered from the inf file.
            foreach (ExportConnectorInfo connector in KCECRegManager.Instance.ListConnectors(inf).Where(c => c.ScriptId == Guid.Empty))
                KCECRegManager.Instance.RegisterConnector(connector);
            // Refreshed so that SetCurrentReleaseScript can find the newly registered connector.
            KCECRegManager.Instance.RefreshConnectors();
        }

        /// <summary>
        /// Waits for done, the window's work going on; a message box shown meanwhile (a refusal)
        /// is closed and fails the wait.
        /// </summary>
        private static void WaitFor(Func<bool> done)
        {
            using (var boxes = new MessageBoxes())
            {
                // A one-minute limit; the final assertion then fails if done is still false.
                DateTime end = DateTime.Now.AddSeconds(60);
                // The loop stops as soon as done holds, a message box has been closed, or time
                // runs out.
                while (!done() && boxes.Closed == 0 && DateTime.Now < end)
                {
                    // DoEvents runs the window's pending work and lets background results reach
                    // the UI.
                    Application.DoEvents();
                    Thread.Sleep(20);
                }
                Assert.Equal(0, boxes.Closed);
            }
            Assert.True(done());
        }
    }
}
