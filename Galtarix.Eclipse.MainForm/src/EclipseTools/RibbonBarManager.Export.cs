using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

using DevExpress.XtraBars;
using DevExpress.XtraEditors.Repository;

using Galtarix.Eclipse.DataContract;
using Galtarix.Eclipse.EclipseScanManagement;
using Galtarix.Eclipse.EclipseStorage;
using Galtarix.Eclipse.EclipseStorage.Metadata;
using Galtarix.Eclipse.JobsManagement;
using Galtarix.Eclipse.JobsManagement.KCECRelease;
using Galtarix.Eclipse.Tools;
using Galtarix.VRS.UI.Common.IOCR;
using Galtarix.VRS.UI.Common.Tools;

namespace Galtarix.Eclipse.EclipseTools
{
    public partial class RibbonBarManager
    {
        /// <summary>
        /// Zonal OCR and barcodes, validation scripts and export: the zone of the current index
        /// field drawn on the page or removed, the job's zone and OCR settings, barcode document
        /// separation, the job's validation script, and the release script, the export settings
        /// and the export of the current batch.
        /// </summary>
        partial void AddExportCommands()
        {
            Func<bool> hasJob = () => JobsManager.CurrentJob != null;
            Func<bool> hasField = () => JobsManager.CurrentIndexField != null && JobsManager.CurrentPage != null;

            Add(EclipseRibbonItemID.barButtonItemViewModeDrawZone, () => EclipseViewersManager.GetInstance().DrawZoneMode = !EclipseViewersManager.GetInstance().DrawZoneMode, hasField);
            Add(EclipseRibbonItemID.barButtonItemKFIRemoveZone, () => JobsManager.RemoveCurrentIndexFieldZone(), () => JobsManager.CanRemoveZone());
            Add(EclipseRibbonItemID.barButtonItemKeepZones, () => ChangeJob(() => JobsManager.UpdateOCRSettingsMemorizeZones(!OCRSettings.MemorizeZones, true)), hasJob);
            Add(EclipseRibbonItemID.barButtonItemTemplateMode, () => ChangeJob(() => JobsManager.UpdateOCRSettingsTemplateMode(!OCRSettings.TemplateZones)), hasJob);
            Add(EclipseRibbonItemID.barButtonItemZonalOCRSetup, ZonalOCRSetup, hasField);
            Add(EclipseRibbonItemID.barButtonItemDocumentSeparationBarCode, () => ChangeJob(SeparateByBarcode), hasJob);
            JobsManager.CurrentIndexFieldSettingsChanged += (sender, e) => UpdateUI();
            JobsManager.CurrentPageChanged += (sender, e) => OcrAllIndexFields();

            Func<bool> hasScript = () => JobsManager.CurrentJob != null && JobsManager.ValidationScriptExists(JobsManager.CurrentJob, ScriptType.JobValidationScript);
            Add(EclipseRibbonItemID.barButtonItemNewValidationScript, () => JobsManager.NewValidationScript(JobsManager.CurrentJob, ScriptType.JobValidationScript), () => hasJob() && !hasScript());
            Add(EclipseRibbonItemID.barButtonItemEditValidationScript, EditValidationScript, hasScript);
            Add(EclipseRibbonItemID.barButtonItemDeleteValidationScript, () => JobsManager.DeleteValidationScript(JobsManager.CurrentJob, ScriptType.JobValidationScript), hasScript);

            RegisterConnectors();
            AddJobSetting(EclipseRibbonItemID.barEditItemReleaseScript, value => JobsManager.SetCurrentReleaseScript(value as string), () => JobsManager.CurrentReleaseScriptName());
            Add(EclipseRibbonItemID.barButtonItemReleaseScriptSetup, () => ChangeJob(JobsManager.SetupCurrentReleaseScript), () => hasJob() && JobsManager.CurrentJob.Profile.CurrentReleaseScriptId != Guid.Empty);
            AddJobSetting(EclipseRibbonItemID.barEditItemPDFOptions, value => JobsManager.CurrentJob.Profile.PDFOptions = (PDFOptionsType)Enum.Parse(typeof(PDFOptionsType), (string)value), () => JobsManager.CurrentJob.Profile.PDFOptions.ToString());
            AddJobSetting(EclipseRibbonItemID.barEditItemDeleteFirstPage, value => JobsManager.CurrentJob.Profile.DeleteFirstPageWhenReleasing = (bool)value, () => JobsManager.CurrentJob.Profile.DeleteFirstPageWhenReleasing);
            AddJobSetting(EclipseRibbonItemID.barEditItemDeleteBatchAfterExport, value => JobsManager.CurrentJob.Profile.DeleteBatchAfterExport = (bool)value, () => JobsManager.CurrentJob.Profile.DeleteBatchAfterExport);
            AddJobSetting(EclipseRibbonItemID.barEditItemCreateNewBatchAfterExport, value => JobsManager.CurrentJob.Profile.IsCreateBatchAfterExport = (bool)value, () => JobsManager.CurrentJob.Profile.IsCreateBatchAfterExport);
            AddJobSetting(EclipseRibbonItemID.barEditItemBackgroundExport, value => JobsManager.CurrentJob.Profile.IsBackgroundExport = (bool)value, () => JobsManager.CurrentJob.Profile.IsBackgroundExport);
            Add(EclipseRibbonItemID.barButtonItemReleaseBatch, ReleaseBatch, () => JobsManager.CurrentBatch != null);
            Add(EclipseRibbonItemID.barButtonItemAutoExport, () => JobsManager.AutoExport(false), () => AppSettingsManager.GetInstance().RoleType == RoleType.EclipseExport);

            SetItems(EclipseRibbonItemID.barEditItemPDFOptions, Enum.GetNames(typeof(PDFOptionsType)));
            AddUpdate(() =>
            {
                SetItems(EclipseRibbonItemID.barEditItemReleaseScript, JobsManager.ReleaseScripts.Where(script => !(script is KCECReleaseManager)).Select(script => script.Name)
                    .Concat(KCECRegManager.Instance.Connectors.Values.Select(connector => connector.LocalizedName)).ToArray());
                bool hasOCRSettings = JobsManager.CurrentJob != null;
                SetDown(EclipseRibbonItemID.barButtonItemViewModeDrawZone, EclipseViewersManager.GetInstance().DrawZoneMode);
                SetDown(EclipseRibbonItemID.barButtonItemKeepZones, hasOCRSettings && OCRSettings.MemorizeZones);
                SetDown(EclipseRibbonItemID.barButtonItemTemplateMode, hasOCRSettings && OCRSettings.TemplateZones);
                EScanSettingsManager scanSettings = EclipseScanManager.GetInstance().EScanSettingsManager;
                bool byBarcode = scanSettings.DocumentSeparationEnable.Value && scanSettings.DocumentSeparationMode.Value == DocumentSeparationMode.BarCodeSeparator;
                SetDown(EclipseRibbonItemID.barButtonItemDocumentSeparationBarCode, byBarcode);
                _ribbonForm.SetVisible(EclipseRibbonItemID.barStaticItemBarCodeSeparationOnWarningLine1, byBarcode);
                _ribbonForm.SetVisible(EclipseRibbonItemID.barStaticItemBarCodeSeparationOnWarningLine2, byBarcode);
                _ribbonForm.SetText(EclipseRibbonItemID.barButtonItemReleaseBatch, JobsManager.CurrentBatch != null &&
                    JobsManager.IsExportingOrQueued(JobsManager.CurrentJob.Name, JobsManager.CurrentBatch.Name) ? "Stop Export" : "Export Batch");
            });
        }

        private static ZonalOCRSettings OCRSettings
        {
            get { return JobsManager.CurrentJob.Profile.OCRSettings; }
        }

        /// <summary>
        /// An edit item whose value is a setting of the current job: a value changed in the
        /// window is handed to change, and the window shows value() after each change.
        /// </summary>
        private void AddJobSetting(EclipseRibbonItemID ribbonItemID, Action<object> change, Func<object> value)
        {
            Add(ribbonItemID, () => ChangeJob(() => change(_ribbonForm.GetValue(ribbonItemID))), () => JobsManager.CurrentJob != null);
            ((BarEditItem)_ribbonForm.GetRibbonItem(ribbonItemID)).EditValueChanged += (sender, e) =>
            {
                if (JobsManager.CurrentJob != null && !Equals(_ribbonForm.GetValue(ribbonItemID), value()))
                    Execute(ribbonItemID);
            };
            AddUpdate(() => _ribbonForm.SetValue(ribbonItemID, JobsManager.CurrentJob == null ? null : value()));
        }

        /// <summary>
        /// Shows a button pressed (on) or not.
        /// </summary>
        private void SetDown(EclipseRibbonItemID ribbonItemID, bool down)
        {
            ((BarButtonItem)_ribbonForm.GetRibbonItem(ribbonItemID)).Down = down;
        }

        private void SetItems(EclipseRibbonItemID ribbonItemID, object[] items)
        {
            RepositoryItemComboBox combo = (RepositoryItemComboBox)((BarEditItem)_ribbonForm.GetRibbonItem(ribbonItemID)).Edit;
            if (!combo.Items.SequenceEqual(items))
            {
                combo.Items.Clear();
                combo.Items.AddRange(items);
            }
        }

        /// <summary>
        /// Changes the current job's settings: the job is marked changed and the change told.
        /// </summary>
        private static void ChangeJob(Action change)
        {
            change();
            JobsManager.CurrentJob.IsChanged = true;
            JobsManager.ChangeJobSettings();
        }

        /// <summary>
        /// Reads the index fields of the current page from their kept zones, when the job keeps
        /// zones or works from a template, once a page becomes current: a document made current
        /// tells it too, and so does the page a scan adds to the document it made current.
        /// </summary>
        private static void OcrAllIndexFields()
        {
            if (JobsManager.CurrentDocument == null || JobsManager.CurrentPageNumber <= 0 || !(OCRSettings.MemorizeZones || OCRSettings.TemplateZones))
                return;
            JobsManager.UpdateCurrentDocumentZones(JobsManager.CurrentPageNumber);
            JobsManager.OcrAllIndexFields(JobsManager.CurrentPageNumber, false);
        }

        /// <summary>
        /// Documents are separated where a barcode is found while scanning, or no longer by
        /// barcode.
        /// </summary>
        private static void SeparateByBarcode()
        {
            EScanSettingsManager scanSettings = EclipseScanManager.GetInstance().EScanSettingsManager;
            bool byBarcode = scanSettings.DocumentSeparationEnable.Value && scanSettings.DocumentSeparationMode.Value == DocumentSeparationMode.BarCodeSeparator;
            scanSettings.SetValue(ScanSettingsID.DocumentSeparationMode, DocumentSeparationMode.BarCodeSeparator);
            scanSettings.SetValue(ScanSettingsID.DocumentSeparationEnable, !byBarcode);
        }

        /// <summary>
        /// The OCR settings of the current index field, tried on its zone (Test) and kept (OK).
        /// </summary>
        private void ZonalOCRSetup()
        {
            ZonalOCRSettings settings = JobsManager.GetZonalOCRSetting(true).Clone();
            using (Form form = new Form { Text = "Zonal OCR Setup", ClientSize = new Size(420, 400), StartPosition = FormStartPosition.CenterParent, MinimizeBox = false, MaximizeBox = false })
            {
                PropertyGrid grid = new PropertyGrid { SelectedObject = settings, Location = new Point(8, 8), Size = new Size(404, 320), ToolbarVisible = false };
                Label result = new Label { Location = new Point(8, 336), Size = new Size(404, 20) };
                Button test = new Button { Text = "Test", Location = new Point(8, 366) };
                Button ok = new Button { Text = "OK", Location = new Point(256, 366), DialogResult = DialogResult.OK };
                Button cancel = new Button { Text = "Cancel", Location = new Point(337, 366), DialogResult = DialogResult.Cancel };
                test.Click += (sender, e) =>
                {
                    OCRResultValues values = JobsManager.TestOCRCurrentIndexField(settings);
                    result.Text = values == null || values.TextValues.Length == 0 ? string.Empty : values.TextValues[0];
                };
                form.Controls.AddRange(new Control[] { grid, result, test, ok, cancel });
                form.AcceptButton = ok;
                form.CancelButton = cancel;
                if (form.ShowDialog(Owner) == DialogResult.OK)
                    ChangeJob(() => JobsManager.SaveOCRSettings(settings, true, true));
            }
        }

        /// <summary>
        /// Opens the job's validation script in the script editor; a script left uncompiled is
        /// told.
        /// </summary>
        private static void EditValidationScript()
        {
            JobsManager.EditValidationScript(JobsManager.CurrentJob, ScriptType.JobValidationScript);
            JobsManager.IsValidationScriptCompiled(JobsManager.CurrentJob, ScriptType.JobValidationScript);
        }

        /// <summary>
        /// Registers the connectors of the installation scripts (.inf) beside the program that are
        /// not registered yet, so that jobs can export through them.
        /// </summary>
        private static void RegisterConnectors()
        {
            KCECRegManager connectors = KCECRegManager.Instance;
            foreach (string infFile in Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory, "*.inf"))
            {
                foreach (ExportConnectorInfo connector in connectors.ListConnectors(infFile).Where(c => c.ScriptId == Guid.Empty))
                    connectors.RegisterConnector(connector);
            }
            connectors.RefreshConnectors();
        }

        /// <summary>
        /// Exports the current batch as the job's settings say, after saving it; a batch being
        /// exported, or waiting for it, is taken out of the queue instead.
        /// </summary>
        private static void ReleaseBatch()
        {
            DiskJob job = JobsManager.CurrentJob;
            ExportDataItem item = new ExportDataItem(job.Name, JobsManager.CurrentBatch.Name);
            ExportDataCollection exportData = new ExportDataCollection();
            exportData.Items.Add(item);
            exportData.Jobs[job.Name] = job;
            if (JobsManager.IsExportingOrQueued(item.JobName, item.BatchName))
            {
                JobsManager.StopExport(exportData);
                return;
            }
            JobsManager.SaveCurrentBatch();
            item.UpdateItemWithJobExportSettings(job);
            item.ExportType = job.Profile.IsBackgroundExport ? ExportType.Background : ExportType.Normal;
            JobsManager.BeginExport(exportData);
        }
    }
}
