/*
 * Keeps up to ten job names, newest first, and mirrors them into the recent jobs ribbon list;
 * clicking an entry opens that job. InitializeMostRecentItems loads the names from the settings
 * and GetItemsNames returns them in the same form. In between, every change of the current job
 * moves that job's name to the front. The list and the ribbon strings share the same order, so a
 * click's index picks its name directly. Exit removes both handlers that the constructor attached.
 */
using System;
using System.Collections.Generic;

using DevExpress.XtraBars;

using Galtarix.Eclipse.CommonException;
using Galtarix.Eclipse.JobsManagement;
using Galtarix.VRS.UI.Common.Tools;

namespace Galtarix.Eclipse.EclipseTools
{
    /// <summary>
    /// The jobs opened last, newest first, in the application menu's recent jobs list; a click
    /// on one opens it.
    /// </summary>
    public class RecentJobsManager
    {
        /// <summary>
        /// Both loading and a job change trim the list to this many names.
        /// </summary>
        private const int MaxItems = 10;

        private readonly List<string> _items = new List<string>();
        private readonly BarListItem _listItem;

        public RecentJobsManager(IRibbonForm ribbonForm)
        {
            // The item may be missing or of another type. Then no click handler is attached and
            // UpdateList does nothing, but names are still tracked.
            _listItem = ribbonForm.GetRibbonItem(EclipseRibbonItemID.barListItemMRUJobs) as BarListItem;
            if (_listItem != null)
                _listItem.ListItemClick += ListItem_ListItemClick;
            JobsManager.GetInstance().CurrentJobChanged += JobsManager_CurrentJobChanged;
        }

        /// <summary>
        /// Takes the names kept in the settings, leaving out empty ones.
        /// </summary>
        public void InitializeMostRecentItems(string[] recentJobsList)
        {
            _items.Clear();
            foreach (string name in recentJobsList)
            {
                // Each name is trimmed before the empty check and before it is added. Once ten are
                // kept, later names are skipped, so with twelve entries the last two are dropped.
                if (!string.IsNullOrEmpty(name.Trim()) && _items.Count < MaxItems)
                    _items.Add(name.Trim());
            }
            UpdateList();
        }

        /// <summary>
        /// The names, separated by commas, as the settings keep them.
        /// </summary>
        public string GetItemsNames()
        {
            return string.Join(",", _items.ToArray());
        }

        public void Exit()
        {
            JobsManager.GetInstance().CurrentJobChanged -= JobsManager_CurrentJobChanged;
            if (_listItem != null)
                _listItem.ListItemClick -= ListItem_ListItemClick;
        }

        private void JobsManager_CurrentJobChanged(object sender, EventArgs e)
        {
            DiskJob job = JobsManager.GetInstance().CurrentJob;
            if (job == null)
                return;
            // Any name that matches while ignoring case is removed before the insert, so each job
            // appears once: opening B with [A, b, C] gives [B, A, C].
            _items.RemoveAll(name => string.Equals(name, job.Name, StringComparison.CurrentCultureIgnoreCase));
            _items.Insert(0, job.Name);
            if (_items.Count > MaxItems)
                _items.RemoveRange(MaxItems, _items.Count - MaxItems);
            UpdateList();
        }

        private void UpdateList()
        {
            if (_listItem == null)
                return;
            _listItem.Strings.Clear();
            _listItem.Strings.AddRange(_items);
            _listItem.Refresh();
        }

        private void ListItem_ListItemClick(object sender, ListItemClickEventArgs e)
        {
            try
            {
                JobsManager.GetInstance().OpenJob(_items[e.Index]);
            }
            catch (EclipseCommonException ex)
            {
                EclipseMessageBox.ShowMessage(ex.Message);
            }
        }
    }
}
