/*
 * Lets the user pick which jobs and batches the module selects. Jobs and batches are read from a
 * live database folder and an optional offline folder, and are shown in two lists. The constructor
 * copies the module's parallel job and batch arrays into m_Batches. Load sizes the form and starts
 * a timer, and the timer tick scans the Jobs folders to fill the job list. Each change of the
 * focused job saves the previous job's check boxes through m_LastJob and then lists the new job's
 * batches. OK flattens m_Batches back into the module and copies new selections to the offline
 * folder. The right-click menus open folders and refresh or remove single offline copies.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.ViewInfo;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.Columns;
using CI_Build.Common;
using CI_Build.Common.Exceptions;
using CI_Build.Modules.ExpressJobsBatches;
using CreateInstaller.Common;
using CreateInstaller.Properties;

namespace CreateInstaller.Modules.ExpressJobsBatches
	{
	/// <summary>
	/// Summary description for KxpJobsBatchesDialog.
	/// </summary>
	public class KxpJobsBatchesDialog : XtraForm
		{
		private readonly string                    m_LabelBatches;
		private readonly KxpJobsBatches            m_Module;
		private readonly bool                      m_Create;
		/// <summary>
		/// Root of the offline copy. When this is null or empty, the dialog hides the source
		/// columns and the tip, shows no context menus, and copies nothing on OK.
		/// </summary>
		private readonly string                    m_OfflineFolder;
		/// <summary>
		/// Root of the live data, read once from Utilities.ExpressDb. Both roots hold Jobs and
		/// Batches subfolders, and batches sit under Batches\&lt;job name&gt;.
		/// </summary>
		private readonly string                    m_ExpressDb;
		private readonly SortedList<string, List<string>> m_Batches;
		/// <summary>
		/// Job row whose batch check boxes are on screen, so SaveDisplay knows which key to write.
		/// It is null before the first focus and right after a job row is removed.
		/// </summary>
		private TreeListNode                       m_LastJob;
        #region Visual elements
        /// <summary>
        /// Owns the tooltip controller, bar manager, timer and popup menus created with it, and is
        /// disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
		private TreeList lstJobs;
		private TreeListColumn colJob;
		private SimpleButton btnCancel;
		private SimpleButton btnOK;
		private TreeList lstBatches;
		private TreeListColumn colBatch;
		private LabelControl lblJobs;
		private LabelControl lblBatches;
		private TreeListColumn colBatchSelect;
		private RepositoryItemCheckEdit chkBatchSelect;
		private TreeListColumn colJobSelect;
		private TreeListColumn colHasBatches;
        private DevExpress.Utils.ToolTipController toolTipController;
	    private DevExpress.XtraBars.BarManager barManagerPopupMenu;
	    private DevExpress.XtraBars.BarDockControl barDockControlTop;
	    private DevExpress.XtraBars.BarDockControl barDockControlBottom;
	    private DevExpress.XtraBars.BarDockControl barDockControlLeft;
	    private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private System.Windows.Forms.Timer timerLoad;
        private TreeListColumn colJobInTwoSources;
        private RepositoryItemCheckEdit chkJobSelect;
        private BarButtonItem btnJobCopyToOffline;
        private PopupMenu popupMenuRightJob;
        private PopupMenu popupMenuRightBatch;
        private BarButtonItem btnBatchCopyToOffline;
	    private BarButtonItem btnJobExploreJobsOnline;
	    private BarSubItem mnuJobExploreJobs;
	    private BarButtonItem btnJobExploreJobsOffline;
        private BarButtonItem btnJobExploreBatchesOnline;
        private BarButtonItem btnJobExploreBatchesOffline;
        private BarSubItem mnuJobExploreBatches;
        private TreeListColumn colBatchInTwoSources;
        private BarSubItem mnuBatchExploreBatches;
        private BarButtonItem mnuBatchExploreBatchesOnline;
        private BarButtonItem mnuBatchExploreBatchesOffline;
        private DevExpress.XtraEditors.PictureEdit tipOffline;
        #endregion Visual elements

		/// <summary>
		/// Create dialog
		/// </summary>
		/// <param name="module">module</param>
		/// <param name="create">whether create or update</param>
		/// <param name="profileName">profile name</param>
		/// <param name="profileId">profile ID</param>
		/// <param name="offlineFolder">Offline folder</param>
		public KxpJobsBatchesDialog(KxpJobsBatches module, string profileName, Guid profileId, bool create, string offlineFolder)
			{
			// The dialog edits a copy of the module's job/batch pairs in m_Batches and writes them
			// back to the module only when OK succeeds, so Cancel leaves the module unchanged.
			m_Module        = module;
			m_Create        = create;
			m_OfflineFolder = offlineFolder;
			m_ExpressDb     = Utilities.ExpressDb;
			InitializeComponent();
			// The designer text keeps a {0} placeholder for the job name. It is kept here so the
			// label can be formatted again on every focus change.
			m_LabelBatches          = lblBatches.Text;
			// Shows the label with an empty job name until a job is focused.
			lblBatches.Text         = string.Format(m_LabelBatches, "");
			m_LastJob               = null;
			// Maps each job name to its selected batch names. An empty string in the list means
			// the job itself is selected. Each list holds no duplicates, and the keys stay sorted
			// so OK rebuilds the pairs in job-name order.
			m_Batches               = new SortedList<string, List<string>>();
            // JobNames and BatchNames are parallel arrays with one pair per index. The loop is
            // bounded by BatchNames, so JobNames must be at least as long.
            for (int jobIndex = 0; module.BatchNames.Length > jobIndex; jobIndex++)
                {
                // A job with several batches appears once per batch, and repeated pairs collapse
                // here. Example: JobNames {J, J, K} and BatchNames {"", B1, ""} give J -> {"", B1}
                // and K -> {""}.
                string jobName   = module.JobNames[jobIndex];
                string batchName = module.BatchNames[jobIndex];
                if (!m_Batches.ContainsKey(jobName))
                    {
                    m_Batches.Add(jobName, new List<string>());
                    }
                if (!m_Batches[jobName].Contains(batchName))
                    {
                    m_Batches[jobName].Add(batchName);
                    }
                }
            if (string.IsNullOrEmpty(m_OfflineFolder))
                {
                // Not using offline folder: hide its columns and tip
                colJobInTwoSources.VisibleIndex = colBatchInTwoSources.VisibleIndex = -1;
                tipOffline.Enabled = tipOffline.Visible = false;
                }
			}

        private void KxpJobsBatchesDialog_Load(object sender, EventArgs e)
            {
            // Keeps the designed size as the lower bound, so the user can enlarge the form but not
            // shrink it below that size.
            MinimumClientSize = ClientSize;
            // Height is capped at 650 pixels and at the working-area height less 100, and Top then
            // centers the form vertically. Example: a 1040-pixel working area starting at 0 gives
            // Height 650 and Top (1040 - 650) / 2 = 195.
            Height            = Math.Min(650, Screen.FromControl(this).WorkingArea.Height - 100);
            Top               = Screen.FromControl(this).WorkingArea.Top + (Screen.FromControl(this).WorkingArea.Height - Height) / 2;
            // The designer sets a 10 ms interval, so the scan in timerLoad_Tick starts almost at
            // once after the first paint.
            timerLoad.Start();
            }

        /// <summary>
        /// Loading runs from a one-shot timer so the form paints before the folder scans start.
        /// Stopping the timer first keeps this from running twice.
        /// </summary>
        private void timerLoad_Tick(object sender, EventArgs e)
            {
            // Load jobs when dialog has been displayed already
            timerLoad.Stop();
            // With no live database path, no jobs are listed at all, including offline-only ones.
            if (!string.IsNullOrEmpty(m_ExpressDb))
                {
                // Live jobs are added first, so a job in both places keeps its live row and is
                // only marked "B". Jobs found only offline get "O". Swapping these calls would
                // mark live-only jobs as offline-only.
                AddJobs(Path.Combine(m_ExpressDb, "Jobs"),    "");
                if (!string.IsNullOrEmpty(m_OfflineFolder))
                    AddJobs(Path.Combine(m_OfflineFolder, "Jobs"), "O");
                }
            // Focuses the first listed job that already has a selection, which also loads its
            // batches through FocusedNodeChanged.
            foreach (TreeListNode node in lstJobs.Nodes)
                {
                // Keys come from the module's arrays or from an earlier save. A job whose folder
                // is gone has no row and so is never focused.
                if (m_Batches.ContainsKey(node[colJob] as string))
                    {
                    lstJobs.FocusedNode = node;
                    break;
                    }
                }
            }

        /// <summary>
        /// Adds one row per subfolder that contains D\Job.JobHeader. Folders without that file are
        /// not jobs and are skipped. source is "" for live and "O" for offline.
        /// </summary>
        private void AddJobs(string jobsFolder, string source)
            {
            if (Directory.Exists(jobsFolder))
                {
                // Only direct subfolders are scanned, and each folder's name becomes the job name.
                foreach (string dir in Directory.GetDirectories(jobsFolder, "*.*", SearchOption.TopDirectoryOnly))
                    {
                    if (File.Exists(Path.Combine(dir, @"D\Job.JobHeader")))
                        {
                        string  jobName  = Path.GetFileName(dir);
                        bool    isNew     = true;
                        // The name comparison is ordinal and case-sensitive, so folders that
                        // differ only in case give two rows.
                        IEnumerable<TreeListNode> nodes = from node in lstJobs.Nodes where String.Compare(jobName, node[colJob] as string) == 0 select node;
                        foreach (TreeListNode node in nodes)
                            {
                            // Node already added: its setting overrides new one
                            node[colJobInTwoSources] = "B";
                            isNew                    = false;
                            break;
                            }
                        if (isNew)
                            {
                            // A job counts as selected only when its list holds the empty-string
                            // entry. hasBatches then needs more than that entry. Example: {"",
                            // "B1"} gives selected and "*", while {""} gives selected and no "*".
                            bool selected   = m_Batches.ContainsKey(jobName) && m_Batches[jobName].Contains("");
                            bool hasBatches = (selected ? 1 < m_Batches[jobName].Count : m_Batches.ContainsKey(jobName));
                            // The value order follows the column order: name, selected,
                            // has-batches, source.
                            lstJobs.AppendNode(new object[] { Path.GetFileName(dir), selected, hasBatches ? "*" : "", source }, -1);
                            }
                        }
                    }
                }
            }

        /// <summary>
        /// SaveDisplay must run before the batch list is cleared, because it reads the check boxes
        /// of the job that just lost focus.
        /// </summary>
        private void lstJobs_FocusedNodeChanged(object sender, FocusedNodeChangedEventArgs e)
            {
            SaveDisplay();
            lblBatches.Text = string.Format(m_LabelBatches, "");
            lstBatches.ClearNodes();
            // Recorded after SaveDisplay, so the next focus change saves this job rather than the
            // one before it.
            m_LastJob       = lstJobs.FocusedNode;
            if (null != lstJobs.FocusedNode)
                {
                string jobName       = lstJobs.FocusedNode[colJob] as string;
                lblBatches.Text = string.Format(m_LabelBatches, jobName);
                // Add express batches
                AddBatches(jobName, Path.Combine(Path.Combine(m_ExpressDb,     "Batches"), jobName),  "");
                // Add offline batches
                if (!string.IsNullOrEmpty(m_OfflineFolder))
                    AddBatches(jobName, Path.Combine(Path.Combine(m_OfflineFolder, "Batches"), jobName),  "O");
                }
            }

        /// <summary>
        /// Works like AddJobs for batches under one job. A batch is selected if the job's list
        /// names it, even when the batch folder was not found before.
        /// </summary>
        private void AddBatches(string jobName, string batchesFolder, string source)
            {
            if (Directory.Exists(batchesFolder))
                {
                foreach (string dir in Directory.GetDirectories(batchesFolder, "*.*", SearchOption.TopDirectoryOnly))
                    {
                    if (File.Exists(Path.Combine(dir, @"D\Batch.BatchHeader")))
                        {
                        string  batchName = Path.GetFileName(dir);
                        bool    isNew     = true;
                        IEnumerable<TreeListNode> nodes = from node in lstBatches.Nodes where String.Compare(batchName, node[colBatch] as string) == 0 select node;
                        foreach (TreeListNode node in nodes)
                            {
                            // Node already added: its setting overrides new one
                            node[colBatchInTwoSources] = "B";
                            isNew                      = false;
                            break;
                            }
                        if (isNew)
                            {
                            // The value order follows lstBatches' columns: name, selected, source.
                            lstBatches.AppendNode(new object[] { batchName, m_Batches.ContainsKey(jobName) && m_Batches[jobName].Contains(batchName), source }, -1);
                            }
                        }
                    }
                }
            }
        
        /// <summary>
        /// Get user changes and save them into dialog values
        /// </summary>
        private void SaveDisplay()
            {
            // When no job has been shown since the last reset, there is nothing to save.
            if (null != m_LastJob)
                {
                string       jobName = m_LastJob[colJob]   as string;
                List<string> batches = new List<string>();
                // Each job row is created with a bool in this column, so the cast holds for rows
                // built by AddJobs.
                if ((bool)m_LastJob[colJobSelect])
                    {
                    // All batches have been selected
                    batches.Add(string.Empty);
                    }
                // The empty-string entry, if any, always comes first, ahead of the checked batch
                // names.
                batches.AddRange(from TreeListNode node in lstBatches.Nodes where (bool)node[colBatchSelect] select node[colBatch] as string);
                // The whole list is replaced from the rows on screen. Names in the old list that
                // have no row, because their folder was not found, drop out here. A job with
                // nothing checked keeps its key with an empty list, which adds no pairs on OK.
                m_Batches[jobName] = batches;
                }
            }

        /// <summary>
        /// The event fires before the edited value is committed, so the count still holds the old
        /// state and is adjusted by the new check.
        /// </summary>
        private void chkBatchSelect_CheckedChanged(object sender, EventArgs e)
            {
            if (null != lstJobs.FocusedNode)
                {
                // Example: with two batches checked, checking a third gives 2 + 1 = 3 and "*".
                // Unchecking the only checked batch gives 1 - 1 = 0 and an empty cell.
                int selected = lstBatches.Nodes.Count(node => (bool)node[colBatchSelect]);
                if ((sender as CheckEdit).Checked)
                    {
                    ++selected;
                    }
                else
                    {
                    --selected;
                    }
                // Only checked batches count here. A selected job with no checked batches loses
                // its "*".
                lstJobs.FocusedNode[colHasBatches] = 0 < selected ? "*" : "";
                }
            }

        #region OK/Cancel logic
        private void btnOK_Click(object sender, EventArgs e)
            {
            // Keeps the dialog open unless every step below succeeds, so a failed copy leaves it
            // open for another try.
            DialogResult = DialogResult.None;
            try
                {
                // Captures the focused job's check boxes, which until now exist only in the grid.
                SaveDisplay();
                // Flattens the map back into parallel arrays, one pair per entry. A selected job
                // is stored with an empty batch name.
                List<string> jobNames   = new List<string>();
                List<string> batchNames = new List<string>();
                // Example: J -> {"", B1} and K -> {} give JobNames {J, J} and BatchNames {"", B1}.
                // K adds nothing.
                foreach (KeyValuePair<string, List<string>> pair in m_Batches)
                    {
                    string jobName = pair.Key;
                    foreach (string batchName in pair.Value)
                        {
                        jobNames.Add(jobName);
                        batchNames.Add(batchName);
                        }
                    }
                // Both arrays are assigned before any copy runs, so they hold the new selection
                // even when a later copy throws and the dialog stays open.
                m_Module.JobNames   = jobNames.ToArray();
                m_Module.BatchNames = batchNames.ToArray();
                if (!string.IsNullOrEmpty(m_OfflineFolder))
                    {
                    // Copy selected batches that are in Express into Offline folder (that are not there already)
                    using (new WaitCursor(this))
                        {
                        // An empty batch name copies the whole job folder, and any other name
                        // copies that batch folder. Existing offline copies are kept as they are.
                        // Use the context menu to refresh them.
                        for (int jobIndex = 0; batchNames.Count > jobIndex; jobIndex++)
                            {
                            // A selected job copies only its folder under Jobs. Its batches are
                            // copied only through their own pairs.
                            if (string.IsNullOrEmpty(batchNames[jobIndex]))
                                {
                                string jobExpress = Path.Combine(Path.Combine(m_ExpressDb,     "Jobs"), jobNames[jobIndex]);
                                string jobOffline = Path.Combine(Path.Combine(m_OfflineFolder, "Jobs"), jobNames[jobIndex]);
                                if (!Directory.Exists(jobOffline))
                                    {
                                    Utilities.CopyDirectory(jobExpress, jobOffline, null, true);
                                    }
                                }
                            else
                                {
                                // Example: job J with batch B1 maps <live>\Batches\J\B1 to
                                // <offline>\Batches\J\B1.
                                string batchExpress = Path.Combine(Path.Combine(Path.Combine(m_ExpressDb,     "Batches"), jobNames[jobIndex]), batchNames[jobIndex]);
                                string batchOffline = Path.Combine(Path.Combine(Path.Combine(m_OfflineFolder, "Batches"), jobNames[jobIndex]), batchNames[jobIndex]);
                                if (!Directory.Exists(batchOffline))
                                    {
                                    Utilities.CopyDirectory(batchExpress, batchOffline, null, true);
                                    }
                                }
                            }
                        }
                    }
                // Setting a result other than None closes the modal dialog with that result.
                DialogResult     = DialogResult.OK;
                }
            catch (NoMoreException ex)
                {
                // NoMoreException shows only its message in a plain box titled with the dialog
                // caption. Any other exception is shown with the same title through the Show call
                // below.
                XtraMessageBox.Show(ex.Message, Text);
                }
            catch (Exception ex)
                {
                ex.Show(Text);
                }
            }
        #endregion OK/Cancel logic
        
        private void toolTipController_GetActiveObjectInfo(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e)
            {
            // Each tooltip text depends on the cell's marker: "*" for selected batches, "B" for
            // both sources and "O" for offline only. Empty cells get no tooltip.
            TreeList treeList = e.SelectedControl as TreeList;
            if (null != treeList)
                {
                TreeListHitInfo hitTest = treeList.CalcHitInfo(e.ControlMousePosition);
                // The cell value is read with as, so a non-string cell, such as a bool check box,
                // becomes null and gets no tooltip.
                if (hitTest.HitInfoType == HitInfoType.Cell && !string.IsNullOrEmpty(hitTest.Node[hitTest.Column] as string))
                    {
                    if (hitTest.Column == colHasBatches)
                        {
                        TreeListCellToolTipInfo ti = new TreeListCellToolTipInfo(hitTest.Node, hitTest.Column, null);
                        e.Info = new ToolTipControlInfo(ti, "At least one batch of this job is selected.");
                        }
                    else if (hitTest.Column == colJobInTwoSources)
                        {
                        TreeListCellToolTipInfo ti = new TreeListCellToolTipInfo(hitTest.Node, hitTest.Column, null);
                        // Any non-empty source marker other than "B" is read as offline-only.
                        e.Info = new ToolTipControlInfo(ti, "B" == hitTest.Node[hitTest.Column] as string ? "This job appears in both sources." : "This job appears in the offline folder.");
                        }
                    else if (hitTest.Column == colBatchInTwoSources)
                        {
                        TreeListCellToolTipInfo ti = new TreeListCellToolTipInfo(hitTest.Node, hitTest.Column, null);
                        e.Info = new ToolTipControlInfo(ti, "B" == hitTest.Node[hitTest.Column] as string ? "This batch appears in both sources." : "This batch appears in the offline folder.");
                        }
                    }
                }
            }

        private void lstJobs_MouseUp(object sender, MouseEventArgs e)
            {
            if (string.IsNullOrEmpty(m_OfflineFolder))
                {
                // No offline folder: No right-click menu
                return;
                }
            // The handler is attached only to lstJobs, so sender is that list.
            TreeList treeList = sender as TreeList;
            // Right-click with no modifier keys and no edit or drag in progress.
            if ((MouseButtons.Right == e.Button) && (Keys.None == ModifierKeys) && (TreeListState.Regular == treeList.State))
                {
                TreeListHitInfo hitTest = treeList.CalcHitInfo(new Point(e.X, e.Y));
                if (hitTest.HitInfoType == HitInfoType.Cell)
                    {
                    // Popup context menu for job
                    lstJobs.FocusedNode = hitTest.Node;
                    TreeListNode jobNode    = lstJobs.FocusedNode;
                    // Live folders can only be opened when a live path is set and the item is not
                    // offline-only.
                    btnJobExploreJobsOnline.Enabled =
                    btnJobExploreBatchesOnline.Enabled =  !string.IsNullOrEmpty(m_ExpressDb) && "O" != jobNode[colJobInTwoSources] as string;
                    btnJobExploreJobsOffline.Enabled =
                    btnJobExploreBatchesOffline.Enabled =  !string.IsNullOrEmpty(m_OfflineFolder);
                    // Control.MousePosition is in screen coordinates, unlike e.X and e.Y, which
                    // are relative to the list.
                    popupMenuRightJob.ShowPopup(Control.MousePosition);
                    }
                else
                    {
                    // Empty space: ignore
                    }
                }
            }

         /// <summary>
         /// Deletes the offline copy first, then copies again from live. If the job is missing from
         /// live, the offline copy is removed, along with its offline batches, its saved selection
         /// and its row.
         /// </summary>
         private void btnJobCopyToOffline_ItemClick(object sender, ItemClickEventArgs e)
            {
            if (null != lstJobs.FocusedNode)
                {
                TreeListNode jobNode = lstJobs.FocusedNode;
                string       jobName = jobNode[colJob] as string;
                string       jobExpress = Path.Combine(Path.Combine(m_ExpressDb,     "Jobs"), jobName);
                string       jobOffline = Path.Combine(Path.Combine(m_OfflineFolder, "Jobs"), jobName);
                // The offline copy is deleted in both branches. A fresh copy is made only when the
                // live job folder exists.
                Utilities.DeleteDirectory(jobOffline);
                if (Directory.Exists(jobExpress))
                    {
                    Utilities.CopyDirectory(jobExpress, jobOffline, null, true);
                    // The row stays and is now marked as present in both sources, even if it was
                    // "O" before.
                    jobNode[colJobInTwoSources] = "B";
                    XtraMessageBox.Show(this, "Job '" + jobName + "' has been successfully copied to the Offline folder.", Text);
                    }
                else
                    {
                    Utilities.DeleteDirectory(Path.Combine(Path.Combine(m_OfflineFolder, "Batches"), jobName));
                    // Cleared before the row is removed so the focus change that follows does not
                    // save the deleted job's state again.
                    m_LastJob = null;
                    // Removing the key drops the job from what OK writes back to the module.
                    m_Batches.Remove(jobName);
                    lstJobs.Nodes.Remove(jobNode);
                    XtraMessageBox.Show(this, "Job '" + jobName + "' has been successfully removed from the Offline folder.", Text);
                    }
                }
            }

		private void btnJobsExploreOnline_ItemClick(object sender, ItemClickEventArgs e)
			{
			// Opens the whole Jobs root, not the focused job's folder. The offline item below does
			// the same for the offline root.
			Utilities.Explore(Path.Combine(m_ExpressDb, "Jobs"));
			}

		private void btnJobsExploreOffline_ItemClick(object sender, ItemClickEventArgs e)
			{
			Utilities.Explore(Path.Combine(m_OfflineFolder, "Jobs"));
			}

		private void btnJobExploreBatchesOnline_ItemClick(object sender, ItemClickEventArgs e)
			{
			// Shares ExploreExpressBatches with the batch menu, which opens the focused job's
			// batch folder.
			ExploreExpressBatches();
			}

		private void btnJobsExploreBatchesOffline_ItemClick(object sender, ItemClickEventArgs e)
			{
            ExploreOfflineBatches();
			}

        private void lstBatches_MouseUp(object sender, MouseEventArgs e)
            {
            if (string.IsNullOrEmpty(m_OfflineFolder))
                {
                // No offline folder: No right-click menu
                return;
                }
            TreeList treeList = sender as TreeList;
            // Same right-click test as the job list: right button only, no modifier keys, and the
            // list in its regular state.
            if ((MouseButtons.Right == e.Button) && (Keys.None == ModifierKeys) && (TreeListState.Regular == treeList.State))
                {
                TreeListHitInfo hitTest = treeList.CalcHitInfo(new Point(e.X, e.Y));
                if (hitTest.HitInfoType == HitInfoType.Cell)
                    {
                    // Popup context menu for batch
                    lstBatches.FocusedNode = hitTest.Node;
                    TreeListNode batchNode = lstBatches.FocusedNode;
                    // The live item is turned off for offline-only batches and when no live path
                    // is set.
                    mnuBatchExploreBatchesOnline.Enabled  = !string.IsNullOrEmpty(m_ExpressDb)    && "O" != batchNode[colBatchInTwoSources] as string;
                    mnuBatchExploreBatchesOffline.Enabled = !string.IsNullOrEmpty(m_OfflineFolder);
                    popupMenuRightBatch.ShowPopup(Control.MousePosition);
                    }
                else
                    {
                    // Empty space: ignore
                    }
                }
            }

        /// <summary>
        /// Works like the job version for the focused batch. When the batch is not in live, it is
        /// dropped from the saved selection and from the list.
        /// </summary>
        private void btnBatchCopyToOffline_ItemClick(object sender, ItemClickEventArgs e)
            {
            // Both a focused job and a focused batch are needed to build the two paths.
            if (null != lstJobs.FocusedNode && null != lstBatches.FocusedNode)
                {
                string       jobName     = lstJobs.FocusedNode[colJob] as string;
                TreeListNode batchNode   = lstBatches.FocusedNode;
                string       batchName   = batchNode[colBatch] as string;
                string       batchExpress = Path.Combine(Path.Combine(Path.Combine(m_ExpressDb,     "Batches"), jobName), batchName);
                string       batchOffline = Path.Combine(Path.Combine(Path.Combine(m_OfflineFolder, "Batches"), jobName), batchName);
                // Example: job J and batch B1 delete <offline>\Batches\J\B1, then copy it again
                // from <live>\Batches\J\B1 when that folder exists.
                Utilities.DeleteDirectory(batchOffline);
                if (Directory.Exists(batchExpress))
                    {
                    Utilities.CopyDirectory(batchExpress, batchOffline, null, true);
                    batchNode[colBatchInTwoSources] = "B";
                    XtraMessageBox.Show(this, "Batch '" + batchName + "' of job '" + jobName + "' has been successfully copied to the Offline folder.", Text);
                    }
                else
                    {
                    // The focused job has a key only if it came from the module or was saved on an
                    // earlier focus change.
                    if (m_Batches.ContainsKey(jobName))
                        {
                        m_Batches[jobName].Remove(batchName);
                        }
                    // Removing the row too keeps the next SaveDisplay, which rebuilds the list
                    // from rows, from adding the name back.
                    lstBatches.Nodes.Remove(batchNode);
                    XtraMessageBox.Show(this, "Batch '" + batchName + "' of job '" + jobName + "' has been successfully removed from the Offline folder.", Text);
                    }
                }
            }

        private void btnBatchExploreBatchesOnline_ItemClick(object sender, ItemClickEventArgs e)
			{
			ExploreExpressBatches();
			}

		private void btnBatchExploreBatchesOffline_ItemClick(object sender, ItemClickEventArgs e)
			{
            ExploreOfflineBatches();
			}

        /// <summary>
        /// Needs a focused job. The menus that call it open only after a row has been clicked.
        /// </summary>
        private void ExploreExpressBatches()
            {
            Utilities.Explore(Path.Combine(Path.Combine(m_ExpressDb, "Batches"), lstJobs.FocusedNode[colJob] as string));
            }

        private void ExploreOfflineBatches()
            {
            // Same as ExploreExpressBatches, but under the offline Batches root. It also relies on
            // a focused job.
            Utilities.Explore(Path.Combine(Path.Combine(m_OfflineFolder, "Batches"), lstJobs.FocusedNode[colJob] as string));
            }

        #region Visual elements
        /// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
			{
			// Only a disposing call releases the designer container and the components registered
			// with it.
			if( disposing )
				{
				if (components != null) 
					{
					components.Dispose();
					}
				}
			base.Dispose( disposing );
			}

		#region Windows Form Designer generated code
		/// <summary>
		/// Builds the layout and attaches every handler above. Data columns are added as name,
		/// selected, has-batches, source for jobs and as name, selected, source for batches, which
		/// is the order of AppendNode's value arrays. VisibleIndex then puts the check box first on
		/// screen. colJob sorts ascending, so job rows appear by name whatever order the folders
		/// are scanned in. The batch label text keeps the {0} placeholder that the constructor
		/// saves.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem1 = new DevExpress.Utils.ToolTipItem();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(KxpJobsBatchesDialog));
            this.lstJobs = new DevExpress.XtraTreeList.TreeList();
            this.colJob = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.colJobSelect = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.chkJobSelect = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.colHasBatches = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.colJobInTwoSources = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.toolTipController = new DevExpress.Utils.ToolTipController(this.components);
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.btnOK = new DevExpress.XtraEditors.SimpleButton();
            this.lstBatches = new DevExpress.XtraTreeList.TreeList();
            this.colBatch = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.colBatchSelect = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.chkBatchSelect = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.colBatchInTwoSources = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.lblJobs = new DevExpress.XtraEditors.LabelControl();
            this.lblBatches = new DevExpress.XtraEditors.LabelControl();
            this.barManagerPopupMenu = new DevExpress.XtraBars.BarManager(this.components);
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.btnJobCopyToOffline = new DevExpress.XtraBars.BarButtonItem();
            this.btnBatchCopyToOffline = new DevExpress.XtraBars.BarButtonItem();
            this.btnJobExploreJobsOnline = new DevExpress.XtraBars.BarButtonItem();
            this.mnuJobExploreJobs = new DevExpress.XtraBars.BarSubItem();
            this.btnJobExploreJobsOffline = new DevExpress.XtraBars.BarButtonItem();
            this.btnJobExploreBatchesOnline = new DevExpress.XtraBars.BarButtonItem();
            this.btnJobExploreBatchesOffline = new DevExpress.XtraBars.BarButtonItem();
            this.mnuJobExploreBatches = new DevExpress.XtraBars.BarSubItem();
            this.mnuBatchExploreBatches = new DevExpress.XtraBars.BarSubItem();
            this.mnuBatchExploreBatchesOnline = new DevExpress.XtraBars.BarButtonItem();
            this.mnuBatchExploreBatchesOffline = new DevExpress.XtraBars.BarButtonItem();
            this.timerLoad = new System.Windows.Forms.Timer(this.components);
            this.popupMenuRightJob = new DevExpress.XtraBars.PopupMenu(this.components);
            this.popupMenuRightBatch = new DevExpress.XtraBars.PopupMenu(this.components);
            this.tipOffline = new DevExpress.XtraEditors.PictureEdit();
            ((System.ComponentModel.ISupportInitialize)(this.lstJobs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkJobSelect)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lstBatches)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkBatchSelect)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManagerPopupMenu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuRightJob)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuRightBatch)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tipOffline.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // lstJobs
            // 
            this.lstJobs.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lstJobs.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.colJob,
            this.colJobSelect,
            this.colHasBatches,
            this.colJobInTwoSources});
            this.lstJobs.Location = new System.Drawing.Point(12, 31);
            this.lstJobs.Name = "lstJobs";
            this.lstJobs.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.lstJobs.OptionsView.FocusRectStyle = DevExpress.XtraTreeList.DrawFocusRectStyle.None;
            this.lstJobs.OptionsView.ShowColumns = false;
            this.lstJobs.OptionsView.ShowHorzLines = false;
            this.lstJobs.OptionsView.ShowIndicator = false;
            this.lstJobs.OptionsView.ShowRoot = false;
            this.lstJobs.OptionsView.ShowVertLines = false;
            this.lstJobs.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.chkJobSelect});
            this.lstJobs.Size = new System.Drawing.Size(310, 284);
            this.lstJobs.TabIndex = 1;
            this.lstJobs.ToolTipController = this.toolTipController;
            this.lstJobs.FocusedNodeChanged += new DevExpress.XtraTreeList.FocusedNodeChangedEventHandler(this.lstJobs_FocusedNodeChanged);
            this.lstJobs.MouseUp += new System.Windows.Forms.MouseEventHandler(this.lstJobs_MouseUp);
            // 
            // colJob
            // 
            this.colJob.Caption = "Name";
            this.colJob.FieldName = "Name";
            this.colJob.Name = "colJob";
            this.colJob.OptionsColumn.AllowEdit = false;
            this.colJob.OptionsColumn.AllowFocus = false;
            this.colJob.OptionsColumn.AllowSort = false;
            this.colJob.OptionsColumn.ReadOnly = true;
            this.colJob.OptionsFilter.AllowFilter = false;
            this.colJob.SortOrder = System.Windows.Forms.SortOrder.Ascending;
            this.colJob.Visible = true;
            this.colJob.VisibleIndex = 3;
            this.colJob.Width = 288;
            // 
            // colJobSelect
            // 
            this.colJobSelect.Caption = "Selected";
            this.colJobSelect.ColumnEdit = this.chkJobSelect;
            this.colJobSelect.FieldName = "Selected";
            this.colJobSelect.Name = "colJobSelect";
            this.colJobSelect.OptionsColumn.AllowSort = false;
            this.colJobSelect.OptionsColumn.FixedWidth = true;
            this.colJobSelect.OptionsFilter.AllowFilter = false;
            this.colJobSelect.Visible = true;
            this.colJobSelect.VisibleIndex = 0;
            this.colJobSelect.Width = 20;
            // 
            // chkJobSelect
            // 
            this.chkJobSelect.AutoHeight = false;
            this.chkJobSelect.Caption = "Check";
            this.chkJobSelect.Name = "chkJobSelect";
            // 
            // colHasBatches
            // 
            this.colHasBatches.AppearanceCell.Options.UseTextOptions = true;
            this.colHasBatches.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colHasBatches.Caption = "Has Batches";
            this.colHasBatches.FieldName = "Has Batches";
            this.colHasBatches.Name = "colHasBatches";
            this.colHasBatches.OptionsFilter.AllowFilter = false;
            this.colHasBatches.Visible = true;
            this.colHasBatches.VisibleIndex = 1;
            this.colHasBatches.Width = 20;
            // 
            // colJobInTwoSources
            // 
            this.colJobInTwoSources.AppearanceCell.Options.UseTextOptions = true;
            this.colJobInTwoSources.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colJobInTwoSources.Name = "colJobInTwoSources";
            this.colJobInTwoSources.OptionsColumn.AllowSort = false;
            this.colJobInTwoSources.OptionsColumn.FixedWidth = true;
            this.colJobInTwoSources.OptionsFilter.AllowFilter = false;
            this.colJobInTwoSources.Visible = true;
            this.colJobInTwoSources.VisibleIndex = 2;
            this.colJobInTwoSources.Width = 20;
            // 
            // toolTipController
            // 
            this.toolTipController.AutoPopDelay = 60000;
            this.toolTipController.GetActiveObjectInfo += new DevExpress.Utils.ToolTipControllerGetActiveObjectInfoEventHandler(this.toolTipController_GetActiveObjectInfo);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(569, 327);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "Cancel";
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.Location = new System.Drawing.Point(480, 327);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 4;
            this.btnOK.Text = "OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // lstBatches
            // 
            this.lstBatches.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lstBatches.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.colBatch,
            this.colBatchSelect,
            this.colBatchInTwoSources});
            this.lstBatches.Location = new System.Drawing.Point(334, 31);
            this.lstBatches.Name = "lstBatches";
            this.lstBatches.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.lstBatches.OptionsView.FocusRectStyle = DevExpress.XtraTreeList.DrawFocusRectStyle.None;
            this.lstBatches.OptionsView.ShowColumns = false;
            this.lstBatches.OptionsView.ShowHorzLines = false;
            this.lstBatches.OptionsView.ShowIndicator = false;
            this.lstBatches.OptionsView.ShowRoot = false;
            this.lstBatches.OptionsView.ShowVertLines = false;
            this.lstBatches.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.chkBatchSelect});
            this.lstBatches.Size = new System.Drawing.Size(310, 284);
            this.lstBatches.TabIndex = 3;
            this.lstBatches.ToolTipController = this.toolTipController;
            this.lstBatches.MouseUp += new System.Windows.Forms.MouseEventHandler(this.lstBatches_MouseUp);
            // 
            // colBatch
            // 
            this.colBatch.Caption = "Name";
            this.colBatch.FieldName = "Name";
            this.colBatch.Name = "colBatch";
            this.colBatch.OptionsColumn.AllowEdit = false;
            this.colBatch.OptionsColumn.AllowFocus = false;
            this.colBatch.OptionsColumn.AllowSort = false;
            this.colBatch.OptionsColumn.ReadOnly = true;
            this.colBatch.OptionsFilter.AllowFilter = false;
            this.colBatch.Visible = true;
            this.colBatch.VisibleIndex = 2;
            // 
            // colBatchSelect
            // 
            this.colBatchSelect.Caption = "Selected";
            this.colBatchSelect.ColumnEdit = this.chkBatchSelect;
            this.colBatchSelect.FieldName = "Selected";
            this.colBatchSelect.Name = "colBatchSelect";
            this.colBatchSelect.OptionsColumn.AllowSort = false;
            this.colBatchSelect.OptionsColumn.FixedWidth = true;
            this.colBatchSelect.OptionsFilter.AllowFilter = false;
            this.colBatchSelect.Visible = true;
            this.colBatchSelect.VisibleIndex = 0;
            this.colBatchSelect.Width = 20;
            // 
            // chkBatchSelect
            // 
            this.chkBatchSelect.AutoHeight = false;
            this.chkBatchSelect.Caption = "Check";
            this.chkBatchSelect.Name = "chkBatchSelect";
            this.chkBatchSelect.CheckedChanged += new System.EventHandler(this.chkBatchSelect_CheckedChanged);
            // 
            // colBatchInTwoSources
            // 
            this.colBatchInTwoSources.AppearanceCell.Options.UseTextOptions = true;
            this.colBatchInTwoSources.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colBatchInTwoSources.Name = "colBatchInTwoSources";
            this.colBatchInTwoSources.OptionsColumn.AllowSort = false;
            this.colBatchInTwoSources.OptionsColumn.FixedWidth = true;
            this.colBatchInTwoSources.OptionsFilter.AllowFilter = false;
            this.colBatchInTwoSources.Visible = true;
            this.colBatchInTwoSources.VisibleIndex = 1;
            this.colBatchInTwoSources.Width = 20;
            // 
            // lblJobs
            // 
            this.lblJobs.Location = new System.Drawing.Point(12, 12);
            this.lblJobs.Name = "lblJobs";
            this.lblJobs.Size = new System.Drawing.Size(26, 13);
            this.lblJobs.TabIndex = 0;
            this.lblJobs.Text = "&Jobs:";
            // 
            // lblBatches
            // 
            this.lblBatches.Location = new System.Drawing.Point(334, 12);
            this.lblBatches.Name = "lblBatches";
            this.lblBatches.Size = new System.Drawing.Size(72, 13);
            this.lblBatches.TabIndex = 2;
            this.lblBatches.Text = "&Batches in {0}:";
            // 
            // barManagerPopupMenu
            // 
            this.barManagerPopupMenu.DockControls.Add(this.barDockControlTop);
            this.barManagerPopupMenu.DockControls.Add(this.barDockControlBottom);
            this.barManagerPopupMenu.DockControls.Add(this.barDockControlLeft);
            this.barManagerPopupMenu.DockControls.Add(this.barDockControlRight);
            this.barManagerPopupMenu.Form = this;
            this.barManagerPopupMenu.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.btnJobCopyToOffline,
            this.btnBatchCopyToOffline,
            this.btnJobExploreJobsOnline,
            this.mnuJobExploreJobs,
            this.btnJobExploreJobsOffline,
            this.btnJobExploreBatchesOnline,
            this.btnJobExploreBatchesOffline,
            this.mnuJobExploreBatches,
            this.mnuBatchExploreBatches,
            this.mnuBatchExploreBatchesOnline,
            this.mnuBatchExploreBatchesOffline});
            this.barManagerPopupMenu.MaxItemId = 20;
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Manager = this.barManagerPopupMenu;
            this.barDockControlTop.Size = new System.Drawing.Size(656, 0);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 362);
            this.barDockControlBottom.Manager = this.barManagerPopupMenu;
            this.barDockControlBottom.Size = new System.Drawing.Size(656, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 0);
            this.barDockControlLeft.Manager = this.barManagerPopupMenu;
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 362);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(656, 0);
            this.barDockControlRight.Manager = this.barManagerPopupMenu;
            this.barDockControlRight.Size = new System.Drawing.Size(0, 362);
            // 
            // btnJobCopyToOffline
            // 
            this.btnJobCopyToOffline.Caption = "Update this Offline Job";
            this.btnJobCopyToOffline.Id = 8;
            this.btnJobCopyToOffline.Name = "btnJobCopyToOffline";
            this.btnJobCopyToOffline.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnJobCopyToOffline_ItemClick);
            // 
            // btnBatchCopyToOffline
            // 
            this.btnBatchCopyToOffline.Caption = "Update this Offline Batch";
            this.btnBatchCopyToOffline.Id = 9;
            this.btnBatchCopyToOffline.Name = "btnBatchCopyToOffline";
            this.btnBatchCopyToOffline.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnBatchCopyToOffline_ItemClick);
            // 
            // btnJobExploreJobsOnline
            // 
            this.btnJobExploreJobsOnline.Caption = "Live";
            this.btnJobExploreJobsOnline.Id = 10;
            this.btnJobExploreJobsOnline.Name = "btnJobExploreJobsOnline";
            this.btnJobExploreJobsOnline.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnJobsExploreOnline_ItemClick);
            // 
            // mnuJobExploreJobs
            // 
            this.mnuJobExploreJobs.Caption = "Explore Jobs";
            this.mnuJobExploreJobs.Id = 11;
            this.mnuJobExploreJobs.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.btnJobExploreJobsOnline),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnJobExploreJobsOffline)});
            this.mnuJobExploreJobs.Name = "mnuJobExploreJobs";
            // 
            // btnJobExploreJobsOffline
            // 
            this.btnJobExploreJobsOffline.Caption = "Offline";
            this.btnJobExploreJobsOffline.Id = 12;
            this.btnJobExploreJobsOffline.Name = "btnJobExploreJobsOffline";
            this.btnJobExploreJobsOffline.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnJobsExploreOffline_ItemClick);
            // 
            // btnJobExploreBatchesOnline
            // 
            this.btnJobExploreBatchesOnline.Caption = "Live";
            this.btnJobExploreBatchesOnline.Id = 13;
            this.btnJobExploreBatchesOnline.Name = "btnJobExploreBatchesOnline";
            this.btnJobExploreBatchesOnline.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnJobExploreBatchesOnline_ItemClick);
            // 
            // btnJobExploreBatchesOffline
            // 
            this.btnJobExploreBatchesOffline.Caption = "Offline";
            this.btnJobExploreBatchesOffline.Id = 14;
            this.btnJobExploreBatchesOffline.Name = "btnJobExploreBatchesOffline";
            this.btnJobExploreBatchesOffline.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnJobsExploreBatchesOffline_ItemClick);
            // 
            // mnuJobExploreBatches
            // 
            this.mnuJobExploreBatches.Caption = "Explore Batches";
            this.mnuJobExploreBatches.Id = 15;
            this.mnuJobExploreBatches.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.btnJobExploreBatchesOnline),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnJobExploreBatchesOffline)});
            this.mnuJobExploreBatches.Name = "mnuJobExploreBatches";
            // 
            // mnuBatchExploreBatches
            // 
            this.mnuBatchExploreBatches.Caption = "Explore Batches";
            this.mnuBatchExploreBatches.Id = 16;
            this.mnuBatchExploreBatches.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuBatchExploreBatchesOnline),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuBatchExploreBatchesOffline)});
            this.mnuBatchExploreBatches.Name = "mnuBatchExploreBatches";
            // 
            // mnuBatchExploreBatchesOnline
            // 
            this.mnuBatchExploreBatchesOnline.Caption = "Live";
            this.mnuBatchExploreBatchesOnline.Id = 17;
            this.mnuBatchExploreBatchesOnline.Name = "mnuBatchExploreBatchesOnline";
            this.mnuBatchExploreBatchesOnline.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnBatchExploreBatchesOnline_ItemClick);
            // 
            // mnuBatchExploreBatchesOffline
            // 
            this.mnuBatchExploreBatchesOffline.Caption = "Offline";
            this.mnuBatchExploreBatchesOffline.Id = 18;
            this.mnuBatchExploreBatchesOffline.Name = "mnuBatchExploreBatchesOffline";
            this.mnuBatchExploreBatchesOffline.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnBatchExploreBatchesOffline_ItemClick);
            // 
            // timerLoad
            // 
            this.timerLoad.Interval = 10;
            this.timerLoad.Tick += new System.EventHandler(this.timerLoad_Tick);
            // 
            // popupMenuRightJob
            // 
            this.popupMenuRightJob.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuJobExploreJobs),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuJobExploreBatches),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnJobCopyToOffline, true)});
            this.popupMenuRightJob.Manager = this.barManagerPopupMenu;
            this.popupMenuRightJob.Name = "popupMenuRightJob";
            // 
            // popupMenuRightBatch
            // 
            this.popupMenuRightBatch.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuBatchExploreBatches),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnBatchCopyToOffline, true)});
            this.popupMenuRightBatch.Manager = this.barManagerPopupMenu;
            this.popupMenuRightBatch.Name = "popupMenuRightBatch";
            // 
            // tipOffline
            // 
            this.tipOffline.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.tipOffline.EditValue = global::CreateInstaller.Properties.Resources.Info;
            this.tipOffline.Location = new System.Drawing.Point(12, 327);
            this.tipOffline.Name = "tipOffline";
            this.tipOffline.Properties.AllowFocused = false;
            this.tipOffline.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.tipOffline.Properties.Appearance.Options.UseBackColor = true;
            this.tipOffline.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.tipOffline.Size = new System.Drawing.Size(24, 23);
            toolTipItem1.Text = resources.GetString("toolTipItem1.Text");
            superToolTip1.Items.Add(toolTipItem1);
            this.tipOffline.SuperTip = superToolTip1;
            this.tipOffline.TabIndex = 23;
            this.tipOffline.ToolTipController = this.toolTipController;
            // 
            // KxpJobsBatchesDialog
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(656, 362);
            this.Controls.Add(this.tipOffline);
            this.Controls.Add(this.lblBatches);
            this.Controls.Add(this.lblJobs);
            this.Controls.Add(this.lstBatches);
            this.Controls.Add(this.lstJobs);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "KxpJobsBatchesDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Express Jobs and Batches - Setup";
            this.Load += new System.EventHandler(this.KxpJobsBatchesDialog_Load);
            ((System.ComponentModel.ISupportInitialize)(this.lstJobs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkJobSelect)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lstBatches)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkBatchSelect)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManagerPopupMenu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuRightJob)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuRightBatch)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tipOffline.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

		#endregion Windows Form Designer generated code
        #endregion Visual elements
        }
	}
