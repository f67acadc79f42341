/*
 * Registers the ribbon's job and batch commands, each enabled only while a job or batch is open,
 * plus keys for a new batch and for refresh. Most commands ask for a name with InputDialog, do
 * nothing when it is cancelled, and hand the work to JobsManager. UpdateJobSettings runs as an
 * update step and writes the job's batches path and the next batch name into the ribbon.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using DevExpress.XtraBars;

using Galtarix.Eclipse.DataContract;
using Galtarix.Eclipse.GeneralUI;
using Galtarix.Eclipse.JobsManagement;
using Galtarix.Eclipse.Toolkit;
using Galtarix.VRS.UI.Common.Tools;

namespace Galtarix.Eclipse.EclipseTools
{
    public partial class RibbonBarManager
    {
        /// <summary>
        /// The next batch name last written to the ribbon. The box is overwritten only when
        /// JobsManager's name changes, so text the user types stays until then.
        /// </summary>
        private string _nextBatchNameShown;

        partial void AddJobCommands()
        {
            Func<bool> jobOpen = () => JobsManager.CurrentJob != null;
            Func<bool> batchOpen = () => JobsManager.CurrentBatch != null;
            Add(EclipseRibbonItemID.barButtonItemRenameJob, RenameJob, jobOpen);
            Add(EclipseRibbonItemID.barButtonItemDeleteJob, DeleteJob, jobOpen);
            Add(EclipseRibbonItemID.barButtonItemSaveJobAs, SaveJobAs, jobOpen);
            Add(EclipseRibbonItemID.barButtonItemSaveJobAsTemplate, SaveJobAsTemplate, jobOpen);
            Add(EclipseRibbonItemID.barButtonItemDeleteJobTemplate, DeleteJobTemplate, () => JobsManager.JobTemplatesList.Count > 0);
            Add(EclipseRibbonItemID.barButtonItemJobSettingsBrowBatchPath, BrowseBatchesPath, jobOpen);
            // jobOpen is checked first, so CurrentJob is not null when CanCreateBatch is called.
            Add(EclipseRibbonItemID.barButtonItemNewBatch, NewBatch, () => jobOpen() && JobsManager.CanCreateBatch(JobsManager.CurrentJob.Name));
            Add(EclipseRibbonItemID.barButtonItemSuspend, () => JobsManager.SuspendBatchWorkflow(), batchOpen);
            Add(EclipseRibbonItemID.barButtonItemClose, () => JobsManager.ProcessBatch(JobsManager.CurrentJob.Name, JobsManager.CurrentBatch.Name), batchOpen);
            Add(EclipseRibbonItemID.barButtonItemNext, NextBatch, jobOpen);
            Add(EclipseRibbonItemID.barButtonItemDeleteBatch, () => BatchesListManager.DeleteBatch(JobsManager.CurrentBatch.Name), batchOpen);
            Add(EclipseRibbonItemID.MT_Batch_Refresh, () => JobsManager.RefreshJobsList(), jobOpen);
            AddKey(EclipseKeysAction.AS_Main_Batch_New, EclipseRibbonItemID.barButtonItemNewBatch);
            AddKey(EclipseKeysAction.AS_Main_Batch_Refresh, EclipseRibbonItemID.MT_Batch_Refresh);
            AddUpdate(UpdateJobSettings);

            // The batches path is chosen with Browse..., not typed.
            BarEditItem batchesPath = _ribbonForm.GetRibbonItem(EclipseRibbonItemID.barEditItemJobSettingsBatchPath) as BarEditItem;
            // The box only displays the path; BrowseBatchesPath is what sets it.
            if (batchesPath != null && batchesPath.Edit != null)
                batchesPath.Edit.ReadOnly = true;
        }

        private void RenameJob()
        {
            string name = InputDialog.Ask(Owner, "Rename Job", "New name of the job:", JobsManager.CurrentJob.Name);
            if (name != null)
                JobsManager.RenameCurrentJob(name);
        }

        /// <summary>
        /// Deletes the job open, once the user confirms; a job that still holds batches is refused.
        /// </summary>
        private void DeleteJob()
        {
            if (Confirm("Delete the job \"" + JobsManager.CurrentJob.Name + "\"?"))
                JobsManager.DeleteCurrentJob();
        }

        private void SaveJobAs()
        {
            string name = InputDialog.Ask(Owner, "Save Job As", "Name of the new job:", JobsManager.PossibleNameSaveAsJob());
            if (name != null)
                JobsManager.SaveCurrentJobAs(name, false);
        }

        private void SaveJobAsTemplate()
        {
            string name = InputDialog.Ask(Owner, "Save Job as Template", "Name of the template:", JobsManager.PossibleNameSaveAsJobTemplate());
            if (name != null)
                JobsManager.SaveCurrentJobAsTemplate(name, false);
        }

        private void DeleteJobTemplate()
        {
            // The first template's name is offered as the default, and the user may type any
            // other.
            string name = InputDialog.Ask(Owner, "Delete Job Template", "Name of the template to delete:", JobsManager.JobTemplatesList[0].Name);
            if (name != null)
                JobsManager.DeleteJobTemplate(name);
        }

        /// <summary>
        /// The folder the job's batches are kept under, chosen by the user; the job is saved with it.
        /// </summary>
        private void BrowseBatchesPath()
        {
            using (FolderBrowserDialog dialog = new FolderBrowserDialog { SelectedPath = JobsManager.CurrentJob.Header.JobsBatchesPath })
            {
                // A cancelled dialog leaves both the path and the job unchanged.
                if (dialog.ShowDialog(Owner) != DialogResult.OK)
                    return;
                JobsManager.SetCurrentJobBatchesPath(dialog.SelectedPath);
                // The job is saved immediately, so the new path is kept without a separate save.
                JobsManager.SaveCurrentJob();
            }
        }

        /// <summary>
        /// Creates and opens a batch named as the Next Batch Name box says.
        /// </summary>
        private void NewBatch()
        {
            string name = Convert.ToString(_ribbonForm.GetValue(EclipseRibbonItemID.barEditItemNextBatchName));
            // A name the user typed is passed on only when it differs from JobsManager's. The
            // batch is then created under that name.
            if (name != JobsManager.NextBatchName)
                JobsManager.SetNextBatch(name, false);
            JobsManager.NewBatch(true);
        }

        /// <summary>
        /// Closes the batch open, passing it on, and opens the next batch of the job that waits to
        /// be worked on.
        /// </summary>
        private void NextBatch()
        {
            DiskJob job = JobsManager.CurrentJob;
            // Any open batch is processed before the search for the next one begins.
            if (JobsManager.CurrentBatch != null)
                JobsManager.ProcessBatch(job.Name, JobsManager.CurrentBatch.Name);
            // Looks only for Ready batches of this job, with Lock set, and across all users when
            // the AllUsers setting is on.
            BatchHeader next = JobsManager.NextBatchWorkflow(new FindNextBatchOptions
            {
                JobName = job.Name,
                AllUsers = AppSettingsManager.GetInstance().AllUsers,
                States = new List<BatchHeaderState> { BatchHeaderState.Ready },
                Lock = true,
                LicenseLevel = ToolkitManager.GetLicenseLevel(false)
            });
            if (next == null)
                EclipseMessageBox.ShowMessage("No batch of the job \"" + job.Name + "\" waits to be worked on.");
            else
                JobsManager.OpenBatch(next.BatchName);
        }

        /// <summary>
        /// Shows the job's batches path, and its next batch name when the job gives a new one.
        /// </summary>
        private void UpdateJobSettings()
        {
            DiskJob job = JobsManager.CurrentJob;
            _ribbonForm.SetValue(EclipseRibbonItemID.barEditItemJobSettingsBatchPath, job == null ? string.Empty : job.Header.JobsBatchesPath);
            // Comparing against the last shown name, not the box's contents, keeps each update
            // from overwriting what the user typed.
            if (_nextBatchNameShown != JobsManager.NextBatchName)
            {
                _nextBatchNameShown = JobsManager.NextBatchName;
                _ribbonForm.SetValue(EclipseRibbonItemID.barEditItemNextBatchName, _nextBatchNameShown);
            }
        }

        /// <summary>
        /// Whether the user answers yes to the question.
        /// </summary>
        internal static bool Confirm(string question)
        {
            // Button2, which is No, is the default, so pressing Enter declines.
            return EclipseMessageBox.ShowMessage(question, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes;
        }
    }
}
