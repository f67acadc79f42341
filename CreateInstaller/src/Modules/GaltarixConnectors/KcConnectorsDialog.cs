/*
 * Edits the connector choice of a KcConnectors module in a dialog. The constructor lists every
 * connector info from Utilities with a check box, pre-checked from the module's ConnectorIds. OK
 * rebuilds all of the module's connector arrays from the checked rows; Cancel leaves the module as
 * it was.
 */
using CI_Build.Common;
using CI_Build.Modules.GaltarixConnectors;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace CreateInstaller.Modules.GaltarixConnectors
{
    /// <summary>
    /// Lists the installed Galtarix export connectors; OK writes the checked ones into the
    /// module's parallel connector arrays.
    /// </summary>
    public class KcConnectorsDialog : XtraForm
    {
        /// <summary>
        /// Held by reference and changed in place by btnOK_Click, so the caller sees the new arrays
        /// once OK closes the dialog.
        /// </summary>
        private readonly KcConnectors m_Module;

        private SimpleButton btnCancel;
        private SimpleButton btnOK;
        private DevExpress.XtraTreeList.TreeList lstConnectors;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colSelected;
        private RepositoryItemCheckEdit chkSelect;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colConnector;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colVersion;

        public KcConnectorsDialog(KcConnectors module, string profileName, Guid profileId, bool create, string offlineFolder)
        {
            m_Module = module;

            InitializeComponent();

            // Values follow the column order: colConnector, colSelected, colVersion. A connector is
            // pre-checked when its Id is in the module's saved ConnectorIds.
            foreach (ConnectorInfo cInfo in Utilities.GaltarixConnectorInfos)
            {
                // Example: with ConnectorIds holding only B's id, row B starts checked and row A
                // unchecked, since IndexOf gives -1 for A.
                lstConnectors.AppendNode(new object[] { cInfo, (-1 != Array.IndexOf(m_Module.ConnectorIds, cInfo.Id)), cInfo.DisplayVersion }, -1);
            }

            // Focus goes to the first row when any connector is listed; an empty list focuses
            // none.
            if (0 < lstConnectors.Nodes.Count)
            {
                lstConnectors.FocusedNode = lstConnectors.Nodes[0];
            }
        }

        /// <summary>
        /// Runs before the button's DialogResult closes the dialog. Rows are read in node order, so
        /// index i of every array describes the same connector.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            List<string> connectorNames = [];
            List<string> connectorIds = [];
            List<string> connectorStringIds = [];
            List<string> connectorDlls = [];
            List<string> connectorVersions = [];
            List<string> connectorTargets = [];

            foreach (DevExpress.XtraTreeList.Nodes.TreeListNode oNode in lstConnectors.Nodes)
            {
                // The check cell holds the bool the constructor put there.
                if ((bool)oNode[colSelected])
                {
                    ConnectorInfo cInfo = (ConnectorInfo)oNode[colConnector];
                    connectorNames.Add(cInfo.Name);
                    connectorIds.Add(cInfo.Id);
                    connectorStringIds.Add(cInfo.StringId);
                    connectorDlls.Add(cInfo.DllFileName);
                    connectorVersions.Add(cInfo.Version);
                    connectorTargets.Add(cInfo.Targets);
                }
            }

            // The six arrays are parallel, so all of them are replaced together.
            m_Module.ConnectorNames = connectorNames.ToArray();
            m_Module.ConnectorIds = connectorIds.ToArray();
            m_Module.ConnectorStringIds = connectorStringIds.ToArray();
            m_Module.ConnectorDlls = connectorDlls.ToArray();
            m_Module.ConnectorVersions = connectorVersions.ToArray();
            m_Module.ConnectorTargets = connectorTargets.ToArray();
        }

        /// <summary>
        /// colSelected is the second value in each row, but its VisibleIndex of 0 shows the check
        /// box first; column headers are hidden.
        /// </summary>
        private void InitializeComponent()
        {
            btnCancel = new SimpleButton();
            btnOK = new SimpleButton();
            lstConnectors = new DevExpress.XtraTreeList.TreeList();
            colConnector = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            colSelected = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            chkSelect = new RepositoryItemCheckEdit();
            colVersion = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            ((System.ComponentModel.ISupportInitialize)lstConnectors).BeginInit();
            ((System.ComponentModel.ISupportInitialize)chkSelect).BeginInit();
            SuspendLayout();
            // 
            // btnCancel
            // 
            btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new Point(247, 327);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(75, 23);
            btnCancel.TabIndex = 2;
            btnCancel.Text = "Cancel";
            // 
            // btnOK
            // 
            btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnOK.DialogResult = DialogResult.OK;
            btnOK.Location = new Point(158, 327);
            btnOK.Name = "btnOK";
            btnOK.Size = new Size(75, 23);
            btnOK.TabIndex = 1;
            btnOK.Text = "OK";
            btnOK.Click += new EventHandler(btnOK_Click);
            // 
            // lstConnectors
            // 
            lstConnectors.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            lstConnectors.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] { colConnector, colSelected, colVersion });
            lstConnectors.Location = new Point(12, 12);
            lstConnectors.Name = "lstConnectors";
            lstConnectors.OptionsSelection.EnableAppearanceFocusedCell = false;
            lstConnectors.OptionsView.FocusRectStyle = DevExpress.XtraTreeList.DrawFocusRectStyle.None;
            lstConnectors.OptionsView.ShowColumns = false;
            lstConnectors.OptionsView.ShowHorzLines = false;
            lstConnectors.OptionsView.ShowIndicator = false;
            lstConnectors.OptionsView.ShowRoot = false;
            lstConnectors.OptionsView.ShowVertLines = false;
            lstConnectors.RepositoryItems.AddRange(new RepositoryItem[] { chkSelect });
            lstConnectors.Size = new Size(310, 303);
            lstConnectors.TabIndex = 0;
            // 
            // colConnector
            // 
            colConnector.Caption = "Name";
            colConnector.FieldName = "Name";
            colConnector.Name = "colConnector";
            colConnector.OptionsColumn.AllowFocus = false;
            colConnector.OptionsColumn.AllowSort = false;
            colConnector.OptionsColumn.ReadOnly = true;
            colConnector.OptionsFilter.AllowFilter = false;
            colConnector.SortOrder = SortOrder.Ascending;
            colConnector.Visible = true;
            colConnector.VisibleIndex = 1;
            // 
            // colSelected
            // 
            colSelected.Caption = "Selected";
            colSelected.ColumnEdit = chkSelect;
            colSelected.FieldName = "Selected";
            colSelected.Name = "colSelected";
            colSelected.OptionsColumn.AllowSort = false;
            colSelected.OptionsColumn.FixedWidth = true;
            colSelected.OptionsFilter.AllowFilter = false;
            colSelected.Visible = true;
            colSelected.VisibleIndex = 0;
            colSelected.Width = 20;
            // 
            // chkSelect
            // 
            chkSelect.AutoHeight = false;
            chkSelect.Caption = "Check";
            chkSelect.Name = "chkSelect";
            // 
            // colVersion
            // 
            colVersion.Caption = "Version";
            colVersion.FieldName = "Version";
            colVersion.Name = "colVersion";
            colVersion.OptionsColumn.AllowSort = false;
            colVersion.OptionsColumn.FixedWidth = true;
            colVersion.OptionsFilter.AllowFilter = false;
            colVersion.Visible = true;
            colVersion.VisibleIndex = 2;
            colVersion.Width = 70;
            // 
            // KcConnectorsDialog
            // 
            AcceptButton = btnOK;
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = btnCancel;
            ClientSize = new Size(334, 362);
            Controls.Add(lstConnectors);
            Controls.Add(btnCancel);
            Controls.Add(btnOK);
            IconOptions.ShowIcon = false;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "KcConnectorsDialog";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Galtarix Export Connectors - Setup";
            ((System.ComponentModel.ISupportInitialize)lstConnectors).EndInit();
            ((System.ComponentModel.ISupportInitialize)chkSelect).EndInit();
            ResumeLayout(false);
        }
    }
}
