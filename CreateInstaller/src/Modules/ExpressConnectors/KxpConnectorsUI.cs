using CI_Build.Common;
using CI_Build.Common.Exceptions;
using CI_Build.Modules;
using CI_Build.Modules.ExpressConnectors;
using CreateInstaller.Common;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace CreateInstaller.Modules.ExpressConnectors
{
    /// <summary>
    /// Setup UI for the Express export connectors module; the dialog writes the chosen connectors
    /// back into the module.
    /// </summary>
    public class KxpConnectorsUI : IModuleUI
    {
        public Guid ModuleTypeId
        {
            get { return new KxpConnectors().TypeId; }
        }

        public bool Setup(string profileName, Guid profileId, bool create, string offlineFolder, IModule module)
        {
            if (string.IsNullOrEmpty(Utilities.ExpressVersion()))
            {
                throw new NoMoreException("Galtarix Express is not installed on your system.");
            }

            // The running-process check applies only to offline installs, that is, when
            // offlineFolder is non-empty.
            if (!string.IsNullOrEmpty(offlineFolder) && 0 != Process.GetProcessesByName("GaltarixExpress").Length)
            {
                throw new NoMoreException("Please close Galtarix Express and try again.");
            }

            using (KxpConnectorsDialog dlg = new((KxpConnectors)module, profileName, profileId, create, offlineFolder))
            {
                return DialogResult.OK == dlg.ShowDialog();
            }
        }

        public void MakeOffline(string expressBin, string expressDb, string offlineFolder, IModule module)
        {
        }
    }

    public class KxpConnectorsDialog : XtraForm
    {
        private readonly KxpConnectors m_Module;

        private System.ComponentModel.IContainer components;
        private SimpleButton btnCancel;
        private SimpleButton btnOK;
        private DevExpress.XtraTreeList.TreeList lstConnectors;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colSelected;
        private RepositoryItemCheckEdit chkSelect;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colConnector;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colVersion;
        private Timer timerLoad;
        private ComboBoxEdit lstExpressVersion;
        private LabelControl lblExpressVersion;

        public KxpConnectorsDialog(KxpConnectors module, string profileName, Guid profileId, bool create, string offlineFolder)
        {
            m_Module = module;

            InitializeComponent();
        }

        private void KxpConnectorsDialog_Load(object sender, EventArgs e)
        {
            MinimumClientSize = ClientSize;
            // Height is capped at 650 and at the working area minus 100. For example, a 700-pixel
            // working area gives 600.
            Height = Math.Min(650, Screen.FromControl(this).WorkingArea.Height - 100);
            Top = Screen.FromControl(this).WorkingArea.Top + (Screen.FromControl(this).WorkingArea.Height - Height) / 2;

            // The list is filled on the first timer tick rather than here in Load.
            timerLoad.Start();
        }

        private void timerLoad_Tick(object sender, EventArgs e)
        {
            // Stop the timer first so the list is filled only once.
            timerLoad.Stop();

            //list available connectors
            foreach (ConnectorInfo cInfo in Utilities.ExpressConnectorInfos)
            {
                // Values follow the column order: colConnector, colSelected, colVersion. A
                // connector is pre-checked when its Id is in the module's saved ConnectorIds.
                lstConnectors.AppendNode(new object[] { cInfo, (-1 != Array.IndexOf(m_Module.ConnectorIds, cInfo.Id)), cInfo.DisplayVersion }, -1);
            }

            // Index 0 is "3.2" and index 1 is "3.3". Setting the index raises
            // SelectedIndexChanged, which filters the list by that version.
            lstExpressVersion.SelectedIndex = m_Module.Express33 ? 1 : 0;

            if (0 < lstConnectors.Nodes.Count)
            {
                lstConnectors.FocusedNode = lstConnectors.Nodes[0];
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // The dialog stays open unless every module field below is assigned without an
            // exception.
            DialogResult = DialogResult.None;

            try
            {
                List<string> connectorNames = [];
                List<string> connectorIds = [];
                List<string> connectorStringIds = [];
                List<string> connectorDlls = [];

                foreach (DevExpress.XtraTreeList.Nodes.TreeListNode oNode in lstConnectors.Nodes)
                {
                    if (oNode.Visible && (bool)oNode[colSelected])
                    {
                        ConnectorInfo cInfo = (ConnectorInfo)oNode[colConnector];
                        connectorNames.Add(cInfo.Name);
                        connectorIds.Add(cInfo.Id);
                        connectorStringIds.Add(cInfo.StringId);
                        connectorDlls.Add(cInfo.DllFileName);
                    }
                }

                // The version flag is stored from the combo index, separately from which
                // connectors are checked.
                m_Module.Express33 = 1 == lstExpressVersion.SelectedIndex;
                m_Module.ConnectorNames = connectorNames.ToArray();
                m_Module.ConnectorIds = connectorIds.ToArray();
                m_Module.ConnectorStringIds = connectorStringIds.ToArray();
                m_Module.ConnectorDlls = connectorDlls.ToArray();

                DialogResult = DialogResult.OK;
            }
            catch (NoMoreException ex)
            {
                XtraMessageBox.Show(ex.Message, Text);
            }
            catch (Exception ex)
            {
                RalritorMessageBox.Show(ex, Text);
            }
        }

        private void lstError_SelectedIndexChanged(object sender, EventArgs e)
        {
            foreach (DevExpress.XtraTreeList.Nodes.TreeListNode oNode in lstConnectors.Nodes)
            {
                // A row is visible only when its Major.Minor matches the combo text. For example,
                // 3.3.x shows under "3.3".
                Version connectorVersion = new CbVersion(((ConnectorInfo)oNode[colConnector]).Version).Version;
                oNode.Visible = lstExpressVersion.Text == string.Format("{0}.{1}", connectorVersion.Major, connectorVersion.Minor);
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
            components = new System.ComponentModel.Container();
            btnCancel = new SimpleButton();
            btnOK = new SimpleButton();
            lstConnectors = new DevExpress.XtraTreeList.TreeList();
            colConnector = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            colSelected = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            chkSelect = new RepositoryItemCheckEdit();
            colVersion = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            timerLoad = new Timer(components);
            lstExpressVersion = new ComboBoxEdit();
            lblExpressVersion = new LabelControl();
            ((System.ComponentModel.ISupportInitialize)lstConnectors).BeginInit();
            ((System.ComponentModel.ISupportInitialize)chkSelect).BeginInit();
            ((System.ComponentModel.ISupportInitialize)lstExpressVersion.Properties).BeginInit();
            SuspendLayout();
            // 
            // btnCancel
            // 
            btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new Point(247, 327);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(75, 23);
            btnCancel.TabIndex = 4;
            btnCancel.Text = "Cancel";
            // 
            // btnOK
            // 
            btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnOK.Location = new Point(158, 327);
            btnOK.Name = "btnOK";
            btnOK.Size = new Size(75, 23);
            btnOK.TabIndex = 3;
            btnOK.Text = "OK";
            btnOK.Click += new EventHandler(btnOK_Click);
            // 
            // lstConnectors
            // 
            lstConnectors.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            lstConnectors.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] { colConnector, colSelected, colVersion });
            lstConnectors.Location = new Point(12, 34);
            lstConnectors.Name = "lstConnectors";
            lstConnectors.OptionsSelection.EnableAppearanceFocusedCell = false;
            lstConnectors.OptionsView.FocusRectStyle = DevExpress.XtraTreeList.DrawFocusRectStyle.None;
            lstConnectors.OptionsView.ShowColumns = false;
            lstConnectors.OptionsView.ShowHorzLines = false;
            lstConnectors.OptionsView.ShowIndicator = false;
            lstConnectors.OptionsView.ShowRoot = false;
            lstConnectors.OptionsView.ShowVertLines = false;
            lstConnectors.RepositoryItems.AddRange(new RepositoryItem[] { chkSelect });
            lstConnectors.Size = new Size(310, 281);
            lstConnectors.TabIndex = 2;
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
            // timerLoad
            // 
            timerLoad.Tick += new EventHandler(timerLoad_Tick);
            // 
            // lstExpressVersion
            // 
            lstExpressVersion.Location = new Point(70, 8);
            lstExpressVersion.Name = "lstExpressVersion";
            lstExpressVersion.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            lstExpressVersion.Properties.Items.AddRange(new object[] { "3.2", "3.3" });
            lstExpressVersion.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            lstExpressVersion.Size = new Size(48, 20);
            lstExpressVersion.TabIndex = 1;
            lstExpressVersion.SelectedIndexChanged += new EventHandler(lstError_SelectedIndexChanged);
            // 
            // lblExpressVersion
            // 
            lblExpressVersion.Location = new Point(12, 11);
            lblExpressVersion.Name = "lblExpressVersion";
            lblExpressVersion.Size = new Size(39, 13);
            lblExpressVersion.TabIndex = 0;
            lblExpressVersion.Text = "Version:";
            // 
            // KxpConnectorsDialog
            // 
            AcceptButton = btnOK;
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = btnCancel;
            ClientSize = new Size(334, 362);
            Controls.Add(lblExpressVersion);
            Controls.Add(lstExpressVersion);
            Controls.Add(lstConnectors);
            Controls.Add(btnCancel);
            Controls.Add(btnOK);
            IconOptions.ShowIcon = false;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "KxpConnectorsDialog";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Express Export Connectors - Setup";
            Load += new EventHandler(KxpConnectorsDialog_Load);
            ((System.ComponentModel.ISupportInitialize)lstConnectors).EndInit();
            ((System.ComponentModel.ISupportInitialize)chkSelect).EndInit();
            ((System.ComponentModel.ISupportInitialize)lstExpressVersion.Properties).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
