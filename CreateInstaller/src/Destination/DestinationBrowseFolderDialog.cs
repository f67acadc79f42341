/*
 * Modal dialog that lets the user pick a folder on a destination server from a tree, with folder
 * lists fetched through an IDestinationWithFolders host. Loading waits for a timer tick after
 * Load, so the form is visible while the first listing runs. The tree starts at the host's root,
 * and a node's child folders are fetched each time it is expanded. A preset Folder is opened and
 * focused along its path, and reading Folder afterwards gives the focused node's path.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using CreateInstaller.Common;
using CreateInstaller.Destination;

namespace CreateInstaller.Destination
{
    public class DestinationBrowseFolderDialog : DevExpress.XtraEditors.XtraForm
    {
        private readonly IDestinationWithFolders m_Host;

        /// <summary>
        /// Preset path to open at load; it defaults to the root path when empty.
        /// </summary>
        private string m_Folder;

        private IContainer components;
        private DevExpress.XtraTreeList.TreeList lstFolders;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colFolder;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.SimpleButton btnOK;
        private Timer timerLoad;
        private DevExpress.XtraEditors.PictureEdit tipDialog;
        private DevExpress.Utils.ToolTipController toolTipController;

        internal DestinationBrowseFolderDialog(IDestinationWithFolders host, bool showTip)
        {
            m_Host = host;

            InitializeComponent();

            if (!showTip)
            {
                tipDialog.Enabled = tipDialog.Visible = false;
            }
        }

        internal string Folder
        {
            set { m_Folder = value; }

            // Get returns the focused node's path rather than the value set, or an empty string
            // when no node is focused.
            get { return lstFolders.FocusedNode != null ? ((DestFolder)lstFolders.FocusedNode.Tag).Path : string.Empty; }
        }

        private void DestinationBrowseFolderDialog_Load(object sender, EventArgs e)
        {
            MinimumClientSize = ClientSize;

            timerLoad.Start();
        }

        private void timerLoad_Tick(object sender, EventArgs e)
        {
            timerLoad.Stop();

            using (new WaitCursor(this))
            {
                lstFolders.Nodes.Clear();

                // Built with an empty parent, so its Path is the host's root string itself.
                var rootFolder = new DestFolder(m_Host.GetRoot(), "", DateTime.Now);

                if (string.IsNullOrEmpty(m_Folder)) m_Folder = rootFolder.Path;

                var node = lstFolders.AppendNode(new object[] { m_Host.GetRoot() }, (int)lstFolders.RootValue, rootFolder);

                // One listing decides whether the root gets an expand button; expanding it fills
                // its children through lstFolders_BeforeExpand, and the path walk below searches
                // those children.
                if (0 != m_Host.GetFolders((DestFolder)node.Tag).Length)
                {
                    node.HasChildren = true;
                    node.Expanded = true;
                }

                var relativeControlNode = node;

                // Walks the preset path below the root one segment at a time; root "/" and "/a/b"
                // give segments "a" and "b", each matched by name among the current node's
                // children.
                foreach (var name in m_Folder.Substring(rootFolder.Path.Length).Trim('/').Split('/'))
                {
                    bool found = false;

                    foreach (DevExpress.XtraTreeList.Nodes.TreeListNode childNode in relativeControlNode.Nodes)
                    {
                        if (((DestFolder)childNode.Tag).Name == name)
                        {
                            relativeControlNode = childNode;
                            found = true;
                            break;
                        }
                    }

                    if (!found)
                    {
                        // Stops at the first segment with no matching child, leaving focus on the
                        // deepest match found.
                        return;
                    }
                    else
                    {
                        lstFolders.FocusedNode = relativeControlNode;
                        lstFolders.Update();
                        // Expanding the match loads its children for the next segment.
                        relativeControlNode.Expanded = true;
                    }
                }
            }
        }

        private void lstFolders_BeforeExpand(object sender, DevExpress.XtraTreeList.BeforeExpandEventArgs e)
        {
            using (new WaitCursor(this))
            {
                // Children are cleared and fetched again on every expand, so the tree reflects the
                // server's current folders.
                e.Node.Nodes.Clear();

                foreach (var folder in m_Host.GetFolders((DestFolder)e.Node.Tag))
                {
                    // Each child is marked as having children without asking the server, and its
                    // real list is fetched when it is expanded.
                    lstFolders.AppendNode(new object[] { folder.Name }, e.Node, folder).HasChildren = true;
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
            var superToolTip = new DevExpress.Utils.SuperToolTip();
            var toolTipItem = new DevExpress.Utils.ToolTipItem();
            lstFolders = new DevExpress.XtraTreeList.TreeList();
            colFolder = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            btnCancel = new DevExpress.XtraEditors.SimpleButton();
            btnOK = new DevExpress.XtraEditors.SimpleButton();
            timerLoad = new Timer(components);
            tipDialog = new DevExpress.XtraEditors.PictureEdit();
            toolTipController = new DevExpress.Utils.ToolTipController(components);
            ((ISupportInitialize)lstFolders).BeginInit();
            ((ISupportInitialize)tipDialog.Properties).BeginInit();
            SuspendLayout();

            lstFolders.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            lstFolders.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] { colFolder });
            lstFolders.Location = new System.Drawing.Point(12, 12);
            lstFolders.Name = "lstFolders";
            lstFolders.OptionsView.ShowIndicator = false;
            lstFolders.Size = new System.Drawing.Size(310, 355);
            lstFolders.TabIndex = 0;
            lstFolders.BeforeExpand += lstFolders_BeforeExpand;

            colFolder.Caption = "Folder";
            colFolder.FieldName = "Folder";
            colFolder.Name = "colFolder";
            colFolder.OptionsColumn.AllowEdit = false;
            colFolder.OptionsColumn.AllowFocus = false;
            colFolder.OptionsColumn.AllowMove = false;
            colFolder.OptionsColumn.AllowMoveToCustomizationForm = false;
            colFolder.OptionsColumn.AllowSort = false;
            colFolder.OptionsColumn.ReadOnly = true;
            colFolder.OptionsFilter.AllowFilter = false;
            colFolder.UnboundType = DevExpress.XtraTreeList.Data.UnboundColumnType.String;
            colFolder.Visible = true;
            colFolder.VisibleIndex = 0;

            btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new System.Drawing.Point(247, 381);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new System.Drawing.Size(75, 23);
            btnCancel.TabIndex = 2;
            btnCancel.Text = "Cancel";

            btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnOK.DialogResult = DialogResult.OK;
            btnOK.Location = new System.Drawing.Point(158, 381);
            btnOK.Name = "btnOK";
            btnOK.Size = new System.Drawing.Size(75, 23);
            btnOK.TabIndex = 1;
            btnOK.Text = "OK";

            timerLoad.Tick += timerLoad_Tick;

            tipDialog.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            tipDialog.EditValue = CreateInstaller.Properties.Resources.Info;
            tipDialog.Location = new System.Drawing.Point(12, 381);
            tipDialog.Name = "tipDialog";
            tipDialog.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            tipDialog.Properties.Appearance.Options.UseBackColor = true;
            tipDialog.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            tipDialog.Size = new System.Drawing.Size(24, 23);
            toolTipItem.Text = "Select the FTP folder to upload a custom installer without updating SharePoint.\r\n\r\nExample: Custom job installer for a specific partner or end-user";
            superToolTip.Items.Add(toolTipItem);
            tipDialog.SuperTip = superToolTip;
            tipDialog.TabIndex = 25;
            tipDialog.ToolTipController = toolTipController;

            toolTipController.AutoPopDelay = 60000;

            AcceptButton = btnOK;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = btnCancel;
            ClientSize = new System.Drawing.Size(334, 416);
            Controls.Add(tipDialog);
            Controls.Add(lstFolders);
            Controls.Add(btnCancel);
            Controls.Add(btnOK);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "DestinationBrowseFolderDialog";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Select a Folder";
            Load += DestinationBrowseFolderDialog_Load;
            ((ISupportInitialize)lstFolders).EndInit();
            ((ISupportInitialize)tipDialog.Properties).EndInit();
            ResumeLayout(false);
        }
    }
}
