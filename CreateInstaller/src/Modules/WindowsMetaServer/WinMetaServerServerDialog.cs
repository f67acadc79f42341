/*
 * Lets the user pick which workflows, databases and tasks the server module installs, listing
 * files from the live data folder and, when an offline folder is given, from that folder as well.
 * Loading runs on a one-shot timer tick after Load, which fills the three tree lists one after
 * another and tags each row by source: empty for live, "O" for offline only, "B" for both. Each
 * row's values follow the designer's column order: name, select flag, source, and for databases
 * the ODBC and overwrite flags. OK copies missing selections into the offline folder and only then
 * writes the choices back to the module. Right-click menus appear only in offline mode; they
 * refresh or remove one offline item, or pass its path to Utilities.Explore.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CI_Build.Common;
using CI_Build.Common.Exceptions;
using CI_Build.Modules.WindowsMetaServer;
using CreateInstaller.Common;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList;

namespace CreateInstaller.Modules.WindowsMetaServer
{
    public partial class WinMetaServerServerDialog : XtraForm
    {
        /// <summary>
        /// The module whose settings fill the lists at load time and which receives the new
        /// selections only when OK succeeds.
        /// </summary>
        private readonly WinMetaServerServer m_Module;
        private readonly bool m_Create;
        /// <summary>
        /// A null or empty value turns off offline mode: the source columns, the info icon, the
        /// offline scans, the OK-time copies and the right-click menus are all skipped.
        /// </summary>
        private readonly string m_OfflineFolder;
        /// <summary>
        /// The six folder fields are set in timerLoad_Tick. The offline ones are set only when
        /// m_OfflineFolder is non-empty, and the menu handlers that read them can only be reached
        /// in that case.
        /// </summary>
        private string m_WorkflowsRootFolder;
        private string m_WorkflowsOfflineFolder;
        private string m_TasksRootFolder;
        private string m_TasksOfflineFolder;
        private string m_DatabasesRootFolder;
        private string m_DatabasesOfflineFolder;

        public WinMetaServerServerDialog(WinMetaServerServer module, string profileName, Guid profileId, bool create, string offlineFolder)
        {
            m_Module = module;
            m_Create = create;
            m_OfflineFolder = offlineFolder;

            InitializeComponent();

            // With no offline folder, every row's source is empty, so the three source columns
            // would stay blank. A VisibleIndex of -1 hides them, and the offline info icon is
            // hidden and disabled as well.
            if (string.IsNullOrEmpty(m_OfflineFolder))
            {
                colWfInTwoSources.VisibleIndex = colTaskInTwoSources.VisibleIndex = colDbInTwoSources.VisibleIndex = -1;
                tipOffline.Enabled = tipOffline.Visible = false;
            }
        }

        private void WinMetaServerServerDialog_Load(object sender, EventArgs e)
        {
            // The designed client size becomes the minimum size, so the dialog can grow but never
            // shrink below its layout.
            this.MinimumClientSize = this.ClientSize;
            // The height is capped at 800 pixels or the screen's working height minus 100,
            // whichever is smaller. The dialog is then centred vertically; for example, a working
            // area 1040 high at top 0 gives Height 800 and Top 0 + (1040 - 800) / 2 = 120.
            this.Height = Math.Min(800, Screen.FromControl(this).WorkingArea.Height - 100);
            this.Top = Screen.FromControl(this).WorkingArea.Top + (Screen.FromControl(this).WorkingArea.Height - this.Height) / 2;

            // The folder scans are deferred to the timer so the dialog is shown before the slow
            // work starts. Setting Height here also raises SizeChanged, which sets the splitters
            // first.
            timerLoad.Start();
        }

        private void timerLoad_Tick(object sender, EventArgs e)
        {
            // Stopping the timer first makes the tick run once; otherwise the lists would be
            // filled again on every interval.
            timerLoad.Stop();

            var productInfo = WinMetaServerServer.ProductInfo();
            // With no product information the dialog closes as cancelled before any folder is
            // read, so the module stays unchanged.
            if (null == productInfo)
            {
                XtraMessageBox.Show(this, WinMetaServerServer.DisplayName + " is not installed on your system.", this.Text);
                this.DialogResult = DialogResult.Cancel;
                Close();
                return;
            }

            chkApplication.Checked = m_Module.IncludeApplication;

            var dataFolder = @"C:\DorreNia\MsData";
            // A fixed data folder is used when it exists; otherwise the code falls back to a
            // folder under the common application data path.
            if (!Directory.Exists(dataFolder))
                dataFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), @"DorreNia\Programs\MetaServer\Data");

            m_WorkflowsRootFolder = Path.Combine(dataFolder, "Workflows");
            // Live items are added first with an empty source. The offline pass then only marks
            // names already in the list as "B" and appends the rest as "O".
            AddWorkflows(m_WorkflowsRootFolder, "");

            if (!string.IsNullOrEmpty(m_OfflineFolder))
            {
                m_WorkflowsOfflineFolder = Path.Combine(m_OfflineFolder, "Workflows");
                AddWorkflows(m_WorkflowsOfflineFolder, "O");
            }

            // AddWorkflows leaves focus on the first row, so focus is moved again here to the
            // first row whose select box is checked. If none is checked, the first row keeps
            // focus.
            foreach (var node in lstWorkflows.Nodes)
            {
                if ((bool)node[colWfSelect])
                {
                    lstWorkflows.FocusedNode = node;
                    break;
                }
            }

            m_DatabasesRootFolder = Path.Combine(dataFolder, "Db");
            // The result is true when any newly added database has an ODBC-capable extension. The
            // two passes are OR-ed so a match in either folder counts.
            bool odbc = AddDatabases(m_DatabasesRootFolder, "");

            if (!string.IsNullOrEmpty(m_OfflineFolder))
            {
                m_DatabasesOfflineFolder = Path.Combine(m_OfflineFolder, "Databases");
                odbc |= AddDatabases(m_DatabasesOfflineFolder, "O");
            }

            // Only a positive result changes the ODBC column here; otherwise the column is left as
            // the designer set it.
            if (odbc)
            {
                colDbOdbc.Visible = odbc;
            }

            foreach (var node in lstDatabases.Nodes)
            {
                if ((bool)node[colDbSelect])
                {
                    lstDatabases.FocusedNode = node;
                    break;
                }
            }

            // Tasks are scanned last, in the same live-then-offline order and with the same focus
            // rule as workflows.
            m_TasksRootFolder = Path.Combine(dataFolder, "Tasks");
            AddTasks(m_TasksRootFolder, "");

            if (!string.IsNullOrEmpty(m_OfflineFolder))
            {
                m_TasksOfflineFolder = Path.Combine(m_OfflineFolder, "Tasks");
                AddTasks(m_TasksOfflineFolder, "O");
            }

            foreach (var node in lstTasks.Nodes)
            {
                if ((bool)node[colTaskSelect])
                {
                    lstTasks.FocusedNode = node;
                    break;
                }
            }
        }

        /// <summary>
        /// Appends one row per top-level *.CBMSWorkflow file, using the file name without its
        /// extension. A row is checked when that name is in the module's WorkflowNames;
        /// Array.IndexOf matches exactly, so case matters.
        /// </summary>
        private void AddWorkflows(string workflowsFolder, string source)
        {
            bool focused = false;

            if (Directory.Exists(workflowsFolder))
            {
                foreach (var filePath in Directory.GetFiles(workflowsFolder, "*.CBMSWorkflow", SearchOption.TopDirectoryOnly))
                {
                    string workflowName = Path.GetFileNameWithoutExtension(Path.GetFileName(filePath));

                    bool selected = -1 != Array.IndexOf(m_Module.WorkflowNames, workflowName);

                    bool addNode = true;
                    // A name that is already listed (case-sensitive comparison) is not added
                    // again; the existing row is marked "B". On the offline pass, a live workflow
                    // present in both folders keeps its live row and select state.
                    foreach (var node in lstWorkflows.Nodes.Where(node => string.Compare(workflowName, node[colWorkflow] as string) == 0))
                    {
                        node[colWfInTwoSources] = "B";
                        addNode = false;
                        break;
                    }

                    if (addNode)
                    {
                        var node = lstWorkflows.AppendNode(new object[] { workflowName, selected, source }, -1);
                        if (!focused && selected)
                        {
                            lstWorkflows.FocusedNode = node;
                            focused = true;
                        }
                    }
                }
            }

            // After the scan the first row always takes focus, which replaces any focus set in the
            // loop above. The caller then refocuses a checked row.
            if (0 < lstWorkflows.Nodes.Count)
            {
                lstWorkflows.FocusedNode = lstWorkflows.Nodes[0];
            }
        }

        /// <summary>
        /// Lists every top-level file in the folder, whatever its extension, keeping the full file
        /// name with its extension. Returns whether any newly appended file allows an ODBC DSN.
        /// </summary>
        private bool AddDatabases(string databasesFolder, string source)
        {
            bool focused = false;
            bool odbcDsn = false;
            if (Directory.Exists(databasesFolder))
            {
                foreach (var filePath in Directory.GetFiles(databasesFolder, "*.*", SearchOption.TopDirectoryOnly))
                {
                    string databaseName = Path.GetFileName(filePath);

                    // The module's saved entry is found by a case-insensitive name match. Its
                    // presence both checks the row and supplies the saved ODBC and overwrite
                    // flags.
                    var serverDatabase = m_Module.Databases.FirstOrDefault(db => String.Compare(db.Name, databaseName, StringComparison.CurrentCultureIgnoreCase) == 0);
                    bool selected = null != serverDatabase;

                    bool addNode = true;
                    // Duplicate detection here is case-sensitive, unlike the lookup above. So
                    // "A.mdb" and "a.MDB" in the two folders give two rows, both matched to the
                    // same saved entry.
                    foreach (var node in lstDatabases.Nodes.Where(node => string.Compare(databaseName, node[colDatabase] as string) == 0))
                    {
                        node[colDbInTwoSources] = "B";
                        addNode = false;
                        break;
                    }

                    if (addNode)
                    {
                        if (AllowsOdbc(databaseName))
                            odbcDsn = true;

                        // The && guards serverDatabase, which is null for rows that are not
                        // selected. Those rows start with both flags false.
                        var node = lstDatabases.AppendNode(new object[] { databaseName, selected, source, selected && serverDatabase.Odbc, selected && serverDatabase.Overwrite }, -1);
                        if (!focused && selected)
                        {
                            lstDatabases.FocusedNode = node;
                            focused = true;
                        }
                    }
                }
            }

            if (0 < lstDatabases.Nodes.Count)
            {
                lstDatabases.FocusedNode = lstDatabases.Nodes[0];
            }

            return odbcDsn;
        }

        /// <summary>
        /// Works like AddWorkflows, but for top-level *.CBMSTask files matched against the module's
        /// TaskNames.
        /// </summary>
        private void AddTasks(string tasksFolder, string source)
        {
            bool focused = false;

            if (Directory.Exists(tasksFolder))
            {
                foreach (var filePath in Directory.GetFiles(tasksFolder, "*.CBMSTask", SearchOption.TopDirectoryOnly))
                {
                    string taskName = Path.GetFileNameWithoutExtension(Path.GetFileName(filePath));

                    bool selected = -1 != Array.IndexOf(m_Module.TaskNames, taskName);

                    bool addNode = true;
                    foreach (var node in lstTasks.Nodes.Where(node => string.Compare(taskName, node[colTask] as string) == 0))
                    {
                        node[colTaskInTwoSources] = "B";
                        addNode = false;
                        break;
                    }

                    if (addNode)
                    {
                        var node = lstTasks.AppendNode(new object[] { taskName, selected, source }, -1);
                        if (!focused && selected)
                        {
                            lstTasks.FocusedNode = node;
                            focused = true;
                        }
                    }
                }
            }

            if (0 < lstTasks.Nodes.Count)
            {
                lstTasks.FocusedNode = lstTasks.Nodes[0];
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // DialogResult is reset to None so the modal dialog stays open unless every step below
            // succeeds and sets OK at the end.
            this.DialogResult = DialogResult.None;

            try
            {
                var workflowNames = new List<string>();
                // Checked names are read in list order. The cast assumes every select cell holds a
                // bool, which the Add methods always store.
                foreach (var node in lstWorkflows.Nodes.Where(node => (bool)node[colWfSelect]))
                {
                    workflowNames.Add(node[colWorkflow] as string);
                }

                if (!string.IsNullOrEmpty(m_OfflineFolder))
                {
                    using (new WaitCursor(this))
                    {
                        foreach (var workflowName in workflowNames)
                        {
                            var sourcePath = Path.Combine(m_WorkflowsRootFolder, workflowName + ".CBMSWorkflow");
                            var destinationPath = Path.Combine(m_WorkflowsOfflineFolder, workflowName + ".CBMSWorkflow");

                            // Only workflows missing from the offline folder are copied from the
                            // live folder. Existing offline copies are left as they are; the
                            // right-click update item refreshes them.
                            if (!File.Exists(destinationPath))
                            {
                                Utilities.CopyFile(sourcePath, destinationPath, Utilities.CopyMode.CopyIfNewer, true);
                            }
                        }
                    }
                }

                var serverDatabases = new List<ServerDatabase>();
                foreach (var node in lstDatabases.Nodes.Where(node => (bool)node[colDbSelect]))
                {
                    string databaseName = (string)node[colDatabase];

                    bool odbc = (bool)node[colDbOdbc];
                    // With ODBC checked, a file name longer than 32 characters is rejected. For
                    // example, a 33-character name throws here. Workflows may already have been
                    // copied by then, but the module is not updated.
                    if (odbc && 32 < databaseName.Length)
                    {
                        // Focus moves to the database list so the user lands on the list that
                        // needs correcting once the error is shown.
                        lstDatabases.Focus();
                        throw new Exception(string.Format("The file name {0} is an invalid data source name. It is {1} {2} too long.", databaseName, databaseName.Length, 1 == databaseName.Length ? "character" : "characters"));
                    }

                    // The ODBC flag is stored from the cell value even when the cell shows no
                    // editor, which keeps the value loaded for that row.
                    serverDatabases.Add(new ServerDatabase { Name = databaseName, Odbc = odbc, Overwrite = (bool)node[colDbOverwrite] });
                }

                if (!string.IsNullOrEmpty(m_OfflineFolder))
                {
                    using (new WaitCursor(this))
                    {
                        foreach (var db in serverDatabases)
                        {
                            var sourcePath = Path.Combine(m_DatabasesRootFolder, db.Name);
                            var destinationPath = Path.Combine(m_DatabasesOfflineFolder, db.Name);

                            // As with workflows, a database file is copied only when no file of
                            // that name exists in the offline folder yet.
                            if (!File.Exists(destinationPath))
                            {
                                Utilities.CopyFile(sourcePath, destinationPath, Utilities.CopyMode.CopyIfNewer, true);
                            }
                        }
                    }
                }

                var taskNames = new List<string>();
                foreach (var node in lstTasks.Nodes.Where(node => (bool)node[colTaskSelect]))
                {
                    taskNames.Add(node[colTask] as string);
                }

                if (!string.IsNullOrEmpty(m_OfflineFolder))
                {
                    using (new WaitCursor(this))
                    {
                        foreach (var taskName in taskNames)
                        {
                            var sourcePath = Path.Combine(m_TasksRootFolder, taskName + ".CBMSTask");
                            var destinationPath = Path.Combine(m_TasksOfflineFolder, taskName + ".CBMSTask");

                            if (!File.Exists(destinationPath))
                            {
                                Utilities.CopyFile(sourcePath, destinationPath, Utilities.CopyMode.CopyIfNewer, true);
                            }
                        }
                    }
                }

                {
                    // The module's settings are replaced only here, after all validation and
                    // copying have finished, so an exception at any earlier step leaves them
                    // unchanged.
                    m_Module.IncludeApplication = chkApplication.Checked;
                    m_Module.WorkflowNames = workflowNames.ToArray();
                    m_Module.Databases = serverDatabases.ToArray();
                    m_Module.TaskNames = taskNames.ToArray();

                    this.DialogResult = DialogResult.OK;
                }
            }
            catch (NoMoreException ex)
            {
                // NoMoreException messages are shown as a plain message box. Any other exception
                // goes to RalritorMessageBox, and in both cases the dialog stays open.
                XtraMessageBox.Show(ex.Message, this.Text);
            }
            catch (Exception ex)
            {
                RalritorMessageBox.Show(ex, this.Text);
            }
        }

        private void toolTipController_GetActiveObjectInfo(object sender, DevExpress.Utils.ToolTipControllerGetActiveObjectInfoEventArgs e)
        {
            // The one controller serves all three trees and the info icon. Only a tree cell with a
            // non-empty source string gets a tooltip; other hits keep the default behaviour.
            if (e.SelectedControl is TreeList tree)
            {
                var info = tree.CalcHitInfo(e.ControlMousePosition);
                if (HitInfoType.Cell == info.HitInfoType && !string.IsNullOrEmpty(info.Node[info.Column] as string))
                {
                    // Each source column belongs to a different tree, so at most one of these
                    // three branches matches. "B" means both folders; any other non-empty value
                    // means offline only.
                    if (colWfInTwoSources == info.Column)
                    {
                        var toolTipInfo = new DevExpress.XtraTreeList.ViewInfo.TreeListCellToolTipInfo(info.Node, info.Column, null);
                        e.Info = new DevExpress.Utils.ToolTipControlInfo(toolTipInfo, "B" == info.Node[info.Column] as string ? "This workflow appears in both sources." : "This workflow appears in the offline folder.");
                    }

                    if (colDbInTwoSources == info.Column)
                    {
                        var toolTipInfo = new DevExpress.XtraTreeList.ViewInfo.TreeListCellToolTipInfo(info.Node, info.Column, null);
                        e.Info = new DevExpress.Utils.ToolTipControlInfo(toolTipInfo, "B" == info.Node[info.Column] as string ? "This database appears in both sources." : "This database appears in the offline folder.");
                    }

                    if (colTaskInTwoSources == info.Column)
                    {
                        var toolTipInfo = new DevExpress.XtraTreeList.ViewInfo.TreeListCellToolTipInfo(info.Node, info.Column, null);
                        e.Info = new DevExpress.Utils.ToolTipControlInfo(toolTipInfo, "B" == info.Node[info.Column] as string ? "This task appears in both sources." : "This task appears in the offline folder.");
                    }
                }
            }
        }

        private void lstWorkflows_MouseUp(object sender, MouseEventArgs e)
        {
            // Right-click menus are offered only in offline mode. Their update and explore items
            // rely on the offline folder fields, which are set only then.
            if (string.IsNullOrEmpty(m_OfflineFolder))
                return;

            var tree = sender as TreeList;

            // The menu opens only for a plain right click while the tree is in its regular state,
            // not while a cell editor or drag is active.
            if (MouseButtons.Right == e.Button && Keys.None == ModifierKeys && TreeListState.Regular == tree.State)
            {
                var hit = tree.CalcHitInfo(new Point(e.X, e.Y));
                if (HitInfoType.Cell == hit.HitInfoType)
                {
                    // The clicked row is focused before the menu opens because every menu item
                    // acts on the focused node.
                    lstWorkflows.FocusedNode = hit.Node;
                    popupMenuRightWorkflow.ShowPopup(Control.MousePosition);
                }
            }
        }

        private void btnCopyWorkflowToOffline_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (null != lstWorkflows.FocusedNode)
            {
                var node = lstWorkflows.FocusedNode;
                var workflowName = node[colWorkflow] as string;

                var sourcePath = Path.Combine(m_WorkflowsRootFolder, workflowName + ".CBMSWorkflow");
                var destinationPath = Path.Combine(m_WorkflowsOfflineFolder, workflowName + ".CBMSWorkflow");

                // When the live file exists, the offline copy is refreshed in CopyIfNewer mode and
                // the row is marked "B". When it exists only offline, the offline file is deleted
                // and its row removed from the list.
                if (File.Exists(sourcePath))
                {
                    Utilities.CopyFile(sourcePath, destinationPath, Utilities.CopyMode.CopyIfNewer, true);
                    node[colWfInTwoSources] = "B";
                    XtraMessageBox.Show(this, "Workflow '" + workflowName + "' has been successfully copied to the Offline folder.", this.Text);
                }
                else
                {
                    Utilities.DeleteFile(destinationPath, true);
                    lstWorkflows.Nodes.Remove(node);
                    XtraMessageBox.Show(this, "Workflow '" + workflowName + "' has been successfully removed from the Offline folder.", this.Text);
                }
            }
        }

        private void btnExploreWorkflowOnline_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // FocusedNode is set by the right click that opened the menu. Each explore handler
            // passes the matching file's path to Utilities.Explore.
            var workflowName = lstWorkflows.FocusedNode[colWorkflow] as string;
            Utilities.Explore(Path.Combine(m_WorkflowsRootFolder, workflowName + ".CBMSWorkflow"));
        }

        private void btnExploreWorkflowOffline_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            var workflowName = lstWorkflows.FocusedNode[colWorkflow] as string;
            // Appending the extension after Path.Combine builds the same path as putting it inside
            // the call, as the live handler does.
            Utilities.Explore(Path.Combine(m_WorkflowsOfflineFolder, workflowName) + ".CBMSWorkflow");
        }

        private void lstDatabases_MouseUp(object sender, MouseEventArgs e)
        {
            if (string.IsNullOrEmpty(m_OfflineFolder))
                return;

            var tree = sender as TreeList;

            if (MouseButtons.Right == e.Button && Keys.None == ModifierKeys && TreeListState.Regular == tree.State)
            {
                var hit = tree.CalcHitInfo(new Point(e.X, e.Y));
                if (HitInfoType.Cell == hit.HitInfoType)
                {
                    lstDatabases.FocusedNode = hit.Node;
                    popupMenuRightDatabase.ShowPopup(Control.MousePosition);
                }
            }
        }

        /// <summary>
        /// Same refresh-or-remove rule as workflows; database names already include their
        /// extension, so none is added.
        /// </summary>
        private void btnCopyDatabaseToOffline_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (null != lstDatabases.FocusedNode)
            {
                var node = lstDatabases.FocusedNode;
                var databaseName = node[colDatabase] as string;

                var sourcePath = Path.Combine(m_DatabasesRootFolder, databaseName);
                var destinationPath = Path.Combine(m_DatabasesOfflineFolder, databaseName);

                if (File.Exists(sourcePath))
                {
                    Utilities.CopyFile(sourcePath, destinationPath, Utilities.CopyMode.CopyIfNewer, true);
                    node[colDbInTwoSources] = "B";
                    XtraMessageBox.Show(this, "Database '" + databaseName + "' has been successfully copied to the Offline folder.", this.Text);
                }
                else
                {
                    Utilities.DeleteFile(destinationPath, true);
                    lstDatabases.Nodes.Remove(node);
                    XtraMessageBox.Show(this, "Database '" + databaseName + "' has been successfully removed from the Offline folder.", this.Text);
                }
            }
        }

        private void btnExploreDatabaseOnline_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            var databaseName = lstDatabases.FocusedNode[colDatabase] as string;
            Utilities.Explore(Path.Combine(m_DatabasesRootFolder, databaseName));
        }

        private void btnExploreDatabaseOffline_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            var databaseName = lstDatabases.FocusedNode[colDatabase] as string;
            Utilities.Explore(Path.Combine(m_DatabasesOfflineFolder, databaseName));
        }

        private void lstTasks_MouseUp(object sender, MouseEventArgs e)
        {
            if (string.IsNullOrEmpty(m_OfflineFolder))
                return;

            var tree = sender as TreeList;

            if (MouseButtons.Right == e.Button && Keys.None == ModifierKeys && TreeListState.Regular == tree.State)
            {
                var hit = tree.CalcHitInfo(new Point(e.X, e.Y));
                if (HitInfoType.Cell == hit.HitInfoType)
                {
                    lstTasks.FocusedNode = hit.Node;
                    popupMenuRightTask.ShowPopup(Control.MousePosition);
                }
            }
        }

        /// <summary>
        /// Same refresh-or-remove rule as workflows, for *.CBMSTask files.
        /// </summary>
        private void btnCopyTaskToOffline_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (null != lstTasks.FocusedNode)
            {
                var node = lstTasks.FocusedNode;
                var taskName = node[colTask] as string;

                var sourcePath = Path.Combine(m_TasksRootFolder, taskName + ".CBMSTask");
                var destinationPath = Path.Combine(m_TasksOfflineFolder, taskName + ".CBMSTask");

                if (File.Exists(sourcePath))
                {
                    Utilities.CopyFile(sourcePath, destinationPath, Utilities.CopyMode.CopyIfNewer, true);
                    node[colTaskInTwoSources] = "B";
                    XtraMessageBox.Show(this, "Task '" + taskName + "' has been successfully copied to the Offline folder.", this.Text);
                }
                else
                {
                    Utilities.DeleteFile(destinationPath, true);
                    lstTasks.Nodes.Remove(node);
                    XtraMessageBox.Show(this, "Task '" + taskName + "' has been successfully removed from the Offline folder.", this.Text);
                }
            }
        }

        private void btnExploreTaskOnline_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            var taskName = lstTasks.FocusedNode[colTask] as string;
            Utilities.Explore(Path.Combine(m_TasksRootFolder, taskName + ".CBMSTask"));
        }

        private void btnExploreTaskOffline_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            var taskName = lstTasks.FocusedNode[colTask] as string;
            Utilities.Explore(Path.Combine(m_TasksOfflineFolder, taskName) + ".CBMSTask");
        }

        private void WinMetaServerServerDialog_SizeChanged(object sender, EventArgs e)
        {
            // Each lower panel is kept at a quarter of the form height. For example, Height 800
            // gives 200, so the task panel and the database panel each get about 200 pixels, and
            // the upper panels absorb the rest.
            int splitterDistance = this.Height / 4;

            splitContainerControl1.SplitterPosition = splitContainerControl1.Height - splitterDistance;
            splitContainerControl2.SplitterPosition = splitContainerControl2.Height - splitterDistance;
        }

        private void lstDatabases_CustomNodeCellEdit(object sender, GetCustomNodeCellEditEventArgs e)
        {
            // Chooses the editor per cell. The ODBC checkbox appears only on selected rows with an
            // ODBC-capable extension, and the overwrite checkbox only on selected rows. Other
            // cells get lblNothing, a read-only editor whose single-space NullText draws them
            // blank.
            if (colDbOdbc == e.Column)
            {
                bool selected = (bool)e.Node[colDbSelect] && AllowsOdbc((string)e.Node[colDatabase]);
                e.RepositoryItem = selected ? chkDbOdbc : lblNothing;
            }
            else if (colDbOverwrite == e.Column)
            {
                e.RepositoryItem = (bool)e.Node[colDbSelect] ? chkDbOverwrite : lblNothing;
            }
        }

        private static bool AllowsOdbc(string databaseName)
        {
            // The extension is lowered before the lookup, so "Sales.MDB" gives ".mdb" and matches.
            // A name with no extension gives an empty string and returns false.
            var allowsOdbcDsn = new List<string>(new string[] { ".accdb", ".mdb", ".sqlite", ".xls", ".xlsx" });
            return allowsOdbcDsn.Contains(Path.GetExtension(databaseName).ToLower());
        }

        private void chkDbSelect_CheckedChanged(object sender, EventArgs e)
        {
            // Focus is moved to the task list and back, which takes it out of the database list's
            // active check editor. The row's ODBC and overwrite cells, whose editors
            // CustomNodeCellEdit picks from the select value, then reflect the new check state.
            lstTasks.Focus();
            lstDatabases.Focus();
        }
    }
}
