namespace CreateInstaller.Modules.WindowsMetaServer
{
    partial class WinMetaServerServerDialog
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem1 = new DevExpress.Utils.ToolTipItem();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WinMetaServerServerDialog));
            this.mnuExploreWorkflows = new DevExpress.XtraBars.BarSubItem();
            this.btnExploreWorkflowOnline = new DevExpress.XtraBars.BarButtonItem();
            this.btnExploreWorkflowOffline = new DevExpress.XtraBars.BarButtonItem();
            this.btnCopyWorkflowToOffline = new DevExpress.XtraBars.BarButtonItem();
            this.barManagerPopupMenu = new DevExpress.XtraBars.BarManager(this.components);
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.mnuExploreTasks = new DevExpress.XtraBars.BarSubItem();
            this.btnExploreTaskOnline = new DevExpress.XtraBars.BarButtonItem();
            this.btnExploreTaskOffline = new DevExpress.XtraBars.BarButtonItem();
            this.btnCopyTaskToOffline = new DevExpress.XtraBars.BarButtonItem();
            this.mnuExploreDatabases = new DevExpress.XtraBars.BarSubItem();
            this.btnExploreDatabaseOnline = new DevExpress.XtraBars.BarButtonItem();
            this.btnExploreDatabaseOffline = new DevExpress.XtraBars.BarButtonItem();
            this.btnCopyDatabaseToOffline = new DevExpress.XtraBars.BarButtonItem();
            this.toolTipController = new DevExpress.Utils.ToolTipController(this.components);
            this.tipOffline = new DevExpress.XtraEditors.PictureEdit();
            this.chkApplication = new DevExpress.XtraEditors.CheckEdit();
            this.timerLoad = new System.Windows.Forms.Timer(this.components);
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.btnOK = new DevExpress.XtraEditors.SimpleButton();
            this.colWfInTwoSources = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.chkSelect = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.colWfSelect = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.colWorkflow = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.lstWorkflows = new DevExpress.XtraTreeList.TreeList();
            this.popupMenuRightWorkflow = new DevExpress.XtraBars.PopupMenu(this.components);
            this.splitContainerControl1 = new DevExpress.XtraEditors.SplitContainerControl();
            this.splitContainerControl2 = new DevExpress.XtraEditors.SplitContainerControl();
            this.lstDatabases = new DevExpress.XtraTreeList.TreeList();
            this.colDatabase = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.colDbSelect = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.chkDbSelect = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.colDbInTwoSources = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.colDbOdbc = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.chkDbOdbc = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.colDbOverwrite = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.chkDbOverwrite = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.lblNothing = new DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit();
            this.lstTasks = new DevExpress.XtraTreeList.TreeList();
            this.colTask = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.colTaskSelect = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.chkTaskSelect = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.colTaskInTwoSources = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.popupMenuRightTask = new DevExpress.XtraBars.PopupMenu(this.components);
            this.popupMenuRightDatabase = new DevExpress.XtraBars.PopupMenu(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.barManagerPopupMenu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tipOffline.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkApplication.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkSelect)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lstWorkflows)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuRightWorkflow)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).BeginInit();
            this.splitContainerControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl2)).BeginInit();
            this.splitContainerControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lstDatabases)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkDbSelect)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkDbOdbc)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkDbOverwrite)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblNothing)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lstTasks)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkTaskSelect)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuRightTask)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuRightDatabase)).BeginInit();
            this.SuspendLayout();
            // 
            // mnuExploreWorkflows
            // 
            this.mnuExploreWorkflows.Caption = "Explore Workflows";
            this.mnuExploreWorkflows.Id = 16;
            this.mnuExploreWorkflows.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.btnExploreWorkflowOnline),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnExploreWorkflowOffline)});
            this.mnuExploreWorkflows.Name = "mnuExploreWorkflows";
            // 
            // btnExploreWorkflowOnline
            // 
            this.btnExploreWorkflowOnline.Caption = "Live";
            this.btnExploreWorkflowOnline.Id = 17;
            this.btnExploreWorkflowOnline.Name = "btnExploreWorkflowOnline";
            this.btnExploreWorkflowOnline.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnExploreWorkflowOnline_ItemClick);
            // 
            // btnExploreWorkflowOffline
            // 
            this.btnExploreWorkflowOffline.Caption = "Offline";
            this.btnExploreWorkflowOffline.Id = 18;
            this.btnExploreWorkflowOffline.Name = "btnExploreWorkflowOffline";
            this.btnExploreWorkflowOffline.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnExploreWorkflowOffline_ItemClick);
            // 
            // btnCopyWorkflowToOffline
            // 
            this.btnCopyWorkflowToOffline.Caption = "Update this Offline Workflow";
            this.btnCopyWorkflowToOffline.Id = 9;
            this.btnCopyWorkflowToOffline.Name = "btnCopyWorkflowToOffline";
            this.btnCopyWorkflowToOffline.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnCopyWorkflowToOffline_ItemClick);
            // 
            // barManagerPopupMenu
            // 
            this.barManagerPopupMenu.DockControls.Add(this.barDockControlTop);
            this.barManagerPopupMenu.DockControls.Add(this.barDockControlBottom);
            this.barManagerPopupMenu.DockControls.Add(this.barDockControlLeft);
            this.barManagerPopupMenu.DockControls.Add(this.barDockControlRight);
            this.barManagerPopupMenu.Form = this;
            this.barManagerPopupMenu.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.btnCopyWorkflowToOffline,
            this.mnuExploreWorkflows,
            this.btnExploreWorkflowOnline,
            this.btnExploreWorkflowOffline,
            this.mnuExploreTasks,
            this.btnExploreTaskOnline,
            this.btnExploreTaskOffline,
            this.btnCopyTaskToOffline,
            this.mnuExploreDatabases,
            this.btnCopyDatabaseToOffline,
            this.btnExploreDatabaseOnline,
            this.btnExploreDatabaseOffline});
            this.barManagerPopupMenu.MaxItemId = 28;
            this.barManagerPopupMenu.ToolTipController = this.toolTipController;
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Manager = this.barManagerPopupMenu;
            this.barDockControlTop.Size = new System.Drawing.Size(534, 0);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 561);
            this.barDockControlBottom.Manager = this.barManagerPopupMenu;
            this.barDockControlBottom.Size = new System.Drawing.Size(534, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 0);
            this.barDockControlLeft.Manager = this.barManagerPopupMenu;
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 561);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(534, 0);
            this.barDockControlRight.Manager = this.barManagerPopupMenu;
            this.barDockControlRight.Size = new System.Drawing.Size(0, 561);
            // 
            // mnuExploreTasks
            // 
            this.mnuExploreTasks.Caption = "Explore Tasks";
            this.mnuExploreTasks.Id = 20;
            this.mnuExploreTasks.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.btnExploreTaskOnline),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnExploreTaskOffline)});
            this.mnuExploreTasks.Name = "mnuExploreTasks";
            // 
            // btnExploreTaskOnline
            // 
            this.btnExploreTaskOnline.Caption = "Live";
            this.btnExploreTaskOnline.Id = 21;
            this.btnExploreTaskOnline.Name = "btnExploreTaskOnline";
            this.btnExploreTaskOnline.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnExploreTaskOnline_ItemClick);
            // 
            // btnExploreTaskOffline
            // 
            this.btnExploreTaskOffline.Caption = "Offline";
            this.btnExploreTaskOffline.Id = 22;
            this.btnExploreTaskOffline.Name = "btnExploreTaskOffline";
            this.btnExploreTaskOffline.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnExploreTaskOffline_ItemClick);
            // 
            // btnCopyTaskToOffline
            // 
            this.btnCopyTaskToOffline.Caption = "Update this Offline Task";
            this.btnCopyTaskToOffline.Id = 23;
            this.btnCopyTaskToOffline.Name = "btnCopyTaskToOffline";
            this.btnCopyTaskToOffline.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnCopyTaskToOffline_ItemClick);
            // 
            // mnuExploreDatabases
            // 
            this.mnuExploreDatabases.Caption = "Explore Databases";
            this.mnuExploreDatabases.Id = 24;
            this.mnuExploreDatabases.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.btnExploreDatabaseOnline),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnExploreDatabaseOffline)});
            this.mnuExploreDatabases.Name = "mnuExploreDatabases";
            // 
            // btnExploreDatabaseOnline
            // 
            this.btnExploreDatabaseOnline.Caption = "Live";
            this.btnExploreDatabaseOnline.Id = 26;
            this.btnExploreDatabaseOnline.Name = "btnExploreDatabaseOnline";
            this.btnExploreDatabaseOnline.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnExploreDatabaseOnline_ItemClick);
            // 
            // btnExploreDatabaseOffline
            // 
            this.btnExploreDatabaseOffline.Caption = "Offline";
            this.btnExploreDatabaseOffline.Id = 27;
            this.btnExploreDatabaseOffline.Name = "btnExploreDatabaseOffline";
            this.btnExploreDatabaseOffline.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnExploreDatabaseOffline_ItemClick);
            // 
            // btnCopyDatabaseToOffline
            // 
            this.btnCopyDatabaseToOffline.Caption = "Update this Offline Database";
            this.btnCopyDatabaseToOffline.Id = 25;
            this.btnCopyDatabaseToOffline.Name = "btnCopyDatabaseToOffline";
            this.btnCopyDatabaseToOffline.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnCopyDatabaseToOffline_ItemClick);
            // 
            // toolTipController
            // 
            this.toolTipController.AutoPopDelay = 60000;
            this.toolTipController.GetActiveObjectInfo += new DevExpress.Utils.ToolTipControllerGetActiveObjectInfoEventHandler(this.toolTipController_GetActiveObjectInfo);
            // 
            // tipOffline
            // 
            this.tipOffline.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.tipOffline.EditValue = global::CreateInstaller.Properties.Resources.Info;
            this.tipOffline.Location = new System.Drawing.Point(12, 526);
            this.tipOffline.Name = "tipOffline";
            this.tipOffline.Properties.AllowFocused = false;
            this.tipOffline.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.tipOffline.Properties.Appearance.Options.UseBackColor = true;
            this.tipOffline.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.tipOffline.Size = new System.Drawing.Size(24, 23);
            toolTipItem1.Text = resources.GetString("toolTipItem1.Text");
            superToolTip1.Items.Add(toolTipItem1);
            this.tipOffline.SuperTip = superToolTip1;
            this.tipOffline.TabIndex = 2;
            this.tipOffline.ToolTipController = this.toolTipController;
            // 
            // chkApplication
            // 
            this.chkApplication.Location = new System.Drawing.Point(11, 8);
            this.chkApplication.Name = "chkApplication";
            this.chkApplication.Properties.Caption = "Include application";
            this.chkApplication.Size = new System.Drawing.Size(127, 19);
            this.chkApplication.TabIndex = 0;
            // 
            // timerLoad
            // 
            this.timerLoad.Tick += new System.EventHandler(this.timerLoad_Tick);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(447, 526);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "Cancel";
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.Location = new System.Drawing.Point(358, 526);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 3;
            this.btnOK.Text = "OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // colWfInTwoSources
            // 
            this.colWfInTwoSources.AppearanceCell.Options.UseTextOptions = true;
            this.colWfInTwoSources.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colWfInTwoSources.Name = "colWfInTwoSources";
            this.colWfInTwoSources.OptionsColumn.AllowSort = false;
            this.colWfInTwoSources.OptionsColumn.FixedWidth = true;
            this.colWfInTwoSources.OptionsColumn.ReadOnly = true;
            this.colWfInTwoSources.OptionsFilter.AllowFilter = false;
            this.colWfInTwoSources.Visible = true;
            this.colWfInTwoSources.VisibleIndex = 1;
            this.colWfInTwoSources.Width = 20;
            // 
            // chkSelect
            // 
            this.chkSelect.AutoHeight = false;
            this.chkSelect.Caption = "Check";
            this.chkSelect.Name = "chkSelect";
            // 
            // colWfSelect
            // 
            this.colWfSelect.ColumnEdit = this.chkSelect;
            this.colWfSelect.Name = "colWfSelect";
            this.colWfSelect.OptionsColumn.AllowSort = false;
            this.colWfSelect.OptionsColumn.FixedWidth = true;
            this.colWfSelect.OptionsFilter.AllowFilter = false;
            this.colWfSelect.Visible = true;
            this.colWfSelect.VisibleIndex = 0;
            this.colWfSelect.Width = 20;
            // 
            // colWorkflow
            // 
            this.colWorkflow.Caption = "Workflow";
            this.colWorkflow.FieldName = "Workflow";
            this.colWorkflow.Name = "colWorkflow";
            this.colWorkflow.OptionsColumn.AllowFocus = false;
            this.colWorkflow.OptionsColumn.AllowSort = false;
            this.colWorkflow.OptionsColumn.ReadOnly = true;
            this.colWorkflow.OptionsFilter.AllowFilter = false;
            this.colWorkflow.SortOrder = System.Windows.Forms.SortOrder.Ascending;
            this.colWorkflow.Visible = true;
            this.colWorkflow.VisibleIndex = 2;
            // 
            // lstWorkflows
            // 
            this.lstWorkflows.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lstWorkflows.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.colWorkflow,
            this.colWfSelect,
            this.colWfInTwoSources});
            this.lstWorkflows.Cursor = System.Windows.Forms.Cursors.Default;
            this.lstWorkflows.Location = new System.Drawing.Point(12, 0);
            this.lstWorkflows.Name = "lstWorkflows";
            this.lstWorkflows.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.lstWorkflows.OptionsView.FocusRectStyle = DevExpress.XtraTreeList.DrawFocusRectStyle.None;
            this.lstWorkflows.OptionsView.ShowHorzLines = false;
            this.lstWorkflows.OptionsView.ShowIndicator = false;
            this.lstWorkflows.OptionsView.ShowRoot = false;
            this.lstWorkflows.OptionsView.ShowVertLines = false;
            this.lstWorkflows.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.chkSelect});
            this.lstWorkflows.Size = new System.Drawing.Size(510, 160);
            this.lstWorkflows.TabIndex = 0;
            this.lstWorkflows.ToolTipController = this.toolTipController;
            this.lstWorkflows.MouseUp += new System.Windows.Forms.MouseEventHandler(this.lstWorkflows_MouseUp);
            // 
            // popupMenuRightWorkflow
            // 
            this.popupMenuRightWorkflow.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuExploreWorkflows),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnCopyWorkflowToOffline, true)});
            this.popupMenuRightWorkflow.Manager = this.barManagerPopupMenu;
            this.popupMenuRightWorkflow.Name = "popupMenuRightWorkflow";
            // 
            // splitContainerControl1
            // 
            this.splitContainerControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.splitContainerControl1.FixedPanel = DevExpress.XtraEditors.SplitFixedPanel.None;
            this.splitContainerControl1.Horizontal = false;
            this.splitContainerControl1.Location = new System.Drawing.Point(0, 34);
            this.splitContainerControl1.Name = "splitContainerControl1";
            this.splitContainerControl1.Panel1.Controls.Add(this.splitContainerControl2);
            this.splitContainerControl1.Panel1.Text = "Panel1";
            this.splitContainerControl1.Panel2.Controls.Add(this.lstTasks);
            this.splitContainerControl1.Panel2.Text = "Panel2";
            this.splitContainerControl1.Size = new System.Drawing.Size(534, 480);
            this.splitContainerControl1.SplitterPosition = 320;
            this.splitContainerControl1.TabIndex = 1;
            this.splitContainerControl1.Text = "splitContainerControl1";
            // 
            // splitContainerControl2
            // 
            this.splitContainerControl2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerControl2.FixedPanel = DevExpress.XtraEditors.SplitFixedPanel.None;
            this.splitContainerControl2.Horizontal = false;
            this.splitContainerControl2.Location = new System.Drawing.Point(0, 0);
            this.splitContainerControl2.Name = "splitContainerControl2";
            this.splitContainerControl2.Panel1.Controls.Add(this.lstWorkflows);
            this.splitContainerControl2.Panel1.Text = "Panel1";
            this.splitContainerControl2.Panel2.Controls.Add(this.lstDatabases);
            this.splitContainerControl2.Panel2.Text = "Panel2";
            this.splitContainerControl2.Size = new System.Drawing.Size(534, 320);
            this.splitContainerControl2.SplitterPosition = 160;
            this.splitContainerControl2.TabIndex = 2;
            this.splitContainerControl2.Text = "splitContainerControl2";
            // 
            // lstDatabases
            // 
            this.lstDatabases.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lstDatabases.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.colDatabase,
            this.colDbSelect,
            this.colDbInTwoSources,
            this.colDbOdbc,
            this.colDbOverwrite});
            this.lstDatabases.Cursor = System.Windows.Forms.Cursors.Default;
            this.lstDatabases.Location = new System.Drawing.Point(12, 0);
            this.lstDatabases.Name = "lstDatabases";
            this.lstDatabases.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.lstDatabases.OptionsView.FocusRectStyle = DevExpress.XtraTreeList.DrawFocusRectStyle.None;
            this.lstDatabases.OptionsView.ShowHorzLines = false;
            this.lstDatabases.OptionsView.ShowIndicator = false;
            this.lstDatabases.OptionsView.ShowRoot = false;
            this.lstDatabases.OptionsView.ShowVertLines = false;
            this.lstDatabases.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.chkDbSelect,
            this.chkDbOdbc,
            this.chkDbOverwrite,
            this.lblNothing});
            this.lstDatabases.Size = new System.Drawing.Size(510, 148);
            this.lstDatabases.TabIndex = 1;
            this.lstDatabases.ToolTipController = this.toolTipController;
            this.lstDatabases.CustomNodeCellEdit += new DevExpress.XtraTreeList.GetCustomNodeCellEditEventHandler(this.lstDatabases_CustomNodeCellEdit);
            this.lstDatabases.MouseUp += new System.Windows.Forms.MouseEventHandler(this.lstDatabases_MouseUp);
            // 
            // colDatabase
            // 
            this.colDatabase.Caption = "Database";
            this.colDatabase.FieldName = "Database";
            this.colDatabase.Name = "colDatabase";
            this.colDatabase.OptionsColumn.AllowEdit = false;
            this.colDatabase.OptionsColumn.AllowFocus = false;
            this.colDatabase.OptionsColumn.AllowSort = false;
            this.colDatabase.OptionsColumn.ReadOnly = true;
            this.colDatabase.OptionsFilter.AllowFilter = false;
            this.colDatabase.SortOrder = System.Windows.Forms.SortOrder.Ascending;
            this.colDatabase.Visible = true;
            this.colDatabase.VisibleIndex = 2;
            this.colDatabase.Width = 248;
            // 
            // colDbSelect
            // 
            this.colDbSelect.ColumnEdit = this.chkDbSelect;
            this.colDbSelect.Name = "colDbSelect";
            this.colDbSelect.OptionsColumn.AllowSort = false;
            this.colDbSelect.OptionsColumn.FixedWidth = true;
            this.colDbSelect.OptionsFilter.AllowFilter = false;
            this.colDbSelect.Visible = true;
            this.colDbSelect.VisibleIndex = 0;
            this.colDbSelect.Width = 20;
            // 
            // chkDbSelect
            // 
            this.chkDbSelect.AutoHeight = false;
            this.chkDbSelect.Caption = "Check";
            this.chkDbSelect.Name = "chkDbSelect";
            this.chkDbSelect.CheckedChanged += new System.EventHandler(this.chkDbSelect_CheckedChanged);
            // 
            // colDbInTwoSources
            // 
            this.colDbInTwoSources.AppearanceCell.Options.UseTextOptions = true;
            this.colDbInTwoSources.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colDbInTwoSources.Name = "colDbInTwoSources";
            this.colDbInTwoSources.OptionsColumn.AllowSort = false;
            this.colDbInTwoSources.OptionsColumn.FixedWidth = true;
            this.colDbInTwoSources.OptionsColumn.ReadOnly = true;
            this.colDbInTwoSources.OptionsFilter.AllowFilter = false;
            this.colDbInTwoSources.Visible = true;
            this.colDbInTwoSources.VisibleIndex = 1;
            this.colDbInTwoSources.Width = 20;
            // 
            // colDbOdbc
            // 
            this.colDbOdbc.AppearanceHeader.Options.UseTextOptions = true;
            this.colDbOdbc.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colDbOdbc.Caption = "Create ODBC DSN";
            this.colDbOdbc.ColumnEdit = this.chkDbOdbc;
            this.colDbOdbc.FieldName = "Create ODBC DSN";
            this.colDbOdbc.Name = "colDbOdbc";
            this.colDbOdbc.OptionsColumn.AllowSort = false;
            this.colDbOdbc.OptionsColumn.FixedWidth = true;
            this.colDbOdbc.OptionsFilter.AllowFilter = false;
            this.colDbOdbc.Visible = true;
            this.colDbOdbc.VisibleIndex = 3;
            this.colDbOdbc.Width = 110;
            // 
            // chkDbOdbc
            // 
            this.chkDbOdbc.AutoHeight = false;
            this.chkDbOdbc.Name = "chkDbOdbc";
            // 
            // colDbOverwrite
            // 
            this.colDbOverwrite.AppearanceHeader.Options.UseTextOptions = true;
            this.colDbOverwrite.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colDbOverwrite.Caption = "Overwrite Target";
            this.colDbOverwrite.ColumnEdit = this.chkDbOverwrite;
            this.colDbOverwrite.FieldName = "Overwrite Target";
            this.colDbOverwrite.Name = "colDbOverwrite";
            this.colDbOverwrite.OptionsColumn.AllowSort = false;
            this.colDbOverwrite.OptionsColumn.FixedWidth = true;
            this.colDbOverwrite.OptionsFilter.AllowFilter = false;
            this.colDbOverwrite.Visible = true;
            this.colDbOverwrite.VisibleIndex = 4;
            this.colDbOverwrite.Width = 110;
            // 
            // chkDbOverwrite
            // 
            this.chkDbOverwrite.AutoHeight = false;
            this.chkDbOverwrite.Name = "chkDbOverwrite";
            // 
            // lblNothing
            // 
            this.lblNothing.Name = "lblNothing";
            this.lblNothing.NullText = " ";
            this.lblNothing.ReadOnly = true;
            // 
            // lstTasks
            // 
            this.lstTasks.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lstTasks.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.colTask,
            this.colTaskSelect,
            this.colTaskInTwoSources});
            this.lstTasks.Location = new System.Drawing.Point(12, 0);
            this.lstTasks.Name = "lstTasks";
            this.lstTasks.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.lstTasks.OptionsView.FocusRectStyle = DevExpress.XtraTreeList.DrawFocusRectStyle.None;
            this.lstTasks.OptionsView.ShowHorzLines = false;
            this.lstTasks.OptionsView.ShowIndicator = false;
            this.lstTasks.OptionsView.ShowRoot = false;
            this.lstTasks.OptionsView.ShowVertLines = false;
            this.lstTasks.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.chkTaskSelect});
            this.lstTasks.Size = new System.Drawing.Size(510, 148);
            this.lstTasks.TabIndex = 0;
            this.lstTasks.ToolTipController = this.toolTipController;
            this.lstTasks.MouseUp += new System.Windows.Forms.MouseEventHandler(this.lstTasks_MouseUp);
            // 
            // colTask
            // 
            this.colTask.Caption = "Task";
            this.colTask.FieldName = "Task";
            this.colTask.Name = "colTask";
            this.colTask.OptionsColumn.AllowEdit = false;
            this.colTask.OptionsColumn.AllowFocus = false;
            this.colTask.OptionsColumn.AllowSort = false;
            this.colTask.OptionsColumn.ReadOnly = true;
            this.colTask.OptionsFilter.AllowFilter = false;
            this.colTask.SortOrder = System.Windows.Forms.SortOrder.Ascending;
            this.colTask.Visible = true;
            this.colTask.VisibleIndex = 2;
            // 
            // colTaskSelect
            // 
            this.colTaskSelect.ColumnEdit = this.chkTaskSelect;
            this.colTaskSelect.Name = "colTaskSelect";
            this.colTaskSelect.OptionsColumn.AllowSort = false;
            this.colTaskSelect.OptionsColumn.FixedWidth = true;
            this.colTaskSelect.OptionsFilter.AllowFilter = false;
            this.colTaskSelect.Visible = true;
            this.colTaskSelect.VisibleIndex = 0;
            this.colTaskSelect.Width = 20;
            // 
            // chkTaskSelect
            // 
            this.chkTaskSelect.AutoHeight = false;
            this.chkTaskSelect.Caption = "Check";
            this.chkTaskSelect.Name = "chkTaskSelect";
            // 
            // colTaskInTwoSources
            // 
            this.colTaskInTwoSources.AppearanceCell.Options.UseTextOptions = true;
            this.colTaskInTwoSources.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colTaskInTwoSources.Name = "colTaskInTwoSources";
            this.colTaskInTwoSources.OptionsColumn.AllowSort = false;
            this.colTaskInTwoSources.OptionsColumn.FixedWidth = true;
            this.colTaskInTwoSources.OptionsColumn.ReadOnly = true;
            this.colTaskInTwoSources.OptionsFilter.AllowFilter = false;
            this.colTaskInTwoSources.Visible = true;
            this.colTaskInTwoSources.VisibleIndex = 1;
            this.colTaskInTwoSources.Width = 20;
            // 
            // popupMenuRightTask
            // 
            this.popupMenuRightTask.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuExploreTasks),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnCopyTaskToOffline, true)});
            this.popupMenuRightTask.Manager = this.barManagerPopupMenu;
            this.popupMenuRightTask.Name = "popupMenuRightTask";
            // 
            // popupMenuRightDatabase
            // 
            this.popupMenuRightDatabase.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuExploreDatabases),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnCopyDatabaseToOffline, true)});
            this.popupMenuRightDatabase.Manager = this.barManagerPopupMenu;
            this.popupMenuRightDatabase.Name = "popupMenuRightDatabase";
            // 
            // WinMetaServerServerDialog
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(534, 561);
            this.Controls.Add(this.tipOffline);
            this.Controls.Add(this.chkApplication);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.splitContainerControl1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "WinMetaServerServerDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "MetaServer - Server - Setup";
            this.Load += new System.EventHandler(this.WinMetaServerServerDialog_Load);
            this.SizeChanged += new System.EventHandler(this.WinMetaServerServerDialog_SizeChanged);
            ((System.ComponentModel.ISupportInitialize)(this.barManagerPopupMenu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tipOffline.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkApplication.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkSelect)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lstWorkflows)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuRightWorkflow)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).EndInit();
            this.splitContainerControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl2)).EndInit();
            this.splitContainerControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.lstDatabases)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkDbSelect)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkDbOdbc)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkDbOverwrite)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblNothing)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lstTasks)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkTaskSelect)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuRightTask)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuRightDatabase)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private DevExpress.XtraBars.BarSubItem mnuExploreWorkflows;
        private DevExpress.XtraBars.BarButtonItem btnExploreWorkflowOnline;
        private DevExpress.XtraBars.BarButtonItem btnExploreWorkflowOffline;
        private DevExpress.XtraBars.BarButtonItem btnCopyWorkflowToOffline;
        private DevExpress.XtraBars.BarManager barManagerPopupMenu;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraEditors.PictureEdit tipOffline;
        private DevExpress.Utils.ToolTipController toolTipController;
        private DevExpress.XtraEditors.CheckEdit chkApplication;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.SimpleButton btnOK;
        private DevExpress.XtraTreeList.TreeList lstWorkflows;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colWorkflow;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colWfSelect;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit chkSelect;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colWfInTwoSources;
        private System.Windows.Forms.Timer timerLoad;
        private DevExpress.XtraBars.PopupMenu popupMenuRightWorkflow;
        private DevExpress.XtraEditors.SplitContainerControl splitContainerControl1;
        private DevExpress.XtraTreeList.TreeList lstTasks;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colTask;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colTaskSelect;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colTaskInTwoSources;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit chkTaskSelect;
        private DevExpress.XtraBars.PopupMenu popupMenuRightTask;
        private DevExpress.XtraBars.BarSubItem mnuExploreTasks;
        private DevExpress.XtraBars.BarButtonItem btnExploreTaskOnline;
        private DevExpress.XtraBars.BarButtonItem btnExploreTaskOffline;
        private DevExpress.XtraBars.BarButtonItem btnCopyTaskToOffline;
        private DevExpress.XtraEditors.SplitContainerControl splitContainerControl2;
        private DevExpress.XtraTreeList.TreeList lstDatabases;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colDatabase;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colDbSelect;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit chkDbSelect;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colDbInTwoSources;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colDbOdbc;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit chkDbOdbc;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colDbOverwrite;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit chkDbOverwrite;
        private DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit lblNothing;
        private DevExpress.XtraBars.BarSubItem mnuExploreDatabases;
        private DevExpress.XtraBars.BarButtonItem btnCopyDatabaseToOffline;
        private DevExpress.XtraBars.PopupMenu popupMenuRightDatabase;
        private DevExpress.XtraBars.BarButtonItem btnExploreDatabaseOnline;
        private DevExpress.XtraBars.BarButtonItem btnExploreDatabaseOffline;
    }
}
