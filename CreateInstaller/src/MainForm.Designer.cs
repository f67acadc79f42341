namespace CreateInstaller
{
    partial class MainForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem1 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip2 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem2 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem2 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip3 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem3 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem3 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip4 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem4 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem4 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip5 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem5 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem5 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip6 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem6 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem6 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip7 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem8 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip8 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem9 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip9 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem10 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip10 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem11 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip11 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem7 = new DevExpress.Utils.ToolTipItem();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.btnClose = new DevExpress.XtraEditors.SimpleButton();
            this.btnBuild = new DevExpress.XtraEditors.SimpleButton();
            this.btnSave = new DevExpress.XtraEditors.SimpleButton();
            this.lstProfile = new DevExpress.XtraEditors.ComboBoxEdit();
            this.lblProfile = new DevExpress.XtraEditors.LabelControl();
            this.lblDescription = new DevExpress.XtraEditors.LabelControl();
            this.btnUpdates = new DevExpress.XtraEditors.SimpleButton();
            this.txtDescription = new DevExpress.XtraEditors.TextEdit();
            this.lblModules = new DevExpress.XtraEditors.LabelControl();
            this.lblVersion = new DevExpress.XtraEditors.LabelControl();
            this.lstModules = new DevExpress.XtraTreeList.TreeList();
            this.colNumber = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.colModule = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.colLabel = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.colDescription = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.txtVersion = new DevExpress.XtraEditors.TextEdit();
            this.btnAdd = new DevExpress.XtraEditors.DropDownButton();
            this.popupMenuAdd = new DevExpress.XtraBars.PopupMenu(this.components);
            this.mnuCapture = new DevExpress.XtraBars.BarSubItem();
            this.btnKcConnectors = new DevExpress.XtraBars.BarButtonItem();
            this.mnuExpress = new DevExpress.XtraBars.BarSubItem();
            this.btnKxpConnectors = new DevExpress.XtraBars.BarButtonItem();
            this.btnKxpActivationCode = new DevExpress.XtraBars.BarButtonItem();
            this.btnKxpBatches = new DevExpress.XtraBars.BarButtonItem();
            this.btnKxpScannerProfiles = new DevExpress.XtraBars.BarButtonItem();
            this.mnuExpressPrograms = new DevExpress.XtraBars.BarSubItem();
            this.btnAutoBites = new DevExpress.XtraBars.BarButtonItem();
            this.mnuAutoBites = new DevExpress.XtraBars.BarSubItem();
            this.btnAutoBitesProfiles = new DevExpress.XtraBars.BarButtonItem();
            this.btnCommander = new DevExpress.XtraBars.BarButtonItem();
            this.mnuPrograms = new DevExpress.XtraBars.BarSubItem();
            this.btnBarCodeGenerator = new DevExpress.XtraBars.BarButtonItem();
            this.btnCreateInstaller = new DevExpress.XtraBars.BarButtonItem();
            this.btnMailMatcher = new DevExpress.XtraBars.BarButtonItem();
            this.mnuMetaServer = new DevExpress.XtraBars.BarSubItem();
            this.btnMetaServerServer = new DevExpress.XtraBars.BarButtonItem();
            this.btnMetaServerAdmin = new DevExpress.XtraBars.BarButtonItem();
            this.btnMetaServerValidate = new DevExpress.XtraBars.BarButtonItem();
            this.btnMetaServerSearchablePdf = new DevExpress.XtraBars.BarButtonItem();
            this.btnFiles = new DevExpress.XtraBars.BarButtonItem();
            this.btnFolders = new DevExpress.XtraBars.BarButtonItem();
            this.barManagerPopupMenu = new DevExpress.XtraBars.BarManager(this.components);
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.btnNewProfile = new DevExpress.XtraBars.BarButtonItem();
            this.btnDeleteProfile = new DevExpress.XtraBars.BarButtonItem();
            this.btnRenameProfile = new DevExpress.XtraBars.BarButtonItem();
            this.btnNewField = new DevExpress.XtraBars.BarButtonItem();
            this.btnRenameField = new DevExpress.XtraBars.BarButtonItem();
            this.btnDeleteField = new DevExpress.XtraBars.BarButtonItem();
            this.btnKxpJob = new DevExpress.XtraBars.BarButtonItem();
            this.btnExploreJobsOffline = new DevExpress.XtraBars.BarButtonItem();
            this.mnuExplore = new DevExpress.XtraBars.BarSubItem();
            this.btnExploreJobsOnline = new DevExpress.XtraBars.BarButtonItem();
            this.mnuExploreJobs = new DevExpress.XtraBars.BarSubItem();
            this.btnExploreBatchesOnline = new DevExpress.XtraBars.BarButtonItem();
            this.mnuExploreBatches = new DevExpress.XtraBars.BarSubItem();
            this.btnExploreBatchesOffline = new DevExpress.XtraBars.BarButtonItem();
            this.mnuExploreScannerProfiles = new DevExpress.XtraBars.BarSubItem();
            this.btnExploreScannerProfilesOnline = new DevExpress.XtraBars.BarButtonItem();
            this.btnExploreScannerProfilesOffline = new DevExpress.XtraBars.BarButtonItem();
            this.btnPublish = new DevExpress.XtraBars.BarButtonItem();
            this.btnBuildBase = new DevExpress.XtraBars.BarButtonItem();
            this.btnExploreJobsOnline2 = new DevExpress.XtraBars.BarButtonItem();
            this.btnExploreBatchesOnline2 = new DevExpress.XtraBars.BarButtonItem();
            this.btnExploreScannerProfilesOnline2 = new DevExpress.XtraBars.BarButtonItem();
            this.mnuOffline = new DevExpress.XtraBars.BarSubItem();
            this.btnUploadInstaller = new DevExpress.XtraBars.BarButtonItem();
            this.mnuBarCodeGenerator = new DevExpress.XtraBars.BarSubItem();
            this.btnBarCodeGeneratorProfiles = new DevExpress.XtraBars.BarButtonItem();
            this.mnuExploreInstallers = new DevExpress.XtraBars.BarSubItem();
            this.btnExploreInstallers = new DevExpress.XtraBars.BarButtonItem();
            this.btnExplorePublishedInstallers = new DevExpress.XtraBars.BarButtonItem();
            this.btnExploreInstallers2 = new DevExpress.XtraBars.BarButtonItem();
            this.btnExploreDownloadFolder = new DevExpress.XtraBars.BarButtonItem();
            this.btnPublishMultiple = new DevExpress.XtraBars.BarButtonItem();
            this.btnUploadBeta = new DevExpress.XtraBars.BarButtonItem();
            this.btnInstallBeta = new DevExpress.XtraBars.BarButtonItem();
            this.mnuShared = new DevExpress.XtraBars.BarSubItem();
            this.mnuBeta = new DevExpress.XtraBars.BarSubItem();
            this.btnArchiveExpired = new DevExpress.XtraBars.BarButtonItem();
            this.chkKeepOnDisk = new DevExpress.XtraBars.BarCheckItem();
            this.btnExploreBuild = new DevExpress.XtraBars.BarButtonItem();
            this.mnuExploreAutoBites = new DevExpress.XtraBars.BarSubItem();
            this.btnExploreAutoBitesOnline = new DevExpress.XtraBars.BarButtonItem();
            this.btnExploreAutoBitesOffline = new DevExpress.XtraBars.BarButtonItem();
            this.btnExploreAutoBitesOnline2 = new DevExpress.XtraBars.BarButtonItem();
            this.btnExploreBarCodesOnline2 = new DevExpress.XtraBars.BarButtonItem();
            this.mnuExploreBarCodes = new DevExpress.XtraBars.BarSubItem();
            this.btnExploreBarCodesOnline = new DevExpress.XtraBars.BarButtonItem();
            this.btnExploreBarCodesOffline = new DevExpress.XtraBars.BarButtonItem();
            this.chkListPublishableOnly = new DevExpress.XtraBars.BarCheckItem();
            this.btnExploreWorkflowsOnline2 = new DevExpress.XtraBars.BarButtonItem();
            this.mnuExploreWorkflows = new DevExpress.XtraBars.BarSubItem();
            this.btnExploreWorkflowsOnline = new DevExpress.XtraBars.BarButtonItem();
            this.btnExploreWorkflowsOffline = new DevExpress.XtraBars.BarButtonItem();
            this.toolTipControllerPopupMenu = new DevExpress.Utils.ToolTipController(this.components);
            this.btnDelete = new DevExpress.XtraEditors.SimpleButton();
            this.popupMenuProfile = new DevExpress.XtraBars.PopupMenu(this.components);
            this.splitProfile = new DevExpress.XtraEditors.SplitContainerControl();
            this.btnInsertDate = new DevExpress.XtraEditors.SimpleButton();
            this.tipPack = new DevExpress.XtraEditors.PictureEdit();
            this.tipDescription = new DevExpress.XtraEditors.PictureEdit();
            this.chkPack = new DevExpress.XtraEditors.CheckEdit();
            this.btnReload = new DevExpress.XtraEditors.SimpleButton();
            this.btnHistory = new DevExpress.XtraEditors.SimpleButton();
            this.txtHistory = new DevExpress.XtraEditors.MemoEdit();
            this.lblHistory = new DevExpress.XtraEditors.LabelControl();
            this.chkInstallDemo = new DevExpress.XtraEditors.CheckEdit();
            this.tipInstallDemo = new DevExpress.XtraEditors.PictureEdit();
            this.txtDownloadLinkInfo = new DevExpress.XtraEditors.LabelControl();
            this.btnUpload = new DevExpress.XtraEditors.SimpleButton();
            this.chkUninstaller = new DevExpress.XtraEditors.CheckEdit();
            this.txtDownloadLink = new DevExpress.XtraEditors.TextEdit();
            this.btnEdit = new DevExpress.XtraEditors.SimpleButton();
            this.lblDownloadLink = new DevExpress.XtraEditors.LabelControl();
            this.btnCopyDownloadLink = new DevExpress.XtraEditors.SimpleButton();
            this.btnBrowseDownloadLink = new DevExpress.XtraEditors.SimpleButton();
            this.btnMoveDown = new DevExpress.XtraEditors.SimpleButton();
            this.btnMoveUp = new DevExpress.XtraEditors.SimpleButton();
            this.tipInstaller = new DevExpress.XtraEditors.PictureEdit();
            this.timerLoad = new System.Windows.Forms.Timer(this.components);
            this.btnHelp = new DevExpress.XtraEditors.SimpleButton();
            this.btnMaster = new DevExpress.XtraEditors.DropDownButton();
            this.popupMenuMaster = new DevExpress.XtraBars.PopupMenu(this.components);
            this.btnSetup = new DevExpress.XtraEditors.SimpleButton();
            this.btnExplore = new DevExpress.XtraEditors.DropDownButton();
            this.popupMenuExplore = new DevExpress.XtraBars.PopupMenu(this.components);
            this.tipProfile = new DevExpress.XtraEditors.PictureEdit();
            ((System.ComponentModel.ISupportInitialize)(this.lstProfile.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDescription.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lstModules)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtVersion.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuAdd)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManagerPopupMenu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuProfile)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitProfile)).BeginInit();
            this.splitProfile.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tipPack.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tipDescription.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkPack.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtHistory.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkInstallDemo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tipInstallDemo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkUninstaller.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDownloadLink.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tipInstaller.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuMaster)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuExplore)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tipProfile.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Location = new System.Drawing.Point(647, 451);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 13;
            this.btnClose.Text = "Close";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnBuild
            // 
            this.btnBuild.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnBuild.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnBuild.Enabled = false;
            this.btnBuild.Location = new System.Drawing.Point(558, 10);
            this.btnBuild.Name = "btnBuild";
            this.btnBuild.Size = new System.Drawing.Size(75, 23);
            this.btnBuild.TabIndex = 4;
            this.btnBuild.Text = "Build";
            this.btnBuild.Click += new System.EventHandler(this.btnBuild_Click);
            // 
            // btnSave
            // 
            this.btnSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSave.Enabled = false;
            this.btnSave.Location = new System.Drawing.Point(469, 10);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 3;
            this.btnSave.Text = "Save";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // lstProfile
            // 
            this.lstProfile.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lstProfile.Location = new System.Drawing.Point(145, 12);
            this.lstProfile.Name = "lstProfile";
            this.lstProfile.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lstProfile.Properties.DropDownRows = 50;
            this.lstProfile.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.lstProfile.Properties.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.lstProfile_Properties_ButtonClick);
            this.lstProfile.Size = new System.Drawing.Size(310, 20);
            this.lstProfile.TabIndex = 2;
            this.lstProfile.SelectedIndexChanged += new System.EventHandler(this.lstProfile_SelectedIndexChanged);
            // 
            // lblProfile
            // 
            this.lblProfile.Location = new System.Drawing.Point(12, 15);
            this.lblProfile.Name = "lblProfile";
            this.lblProfile.Size = new System.Drawing.Size(34, 13);
            this.lblProfile.TabIndex = 0;
            this.lblProfile.Text = "Profile:";
            // 
            // lblDescription
            // 
            this.lblDescription.Location = new System.Drawing.Point(12, 5);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new System.Drawing.Size(57, 13);
            this.lblDescription.TabIndex = 0;
            this.lblDescription.Text = "Description:";
            // 
            // btnUpdates
            // 
            this.btnUpdates.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnUpdates.Location = new System.Drawing.Point(513, 451);
            this.btnUpdates.Name = "btnUpdates";
            this.btnUpdates.Size = new System.Drawing.Size(120, 23);
            this.btnUpdates.TabIndex = 12;
            this.btnUpdates.Text = "Check for Updates";
            this.btnUpdates.Click += new System.EventHandler(this.btnUpdates_Click);
            // 
            // txtDescription
            // 
            this.txtDescription.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtDescription.Location = new System.Drawing.Point(145, 2);
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.Size = new System.Drawing.Size(310, 20);
            this.txtDescription.TabIndex = 2;
            this.txtDescription.EditValueChanged += new System.EventHandler(this.txtDescription_EditValueChanged);
            // 
            // lblModules
            // 
            this.lblModules.Location = new System.Drawing.Point(12, 3);
            this.lblModules.Name = "lblModules";
            this.lblModules.Size = new System.Drawing.Size(43, 13);
            this.lblModules.TabIndex = 0;
            this.lblModules.Text = "Modules:";
            // 
            // lblVersion
            // 
            this.lblVersion.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblVersion.Location = new System.Drawing.Point(472, 5);
            this.lblVersion.Name = "lblVersion";
            this.lblVersion.Size = new System.Drawing.Size(39, 13);
            this.lblVersion.TabIndex = 3;
            this.lblVersion.Text = "Version:";
            // 
            // lstModules
            // 
            this.lstModules.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lstModules.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.colNumber,
            this.colModule,
            this.colLabel,
            this.colDescription});
            this.lstModules.Cursor = System.Windows.Forms.Cursors.Default;
            this.lstModules.Location = new System.Drawing.Point(145, 0);
            this.lstModules.Name = "lstModules";
            this.lstModules.OptionsBehavior.AllowExpandOnDblClick = false;
            this.lstModules.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.lstModules.OptionsView.FocusRectStyle = DevExpress.XtraTreeList.DrawFocusRectStyle.None;
            this.lstModules.OptionsView.ShowHorzLines = false;
            this.lstModules.OptionsView.ShowIndicator = false;
            this.lstModules.OptionsView.ShowVertLines = false;
            this.lstModules.Size = new System.Drawing.Size(488, 152);
            this.lstModules.TabIndex = 1;
            this.lstModules.FocusedNodeChanged += new DevExpress.XtraTreeList.FocusedNodeChangedEventHandler(this.lstModules_FocusedNodeChanged);
            this.lstModules.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.lstModules_MouseDoubleClick);
            // 
            // colNumber
            // 
            this.colNumber.AppearanceCell.Options.UseTextOptions = true;
            this.colNumber.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colNumber.Name = "colNumber";
            this.colNumber.OptionsColumn.AllowSort = false;
            this.colNumber.OptionsColumn.FixedWidth = true;
            this.colNumber.OptionsColumn.ReadOnly = true;
            this.colNumber.OptionsFilter.AllowFilter = false;
            this.colNumber.Visible = true;
            this.colNumber.VisibleIndex = 0;
            this.colNumber.Width = 45;
            // 
            // colModule
            // 
            this.colModule.Name = "colModule";
            this.colModule.OptionsColumn.AllowEdit = false;
            this.colModule.OptionsColumn.AllowSort = false;
            this.colModule.OptionsColumn.ReadOnly = true;
            this.colModule.OptionsFilter.AllowFilter = false;
            // 
            // colLabel
            // 
            this.colLabel.Caption = "Type";
            this.colLabel.FieldName = "Type";
            this.colLabel.Name = "colLabel";
            this.colLabel.OptionsColumn.AllowEdit = false;
            this.colLabel.OptionsColumn.AllowFocus = false;
            this.colLabel.OptionsColumn.AllowSort = false;
            this.colLabel.OptionsColumn.ReadOnly = true;
            this.colLabel.OptionsFilter.AllowFilter = false;
            this.colLabel.Visible = true;
            this.colLabel.VisibleIndex = 1;
            this.colLabel.Width = 150;
            // 
            // colDescription
            // 
            this.colDescription.Caption = "Description";
            this.colDescription.FieldName = "Description";
            this.colDescription.Name = "colDescription";
            this.colDescription.OptionsColumn.AllowEdit = false;
            this.colDescription.OptionsColumn.AllowFocus = false;
            this.colDescription.OptionsColumn.AllowSort = false;
            this.colDescription.OptionsColumn.ReadOnly = true;
            this.colDescription.OptionsFilter.AllowFilter = false;
            this.colDescription.Visible = true;
            this.colDescription.VisibleIndex = 2;
            this.colDescription.Width = 150;
            // 
            // txtVersion
            // 
            this.txtVersion.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtVersion.Location = new System.Drawing.Point(517, 2);
            this.txtVersion.Name = "txtVersion";
            this.txtVersion.Size = new System.Drawing.Size(116, 20);
            this.txtVersion.TabIndex = 4;
            this.txtVersion.EditValueChanged += new System.EventHandler(this.txtVersion_EditValueChanged);
            // 
            // btnAdd
            // 
            this.btnAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAdd.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnAdd.DropDownArrowStyle = DevExpress.XtraEditors.DropDownArrowStyle.Show;
            this.btnAdd.DropDownControl = this.popupMenuAdd;
            this.btnAdd.Location = new System.Drawing.Point(647, 0);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(75, 23);
            this.btnAdd.TabIndex = 2;
            this.btnAdd.Text = "Add";
            // 
            // popupMenuAdd
            // 
            this.popupMenuAdd.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuCapture),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuExpress),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuPrograms),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnFiles),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnFolders)});
            this.popupMenuAdd.Manager = this.barManagerPopupMenu;
            this.popupMenuAdd.Name = "popupMenuAdd";
            this.popupMenuAdd.BeforePopup += new System.ComponentModel.CancelEventHandler(this.popupMenuAdd_BeforePopup);
            // 
            // mnuCapture
            // 
            this.mnuCapture.Caption = "Galtarix Capture";
            this.mnuCapture.Id = 66;
            this.mnuCapture.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.btnKcConnectors)});
            this.mnuCapture.Name = "mnuCapture";
            // 
            // btnKcConnectors
            // 
            this.btnKcConnectors.Caption = "Export Connectors";
            this.btnKcConnectors.Id = 67;
            this.btnKcConnectors.Name = "btnKcConnectors";
            this.btnKcConnectors.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnKcConnectors_ItemClick);
            // 
            // mnuExpress
            // 
            this.mnuExpress.Caption = "Galtarix Express";
            this.mnuExpress.Id = 8;
            this.mnuExpress.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.btnKxpConnectors),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnKxpActivationCode),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnKxpBatches),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnKxpScannerProfiles),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuExpressPrograms, true)});
            this.mnuExpress.Name = "mnuExpress";
            // 
            // btnKxpConnectors
            // 
            this.btnKxpConnectors.Caption = "Export Connectors...";
            this.btnKxpConnectors.Id = 12;
            this.btnKxpConnectors.Name = "btnKxpConnectors";
            this.btnKxpConnectors.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnKxpConnectors_ItemClick);
            // 
            // btnKxpActivationCode
            // 
            this.btnKxpActivationCode.Caption = "Activation Codes...";
            this.btnKxpActivationCode.Enabled = false;
            this.btnKxpActivationCode.Id = 14;
            this.btnKxpActivationCode.Name = "btnKxpActivationCode";
            this.btnKxpActivationCode.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.btnKxpActivationCode.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnKxpActivationCode_ItemClick);
            // 
            // btnKxpBatches
            // 
            this.btnKxpBatches.Caption = "Jobs and Batches...";
            this.btnKxpBatches.Id = 15;
            this.btnKxpBatches.Name = "btnKxpBatches";
            this.btnKxpBatches.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnKxpBatches_ItemClick);
            // 
            // btnKxpScannerProfiles
            // 
            this.btnKxpScannerProfiles.Caption = "Scanner Profiles...";
            this.btnKxpScannerProfiles.Id = 10;
            this.btnKxpScannerProfiles.Name = "btnKxpScannerProfiles";
            this.btnKxpScannerProfiles.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnKxpScannerProfiles_ItemClick);
            // 
            // mnuExpressPrograms
            // 
            this.mnuExpressPrograms.Caption = "Programs";
            this.mnuExpressPrograms.Id = 23;
            this.mnuExpressPrograms.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.btnAutoBites),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuAutoBites),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnCommander)});
            this.mnuExpressPrograms.Name = "mnuExpressPrograms";
            // 
            // btnAutoBites
            // 
            this.btnAutoBites.Caption = "AutoBites...";
            this.btnAutoBites.Id = 24;
            this.btnAutoBites.Name = "btnAutoBites";
            this.btnAutoBites.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnAutoBites_ItemClick);
            // 
            // mnuAutoBites
            // 
            this.mnuAutoBites.Caption = "AutoBites";
            this.mnuAutoBites.Id = 49;
            this.mnuAutoBites.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.btnAutoBitesProfiles)});
            this.mnuAutoBites.Name = "mnuAutoBites";
            this.mnuAutoBites.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // 
            // btnAutoBitesProfiles
            // 
            this.btnAutoBitesProfiles.Caption = "Job Profiles...";
            this.btnAutoBitesProfiles.Enabled = false;
            this.btnAutoBitesProfiles.Id = 50;
            this.btnAutoBitesProfiles.Name = "btnAutoBitesProfiles";
            // 
            // btnCommander
            // 
            this.btnCommander.Caption = "Commander";
            this.btnCommander.Id = 25;
            this.btnCommander.Name = "btnCommander";
            this.btnCommander.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnCommander_ItemClick);
            // 
            // mnuPrograms
            // 
            this.mnuPrograms.Caption = "Programs";
            this.mnuPrograms.Id = 26;
            this.mnuPrograms.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.btnBarCodeGenerator),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnCreateInstaller),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnMailMatcher),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuMetaServer)});
            this.mnuPrograms.Name = "mnuPrograms";
            // 
            // btnBarCodeGenerator
            // 
            this.btnBarCodeGenerator.Caption = "Bar Code Generator...";
            this.btnBarCodeGenerator.Id = 27;
            this.btnBarCodeGenerator.Name = "btnBarCodeGenerator";
            this.btnBarCodeGenerator.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnBarCodeGenerator_ItemClick);
            // 
            // btnCreateInstaller
            // 
            this.btnCreateInstaller.Caption = "Create Installer";
            this.btnCreateInstaller.Id = 68;
            this.btnCreateInstaller.Name = "btnCreateInstaller";
            this.btnCreateInstaller.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnCreateInstaller_ItemClick);
            // 
            // btnMailMatcher
            // 
            this.btnMailMatcher.Caption = "Mail Matcher";
            this.btnMailMatcher.Id = 36;
            this.btnMailMatcher.Name = "btnMailMatcher";
            this.btnMailMatcher.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnMailMatcher_ItemClick);
            // 
            // mnuMetaServer
            // 
            this.mnuMetaServer.Caption = "MetaServer";
            this.mnuMetaServer.Id = 34;
            this.mnuMetaServer.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.btnMetaServerServer),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnMetaServerAdmin),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnMetaServerValidate),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnMetaServerSearchablePdf)});
            this.mnuMetaServer.Name = "mnuMetaServer";
            // 
            // btnMetaServerServer
            // 
            this.btnMetaServerServer.Caption = "Server...";
            this.btnMetaServerServer.Id = 79;
            this.btnMetaServerServer.Name = "btnMetaServerServer";
            this.btnMetaServerServer.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnMetaServerServer_ItemClick);
            // 
            // btnMetaServerAdmin
            // 
            this.btnMetaServerAdmin.Caption = "Admin Client";
            this.btnMetaServerAdmin.Id = 85;
            this.btnMetaServerAdmin.Name = "btnMetaServerAdmin";
            this.btnMetaServerAdmin.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnMetaServerAdmin_ItemClick);
            // 
            // btnMetaServerValidate
            // 
            this.btnMetaServerValidate.Caption = "Operator Client";
            this.btnMetaServerValidate.Id = 35;
            this.btnMetaServerValidate.Name = "btnMetaServerValidate";
            this.btnMetaServerValidate.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnMetaServerValidate_ItemClick);
            // 
            // btnMetaServerSearchablePdf
            // 
            this.btnMetaServerSearchablePdf.Caption = "Searchable PDF...";
            this.btnMetaServerSearchablePdf.Id = 84;
            this.btnMetaServerSearchablePdf.Name = "btnMetaServerSearchablePdf";
            this.btnMetaServerSearchablePdf.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnMetaServerSearchablePdf_ItemClick);
            // 
            // btnFiles
            // 
            this.btnFiles.Caption = "Files...";
            this.btnFiles.Id = 11;
            this.btnFiles.Name = "btnFiles";
            this.btnFiles.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnFiles_ItemClick);
            // 
            // btnFolders
            // 
            this.btnFolders.Caption = "Folders...";
            this.btnFolders.Id = 16;
            this.btnFolders.Name = "btnFolders";
            this.btnFolders.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnFolders_ItemClick);
            // 
            // barManagerPopupMenu
            // 
            this.barManagerPopupMenu.DockControls.Add(this.barDockControlTop);
            this.barManagerPopupMenu.DockControls.Add(this.barDockControlBottom);
            this.barManagerPopupMenu.DockControls.Add(this.barDockControlLeft);
            this.barManagerPopupMenu.DockControls.Add(this.barDockControlRight);
            this.barManagerPopupMenu.Form = this;
            this.barManagerPopupMenu.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.btnNewProfile,
            this.btnDeleteProfile,
            this.btnRenameProfile,
            this.btnNewField,
            this.btnRenameField,
            this.btnDeleteField,
            this.mnuExpress,
            this.btnKxpJob,
            this.btnKxpScannerProfiles,
            this.btnFiles,
            this.btnKxpConnectors,
            this.btnKxpActivationCode,
            this.btnKxpBatches,
            this.btnFolders,
            this.btnExploreJobsOffline,
            this.mnuExplore,
            this.btnExploreJobsOnline,
            this.mnuExploreJobs,
            this.btnExploreBatchesOnline,
            this.mnuExpressPrograms,
            this.btnAutoBites,
            this.btnCommander,
            this.mnuPrograms,
            this.btnBarCodeGenerator,
            this.mnuExploreBatches,
            this.btnExploreBatchesOffline,
            this.mnuExploreScannerProfiles,
            this.btnExploreScannerProfilesOnline,
            this.btnExploreScannerProfilesOffline,
            this.mnuMetaServer,
            this.btnMetaServerValidate,
            this.btnMailMatcher,
            this.btnPublish,
            this.btnBuildBase,
            this.btnExploreJobsOnline2,
            this.btnExploreBatchesOnline2,
            this.btnExploreScannerProfilesOnline2,
            this.mnuOffline,
            this.btnUploadInstaller,
            this.mnuAutoBites,
            this.btnAutoBitesProfiles,
            this.mnuBarCodeGenerator,
            this.btnBarCodeGeneratorProfiles,
            this.mnuExploreInstallers,
            this.btnExploreInstallers,
            this.btnExplorePublishedInstallers,
            this.btnExploreInstallers2,
            this.btnExploreDownloadFolder,
            this.btnPublishMultiple,
            this.btnUploadBeta,
            this.btnInstallBeta,
            this.mnuShared,
            this.mnuBeta,
            this.btnArchiveExpired,
            this.chkKeepOnDisk,
            this.btnExploreBuild,
            this.mnuCapture,
            this.btnKcConnectors,
            this.btnCreateInstaller,
            this.mnuExploreAutoBites,
            this.btnExploreAutoBitesOnline,
            this.btnExploreAutoBitesOffline,
            this.btnExploreAutoBitesOnline2,
            this.btnExploreBarCodesOnline2,
            this.mnuExploreBarCodes,
            this.btnExploreBarCodesOnline,
            this.btnExploreBarCodesOffline,
            this.chkListPublishableOnly,
            this.btnMetaServerServer,
            this.btnExploreWorkflowsOnline2,
            this.mnuExploreWorkflows,
            this.btnExploreWorkflowsOnline,
            this.btnExploreWorkflowsOffline,
            this.btnMetaServerSearchablePdf,
            this.btnMetaServerAdmin});
            this.barManagerPopupMenu.MaxItemId = 86;
            this.barManagerPopupMenu.ShowScreenTipsInMenus = true;
            this.barManagerPopupMenu.ToolTipController = this.toolTipControllerPopupMenu;
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Manager = this.barManagerPopupMenu;
            this.barDockControlTop.Size = new System.Drawing.Size(734, 0);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 486);
            this.barDockControlBottom.Manager = this.barManagerPopupMenu;
            this.barDockControlBottom.Size = new System.Drawing.Size(734, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 0);
            this.barDockControlLeft.Manager = this.barManagerPopupMenu;
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 486);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(734, 0);
            this.barDockControlRight.Manager = this.barManagerPopupMenu;
            this.barDockControlRight.Size = new System.Drawing.Size(0, 486);
            // 
            // btnNewProfile
            // 
            this.btnNewProfile.Caption = "New...";
            this.btnNewProfile.Id = 0;
            this.btnNewProfile.Name = "btnNewProfile";
            this.btnNewProfile.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnNewProfile_ItemClick);
            // 
            // btnDeleteProfile
            // 
            this.btnDeleteProfile.Caption = "Delete...";
            this.btnDeleteProfile.Enabled = false;
            this.btnDeleteProfile.Id = 1;
            this.btnDeleteProfile.Name = "btnDeleteProfile";
            this.btnDeleteProfile.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnDeleteProfile_ItemClick);
            // 
            // btnRenameProfile
            // 
            this.btnRenameProfile.Caption = "Rename...";
            this.btnRenameProfile.Id = 2;
            this.btnRenameProfile.Name = "btnRenameProfile";
            this.btnRenameProfile.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnRenameProfile_ItemClick);
            // 
            // btnNewField
            // 
            this.btnNewField.Caption = "New...";
            this.btnNewField.Id = 3;
            this.btnNewField.Name = "btnNewField";
            // 
            // btnRenameField
            // 
            this.btnRenameField.Caption = "Rename...";
            this.btnRenameField.Id = 4;
            this.btnRenameField.Name = "btnRenameField";
            // 
            // btnDeleteField
            // 
            this.btnDeleteField.Caption = "Delete";
            this.btnDeleteField.Id = 5;
            this.btnDeleteField.Name = "btnDeleteField";
            // 
            // btnKxpJob
            // 
            this.btnKxpJob.Caption = "Jobs...";
            this.btnKxpJob.Id = 9;
            this.btnKxpJob.Name = "btnKxpJob";
            // 
            // btnExploreJobsOffline
            // 
            this.btnExploreJobsOffline.Caption = "Offline";
            this.btnExploreJobsOffline.Id = 18;
            this.btnExploreJobsOffline.Name = "btnExploreJobsOffline";
            this.btnExploreJobsOffline.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnExploreJobsOffline_ItemClick);
            // 
            // mnuExplore
            // 
            this.mnuExplore.Caption = "Explore";
            this.mnuExplore.Id = 19;
            this.mnuExplore.Name = "mnuExplore";
            // 
            // btnExploreJobsOnline
            // 
            this.btnExploreJobsOnline.Caption = "Live";
            this.btnExploreJobsOnline.Id = 20;
            this.btnExploreJobsOnline.Name = "btnExploreJobsOnline";
            this.btnExploreJobsOnline.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnExploreJobsOnline_ItemClick);
            // 
            // mnuExploreJobs
            // 
            this.mnuExploreJobs.Caption = "Jobs";
            this.mnuExploreJobs.Id = 21;
            this.mnuExploreJobs.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.btnExploreJobsOnline),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnExploreJobsOffline)});
            this.mnuExploreJobs.Name = "mnuExploreJobs";
            // 
            // btnExploreBatchesOnline
            // 
            this.btnExploreBatchesOnline.Caption = "Live";
            this.btnExploreBatchesOnline.Id = 22;
            this.btnExploreBatchesOnline.Name = "btnExploreBatchesOnline";
            this.btnExploreBatchesOnline.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnExploreBatchesOnline_ItemClick);
            // 
            // mnuExploreBatches
            // 
            this.mnuExploreBatches.Caption = "Batches";
            this.mnuExploreBatches.Id = 29;
            this.mnuExploreBatches.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.btnExploreBatchesOnline),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnExploreBatchesOffline)});
            this.mnuExploreBatches.Name = "mnuExploreBatches";
            // 
            // btnExploreBatchesOffline
            // 
            this.btnExploreBatchesOffline.Caption = "Offline";
            this.btnExploreBatchesOffline.Id = 30;
            this.btnExploreBatchesOffline.Name = "btnExploreBatchesOffline";
            this.btnExploreBatchesOffline.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnExploreBatchesOffline_ItemClick);
            // 
            // mnuExploreScannerProfiles
            // 
            this.mnuExploreScannerProfiles.Caption = "Scanner Profiles";
            this.mnuExploreScannerProfiles.Id = 31;
            this.mnuExploreScannerProfiles.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.btnExploreScannerProfilesOnline),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnExploreScannerProfilesOffline)});
            this.mnuExploreScannerProfiles.Name = "mnuExploreScannerProfiles";
            // 
            // btnExploreScannerProfilesOnline
            // 
            this.btnExploreScannerProfilesOnline.Caption = "Live";
            this.btnExploreScannerProfilesOnline.Id = 32;
            this.btnExploreScannerProfilesOnline.Name = "btnExploreScannerProfilesOnline";
            this.btnExploreScannerProfilesOnline.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnExploreScannerProfilesOnline_ItemClick);
            // 
            // btnExploreScannerProfilesOffline
            // 
            this.btnExploreScannerProfilesOffline.Caption = "Offline";
            this.btnExploreScannerProfilesOffline.Id = 33;
            this.btnExploreScannerProfilesOffline.Name = "btnExploreScannerProfilesOffline";
            this.btnExploreScannerProfilesOffline.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnExploreScannerProfilesOffline_ItemClick);
            // 
            // btnPublish
            // 
            this.btnPublish.Caption = "Publish Product";
            this.btnPublish.Id = 37;
            this.btnPublish.Name = "btnPublish";
            toolTipTitleItem1.Text = "Publish Product";
            toolTipItem1.LeftIndent = 6;
            superToolTip1.Items.Add(toolTipTitleItem1);
            superToolTip1.Items.Add(toolTipItem1);
            this.btnPublish.SuperTip = superToolTip1;
            this.btnPublish.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnPublish_ItemClick);
            // 
            // btnBuildBase
            // 
            this.btnBuildBase.Caption = "Build Base Installer";
            this.btnBuildBase.Id = 38;
            this.btnBuildBase.Name = "btnBuildBase";
            toolTipTitleItem2.Text = "Build Base Installer";
            toolTipItem2.LeftIndent = 6;
            superToolTip2.Items.Add(toolTipTitleItem2);
            superToolTip2.Items.Add(toolTipItem2);
            this.btnBuildBase.SuperTip = superToolTip2;
            this.btnBuildBase.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnBuildBase_ItemClick);
            // 
            // btnExploreJobsOnline2
            // 
            this.btnExploreJobsOnline2.Caption = "Galtarix Express Jobs";
            this.btnExploreJobsOnline2.Id = 41;
            this.btnExploreJobsOnline2.Name = "btnExploreJobsOnline2";
            this.btnExploreJobsOnline2.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnExploreJobsOnline2_ItemClick);
            // 
            // btnExploreBatchesOnline2
            // 
            this.btnExploreBatchesOnline2.Caption = "Galtarix Express Batches";
            this.btnExploreBatchesOnline2.Id = 42;
            this.btnExploreBatchesOnline2.Name = "btnExploreBatchesOnline2";
            this.btnExploreBatchesOnline2.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnExploreBatchesOnline2_ItemClick);
            // 
            // btnExploreScannerProfilesOnline2
            // 
            this.btnExploreScannerProfilesOnline2.Caption = "Galtarix Express Scanner Profiles";
            this.btnExploreScannerProfilesOnline2.Id = 43;
            this.btnExploreScannerProfilesOnline2.Name = "btnExploreScannerProfilesOnline2";
            this.btnExploreScannerProfilesOnline2.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnExploreScannerProfilesOnline2_ItemClick);
            // 
            // mnuOffline
            // 
            this.mnuOffline.Caption = "Offline";
            this.mnuOffline.Id = 44;
            this.mnuOffline.Name = "mnuOffline";
            // 
            // btnUploadInstaller
            // 
            this.btnUploadInstaller.Caption = "Custom Upload...";
            this.btnUploadInstaller.Id = 48;
            this.btnUploadInstaller.Name = "btnUploadInstaller";
            toolTipTitleItem3.Text = "Upload Custom Installer";
            toolTipItem3.LeftIndent = 6;
            toolTipItem3.Text = "This is typically used to upload a custom job installer to dorrenia.com for " +
    "a specific partner or end-user ";
            superToolTip3.Items.Add(toolTipTitleItem3);
            superToolTip3.Items.Add(toolTipItem3);
            this.btnUploadInstaller.SuperTip = superToolTip3;
            this.btnUploadInstaller.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnUploadInstaller_ItemClick);
            // 
            // mnuBarCodeGenerator
            // 
            this.mnuBarCodeGenerator.Caption = "Bar Code Generator";
            this.mnuBarCodeGenerator.Id = 51;
            this.mnuBarCodeGenerator.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.btnBarCodeGeneratorProfiles)});
            this.mnuBarCodeGenerator.Name = "mnuBarCodeGenerator";
            this.mnuBarCodeGenerator.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // 
            // btnBarCodeGeneratorProfiles
            // 
            this.btnBarCodeGeneratorProfiles.Caption = "Profiles...";
            this.btnBarCodeGeneratorProfiles.Enabled = false;
            this.btnBarCodeGeneratorProfiles.Id = 52;
            this.btnBarCodeGeneratorProfiles.Name = "btnBarCodeGeneratorProfiles";
            // 
            // mnuExploreInstallers
            // 
            this.mnuExploreInstallers.Caption = "Installers";
            this.mnuExploreInstallers.Id = 53;
            this.mnuExploreInstallers.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.btnExploreInstallers),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnExplorePublishedInstallers)});
            this.mnuExploreInstallers.Name = "mnuExploreInstallers";
            // 
            // btnExploreInstallers
            // 
            this.btnExploreInstallers.Caption = "Standard";
            this.btnExploreInstallers.Id = 54;
            this.btnExploreInstallers.Name = "btnExploreInstallers";
            this.btnExploreInstallers.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnExploreInstallers_ItemClick);
            // 
            // btnExplorePublishedInstallers
            // 
            this.btnExplorePublishedInstallers.Caption = "Published";
            this.btnExplorePublishedInstallers.Id = 55;
            this.btnExplorePublishedInstallers.Name = "btnExplorePublishedInstallers";
            this.btnExplorePublishedInstallers.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnExplorePublishedInstallers_ItemClick);
            // 
            // btnExploreInstallers2
            // 
            this.btnExploreInstallers2.Caption = "Installers";
            this.btnExploreInstallers2.Id = 56;
            this.btnExploreInstallers2.Name = "btnExploreInstallers2";
            this.btnExploreInstallers2.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnExploreInstallers2_ItemClick);
            // 
            // btnExploreDownloadFolder
            // 
            this.btnExploreDownloadFolder.Caption = "Downloads";
            this.btnExploreDownloadFolder.Id = 57;
            this.btnExploreDownloadFolder.Name = "btnExploreDownloadFolder";
            this.btnExploreDownloadFolder.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnExploreDownloadFolder_ItemClick);
            // 
            // btnPublishMultiple
            // 
            this.btnPublishMultiple.Caption = "Publish Multiple Products...";
            this.btnPublishMultiple.Id = 58;
            this.btnPublishMultiple.Name = "btnPublishMultiple";
            toolTipTitleItem4.Text = "Publish Multiple Products";
            toolTipItem4.LeftIndent = 6;
            superToolTip4.Items.Add(toolTipTitleItem4);
            superToolTip4.Items.Add(toolTipItem4);
            this.btnPublishMultiple.SuperTip = superToolTip4;
            this.btnPublishMultiple.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnPublishMultiple_ItemClick);
            // 
            // btnUploadBeta
            // 
            this.btnUploadBeta.Caption = "Upload Base Installer";
            this.btnUploadBeta.Id = 59;
            this.btnUploadBeta.Name = "btnUploadBeta";
            toolTipTitleItem5.Text = "Upload Beta";
            toolTipItem5.LeftIndent = 6;
            toolTipItem5.Text = "· A beta is a non-official version that needs to be tested before \r\n  publishing" +
    "\r\n\r\n· Betas are uploaded by development to a special non-public \r\n  Beta FTP folder";
            superToolTip5.Items.Add(toolTipTitleItem5);
            superToolTip5.Items.Add(toolTipItem5);
            this.btnUploadBeta.SuperTip = superToolTip5;
            this.btnUploadBeta.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnUploadBeta_ItemClick);
            // 
            // btnInstallBeta
            // 
            this.btnInstallBeta.Caption = "Download and Install...";
            this.btnInstallBeta.Id = 60;
            this.btnInstallBeta.Name = "btnInstallBeta";
            toolTipTitleItem6.Text = "Install Beta";
            toolTipItem6.LeftIndent = 6;
            toolTipItem6.Text = "· A beta is a non-official version that needs to be tested before \r\n  publishing" +
    "\r\n\r\n· Use this function to download and install a beta version for \r\n  testing ";
            superToolTip6.Items.Add(toolTipTitleItem6);
            superToolTip6.Items.Add(toolTipItem6);
            this.btnInstallBeta.SuperTip = superToolTip6;
            this.btnInstallBeta.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnInstallBeta_ItemClick);
            // 
            // mnuShared
            // 
            this.mnuShared.Caption = "Shared";
            this.mnuShared.Id = 61;
            this.mnuShared.Name = "mnuShared";
            // 
            // mnuBeta
            // 
            this.mnuBeta.Caption = "Beta";
            this.mnuBeta.Id = 62;
            this.mnuBeta.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.btnUploadBeta),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnInstallBeta)});
            this.mnuBeta.Name = "mnuBeta";
            // 
            // btnArchiveExpired
            // 
            this.btnArchiveExpired.Caption = "Archive Expired Links...";
            this.btnArchiveExpired.Id = 63;
            this.btnArchiveExpired.Name = "btnArchiveExpired";
            this.btnArchiveExpired.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnArchiveExpired_ItemClick);
            // 
            // chkKeepOnDisk
            // 
            this.chkKeepOnDisk.Caption = "Keep Temporary Build";
            this.chkKeepOnDisk.Id = 64;
            this.chkKeepOnDisk.Name = "chkKeepOnDisk";
            this.chkKeepOnDisk.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.chkKeepOnDisk_CheckedChanged);
            // 
            // btnExploreBuild
            // 
            this.btnExploreBuild.Caption = "Temporary Build";
            this.btnExploreBuild.Id = 65;
            this.btnExploreBuild.Name = "btnExploreBuild";
            this.btnExploreBuild.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnExploreBuild_ItemClick);
            // 
            // mnuExploreAutoBites
            // 
            this.mnuExploreAutoBites.Caption = "AutoBites Job Profiles";
            this.mnuExploreAutoBites.Id = 69;
            this.mnuExploreAutoBites.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.btnExploreAutoBitesOnline),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnExploreAutoBitesOffline)});
            this.mnuExploreAutoBites.Name = "mnuExploreAutoBites";
            // 
            // btnExploreAutoBitesOnline
            // 
            this.btnExploreAutoBitesOnline.Caption = "Live";
            this.btnExploreAutoBitesOnline.Id = 70;
            this.btnExploreAutoBitesOnline.Name = "btnExploreAutoBitesOnline";
            this.btnExploreAutoBitesOnline.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnExploreAutoBitesOnline_ItemClick);
            // 
            // btnExploreAutoBitesOffline
            // 
            this.btnExploreAutoBitesOffline.Caption = "Offline";
            this.btnExploreAutoBitesOffline.Id = 71;
            this.btnExploreAutoBitesOffline.Name = "btnExploreAutoBitesOffline";
            this.btnExploreAutoBitesOffline.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnExploreAutoBitesOffline_ItemClick);
            // 
            // btnExploreAutoBitesOnline2
            // 
            this.btnExploreAutoBitesOnline2.Caption = "AutoBites Jobs Profiles";
            this.btnExploreAutoBitesOnline2.Id = 72;
            this.btnExploreAutoBitesOnline2.Name = "btnExploreAutoBitesOnline2";
            this.btnExploreAutoBitesOnline2.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnExploreAutoBitesOnline2_ItemClick);
            // 
            // btnExploreBarCodesOnline2
            // 
            this.btnExploreBarCodesOnline2.Caption = "Bar Code Generator Profiles";
            this.btnExploreBarCodesOnline2.Id = 73;
            this.btnExploreBarCodesOnline2.Name = "btnExploreBarCodesOnline2";
            this.btnExploreBarCodesOnline2.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnExploreBarCodesOnline2_ItemClick);
            // 
            // mnuExploreBarCodes
            // 
            this.mnuExploreBarCodes.Caption = "Bar Code Generator Profiles";
            this.mnuExploreBarCodes.Id = 74;
            this.mnuExploreBarCodes.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.btnExploreBarCodesOnline),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnExploreBarCodesOffline)});
            this.mnuExploreBarCodes.Name = "mnuExploreBarCodes";
            // 
            // btnExploreBarCodesOnline
            // 
            this.btnExploreBarCodesOnline.Caption = "Live";
            this.btnExploreBarCodesOnline.Id = 75;
            this.btnExploreBarCodesOnline.Name = "btnExploreBarCodesOnline";
            this.btnExploreBarCodesOnline.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnExploreBarCodesOnline_ItemClick);
            // 
            // btnExploreBarCodesOffline
            // 
            this.btnExploreBarCodesOffline.Caption = "Offline";
            this.btnExploreBarCodesOffline.Id = 76;
            this.btnExploreBarCodesOffline.Name = "btnExploreBarCodesOffline";
            this.btnExploreBarCodesOffline.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnExploreBarCodesOffline_ItemClick);
            // 
            // chkListPublishableOnly
            // 
            this.chkListPublishableOnly.Caption = "Publishable only";
            this.chkListPublishableOnly.Id = 78;
            this.chkListPublishableOnly.Name = "chkListPublishableOnly";
            this.chkListPublishableOnly.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.chkListPublishableOnly_CheckedChanged);
            // 
            // btnExploreWorkflowsOnline2
            // 
            this.btnExploreWorkflowsOnline2.Caption = "MetaServer Workflows";
            this.btnExploreWorkflowsOnline2.Id = 80;
            this.btnExploreWorkflowsOnline2.Name = "btnExploreWorkflowsOnline2";
            this.btnExploreWorkflowsOnline2.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnExploreWorkflowsOnline2_ItemClick);
            // 
            // mnuExploreWorkflows
            // 
            this.mnuExploreWorkflows.Caption = "MetaServer Workflows";
            this.mnuExploreWorkflows.Id = 81;
            this.mnuExploreWorkflows.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.btnExploreWorkflowsOnline),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnExploreWorkflowsOffline)});
            this.mnuExploreWorkflows.Name = "mnuExploreWorkflows";
            // 
            // btnExploreWorkflowsOnline
            // 
            this.btnExploreWorkflowsOnline.Caption = "Live";
            this.btnExploreWorkflowsOnline.Id = 82;
            this.btnExploreWorkflowsOnline.Name = "btnExploreWorkflowsOnline";
            this.btnExploreWorkflowsOnline.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnExploreWorkflowsOnline_ItemClick);
            // 
            // btnExploreWorkflowsOffline
            // 
            this.btnExploreWorkflowsOffline.Caption = "Offline";
            this.btnExploreWorkflowsOffline.Id = 83;
            this.btnExploreWorkflowsOffline.Name = "btnExploreWorkflowsOffline";
            this.btnExploreWorkflowsOffline.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnExploreWorkflowsOffline_ItemClick);
            // 
            // toolTipControllerPopupMenu
            // 
            this.toolTipControllerPopupMenu.AutoPopDelay = 60000;
            this.toolTipControllerPopupMenu.ToolTipType = DevExpress.Utils.ToolTipType.SuperTip;
            // 
            // btnDelete
            // 
            this.btnDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDelete.Enabled = false;
            this.btnDelete.Location = new System.Drawing.Point(647, 129);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(75, 23);
            this.btnDelete.TabIndex = 6;
            this.btnDelete.Text = "Delete";
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // popupMenuProfile
            // 
            this.popupMenuProfile.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.btnNewProfile),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnRenameProfile),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnDeleteProfile),
            new DevExpress.XtraBars.LinkPersistInfo(this.chkListPublishableOnly, true)});
            this.popupMenuProfile.Manager = this.barManagerPopupMenu;
            this.popupMenuProfile.Name = "popupMenuProfile";
            this.popupMenuProfile.BeforePopup += new System.ComponentModel.CancelEventHandler(this.popupMenuProfile_BeforePopup);
            // 
            // splitProfile
            // 
            this.splitProfile.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.splitProfile.Horizontal = false;
            this.splitProfile.Location = new System.Drawing.Point(0, 36);
            this.splitProfile.Name = "splitProfile";
            // 
            // splitProfile.Panel1
            // 
            this.splitProfile.Panel1.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.splitProfile.Panel1.Appearance.Options.UseBackColor = true;
            this.splitProfile.Panel1.Controls.Add(this.btnInsertDate);
            this.splitProfile.Panel1.Controls.Add(this.tipPack);
            this.splitProfile.Panel1.Controls.Add(this.tipDescription);
            this.splitProfile.Panel1.Controls.Add(this.chkPack);
            this.splitProfile.Panel1.Controls.Add(this.btnReload);
            this.splitProfile.Panel1.Controls.Add(this.btnHistory);
            this.splitProfile.Panel1.Controls.Add(this.txtHistory);
            this.splitProfile.Panel1.Controls.Add(this.lblHistory);
            this.splitProfile.Panel1.Controls.Add(this.txtDescription);
            this.splitProfile.Panel1.Controls.Add(this.lblDescription);
            this.splitProfile.Panel1.Controls.Add(this.txtVersion);
            this.splitProfile.Panel1.Controls.Add(this.lblVersion);
            this.splitProfile.Panel1.Text = "Panel1";
            // 
            // splitProfile.Panel2
            // 
            this.splitProfile.Panel2.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.splitProfile.Panel2.Appearance.Options.UseBackColor = true;
            this.splitProfile.Panel2.Controls.Add(this.chkInstallDemo);
            this.splitProfile.Panel2.Controls.Add(this.tipInstallDemo);
            this.splitProfile.Panel2.Controls.Add(this.txtDownloadLinkInfo);
            this.splitProfile.Panel2.Controls.Add(this.btnUpload);
            this.splitProfile.Panel2.Controls.Add(this.chkUninstaller);
            this.splitProfile.Panel2.Controls.Add(this.txtDownloadLink);
            this.splitProfile.Panel2.Controls.Add(this.btnEdit);
            this.splitProfile.Panel2.Controls.Add(this.lblDownloadLink);
            this.splitProfile.Panel2.Controls.Add(this.btnCopyDownloadLink);
            this.splitProfile.Panel2.Controls.Add(this.btnDelete);
            this.splitProfile.Panel2.Controls.Add(this.btnBrowseDownloadLink);
            this.splitProfile.Panel2.Controls.Add(this.btnAdd);
            this.splitProfile.Panel2.Controls.Add(this.lstModules);
            this.splitProfile.Panel2.Controls.Add(this.btnMoveDown);
            this.splitProfile.Panel2.Controls.Add(this.btnMoveUp);
            this.splitProfile.Panel2.Controls.Add(this.lblModules);
            this.splitProfile.Panel2.Controls.Add(this.tipInstaller);
            this.splitProfile.Panel2.Text = "Panel2";
            this.splitProfile.Size = new System.Drawing.Size(734, 410);
            this.splitProfile.SplitterPosition = 171;
            this.splitProfile.TabIndex = 7;
            this.splitProfile.Text = "splitHorizontal";
            this.splitProfile.SplitterMoved += new System.EventHandler(this.splitProfile_SplitterMoved);
            // 
            // btnInsertDate
            // 
            this.btnInsertDate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnInsertDate.Appearance.Options.UseTextOptions = true;
            this.btnInsertDate.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.btnInsertDate.Location = new System.Drawing.Point(647, 56);
            this.btnInsertDate.Name = "btnInsertDate";
            this.btnInsertDate.Size = new System.Drawing.Size(75, 36);
            this.btnInsertDate.TabIndex = 10;
            this.btnInsertDate.Text = "Insert   Version";
            this.btnInsertDate.Click += new System.EventHandler(this.btnInsertDate_Click);
            // 
            // tipPack
            // 
            this.tipPack.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.tipPack.EditValue = global::CreateInstaller.Properties.Resources.Info;
            this.tipPack.Location = new System.Drawing.Point(698, 0);
            this.tipPack.Name = "tipPack";
            this.tipPack.Properties.AllowFocused = false;
            this.tipPack.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.tipPack.Properties.Appearance.Options.UseBackColor = true;
            this.tipPack.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.tipPack.Size = new System.Drawing.Size(24, 23);
            toolTipItem8.Text = resources.GetString("toolTipItem8.Text");
            superToolTip7.Items.Add(toolTipItem8);
            this.tipPack.SuperTip = superToolTip7;
            this.tipPack.TabIndex = 6;
            this.tipPack.ToolTipController = this.toolTipControllerPopupMenu;
            // 
            // tipDescription
            // 
            this.tipDescription.EditValue = global::CreateInstaller.Properties.Resources.Info;
            this.tipDescription.Location = new System.Drawing.Point(115, 0);
            this.tipDescription.Name = "tipDescription";
            this.tipDescription.Properties.AllowFocused = false;
            this.tipDescription.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.tipDescription.Properties.Appearance.Options.UseBackColor = true;
            this.tipDescription.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.tipDescription.Size = new System.Drawing.Size(24, 23);
            toolTipItem9.Text = resources.GetString("toolTipItem9.Text");
            superToolTip8.Items.Add(toolTipItem9);
            this.tipDescription.SuperTip = superToolTip8;
            this.tipDescription.TabIndex = 1;
            this.tipDescription.ToolTipController = this.toolTipControllerPopupMenu;
            // 
            // chkPack
            // 
            this.chkPack.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkPack.Enabled = false;
            this.chkPack.Location = new System.Drawing.Point(646, 2);
            this.chkPack.MenuManager = this.barManagerPopupMenu;
            this.chkPack.Name = "chkPack";
            this.chkPack.Properties.Caption = "Pack";
            this.chkPack.Size = new System.Drawing.Size(75, 19);
            this.chkPack.TabIndex = 5;
            this.chkPack.Visible = false;
            this.chkPack.CheckedChanged += new System.EventHandler(this.chkPack_CheckedChanged);
            // 
            // btnReload
            // 
            this.btnReload.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnReload.Appearance.Options.UseTextOptions = true;
            this.btnReload.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.btnReload.Location = new System.Drawing.Point(647, 97);
            this.btnReload.Name = "btnReload";
            this.btnReload.Size = new System.Drawing.Size(75, 36);
            this.btnReload.TabIndex = 11;
            this.btnReload.Text = "Load from SharePoint";
            this.btnReload.Visible = false;
            this.btnReload.Click += new System.EventHandler(this.btnReload_Click);
            // 
            // btnHistory
            // 
            this.btnHistory.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnHistory.Location = new System.Drawing.Point(647, 28);
            this.btnHistory.Name = "btnHistory";
            this.btnHistory.Size = new System.Drawing.Size(75, 23);
            this.btnHistory.TabIndex = 9;
            this.btnHistory.Text = "Edit";
            this.btnHistory.Click += new System.EventHandler(this.btnHistory_Click);
            // 
            // txtHistory
            // 
            this.txtHistory.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtHistory.Location = new System.Drawing.Point(145, 28);
            this.txtHistory.MenuManager = this.barManagerPopupMenu;
            this.txtHistory.Name = "txtHistory";
            this.txtHistory.Size = new System.Drawing.Size(488, 143);
            this.txtHistory.TabIndex = 8;
            this.txtHistory.EditValueChanged += new System.EventHandler(this.txtHistory_EditValueChanged);
            // 
            // lblHistory
            // 
            this.lblHistory.Location = new System.Drawing.Point(12, 31);
            this.lblHistory.Name = "lblHistory";
            this.lblHistory.Size = new System.Drawing.Size(38, 13);
            this.lblHistory.TabIndex = 7;
            this.lblHistory.Text = "History:";
            // 
            // chkInstallDemo
            // 
            this.chkInstallDemo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.chkInstallDemo.Location = new System.Drawing.Point(324, 156);
            this.chkInstallDemo.MenuManager = this.barManagerPopupMenu;
            this.chkInstallDemo.Name = "chkInstallDemo";
            this.chkInstallDemo.Properties.Caption = "Always install configuration files";
            this.chkInstallDemo.Size = new System.Drawing.Size(194, 19);
            this.chkInstallDemo.TabIndex = 10;
            this.chkInstallDemo.CheckedChanged += new System.EventHandler(this.chkInstallDemo_CheckedChanged);
            // 
            // tipInstallDemo
            // 
            this.tipInstallDemo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.tipInstallDemo.EditValue = global::CreateInstaller.Properties.Resources.Info;
            this.tipInstallDemo.Location = new System.Drawing.Point(295, 154);
            this.tipInstallDemo.Name = "tipInstallDemo";
            this.tipInstallDemo.Properties.AllowFocused = false;
            this.tipInstallDemo.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.tipInstallDemo.Properties.Appearance.Options.UseBackColor = true;
            this.tipInstallDemo.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.tipInstallDemo.Size = new System.Drawing.Size(24, 23);
            toolTipItem10.Text = resources.GetString("toolTipItem10.Text");
            superToolTip9.Items.Add(toolTipItem10);
            this.tipInstallDemo.SuperTip = superToolTip9;
            this.tipInstallDemo.TabIndex = 9;
            this.tipInstallDemo.ToolTipController = this.toolTipControllerPopupMenu;
            this.tipInstallDemo.Visible = false;
            // 
            // txtDownloadLinkInfo
            // 
            this.txtDownloadLinkInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.txtDownloadLinkInfo.Location = new System.Drawing.Point(148, 211);
            this.txtDownloadLinkInfo.Name = "txtDownloadLinkInfo";
            this.txtDownloadLinkInfo.Size = new System.Drawing.Size(0, 13);
            this.txtDownloadLinkInfo.TabIndex = 16;
            // 
            // btnUpload
            // 
            this.btnUpload.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnUpload.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnUpload.Location = new System.Drawing.Point(145, 180);
            this.btnUpload.Name = "btnUpload";
            this.btnUpload.Size = new System.Drawing.Size(75, 23);
            this.btnUpload.TabIndex = 12;
            this.btnUpload.Text = "Upload";
            this.btnUpload.Click += new System.EventHandler(this.btnUpload_Click);
            // 
            // chkUninstaller
            // 
            this.chkUninstaller.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.chkUninstaller.Location = new System.Drawing.Point(144, 156);
            this.chkUninstaller.MenuManager = this.barManagerPopupMenu;
            this.chkUninstaller.Name = "chkUninstaller";
            this.chkUninstaller.Properties.Caption = "Include uninstaller";
            this.chkUninstaller.Size = new System.Drawing.Size(131, 19);
            this.chkUninstaller.TabIndex = 8;
            this.chkUninstaller.CheckedChanged += new System.EventHandler(this.chkUninstaller_CheckedChanged);
            // 
            // txtDownloadLink
            // 
            this.txtDownloadLink.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtDownloadLink.Location = new System.Drawing.Point(234, 182);
            this.txtDownloadLink.Name = "txtDownloadLink";
            this.txtDownloadLink.Properties.ReadOnly = true;
            this.txtDownloadLink.Size = new System.Drawing.Size(310, 20);
            this.txtDownloadLink.TabIndex = 13;
            this.txtDownloadLink.EditValueChanged += new System.EventHandler(this.txtDownloadLink_EditValueChanged);
            // 
            // btnEdit
            // 
            this.btnEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnEdit.Enabled = false;
            this.btnEdit.Location = new System.Drawing.Point(647, 28);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new System.Drawing.Size(75, 23);
            this.btnEdit.TabIndex = 3;
            this.btnEdit.Text = "Edit";
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // lblDownloadLink
            // 
            this.lblDownloadLink.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblDownloadLink.Location = new System.Drawing.Point(12, 185);
            this.lblDownloadLink.Name = "lblDownloadLink";
            this.lblDownloadLink.Size = new System.Drawing.Size(77, 13);
            this.lblDownloadLink.TabIndex = 11;
            this.lblDownloadLink.Text = "Upload installer:";
            // 
            // btnCopyDownloadLink
            // 
            this.btnCopyDownloadLink.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCopyDownloadLink.Location = new System.Drawing.Point(558, 180);
            this.btnCopyDownloadLink.Name = "btnCopyDownloadLink";
            this.btnCopyDownloadLink.Size = new System.Drawing.Size(75, 23);
            this.btnCopyDownloadLink.TabIndex = 14;
            this.btnCopyDownloadLink.Text = "Copy Link";
            this.btnCopyDownloadLink.Click += new System.EventHandler(this.btnCopyDownloadLink_Click);
            // 
            // btnBrowseDownloadLink
            // 
            this.btnBrowseDownloadLink.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnBrowseDownloadLink.Location = new System.Drawing.Point(647, 180);
            this.btnBrowseDownloadLink.Name = "btnBrowseDownloadLink";
            this.btnBrowseDownloadLink.Size = new System.Drawing.Size(75, 23);
            this.btnBrowseDownloadLink.TabIndex = 15;
            this.btnBrowseDownloadLink.Text = "Browse";
            this.btnBrowseDownloadLink.Click += new System.EventHandler(this.btnBrowseDownloadLink_Click);
            // 
            // btnMoveDown
            // 
            this.btnMoveDown.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnMoveDown.Enabled = false;
            this.btnMoveDown.Location = new System.Drawing.Point(647, 101);
            this.btnMoveDown.Name = "btnMoveDown";
            this.btnMoveDown.Size = new System.Drawing.Size(75, 23);
            this.btnMoveDown.TabIndex = 5;
            this.btnMoveDown.Text = "Move Down";
            this.btnMoveDown.Click += new System.EventHandler(this.btnMoveDown_Click);
            // 
            // btnMoveUp
            // 
            this.btnMoveUp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnMoveUp.Enabled = false;
            this.btnMoveUp.Location = new System.Drawing.Point(647, 73);
            this.btnMoveUp.Name = "btnMoveUp";
            this.btnMoveUp.Size = new System.Drawing.Size(75, 23);
            this.btnMoveUp.TabIndex = 4;
            this.btnMoveUp.Text = "Move Up";
            this.btnMoveUp.Click += new System.EventHandler(this.btnMoveUp_Click);
            // 
            // tipInstaller
            // 
            this.tipInstaller.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.tipInstaller.EditValue = global::CreateInstaller.Properties.Resources.Info;
            this.tipInstaller.Location = new System.Drawing.Point(115, 154);
            this.tipInstaller.Name = "tipInstaller";
            this.tipInstaller.Properties.AllowFocused = false;
            this.tipInstaller.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.tipInstaller.Properties.Appearance.Options.UseBackColor = true;
            this.tipInstaller.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.tipInstaller.Size = new System.Drawing.Size(24, 23);
            toolTipItem11.Text = resources.GetString("toolTipItem11.Text");
            superToolTip10.Items.Add(toolTipItem11);
            this.tipInstaller.SuperTip = superToolTip10;
            this.tipInstaller.TabIndex = 7;
            this.tipInstaller.ToolTipController = this.toolTipControllerPopupMenu;
            // 
            // timerLoad
            // 
            this.timerLoad.Tick += new System.EventHandler(this.timerLoad_Tick);
            // 
            // btnHelp
            // 
            this.btnHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnHelp.Location = new System.Drawing.Point(424, 451);
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.Size = new System.Drawing.Size(75, 23);
            this.btnHelp.TabIndex = 11;
            this.btnHelp.Text = "Help";
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // btnMaster
            // 
            this.btnMaster.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnMaster.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnMaster.DropDownArrowStyle = DevExpress.XtraEditors.DropDownArrowStyle.Show;
            this.btnMaster.DropDownControl = this.popupMenuMaster;
            this.btnMaster.Enabled = false;
            this.btnMaster.Location = new System.Drawing.Point(647, 10);
            this.btnMaster.Name = "btnMaster";
            this.btnMaster.Size = new System.Drawing.Size(75, 23);
            this.btnMaster.TabIndex = 6;
            this.btnMaster.Text = "Master";
            this.btnMaster.Visible = false;
            // 
            // popupMenuMaster
            // 
            this.popupMenuMaster.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.chkKeepOnDisk, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnBuildBase),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnPublish, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnPublishMultiple),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnUploadInstaller, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnArchiveExpired),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuBeta, true)});
            this.popupMenuMaster.Manager = this.barManagerPopupMenu;
            this.popupMenuMaster.Name = "popupMenuMaster";
            this.popupMenuMaster.BeforePopup += new System.ComponentModel.CancelEventHandler(this.popupMenuMaster_BeforePopup);
            // 
            // btnSetup
            // 
            this.btnSetup.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnSetup.Location = new System.Drawing.Point(12, 451);
            this.btnSetup.Name = "btnSetup";
            this.btnSetup.Size = new System.Drawing.Size(75, 23);
            this.btnSetup.TabIndex = 8;
            this.btnSetup.Text = "Setup";
            this.btnSetup.Click += new System.EventHandler(this.btnSetup_Click);
            // 
            // btnExplore
            // 
            this.btnExplore.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnExplore.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnExplore.DropDownArrowStyle = DevExpress.XtraEditors.DropDownArrowStyle.Show;
            this.btnExplore.DropDownControl = this.popupMenuExplore;
            this.btnExplore.Location = new System.Drawing.Point(101, 451);
            this.btnExplore.Name = "btnExplore";
            this.btnExplore.Size = new System.Drawing.Size(75, 23);
            this.btnExplore.TabIndex = 9;
            this.btnExplore.Text = "Explore";
            // 
            // popupMenuExplore
            // 
            this.popupMenuExplore.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuExploreInstallers),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnExploreDownloadFolder),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnExploreBuild, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuExploreJobs, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuExploreBatches),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuExploreScannerProfiles),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuExploreAutoBites, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuExploreBarCodes),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuExploreWorkflows),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnExploreInstallers2, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnExploreJobsOnline2, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnExploreBatchesOnline2),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnExploreScannerProfilesOnline2),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnExploreAutoBitesOnline2, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnExploreBarCodesOnline2),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnExploreWorkflowsOnline2)});
            this.popupMenuExplore.Manager = this.barManagerPopupMenu;
            this.popupMenuExplore.Name = "popupMenuExplore";
            this.popupMenuExplore.BeforePopup += new System.ComponentModel.CancelEventHandler(this.popupMenuExplore_BeforePopup);
            // 
            // tipProfile
            // 
            this.tipProfile.EditValue = global::CreateInstaller.Properties.Resources.Info;
            this.tipProfile.Location = new System.Drawing.Point(115, 10);
            this.tipProfile.Name = "tipProfile";
            this.tipProfile.Properties.AllowFocused = false;
            this.tipProfile.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.tipProfile.Properties.Appearance.Options.UseBackColor = true;
            this.tipProfile.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.tipProfile.Size = new System.Drawing.Size(24, 23);
            toolTipItem7.Text = resources.GetString("toolTipItem7.Text");
            superToolTip11.Items.Add(toolTipItem7);
            this.tipProfile.SuperTip = superToolTip11;
            this.tipProfile.TabIndex = 1;
            this.tipProfile.ToolTipController = this.toolTipControllerPopupMenu;
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(734, 486);
            this.Controls.Add(this.btnMaster);
            this.Controls.Add(this.tipProfile);
            this.Controls.Add(this.btnExplore);
            this.Controls.Add(this.btnSetup);
            this.Controls.Add(this.btnHelp);
            this.Controls.Add(this.splitProfile);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnUpdates);
            this.Controls.Add(this.btnBuild);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.lstProfile);
            this.Controls.Add(this.lblProfile);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "DorreNia {0} - {1}";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.ResizeEnd += new System.EventHandler(this.MainForm_ResizeEnd);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.MainForm_HelpRequested);
            this.Move += new System.EventHandler(this.MainForm_Move);
            ((System.ComponentModel.ISupportInitialize)(this.lstProfile.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDescription.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lstModules)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtVersion.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuAdd)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManagerPopupMenu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuProfile)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitProfile)).EndInit();
            this.splitProfile.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tipPack.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tipDescription.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkPack.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtHistory.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkInstallDemo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tipInstallDemo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkUninstaller.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDownloadLink.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tipInstaller.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuMaster)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuExplore)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tipProfile.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}

		#endregion
	}
}
