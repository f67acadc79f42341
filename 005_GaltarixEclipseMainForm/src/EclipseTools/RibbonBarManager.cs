using System;
using System.Collections.Generic;
using System.Windows.Forms;

using DevExpress.XtraBars;

using Galtarix.Eclipse.CommonException;
using Galtarix.Eclipse.GeneralUI;
using Galtarix.Eclipse.JobsManagement;
using Galtarix.VRS.UI.Common.Tools;

namespace Galtarix.Eclipse.EclipseTools
{
    /// <summary>
    /// Joins the ribbon's items to the commands that carry them out: a click on an item runs
    /// the jobs manager's method for its ID. Opens the new-job and open-job dialogs.
    /// </summary>
    public class RibbonBarManager
    {
        private readonly IRibbonForm _ribbonForm;
        private readonly Dictionary<BarItem, EclipseRibbonItemID> _itemIDs = new Dictionary<BarItem, EclipseRibbonItemID>();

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
        }

        private IWin32Window Owner
        {
            get { return _ribbonForm as IWin32Window; }
        }

        private static JobsManager JobsManager
        {
            get { return JobsManager.GetInstance(); }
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
        /// The document navigation buttons of the indexing toolbar, enabled where there is a
        /// document to go to.
        /// </summary>
        public void UpdateUI_KeyButtons()
        {
            DiskBatch batch = JobsManager.CurrentBatch;
            int documentNumber = JobsManager.CurrentDocumentNumber;
            int documentCount = batch == null ? 0 : batch.DocumentCount;
            _ribbonForm.SetEnable(EclipseRibbonItemID.barButtonItemKFIFirstDocument, documentNumber > 1);
            _ribbonForm.SetEnable(EclipseRibbonItemID.barButtonItemKFIPreviousDocument, documentNumber > 1);
            _ribbonForm.SetEnable(EclipseRibbonItemID.barButtonItemKFINextDocument, documentNumber < documentCount);
            _ribbonForm.SetEnable(EclipseRibbonItemID.barButtonItemKFILastDocument, documentNumber < documentCount);
            _ribbonForm.SetEnable(EclipseRibbonItemID.barButtonItemKFINextIncompleteIndexField, batch != null);
        }

        public void Exit()
        {
            foreach (BarItem barItem in _itemIDs.Keys)
                barItem.ItemClick -= BarItem_ItemClick;
            _itemIDs.Clear();
        }

        private void BarItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            EclipseRibbonItemID ribbonItemID;
            if (!_itemIDs.TryGetValue(e.Item, out ribbonItemID))
                return;
            try
            {
                Execute(ribbonItemID);
            }
            catch (EclipseCommonException ex)
            {
                EclipseMessageBox.ShowMessage(ex.Message);
            }
        }

        /// <summary>
        /// Carries out the command of a shortcut key; false when no command is joined to it.
        /// </summary>
        public bool Execute(EclipseKeysAction action)
        {
            switch (action)
            {
                case EclipseKeysAction.AS_Main_Release_FileOpen:
                    OpenJobDialog();
                    return true;
                case EclipseKeysAction.AS_Main_Release_FileExit:
                    EclipseToolsManager.GetInstance().TerminateApplication();
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Carries out the command of an item; an ID whose work no part of the application does
        /// is left alone.
        /// </summary>
        public void Execute(EclipseRibbonItemID ribbonItemID)
        {
            switch (ribbonItemID)
            {
                case EclipseRibbonItemID.barButtonItemNewJob:
                    NewJobDialog();
                    break;
                case EclipseRibbonItemID.barButtonItemOpenJob:
                    OpenJobDialog();
                    break;
                case EclipseRibbonItemID.barButtonItemCloseJob:
                    JobsManager.CloseJob();
                    break;
                case EclipseRibbonItemID.barButtonItemApplicationMenuExit:
                    EclipseToolsManager.GetInstance().TerminateApplication();
                    break;
            }
        }
    }
}
