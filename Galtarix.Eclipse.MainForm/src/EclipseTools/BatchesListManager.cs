/*
 * Keeps a ListView of the open job's batches in the side bar panel in step with the jobs manager.
 * The constructor builds the list and its menu, subscribes one handler to ten jobs manager events
 * and fills the list; Exit removes those subscriptions. Every event and every command run through
 * Run ends in UpdateList. UpdateList rebuilds all rows from JobsManager.BatchesList on the list's
 * own thread.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.XtraBars.Docking;

using Galtarix.Eclipse.CommonException;
using Galtarix.Eclipse.GeneralUI;
using Galtarix.Eclipse.JobsManagement;
using Galtarix.VRS.UI.Common.Tools;

namespace Galtarix.Eclipse.EclipseTools
{
    /// <summary>
    /// The batches list in the main window's side bar panel: the open job's batches with their
    /// state and pages, the open one in bold and selected. A double click opens a batch; its menu
    /// opens, renames, deletes or repairs the batch chosen.
    /// </summary>
    public class BatchesListManager
    {
        /// <summary>
        /// The side bar panel is taken from the ribbon form and hosts the list for this object's
        /// whole life.
        /// </summary>
        private readonly DockPanel _panel;
        /// <summary>
        /// MultiSelect is off and FullRowSelect on because each command acts on SelectedItems[0].
        /// HideSelection false keeps the current batch's row visibly selected while focus is
        /// elsewhere.
        /// </summary>
        private readonly ListView _list = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true, HideSelection = false, MultiSelect = false };

        public BatchesListManager(IRibbonForm ribbonForm)
        {
            _panel = ribbonForm.GetDockPanel(EclipseDockPanelID.SideBar);
            _list.Columns.Add("Batch", 105);
            _list.Columns.Add("State", 95);
            _list.Columns.Add("Pages", 45);
            // Each menu item goes through Run, so it needs a selected row and an open job, and its
            // refusals end in a message box.
            _list.ContextMenuStrip = new ContextMenuStrip();
            _list.ContextMenuStrip.Items.Add("Open", null, (sender, e) => Run(OpenBatch));
            _list.ContextMenuStrip.Items.Add("Rename...", null, (sender, e) => Run(RenameBatch));
            _list.ContextMenuStrip.Items.Add("Delete", null, (sender, e) => Run(DeleteBatch));
            _list.ContextMenuStrip.Items.Add("Repair", null, (sender, e) => Run(name => JobsManager.GetInstance().RepairBatch(name)));
            _list.DoubleClick += (sender, e) => Run(OpenBatch);
            _panel.ControlContainer.Controls.Add(_list);
            // Subscribing before the first fill means a change raised in between still triggers a
            // rebuild.
            Follow(true);
            UpdateList();
        }

        /// <summary>
        /// Keeps in the settings whether the panel is collapsed (auto hidden).
        /// </summary>
        public void UpdateAppSetting()
        {
            AppSettingsManager.GetInstance().BatchesListState.Collapsed = _panel.Visibility == DockVisibility.AutoHide;
        }

        public void Exit()
        {
            // Removes the handler from the same ten events Follow added it to; until then the jobs
            // manager keeps this object alive and keeps updating the list.
            Follow(false);
        }

        /// <summary>
        /// Deletes a batch of the open job, once the user confirms.
        /// </summary>
        public static void DeleteBatch(string batchName)
        {
            JobsManager jobsManager = JobsManager.GetInstance();
            // Nothing is deleted unless Confirm returns true. CurrentJob.Name needs an open job;
            // Run checks for one, but other callers of this public method must too.
            if (RibbonBarManager.Confirm("Delete the batch \"" + batchName + "\" and its pages?"))
                jobsManager.DeleteBatch(jobsManager.CurrentJob.Name, batchName);
        }

        private static void OpenBatch(string batchName)
        {
            JobsManager.GetInstance().OpenBatch(batchName);
        }

        /// <summary>
        /// Renames a batch to the name the user gives, once the name is found valid.
        /// </summary>
        private void RenameBatch(string batchName)
        {
            JobsManager jobsManager = JobsManager.GetInstance();
            string newName = InputDialog.Ask(_list.FindForm(), "Rename Batch", "New name of the batch:", batchName);
            // A null answer from the dialog leaves the batch as it was.
            if (newName == null)
                return;
            // If this check throws, RenameBatch is not reached, and Run shows the message of an
            // EclipseCommonException.
            jobsManager.ValidateBatchName(jobsManager.CurrentJob, newName);
            jobsManager.RenameBatch(batchName, newName);
        }

        /// <summary>
        /// Carries out a command on the batch selected; a refusal of the jobs manager is shown.
        /// </summary>
        private void Run(Action<string> command)
        {
            // With no row selected or no open job, a command does nothing. The row's Text, from
            // the first column, is the batch name.
            if (_list.SelectedItems.Count == 0 || JobsManager.GetInstance().CurrentJob == null)
                return;
            try
            {
                command(_list.SelectedItems[0].Text);
            }
            catch (EclipseCommonException ex)
            {
                // Only EclipseCommonException is caught. Any other exception goes to the caller,
                // and the UpdateList below is then skipped.
                EclipseMessageBox.ShowMessage(ex.Message);
            }
            // The list is rebuilt after every command, accepted or refused, so it matches the jobs
            // manager even when no event arrives.
            UpdateList();
        }

        private void Follow(bool follow)
        {
            JobsManager jobsManager = JobsManager.GetInstance();
            if (follow)
            {
                // All ten events go to one handler, because each of them only means the list must
                // be rebuilt.
                jobsManager.CurrentJobChanged += JobsManager_BatchesChanged;
                jobsManager.CurrentBatchChanged += JobsManager_BatchesChanged;
                jobsManager.JobsListChanged += JobsManager_BatchesChanged;
                jobsManager.BatchesListChanged += JobsManager_BatchesChanged;
                jobsManager.BatchesRefreshed += JobsManager_BatchesChanged;
                jobsManager.BatchCreated += JobsManager_BatchesChanged;
                jobsManager.BatchDeleted += JobsManager_BatchesChanged;
                jobsManager.BatchRenamed += JobsManager_BatchesChanged;
                jobsManager.BatchStatusChanged += JobsManager_BatchesChanged;
                jobsManager.BatchPageCountChanged += JobsManager_BatchesChanged;
            }
            else
            {
                jobsManager.CurrentJobChanged -= JobsManager_BatchesChanged;
                jobsManager.CurrentBatchChanged -= JobsManager_BatchesChanged;
                jobsManager.JobsListChanged -= JobsManager_BatchesChanged;
                jobsManager.BatchesListChanged -= JobsManager_BatchesChanged;
                jobsManager.BatchesRefreshed -= JobsManager_BatchesChanged;
                jobsManager.BatchCreated -= JobsManager_BatchesChanged;
                jobsManager.BatchDeleted -= JobsManager_BatchesChanged;
                jobsManager.BatchRenamed -= JobsManager_BatchesChanged;
                jobsManager.BatchStatusChanged -= JobsManager_BatchesChanged;
                jobsManager.BatchPageCountChanged -= JobsManager_BatchesChanged;
            }
        }

        private void JobsManager_BatchesChanged(object sender, EventArgs e)
        {
            UpdateList();
        }

        /// <summary>
        /// Lists the open job's batches, on the window's thread.
        /// </summary>
        private void UpdateList()
        {
            // From another thread, the rebuild is queued with BeginInvoke and the caller does not
            // wait. Before the list has a window handle, the request is dropped.
            if (_list.InvokeRequired)
            {
                if (_list.IsHandleCreated)
                    _list.BeginInvoke(new MethodInvoker(UpdateList));
                return;
            }
            JobsManager jobsManager = JobsManager.GetInstance();
            DiskBatch current = jobsManager.CurrentBatch;
            _list.BeginUpdate();
            // All rows are cleared and made again between BeginUpdate and EndUpdate, so the list
            // redraws only once.
            _list.Items.Clear();
            if (jobsManager.BatchesList != null)
            {
                foreach (DiskBatch batch in jobsManager.BatchesList)
                {
                    ListViewItem item = _list.Items.Add(batch.Name);
                    item.SubItems.Add(batch.Header.State.ToString());
                    item.SubItems.Add(batch.PageCount.ToString());
                    // The current batch is matched by name, and its row gets a bold copy of the
                    // list's font.
                    if (current != null && batch.Name == current.Name)
                        item.Font = new Font(_list.Font, FontStyle.Bold);
                    // Selection follows the bold font, so the current batch's row is selected and
                    // rows in the list's own font are not; with no current batch, no row is
                    // selected.
                    item.Selected = item.Font.Bold;
                }
            }
            _list.EndUpdate();
        }
    }
}
