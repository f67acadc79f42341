/*
 * Shows a profile's version history in a resizable memo, either for editing or only for viewing.
 * It can replace the text with the history stored in the Product Versions list for the product of
 * the profile as saved on disk. The caller reads Value after the dialog closes. In read-only mode
 * the Load and OK buttons are hidden, so only Cancel remains.
 */
using System;
using System.Windows.Forms;
using CI_Build;
using CI_Build.Common;
using CI_Build.Common.Exceptions;
using CreateInstaller.Common;
using CreateInstaller.Database;
using DevExpress.XtraEditors;

namespace CreateInstaller.Dialogs
{
    /// <summary>
    /// Edits a profile's version history in a larger box. After OK, Value holds the text. "Load
    /// from SharePoint" replaces it with the history published for the saved profile's product.
    /// </summary>
    public class HistoryDialog : XtraForm
    {
        /// <summary>
        /// Used on Load to reopen the profile file from disk, so unsaved changes to the profile are
        /// not seen there.
        /// </summary>
        private readonly string m_ProfileName;

        private MemoEdit txtHistory;
        private SimpleButton btnLoad;
        private SimpleButton btnOK;
        private SimpleButton btnCancel;

        /// <summary>
        /// Reads the memo directly rather than a copy taken at OK, and Cancel does not restore the
        /// original text, so callers must check the dialog result before using it.
        /// </summary>
        public string Value => txtHistory.Text;

        public HistoryDialog(string profileName, string history, bool readOnly)
        {
            m_ProfileName = profileName;

            InitializeComponent();

            Text = "History - " + profileName;
            txtHistory.Text = history;
            txtHistory.Properties.ReadOnly = readOnly;
            btnLoad.Visible = btnOK.Visible = !readOnly;
        }

        private void btnLoad_Click(object sender, EventArgs e)
        {
            try
            {
                // A null ProductInfo means the saved profile has no product, and NoMoreException
                // turns that into a plain message.
                var productInfo = Publish.ProductInfo(TextDeserializer.FromFile<ProfileDefinition>(NewProfileDialog.FileName(m_ProfileName)));
                if (productInfo == null)
                    throw new NoMoreException("The saved profile holds no product whose history could be loaded.");

                Records records;
                using (var waitDialog = new WaitDialog(this))
                {
                    waitDialog.Show();
                    waitDialog.Progress = "Downloading History from dorrenia.example...";
                    // Find runs on this thread, so the wait dialog stays up until it returns; the
                    // using block closes it before any message is shown.
                    records = DorreNiaProductsDb.Find("Product Versions", new[] { "Titel", "Version History" }, "Titel", productInfo.Id);
                }

                if (records.Lines.Length == 0)
                    throw new NoMoreException("No history has been published for " + productInfo.Name + ".");

                // Lines[0] is the first matching record, and column 1 is Version History because
                // the field list asks for Titel and then Version History.
                txtHistory.Text = records.Lines[0][1];
            }
            catch (NoMoreException ex)
            {
                XtraMessageBox.Show(this, ex.Message, MainForm.ProgramInfo.Name);
            }
            catch (Exception ex)
            {
                // Any other failure is shown with its details; in both catch branches the memo
                // keeps its current text.
                RalritorMessageBox.Show(ex, MainForm.ProgramInfo.Name);
            }
        }

        private void InitializeComponent()
        {
            txtHistory = new MemoEdit();
            btnLoad = new SimpleButton();
            btnOK = new SimpleButton();
            btnCancel = new SimpleButton();
            SuspendLayout();

            txtHistory.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            txtHistory.Location = new System.Drawing.Point(12, 12);
            txtHistory.Name = "txtHistory";
            txtHistory.Size = new System.Drawing.Size(560, 380);
            txtHistory.TabIndex = 0;

            btnLoad.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            btnLoad.Location = new System.Drawing.Point(12, 402);
            btnLoad.Name = "btnLoad";
            btnLoad.Size = new System.Drawing.Size(130, 23);
            btnLoad.TabIndex = 1;
            btnLoad.Text = "Load from SharePoint";
            btnLoad.Click += btnLoad_Click;

            btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnOK.DialogResult = DialogResult.OK;
            btnOK.Location = new System.Drawing.Point(416, 402);
            btnOK.Name = "btnOK";
            btnOK.Size = new System.Drawing.Size(75, 23);
            btnOK.TabIndex = 2;
            btnOK.Text = "OK";

            btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new System.Drawing.Point(497, 402);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new System.Drawing.Size(75, 23);
            btnCancel.TabIndex = 3;
            btnCancel.Text = "Cancel";

            CancelButton = btnCancel;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(584, 437);
            Controls.Add(txtHistory);
            Controls.Add(btnLoad);
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
            MinimizeBox = false;
            Name = "HistoryDialog";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "History";
            ResumeLayout(false);
        }
    }
}
