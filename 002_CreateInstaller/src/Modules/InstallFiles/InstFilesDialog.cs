using System;
using System.Collections.Generic;
using CI_Build.Modules.InstallFiles;

namespace CreateInstaller.Modules.InstallFiles {
    /// <summary>
    /// Edits the list of files of an InstFiles module; each file is set up in InstFileDialog.
    /// The module changes only when OK is pressed.
    /// </summary>
    public class InstFilesDialog : DevExpress.XtraEditors.XtraForm {
        //***************************Fields***************************
        private readonly InstFiles m_Module;
        private readonly List<InstFile> m_Files;
        private DevExpress.XtraTreeList.TreeList lstFiles;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colSource;
        private DevExpress.XtraEditors.SimpleButton btnAdd;
        private DevExpress.XtraEditors.SimpleButton btnEdit;
        private DevExpress.XtraEditors.SimpleButton btnRemove;
        private DevExpress.XtraEditors.SimpleButton btnMoveUp;
        private DevExpress.XtraEditors.SimpleButton btnMoveDown;
        private DevExpress.XtraEditors.SimpleButton btnOK;
        private DevExpress.XtraEditors.SimpleButton btnCancel;

        //***************************Constructors***************************
        public InstFilesDialog(InstFiles module, string profileName, Guid profileId, bool create, string offlineFolder) {
            m_Module = module;
            m_Files = new List<InstFile>(module.Files);
            InitializeComponent();
            FillList(0);
        }

        //***************************Event Handlers***************************
#pragma warning disable IDE1006 // Naming Styles
        private void btnAdd_Click(object sender, EventArgs e) {
#pragma warning restore IDE1006 // Naming Styles
            var file = new InstFile();
            using(var dialog = new InstFileDialog(file)) {
                if(System.Windows.Forms.DialogResult.OK == dialog.ShowDialog()) {
                    // The new file goes after the focused one, or at the end when none is
                    // focused.
                    int index = null == lstFiles.FocusedNode ? m_Files.Count : 1 + lstFiles.Nodes.IndexOf(lstFiles.FocusedNode);
                    m_Files.Insert(index, file);
                    FillList(index);
                }
            }
        }

#pragma warning disable IDE1006 // Naming Styles
        private void btnEdit_Click(object sender, EventArgs e) {
#pragma warning restore IDE1006 // Naming Styles
            int index = FocusedIndex();
            if(-1 == index) {
                return;
            }
            // A copy is edited so that Cancel in either dialog leaves the module as it was.
            var old = m_Files[index];
            var file = new InstFile(old.Source, old.Destination1, old.Destination2, old.Error, old.OdbcDsn);
            using(var dialog = new InstFileDialog(file)) {
                if(System.Windows.Forms.DialogResult.OK == dialog.ShowDialog()) {
                    m_Files[index] = file;
                    FillList(index);
                }
            }
        }

#pragma warning disable IDE1006 // Naming Styles
        private void btnRemove_Click(object sender, EventArgs e) {
#pragma warning restore IDE1006 // Naming Styles
            int index = FocusedIndex();
            if(-1 != index) {
                m_Files.RemoveAt(index);
                FillList(Math.Min(index, m_Files.Count - 1));
            }
        }

#pragma warning disable IDE1006 // Naming Styles
        private void btnMoveUp_Click(object sender, EventArgs e) {
#pragma warning restore IDE1006 // Naming Styles
            Move(-1);
        }

#pragma warning disable IDE1006 // Naming Styles
        private void btnMoveDown_Click(object sender, EventArgs e) {
#pragma warning restore IDE1006 // Naming Styles
            Move(1);
        }

#pragma warning disable IDE1006 // Naming Styles
        private void lstFiles_MouseDoubleClick(object sender, System.Windows.Forms.MouseEventArgs e) {
#pragma warning restore IDE1006 // Naming Styles
            btnEdit.PerformClick();
        }

#pragma warning disable IDE1006 // Naming Styles
        private void btnOK_Click(object sender, EventArgs e) {
#pragma warning restore IDE1006 // Naming Styles
            m_Module.Files = m_Files.ToArray();
        }

        //***************************Methods***************************
        private int FocusedIndex() {
            return null == lstFiles.FocusedNode ? -1 : lstFiles.Nodes.IndexOf(lstFiles.FocusedNode);
        }

        private void Move(int offset) {
            // Swaps the focused file with its neighbour; nothing moves past either end.
            int index = FocusedIndex();
            if(-1 == index || index + offset < 0 || index + offset >= m_Files.Count) {
                return;
            }
            var file = m_Files[index];
            m_Files[index] = m_Files[index + offset];
            m_Files[index + offset] = file;
            FillList(index + offset);
        }

        private void FillList(int focus) {
            lstFiles.Nodes.Clear();
            foreach(var file in m_Files) {
                lstFiles.AppendNode(new object[] { file.Source }, -1);
            }
            if(0 <= focus && focus < lstFiles.Nodes.Count) {
                lstFiles.FocusedNode = lstFiles.Nodes[focus];
            }
        }

        private void InitializeComponent() {
            lstFiles = new DevExpress.XtraTreeList.TreeList();
            colSource = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            btnAdd = new DevExpress.XtraEditors.SimpleButton();
            btnEdit = new DevExpress.XtraEditors.SimpleButton();
            btnRemove = new DevExpress.XtraEditors.SimpleButton();
            btnMoveUp = new DevExpress.XtraEditors.SimpleButton();
            btnMoveDown = new DevExpress.XtraEditors.SimpleButton();
            btnOK = new DevExpress.XtraEditors.SimpleButton();
            btnCancel = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)lstFiles).BeginInit();
            SuspendLayout();
            // 
            // lstFiles
            // 
            lstFiles.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            lstFiles.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] { colSource });
            lstFiles.Location = new System.Drawing.Point(12, 12);
            lstFiles.Name = "lstFiles";
            lstFiles.OptionsSelection.EnableAppearanceFocusedCell = false;
            lstFiles.OptionsView.FocusRectStyle = DevExpress.XtraTreeList.DrawFocusRectStyle.None;
            lstFiles.OptionsView.ShowColumns = false;
            lstFiles.OptionsView.ShowHorzLines = false;
            lstFiles.OptionsView.ShowIndicator = false;
            lstFiles.OptionsView.ShowRoot = false;
            lstFiles.OptionsView.ShowVertLines = false;
            lstFiles.Size = new System.Drawing.Size(515, 247);
            lstFiles.TabIndex = 0;
            lstFiles.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(lstFiles_MouseDoubleClick);
            // 
            // colSource
            // 
            colSource.Caption = "Source file";
            colSource.FieldName = "Source";
            colSource.Name = "colSource";
            colSource.OptionsColumn.AllowFocus = false;
            colSource.OptionsColumn.AllowSort = false;
            colSource.OptionsColumn.ReadOnly = true;
            colSource.OptionsFilter.AllowFilter = false;
            colSource.Visible = true;
            colSource.VisibleIndex = 0;
            // 
            // btnAdd
            // 
            btnAdd.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            btnAdd.Location = new System.Drawing.Point(533, 12);
            btnAdd.Name = "btnAdd";
            btnAdd.Size = new System.Drawing.Size(75, 23);
            btnAdd.TabIndex = 1;
            btnAdd.Text = "Add";
            btnAdd.Click += new EventHandler(btnAdd_Click);
            // 
            // btnEdit
            // 
            btnEdit.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            btnEdit.Location = new System.Drawing.Point(533, 41);
            btnEdit.Name = "btnEdit";
            btnEdit.Size = new System.Drawing.Size(75, 23);
            btnEdit.TabIndex = 2;
            btnEdit.Text = "Edit";
            btnEdit.Click += new EventHandler(btnEdit_Click);
            // 
            // btnRemove
            // 
            btnRemove.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            btnRemove.Location = new System.Drawing.Point(533, 70);
            btnRemove.Name = "btnRemove";
            btnRemove.Size = new System.Drawing.Size(75, 23);
            btnRemove.TabIndex = 3;
            btnRemove.Text = "Remove";
            btnRemove.Click += new EventHandler(btnRemove_Click);
            // 
            // btnMoveUp
            // 
            btnMoveUp.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            btnMoveUp.Location = new System.Drawing.Point(533, 111);
            btnMoveUp.Name = "btnMoveUp";
            btnMoveUp.Size = new System.Drawing.Size(75, 23);
            btnMoveUp.TabIndex = 4;
            btnMoveUp.Text = "Move Up";
            btnMoveUp.Click += new EventHandler(btnMoveUp_Click);
            // 
            // btnMoveDown
            // 
            btnMoveDown.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            btnMoveDown.Location = new System.Drawing.Point(533, 140);
            btnMoveDown.Name = "btnMoveDown";
            btnMoveDown.Size = new System.Drawing.Size(75, 23);
            btnMoveDown.TabIndex = 5;
            btnMoveDown.Text = "Move Down";
            btnMoveDown.Click += new EventHandler(btnMoveDown_Click);
            // 
            // btnOK
            // 
            btnOK.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            btnOK.Location = new System.Drawing.Point(444, 265);
            btnOK.Name = "btnOK";
            btnOK.Size = new System.Drawing.Size(75, 23);
            btnOK.TabIndex = 6;
            btnOK.Text = "OK";
            btnOK.Click += new EventHandler(btnOK_Click);
            // 
            // btnCancel
            // 
            btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            btnCancel.Location = new System.Drawing.Point(533, 265);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new System.Drawing.Size(75, 23);
            btnCancel.TabIndex = 7;
            btnCancel.Text = "Cancel";
            // 
            // InstFilesDialog
            // 
            AcceptButton = btnOK;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            CancelButton = btnCancel;
            ClientSize = new System.Drawing.Size(620, 300);
            Controls.Add(lstFiles);
            Controls.Add(btnAdd);
            Controls.Add(btnEdit);
            Controls.Add(btnRemove);
            Controls.Add(btnMoveUp);
            Controls.Add(btnMoveDown);
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "InstFilesDialog";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = "Files - Setup";
            ((System.ComponentModel.ISupportInitialize)lstFiles).EndInit();
            ResumeLayout(false);
        }
    }
}
