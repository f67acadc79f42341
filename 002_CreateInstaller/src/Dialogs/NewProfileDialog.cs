using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CI_Build;
using CI_Build.Common;
using CI_Build.Modules;
using DevExpress.XtraEditors;

namespace CreateInstaller.Dialogs
{
    /// <summary>
    /// Asks for the name of a new, empty profile and saves it in the profiles folder. After OK,
    /// NewProfileId holds its id. Master users may mark it offline.
    /// </summary>
    public class NewProfileDialog : XtraForm
    {
        private readonly string m_OfflinePath;
        private readonly IEnumerable m_Profiles;

        private LabelControl lblName;
        private TextEdit txtName;
        private CheckEdit chkOffline;
        private SimpleButton btnOK;
        private SimpleButton btnCancel;

        public Guid NewProfileId { get; private set; }

        public NewProfileDialog(bool masterUser, string offlinePath, IEnumerable profiles)
        {
            m_OfflinePath = offlinePath;
            m_Profiles = profiles;

            InitializeComponent();

            chkOffline.Visible = masterUser;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                var name = CheckName(txtName.Text.Trim(), m_Profiles);

                var profileDefinition = new ProfileDefinition(Guid.NewGuid(), name, string.Empty, string.Empty, chkOffline.Checked, false, new string[0], string.Empty, new IModule[0], true, false);

                // An offline profile takes its module data from the offline folder, so it must
                // exist.
                if (profileDefinition.Offline)
                    Utilities.CreateDirectory(m_OfflinePath);

                Save(profileDefinition);

                NewProfileId = profileDefinition.ProfileId;
                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                XtraMessageBox.Show(this, ex.Message, MainForm.ProgramInfo.Name);
                txtName.Focus();
            }
        }

        /// <summary>
        /// Returns the name when it can name a new profile file: not empty, a valid file name and
        /// neither listed nor saved already (the list may be filtered).
        /// </summary>
        internal static string CheckName(string name, IEnumerable profiles)
        {
            if (string.IsNullOrEmpty(name))
                throw new Exception("A profile name is required.");

            if (name.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0)
                throw new Exception("A profile name cannot contain any of these characters: \\ / : * ? \" < > |");

            if (profiles.Cast<object>().Any(item => string.Compare((item as DisplayProfile)?.Name ?? item.ToString(), name, StringComparison.CurrentCultureIgnoreCase) == 0) || File.Exists(FileName(name)))
                throw new Exception("A profile named " + name + " already exists.");

            return name;
        }

        /// <summary>
        /// The file the main window reads and saves the named profile in.
        /// </summary>
        internal static string FileName(string name) => new DisplayProfile(new ProfileDefinition(name, null, null)).FileName;

        internal static void Save(ProfileDefinition profileDefinition)
        {
            var fileName = FileName(profileDefinition.Name);
            Utilities.CreateDirectory(Path.GetDirectoryName(fileName));

            using (Stream stream = new FileStream(fileName, FileMode.CreateNew))
            using (TextSerializer writer = new TextSerializer(stream))
            {
                profileDefinition.Serialize(writer);
            }
        }

        private void InitializeComponent()
        {
            lblName = new LabelControl();
            txtName = new TextEdit();
            chkOffline = new CheckEdit();
            btnOK = new SimpleButton();
            btnCancel = new SimpleButton();
            SuspendLayout();

            lblName.Location = new System.Drawing.Point(12, 15);
            lblName.Name = "lblName";
            lblName.Size = new System.Drawing.Size(60, 13);
            lblName.TabIndex = 0;
            lblName.Text = "Name:";

            txtName.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            txtName.Location = new System.Drawing.Point(78, 12);
            txtName.Name = "txtName";
            txtName.Size = new System.Drawing.Size(294, 20);
            txtName.TabIndex = 1;

            chkOffline.Location = new System.Drawing.Point(76, 38);
            chkOffline.Name = "chkOffline";
            chkOffline.Properties.Caption = "Offline";
            chkOffline.Size = new System.Drawing.Size(200, 19);
            chkOffline.TabIndex = 2;

            btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnOK.Location = new System.Drawing.Point(216, 67);
            btnOK.Name = "btnOK";
            btnOK.Size = new System.Drawing.Size(75, 23);
            btnOK.TabIndex = 3;
            btnOK.Text = "OK";
            btnOK.Click += btnOK_Click;

            btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new System.Drawing.Point(297, 67);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new System.Drawing.Size(75, 23);
            btnCancel.TabIndex = 4;
            btnCancel.Text = "Cancel";

            AcceptButton = btnOK;
            CancelButton = btnCancel;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(384, 102);
            Controls.Add(lblName);
            Controls.Add(txtName);
            Controls.Add(chkOffline);
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "NewProfileDialog";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "New Profile";
            ResumeLayout(false);
        }
    }
}
