/*
 * Lists installers returned by WaitLinksDialog, marks those older than one month and one day as
 * expired, and can hand the expired ones back to WaitLinksDialog for archiving. On Load the form
 * records its minimum size and starts a timer. The timer's first tick fills the tree list and
 * enables the archive button when something has expired. The archive click rebuilds the expired
 * list from the marked rows rather than from a separate collection, then closes the dialog with
 * OK.
 */
using CreateInstaller.Common;
using CreateInstaller.Destination;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList.Nodes;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace CreateInstaller.Dialogs
{
    public class LinksDialog : XtraForm
    {
        #region Fields

        private readonly AppSettings m_Settings;

        #endregion

        #region Constructors

        public LinksDialog(AppSettings settings)
        {
            m_Settings = settings;
            InitializeComponent();
        }

        #endregion

        #region Private Event Handlers

        private void LinksDialog_Load(object sender, EventArgs e)
        {
            // The designed client size becomes the floor, so the dialog can grow but never shrink
            // below its initial layout.
            MinimumClientSize = base.ClientSize;
            // Filling the list is deferred to the first timer tick, after the Load handler
            // returns, instead of running the modal wait dialog inside Load.
            timerLoad.Start();
        }

        private void timerLoad_Tick(object sender, EventArgs e)
        {
            // Stopped before doing any work so the modal dialog below is opened once, not on every
            // interval.
            timerLoad.Stop();
            // Here the last argument is null, whereas btnArchive_Click passes the expired files;
            // Installers is read only after ShowDialog returns.
            using (WaitLinksDialog dialog = new WaitLinksDialog(m_Settings.FtpAddress, m_Settings.FtpPort, m_Settings.FtpUserName, m_Settings.FtpPassword, m_Settings.FtpSecurity, null))
            {
                dialog.ShowDialog();
                foreach (DestFile installer in dialog.Installers)
                {
                    // The one-element array supplies the node's first cell, so colInstaller holds
                    // the DestFile object itself, which btnArchive_Click casts back.
                    TreeListNode node = lstInstallers.AppendNode(new DestFile[] { installer }, -1);
                    node[colDate] = new DateWithAge(installer.Date);
                    if (installer.Date.HasValue)
                    {
                        // A file dated 10 Jan 09:00 counts as expired once now is after 11 Feb
                        // 09:00; an installer with no date is never expired.
                        DateTime at = installer.Date.Value.AddMonths(1);
                        if (at.AddDays(1) < DateTime.Now)
                        {
                            node[colExpired] = "*";
                            // The button starts disabled in the designer, so it is enabled only
                            // when at least one row is marked.
                            btnArchive.Enabled = true;
                        }
                    }
                    // Bytes are divided by 1024 twice, so 1572864 bytes shows as "1.500 MB".
                    node[colSize] = string.Format("{0:0.000} MB", (installer.Size / 1024.0 / 1024.0));
                }
                if (0 < lstInstallers.Nodes.Count)
                    lstInstallers.FocusedNode = lstInstallers.Nodes[0];
            }
            // Also shown when the list came back empty, since the button then stays disabled.
            if (!btnArchive.Enabled)
                XtraMessageBox.Show(this, "No installer has expired.", Text);
        }

        private void btnArchive_Click(object sender, EventArgs e)
        {
            List<DestFile> expired = new List<DestFile>();
            // Unmarked rows have no colExpired value; IsNullOrEmpty treats that null the same as
            // an empty string.
            foreach (TreeListNode node in lstInstallers.Nodes)
                if (!string.IsNullOrEmpty((string)node[colExpired]))
                    expired.Add((DestFile)node[colInstaller]);
            using (WaitLinksDialog dialog = new WaitLinksDialog(m_Settings.FtpAddress, m_Settings.FtpPort, m_Settings.FtpUserName, m_Settings.FtpPassword, m_Settings.FtpSecurity, expired.ToArray()))
                dialog.ShowDialog();
            // Setting DialogResult closes this form after the archive dialog returns, whatever
            // that dialog's outcome.
            DialogResult = DialogResult.OK;
        }

        #endregion

        #region Protected Methods

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Windows Form Designer Generated Code

        /// <summary>
        /// btnArchive starts disabled, colDate sorts ascending, and both AcceptButton and
        /// CancelButton are btnCancel, so Enter and Escape both cancel.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.btnArchive = new DevExpress.XtraEditors.SimpleButton();
            this.lstInstallers = new DevExpress.XtraTreeList.TreeList();
            this.colInstaller = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.colDate = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.colExpired = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.colSize = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.timerLoad = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.lstInstallers)).BeginInit();
            this.SuspendLayout();
            // 
            // btnArchive
            // 
            this.btnArchive.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnArchive.Appearance.Options.UseTextOptions = true;
            this.btnArchive.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.btnArchive.Enabled = false;
            this.btnArchive.Location = new System.Drawing.Point(647, 12);
            this.btnArchive.Name = "btnArchive";
            this.btnArchive.Size = new System.Drawing.Size(75, 36);
            this.btnArchive.TabIndex = 3;
            this.btnArchive.Text = "Archive Expired";
            this.btnArchive.Click += new System.EventHandler(this.btnArchive_Click);
            // 
            // lstInstallers
            // 
            this.lstInstallers.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lstInstallers.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.colInstaller,
            this.colDate,
            this.colExpired,
            this.colSize});
            this.lstInstallers.Location = new System.Drawing.Point(12, 12);
            this.lstInstallers.Name = "lstInstallers";
            this.lstInstallers.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.lstInstallers.OptionsView.FocusRectStyle = DevExpress.XtraTreeList.DrawFocusRectStyle.None;
            this.lstInstallers.OptionsView.ShowHorzLines = false;
            this.lstInstallers.OptionsView.ShowIndicator = false;
            this.lstInstallers.OptionsView.ShowRoot = false;
            this.lstInstallers.OptionsView.ShowVertLines = false;
            this.lstInstallers.Size = new System.Drawing.Size(621, 456);
            this.lstInstallers.TabIndex = 2;
            // 
            // colInstaller
            // 
            this.colInstaller.Caption = "Name";
            this.colInstaller.FieldName = "Name";
            this.colInstaller.Name = "colInstaller";
            this.colInstaller.OptionsColumn.AllowEdit = false;
            this.colInstaller.OptionsColumn.ReadOnly = true;
            this.colInstaller.OptionsFilter.AllowFilter = false;
            this.colInstaller.Visible = true;
            this.colInstaller.VisibleIndex = 0;
            // 
            // colDate
            // 
            this.colDate.Caption = "Date / Time";
            this.colDate.FieldName = "Date / Time";
            this.colDate.Name = "colDate";
            this.colDate.OptionsColumn.AllowEdit = false;
            this.colDate.OptionsColumn.FixedWidth = true;
            this.colDate.OptionsColumn.ReadOnly = true;
            this.colDate.OptionsFilter.AllowFilter = false;
            this.colDate.SortOrder = System.Windows.Forms.SortOrder.Ascending;
            this.colDate.Visible = true;
            this.colDate.VisibleIndex = 1;
            this.colDate.Width = 200;
            // 
            // colExpired
            // 
            this.colExpired.AppearanceCell.Options.UseTextOptions = true;
            this.colExpired.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colExpired.AppearanceHeader.Options.UseTextOptions = true;
            this.colExpired.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colExpired.Caption = "Expired";
            this.colExpired.FieldName = "Expired";
            this.colExpired.Name = "colExpired";
            this.colExpired.OptionsColumn.AllowEdit = false;
            this.colExpired.OptionsColumn.FixedWidth = true;
            this.colExpired.OptionsColumn.ReadOnly = true;
            this.colExpired.OptionsFilter.AllowFilter = false;
            this.colExpired.Visible = true;
            this.colExpired.VisibleIndex = 2;
            this.colExpired.Width = 50;
            // 
            // colSize
            // 
            this.colSize.AppearanceCell.Options.UseTextOptions = true;
            this.colSize.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.colSize.Caption = "Size";
            this.colSize.FieldName = "Size";
            this.colSize.Name = "colSize";
            this.colSize.OptionsColumn.AllowEdit = false;
            this.colSize.OptionsColumn.FixedWidth = true;
            this.colSize.OptionsColumn.ReadOnly = true;
            this.colSize.OptionsFilter.AllowFilter = false;
            this.colSize.Visible = true;
            this.colSize.VisibleIndex = 3;
            this.colSize.Width = 80;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(647, 477);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 6;
            this.btnCancel.Text = "Cancel";
            // 
            // timerLoad
            // 
            this.timerLoad.Tick += new System.EventHandler(this.timerLoad_Tick);
            // 
            // LinksDialog
            // 
            this.AcceptButton = this.btnCancel;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(734, 512);
            this.Controls.Add(this.btnArchive);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.lstInstallers);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LinksDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Links";
            this.Load += new System.EventHandler(this.LinksDialog_Load);
            ((System.ComponentModel.ISupportInitialize)(this.lstInstallers)).EndInit();
            this.ResumeLayout(false);
        }

        private System.ComponentModel.IContainer components;
        private SimpleButton btnArchive;
        private DevExpress.XtraTreeList.TreeList lstInstallers;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colInstaller;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colDate;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colSize;
        private SimpleButton btnCancel;
        private System.Windows.Forms.Timer timerLoad;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colExpired;

        #endregion
    }
}
