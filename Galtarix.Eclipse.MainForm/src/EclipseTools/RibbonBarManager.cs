using System;
using System.Collections.Generic;
using System.Windows.Forms;

using DevExpress.XtraBars;

using Galtarix.Eclipse.CommonException;
using Galtarix.Eclipse.GeneralUI;
using Galtarix.Eclipse.JobsManagement;
using Galtarix.Eclipse.Tools;
using Galtarix.VRS.UI.Common.Tools;

namespace Galtarix.Eclipse.EclipseTools
{
    /// <summary>
    /// Joins the ribbon's items to the commands that carry them out: a click on an item (or its
    /// shortcut key) runs the jobs manager's method for its ID, and the items are enabled as the
    /// open job, batch, document and page allow. Each area of commands is added by a part of its
    /// own (RibbonBarManager.*.cs). Opens the new-job and open-job dialogs.
    /// </summary>
    public partial class RibbonBarManager
    {
        private readonly IRibbonForm _ribbonForm;
        private readonly Dictionary<BarItem, EclipseRibbonItemID> _itemIDs = new Dictionary<BarItem, EclipseRibbonItemID>();
        private readonly Dictionary<EclipseRibbonItemID, Action> _commands = new Dictionary<EclipseRibbonItemID, Action>();
        private readonly Dictionary<EclipseRibbonItemID, Func<bool>> _enabled = new Dictionary<EclipseRibbonItemID, Func<bool>>();
        private readonly Dictionary<EclipseKeysAction, EclipseRibbonItemID> _keys = new Dictionary<EclipseKeysAction, EclipseRibbonItemID>();
        private readonly List<Action> _updates = new List<Action>();
        private bool _updatePending;

        public RibbonBarManager(IRibbonForm ribbonForm)
        {
            _ribbonForm = ribbonForm;
            foreach (EclipseRibbonItemID ribbonItemID in Enum.GetValues(typeof(EclipseRibbonItemID)))
            {
                BarItem barItem = ribbonForm.GetRibbonItem(ribbonItemID);
                if (barItem != null && !_itemIDs.ContainsKey(barItem))
                {
                    _itemIDs[barItem] = ribbonItemID;
                    barItem.ItemClick += BarItem_ItemClick;
                }
            }

            Add(EclipseRibbonItemID.barButtonItemNewJob, NewJobDialog);
            Add(EclipseRibbonItemID.barButtonItemOpenJob, OpenJobDialog);
            Add(EclipseRibbonItemID.barButtonItemCloseJob, () => JobsManager.CloseJob(), () => JobsManager.CurrentJob != null);
            Add(EclipseRibbonItemID.barButtonItemApplicationMenuExit, () => EclipseToolsManager.GetInstance().TerminateApplication());
            AddKey(EclipseKeysAction.AS_Main_Release_FileOpen, EclipseRibbonItemID.barButtonItemOpenJob);
            AddKey(EclipseKeysAction.AS_Main_Release_FileExit, EclipseRibbonItemID.barButtonItemApplicationMenuExit);
            AddJobCommands();
            AddPageCommands();
            AddIndexCommands();
            AddExportCommands();
            AddScanCommands();

            FollowJobsManager(true);
            UpdateUI();
        }

        /// <summary>
        /// The jobs, batches and batches list commands (RibbonBarManager.Jobs.cs).
        /// </summary>
        partial void AddJobCommands();

        /// <summary>
        /// The pages in, documents, pages, clipboard and undo commands (RibbonBarManager.Pages.cs).
        /// </summary>
        partial void AddPageCommands();

        /// <summary>
        /// The index setup and index values commands (RibbonBarManager.Index.cs).
        /// </summary>
        partial void AddIndexCommands();

        /// <summary>
        /// The zonal OCR, barcodes, validation scripts and export commands (RibbonBarManager.Export.cs).
        /// </summary>
        partial void AddExportCommands();

        /// <summary>
        /// The scan settings, document separation and rescan feeder commands (RibbonBarManager.Scan.cs).
        /// </summary>
        partial void AddScanCommands();

        private IWin32Window Owner
        {
            get { return _ribbonForm as IWin32Window; }
        }

        private static JobsManager JobsManager
        {
            get { return JobsManager.GetInstance(); }
        }

        /// <summary>
        /// Joins an item to its command; enabled tells when the item may be used (always when null).
        /// </summary>
        private void Add(EclipseRibbonItemID ribbonItemID, Action command, Func<bool> enabled = null)
        {
            _commands[ribbonItemID] = command;
            if (enabled != null)
                _enabled[ribbonItemID] = enabled;
        }

        /// <summary>
        /// A shortcut key runs the command of the item, when the item may be used.
        /// </summary>
        private void AddKey(EclipseKeysAction action, EclipseRibbonItemID ribbonItemID)
        {
            _keys[action] = ribbonItemID;
        }

        /// <summary>
        /// Something more to bring up to date in the window after each change (texts, checks).
        /// </summary>
        private void AddUpdate(Action update)
        {
            _updates.Add(update);
        }

        public void NewJobDialog()
        {
            using (NewJobDialog dialog = new NewJobDialog())
                dialog.ShowDialog(Owner);
        }

        public void OpenJobDialog()
        {
            using (OpenJobDialog dialog = new OpenJobDialog())
                dialog.ShowDialog(Owner);
        }
        /// <summary>
        /// Whether the item's tooltip comes from the scanner toolkit: the toolkit has none.
        /// </summary>
        public bool IsUseToolkitTooltip(EclipseRibbonItemID ribbonItemID)
        {
            return false;
        }

        /// <summary>
        /// The item's tooltip as the toolkit gives it: its own, with no keys.
        /// </summary>
        public void GetTooltipFromToolkit(EclipseRibbonItemID ribbonItemID, out string content, out string shortcutKeys)
        {
            content = _ribbonForm.GetSupertip(ribbonItemID, SupertipType.Content);
            shortcutKeys = string.Empty;
        }

        /// <summary>
        /// The indexing toolbar's buttons, enabled as their commands allow (where there is a
        /// document to go to), with the rest of the window.
        /// </summary>
        public void UpdateUI_KeyButtons()
        {
            UpdateUI();
        }

        public void Exit()
        {
            FollowJobsManager(false);
            foreach (BarItem barItem in _itemIDs.Keys)
                barItem.ItemClick -= BarItem_ItemClick;
            _itemIDs.Clear();
        }

        /// <summary>
        /// Whether the item's command may be used now.
        /// </summary>
        public bool IsEnabled(EclipseRibbonItemID ribbonItemID)
        {
            Func<bool> enabled;
            return _commands.ContainsKey(ribbonItemID) && (!_enabled.TryGetValue(ribbonItemID, out enabled) || enabled());
        }

        /// <summary>
        /// Carries out the command of an item, when it may be used; an ID whose work no part of the
        /// application does is left alone. A refusal of the jobs manager is shown.
        /// </summary>
        public void Execute(EclipseRibbonItemID ribbonItemID)
        {
            if (!IsEnabled(ribbonItemID))
                return;
            try
            {
                _commands[ribbonItemID]();
            }
            catch (EclipseCommonException ex)
            {
                EclipseMessageBox.ShowMessage(ex.Message);
            }
            UpdateUI();
        }

        /// <summary>
        /// Carries out the command of a shortcut key; false when no command may be used by it.
        /// </summary>
        public bool Execute(EclipseKeysAction action)
        {
            EclipseRibbonItemID ribbonItemID;
            if (!_keys.TryGetValue(action, out ribbonItemID) || !IsEnabled(ribbonItemID))
                return false;
            Execute(ribbonItemID);
            return true;
        }

        /// <summary>
        /// Enables each item as its command allows, and shows the job, the batch's documents and
        /// images; on the window's thread, once for a burst of changes, and no more once the
        /// window is gone.
        /// </summary>
        public void UpdateUI()
        {
            Control form = _ribbonForm as Control;
            if (form != null && form.IsDisposed)
                return;
            if (form != null && form.InvokeRequired)
            {
                if (!_updatePending && form.IsHandleCreated)
                {
                    _updatePending = true;
                    form.BeginInvoke(new MethodInvoker(UpdateUI));
                }
                return;
            }
            _updatePending = false;
            // After Exit the items are let go and the managers ended: there is nothing to show.
            if (_itemIDs.Count == 0)
                return;

            foreach (KeyValuePair<EclipseRibbonItemID, Func<bool>> enabled in _enabled)
                _ribbonForm.SetEnable(enabled.Key, enabled.Value());
            DiskJob job = JobsManager.CurrentJob;
            DiskBatch batch = JobsManager.CurrentBatch;
            _ribbonForm.SetValue(EclipseRibbonItemID.barEditItemCurrentJob, job == null ? string.Empty : job.Name);
            _ribbonForm.SetText(EclipseRibbonItemID.barStaticItemDocumentCount, "Documents: " + (batch == null ? 0 : batch.DocumentCount));
            _ribbonForm.SetText(EclipseRibbonItemID.barStaticItemTotalImageCount, "Images: " + (batch == null ? 0 : batch.PageCount));
            foreach (Action update in _updates)
                update();
        }

        private void FollowJobsManager(bool follow)
        {
            JobsManager jobsManager = JobsManager;
            if (follow)
            {
                jobsManager.CurrentJobChanged += JobsManager_Changed;
                jobsManager.CurrentBatchChanged += JobsManager_Changed;
                jobsManager.CurrentPageChanged += JobsManager_Changed;
                jobsManager.JobsListChanged += JobsManager_Changed;
                jobsManager.BatchesListChanged += JobsManager_Changed;
                jobsManager.BatchStatusChanged += JobsManager_Changed;
                jobsManager.CurrentDocumentChanged += JobsManager_Changed;
                jobsManager.DocumentsCreated += JobsManager_Changed;
                jobsManager.DocumentsDeleted += JobsManager_Changed;
                jobsManager.DocumentsChanged += JobsManager_Changed;
                jobsManager.DocumentsSelected += JobsManager_Changed;
                jobsManager.DocumentsUnselected += JobsManager_Changed;
                jobsManager.PageCreated += JobsManager_Changed;
                jobsManager.PagesChanged += JobsManager_Changed;
                jobsManager.PagesDeleted += JobsManager_Changed;
                jobsManager.PagesSelected += JobsManager_Changed;
                jobsManager.PagesUnselected += JobsManager_Changed;
                jobsManager.IndexFieldsListChanged += JobsManager_Changed;
                jobsManager.CurrentIndexFieldChanged += JobsManager_Changed;
                jobsManager.CurrentIndexFieldSettingsChanged += JobsManager_Changed;
                UndoRedoManager.GetInstance().Changed += JobsManager_Changed;
            }
            else
            {
                jobsManager.CurrentJobChanged -= JobsManager_Changed;
                jobsManager.CurrentBatchChanged -= JobsManager_Changed;
                jobsManager.CurrentPageChanged -= JobsManager_Changed;
                jobsManager.JobsListChanged -= JobsManager_Changed;
                jobsManager.BatchesListChanged -= JobsManager_Changed;
                jobsManager.BatchStatusChanged -= JobsManager_Changed;
                jobsManager.CurrentDocumentChanged -= JobsManager_Changed;
                jobsManager.DocumentsCreated -= JobsManager_Changed;
                jobsManager.DocumentsDeleted -= JobsManager_Changed;
                jobsManager.DocumentsChanged -= JobsManager_Changed;
                jobsManager.DocumentsSelected -= JobsManager_Changed;
                jobsManager.DocumentsUnselected -= JobsManager_Changed;
                jobsManager.PageCreated -= JobsManager_Changed;
                jobsManager.PagesChanged -= JobsManager_Changed;
                jobsManager.PagesDeleted -= JobsManager_Changed;
                jobsManager.PagesSelected -= JobsManager_Changed;
                jobsManager.PagesUnselected -= JobsManager_Changed;
                jobsManager.IndexFieldsListChanged -= JobsManager_Changed;
                jobsManager.CurrentIndexFieldChanged -= JobsManager_Changed;
                jobsManager.CurrentIndexFieldSettingsChanged -= JobsManager_Changed;
                UndoRedoManager.GetInstance().Changed -= JobsManager_Changed;
            }
        }

        private void JobsManager_Changed(object sender, EventArgs e)
        {
            UpdateUI();
        }

        private void BarItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            EclipseRibbonItemID ribbonItemID;
            if (_itemIDs.TryGetValue(e.Item, out ribbonItemID))
                Execute(ribbonItemID);
        }
    }
}
