using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace CreateInstaller.Dialogs
{
    /// <summary>
    /// Asks for a profile name. OK checks it as a new profile's name and hands it to Accept; a
    /// fault is shown and the dialog stays open.
    /// </summary>
    public abstract class ProfileNameDialog : XtraForm
    {
        private readonly IEnumerable m_Profiles;

        private LabelControl lblName;
        protected TextEdit txtName;
        private SimpleButton btnOK;
        private SimpleButton btnCancel;

        protected ProfileNameDialog(IEnumerable profiles)
        {
            m_Profiles = profiles;
        }

        /// <summary>
        /// Saves the profile under the checked name.
        /// </summary>
        protected abstract void Accept(string name);

        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                Accept(CheckName(txtName.Text.Trim(), m_Profiles));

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
        private static string CheckName(string name, IEnumerable profiles)
        {
            if (string.IsNullOrEmpty(name))
                throw new Exception("A profile name is required.");

            if (name.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0)
                throw new Exception("A profile name cannot contain any of these characters: \\ / : * ? \" < > |");

            if (profiles.Cast<object>().Any(item => string.Compare((item as DisplayProfile)?.Name ?? item.ToString(), name, StringComparison.CurrentCultureIgnoreCase) == 0) || File.Exists(NewProfileDialog.FileName(name)))
                throw new Exception("A profile named " + name + " already exists.");

            return name;
        }

        /// <summary>
        /// Lays out the name box with the options under it and OK and Cancel at the bottom of a
        /// form of the given height.
        /// </summary>
        protected void InitializeComponent(string name, string text, string label, int height, params Control[] options)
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
            lblName.Text = label;

            txtName.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            txtName.Location = new System.Drawing.Point(78, 12);
            txtName.Name = "txtName";
            txtName.Size = new System.Drawing.Size(294, 20);
            txtName.TabIndex = 1;

            btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnOK.Location = new System.Drawing.Point(216, height - 35);
            btnOK.Name = "btnOK";
            btnOK.Size = new System.Drawing.Size(75, 23);
            btnOK.TabIndex = 2 + options.Length;
            btnOK.Text = "OK";
            btnOK.Click += btnOK_Click;

            btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new System.Drawing.Point(297, height - 35);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new System.Drawing.Size(75, 23);
            btnCancel.TabIndex = 3 + options.Length;
            btnCancel.Text = "Cancel";

            AcceptButton = btnOK;
            CancelButton = btnCancel;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(384, height);
            Controls.Add(lblName);
            Controls.Add(txtName);
            Controls.AddRange(options);
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = name;
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = text;
            ResumeLayout(false);
        }
    }
}
