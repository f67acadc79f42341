namespace CreateInstaller.Modules.ExpressScannerProfiles
{
    partial class KxpScannerProfilesDialog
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(KxpScannerProfilesDialog));
            this.lstProfiles = new DevExpress.XtraTreeList.TreeList();
            this.colScanner = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.colProfile = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.colSelected = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.chkSelect = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.colInTwoSources = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.toolTipController = new DevExpress.Utils.ToolTipController(this.components);
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.btnOK = new DevExpress.XtraEditors.SimpleButton();
            this.timerLoad = new System.Windows.Forms.Timer(this.components);
            this.barManagerPopupMenu = new DevExpress.XtraBars.BarManager(this.components);
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.btnJobCopyToOffline = new DevExpress.XtraBars.BarButtonItem();
            this.btnCopyToOffline = new DevExpress.XtraBars.BarButtonItem();
            this.btnJobExploreJobsExpress = new DevExpress.XtraBars.BarButtonItem();
            this.mnuJobExploreJobs = new DevExpress.XtraBars.BarSubItem();
            this.btnJobExploreJobsOffline = new DevExpress.XtraBars.BarButtonItem();
            this.btnJobExploreBatchesExpress = new DevExpress.XtraBars.BarButtonItem();
            this.btnJobExploreBatchesOffline = new DevExpress.XtraBars.BarButtonItem();
            this.mnuJobExploreBatches = new DevExpress.XtraBars.BarSubItem();
            this.mnuExploreProfiles = new DevExpress.XtraBars.BarSubItem();
            this.mnuExploreProfileOnline = new DevExpress.XtraBars.BarButtonItem();
            this.mnuExploreProfileOffline = new DevExpress.XtraBars.BarButtonItem();
            this.popupMenuRight = new DevExpress.XtraBars.PopupMenu(this.components);
            this.tipOffline = new DevExpress.XtraEditors.PictureEdit();
            ((System.ComponentModel.ISupportInitialize)(this.lstProfiles)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkSelect)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManagerPopupMenu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuRight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tipOffline.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // lstProfiles
            // 
            this.lstProfiles.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lstProfiles.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.colScanner,
            this.colProfile,
            this.colSelected,
            this.colInTwoSources});
            this.lstProfiles.Location = new System.Drawing.Point(12, 12);
            this.lstProfiles.Name = "lstProfiles";
            this.lstProfiles.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.lstProfiles.OptionsView.FocusRectStyle = DevExpress.XtraTreeList.DrawFocusRectStyle.None;
            this.lstProfiles.OptionsView.ShowColumns = false;
            this.lstProfiles.OptionsView.ShowHorzLines = false;
            this.lstProfiles.OptionsView.ShowIndicator = false;
            this.lstProfiles.OptionsView.ShowRoot = false;
            this.lstProfiles.OptionsView.ShowVertLines = false;
            this.lstProfiles.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.chkSelect});
            this.lstProfiles.Size = new System.Drawing.Size(560, 303);
            this.lstProfiles.TabIndex = 0;
            this.lstProfiles.ToolTipController = this.toolTipController;
            this.lstProfiles.MouseUp += new System.Windows.Forms.MouseEventHandler(this.lstProfiles_MouseUp);
            // 
            // colScanner
            // 
            this.colScanner.Caption = "Scanner";
            this.colScanner.FieldName = "Scanner";
            this.colScanner.Name = "colScanner";
            this.colScanner.OptionsColumn.AllowFocus = false;
            this.colScanner.OptionsColumn.AllowSort = false;
            this.colScanner.OptionsColumn.ReadOnly = true;
            this.colScanner.OptionsFilter.AllowFilter = false;
            this.colScanner.Visible = true;
            this.colScanner.VisibleIndex = 2;
            this.colScanner.Width = 100;
            // 
            // colProfile
            // 
            this.colProfile.Caption = "Name";
            this.colProfile.FieldName = "Name";
            this.colProfile.Name = "colProfile";
            this.colProfile.OptionsColumn.AllowFocus = false;
            this.colProfile.OptionsColumn.AllowSort = false;
            this.colProfile.OptionsColumn.ReadOnly = true;
            this.colProfile.OptionsFilter.AllowFilter = false;
            this.colProfile.Visible = true;
            this.colProfile.VisibleIndex = 3;
            this.colProfile.Width = 200;
            // 
            // colSelected
            // 
            this.colSelected.Caption = "Selected";
            this.colSelected.ColumnEdit = this.chkSelect;
            this.colSelected.FieldName = "Selected";
            this.colSelected.Name = "colSelected";
            this.colSelected.OptionsColumn.AllowSort = false;
            this.colSelected.OptionsColumn.FixedWidth = true;
            this.colSelected.OptionsFilter.AllowFilter = false;
            this.colSelected.Visible = true;
            this.colSelected.VisibleIndex = 0;
            this.colSelected.Width = 20;
            // 
            // chkSelect
            // 
            this.chkSelect.AutoHeight = false;
            this.chkSelect.Caption = "Check";
            this.chkSelect.Name = "chkSelect";
            // 
            // colInTwoSources
            // 
            this.colInTwoSources.AppearanceCell.Options.UseTextOptions = true;
            this.colInTwoSources.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colInTwoSources.Name = "colInTwoSources";
            this.colInTwoSources.OptionsColumn.AllowSort = false;
            this.colInTwoSources.OptionsColumn.FixedWidth = true;
            this.colInTwoSources.OptionsFilter.AllowFilter = false;
            this.colInTwoSources.Visible = true;
            this.colInTwoSources.VisibleIndex = 1;
            this.colInTwoSources.Width = 20;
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
            this.btnCancel.Location = new System.Drawing.Point(497, 327);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.Location = new System.Drawing.Point(408, 327);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // timerLoad
            // 
            this.timerLoad.Interval = 10;
            this.timerLoad.Tick += new System.EventHandler(this.timerLoad_Tick);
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
            this.btnCopyToOffline,
            this.btnJobExploreJobsExpress,
            this.mnuJobExploreJobs,
            this.btnJobExploreJobsOffline,
            this.btnJobExploreBatchesExpress,
            this.btnJobExploreBatchesOffline,
            this.mnuJobExploreBatches,
            this.mnuExploreProfiles,
            this.mnuExploreProfileOnline,
            this.mnuExploreProfileOffline});
            this.barManagerPopupMenu.MaxItemId = 20;
            this.barManagerPopupMenu.ToolTipController = this.toolTipController;
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Manager = this.barManagerPopupMenu;
            this.barDockControlTop.Size = new System.Drawing.Size(584, 0);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 362);
            this.barDockControlBottom.Manager = this.barManagerPopupMenu;
            this.barDockControlBottom.Size = new System.Drawing.Size(584, 0);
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
            this.barDockControlRight.Location = new System.Drawing.Point(584, 0);
            this.barDockControlRight.Manager = this.barManagerPopupMenu;
            this.barDockControlRight.Size = new System.Drawing.Size(0, 362);
            // 
            // btnJobCopyToOffline
            // 
            this.btnJobCopyToOffline.Caption = "Update this Offline Job";
            this.btnJobCopyToOffline.Id = 8;
            this.btnJobCopyToOffline.Name = "btnJobCopyToOffline";
            // 
            // btnCopyToOffline
            // 
            this.btnCopyToOffline.Caption = "Update this Offline Profile";
            this.btnCopyToOffline.Id = 9;
            this.btnCopyToOffline.Name = "btnCopyToOffline";
            this.btnCopyToOffline.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnCopyToOffline_ItemClick);
            // 
            // btnJobExploreJobsExpress
            // 
            this.btnJobExploreJobsExpress.Caption = "Express";
            this.btnJobExploreJobsExpress.Id = 10;
            this.btnJobExploreJobsExpress.Name = "btnJobExploreJobsExpress";
            // 
            // mnuJobExploreJobs
            // 
            this.mnuJobExploreJobs.Caption = "Explore Jobs";
            this.mnuJobExploreJobs.Id = 11;
            this.mnuJobExploreJobs.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.btnJobExploreJobsExpress),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnJobExploreJobsOffline)});
            this.mnuJobExploreJobs.Name = "mnuJobExploreJobs";
            // 
            // btnJobExploreJobsOffline
            // 
            this.btnJobExploreJobsOffline.Caption = "Offline";
            this.btnJobExploreJobsOffline.Id = 12;
            this.btnJobExploreJobsOffline.Name = "btnJobExploreJobsOffline";
            // 
            // btnJobExploreBatchesExpress
            // 
            this.btnJobExploreBatchesExpress.Caption = "Express";
            this.btnJobExploreBatchesExpress.Id = 13;
            this.btnJobExploreBatchesExpress.Name = "btnJobExploreBatchesExpress";
            // 
            // btnJobExploreBatchesOffline
            // 
            this.btnJobExploreBatchesOffline.Caption = "Offline";
            this.btnJobExploreBatchesOffline.Id = 14;
            this.btnJobExploreBatchesOffline.Name = "btnJobExploreBatchesOffline";
            // 
            // mnuJobExploreBatches
            // 
            this.mnuJobExploreBatches.Caption = "Explore Batches";
            this.mnuJobExploreBatches.Id = 15;
            this.mnuJobExploreBatches.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.btnJobExploreBatchesExpress),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnJobExploreBatchesOffline)});
            this.mnuJobExploreBatches.Name = "mnuJobExploreBatches";
            // 
            // mnuExploreProfiles
            // 
            this.mnuExploreProfiles.Caption = "Explore Profiles";
            this.mnuExploreProfiles.Id = 16;
            this.mnuExploreProfiles.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuExploreProfileOnline),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuExploreProfileOffline)});
            this.mnuExploreProfiles.Name = "mnuExploreProfiles";
            // 
            // mnuExploreProfileOnline
            // 
            this.mnuExploreProfileOnline.Caption = "Live";
            this.mnuExploreProfileOnline.Id = 17;
            this.mnuExploreProfileOnline.Name = "mnuExploreProfileOnline";
            this.mnuExploreProfileOnline.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuExploreProfileOnline_ItemClick);
            // 
            // mnuExploreProfileOffline
            // 
            this.mnuExploreProfileOffline.Caption = "Offline";
            this.mnuExploreProfileOffline.Id = 18;
            this.mnuExploreProfileOffline.Name = "mnuExploreProfileOffline";
            this.mnuExploreProfileOffline.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuExploreProfileOffline_ItemClick);
            // 
            // popupMenuRight
            // 
            this.popupMenuRight.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuExploreProfiles),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnCopyToOffline, true)});
            this.popupMenuRight.Manager = this.barManagerPopupMenu;
            this.popupMenuRight.Name = "popupMenuRight";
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
            this.tipOffline.TabIndex = 24;
            this.tipOffline.ToolTipController = this.toolTipController;
            // 
            // KxpScannerProfilesDialog
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(584, 362);
            this.Controls.Add(this.tipOffline);
            this.Controls.Add(this.lstProfiles);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "KxpScannerProfilesDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Express Scanner Profiles - Setup";
            this.Load += new System.EventHandler(this.KxpScannerProfilesDialog_Load);
            ((System.ComponentModel.ISupportInitialize)(this.lstProfiles)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkSelect)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManagerPopupMenu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuRight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tipOffline.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private DevExpress.XtraTreeList.TreeList lstProfiles;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colProfile;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colSelected;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit chkSelect;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.SimpleButton btnOK;
        private System.Windows.Forms.Timer timerLoad;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colScanner;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colInTwoSources;
        private DevExpress.XtraBars.BarManager barManagerPopupMenu;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarButtonItem btnJobCopyToOffline;
        private DevExpress.XtraBars.BarButtonItem btnCopyToOffline;
        private DevExpress.XtraBars.BarButtonItem btnJobExploreJobsExpress;
        private DevExpress.XtraBars.BarSubItem mnuJobExploreJobs;
        private DevExpress.XtraBars.BarButtonItem btnJobExploreJobsOffline;
        private DevExpress.XtraBars.BarButtonItem btnJobExploreBatchesExpress;
        private DevExpress.XtraBars.BarButtonItem btnJobExploreBatchesOffline;
        private DevExpress.XtraBars.BarSubItem mnuJobExploreBatches;
        private DevExpress.XtraBars.BarSubItem mnuExploreProfiles;
        private DevExpress.XtraBars.BarButtonItem mnuExploreProfileOnline;
        private DevExpress.XtraBars.BarButtonItem mnuExploreProfileOffline;
        private DevExpress.Utils.ToolTipController toolTipController;
        private DevExpress.XtraBars.PopupMenu popupMenuRight;
        private DevExpress.XtraEditors.PictureEdit tipOffline;
    }
}
