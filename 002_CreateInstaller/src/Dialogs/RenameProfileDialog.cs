using System;
using System.Collections;
using System.IO;
using System.Windows.Forms;
using CI_Build;
using CI_Build.Common;
using DevExpress.XtraEditors;

namespace CreateInstaller.Dialogs
{
    /// <summary>
    /// Asks for a new profile name and saves the profile under it, keeping its id. The caller
    /// removes the files kept under the old name.
    /// </summary>
    public class RenameProfileDialog : XtraForm
    {
        private readonly string m_OldName;
        private readonly IEnumerable m_Profiles;

        private LabelControl lblName;
        private TextEdit txtName;
        private SimpleButton btnOK;
        private SimpleButton btnCancel;

        public RenameProfileDialog(string oldName, IEnumerable profiles)
        {
            m_OldName = oldName;
            m_Profiles = profiles;

            InitializeComponent();

            txtName.Text = oldName;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                var name = NewProfileDialog.CheckName(txtName.Text.Trim(), m_Profiles);

                var oldFileName = NewProfileDialog.FileName(m_OldName);
                var old = TextDeserializer.FromFile<ProfileDefinition>(oldFileName);

                NewProfileDialog.Save(new ProfileDefinition(old.ProfileId, name, old.Description, string.Empty, old.Offline, old.Pack, old.History, old.Version, old.Modules, old.IncludeUninstaller, old.DemoFiles));

                // The download link belongs to the profile, so it follows the new name.
                var oldLinkInfo = Path.ChangeExtension(oldFileName, ".CBCILinkInfo");
                if (File.Exists(oldLinkInfo))
                    File.Move(oldLinkInfo, Path.ChangeExtension(NewProfileDialog.FileName(name), ".CBCILinkInfo"));

                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                XtraMessageBox.Show(this, ex.Message, MainForm.ProgramInfo.Name);
                txtName.Focus();
            }
        }

        private void InitializeComponent()
        {
            lblName = new LabelControl();
            txtName = new TextEdit();
            btnOK = new SimpleButton();
            btnCancel = new SimpleButton();
            SuspendLayout();

            lblName.Location = new System.Drawing.Point(12, 15);
            lblName.Name = "lblName";
            lblName.Size = new System.Drawing.Size(60, 13);
            lblName.TabIndex = 0;
            lblName.Text = "New name:";

            txtName.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            txtName.Location = new System.Drawing.Point(78, 12);
            txtName.Name = "txtName";
            txtName.Size = new System.Drawing.Size(294, 20);
            txtName.TabIndex = 1;

            btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnOK.Location = new System.Drawing.Point(216, 45);
            btnOK.Name = "btnOK";
            btnOK.Size = new System.Drawing.Size(75, 23);
            btnOK.TabIndex = 2;
            btnOK.Text = "OK";
            btnOK.Click += btnOK_Click;

            btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new System.Drawing.Point(297, 45);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new System.Drawing.Size(75, 23);
            btnCancel.TabIndex = 3;
            btnCancel.Text = "Cancel";

            AcceptButton = btnOK;
            CancelButton = btnCancel;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(384, 80);
            Controls.Add(lblName);
            Controls.Add(txtName);
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "RenameProfileDialog";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Rename Profile";
            ResumeLayout(false);
        }
    }
}
