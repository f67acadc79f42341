// Stand-in for the setup script of the release host's connector (see ScriptHost.cs): it asks for
// the folder released documents go to.
using System.Drawing;
using System.Windows.Forms;

namespace KCECReleaseHost
{
    public class SetupScript
    {
        private ISetupData m_Data;

        public void Open(ISetupData data)
        {
            m_Data = data;
        }

        /// <summary>
        /// Shows the setup dialog; true when the user applied it.
        /// </summary>
        public bool RunUI()
        {
            using (Form form = new Form())
            {
                form.Text = "Folder Release - " + m_Data.BatchClassName;
                form.FormBorderStyle = FormBorderStyle.FixedDialog;
                form.StartPosition = FormStartPosition.CenterParent;
                form.ClientSize = new Size(460, 130);
                form.MinimizeBox = false;
                form.MaximizeBox = false;

                Label label = new Label { Text = "Release folder:", Location = new Point(10, 14), AutoSize = true };
                TextBox folder = new TextBox { Location = new Point(10, 34), Width = 350, Text = ScriptHost.GetReleaseFolder(m_Data.CustomProperties) };
                Button browse = new Button { Text = "Browse...", Location = new Point(370, 32), Width = 80 };
                browse.Click += (sender, e) =>
                {
                    using (FolderBrowserDialog dialog = new FolderBrowserDialog { SelectedPath = folder.Text })
                    {
                        if (dialog.ShowDialog(form) == DialogResult.OK)
                        {
                            folder.Text = dialog.SelectedPath;
                        }
                    }
                };
                CheckBox skipFirstPage = new CheckBox { Text = "Leave out the first page of each document", Location = new Point(10, 64), AutoSize = true, Checked = m_Data.SkipFirstPage };
                Button ok = new Button { Text = "OK", Location = new Point(290, 96), Width = 75, DialogResult = DialogResult.OK };
                Button cancel = new Button { Text = "Cancel", Location = new Point(375, 96), Width = 75, DialogResult = DialogResult.Cancel };
                form.Controls.AddRange(new Control[] { label, folder, browse, skipFirstPage, ok, cancel });
                form.AcceptButton = ok;
                form.CancelButton = cancel;

                if (form.ShowDialog() != DialogResult.OK)
                {
                    return false;
                }
                m_Data.CustomProperties[ScriptHost.FolderProperty] = folder.Text.Trim();
                m_Data.SkipFirstPage = skipFirstPage.Checked;
                m_Data.Apply();
                return true;
            }
        }

        /// <summary>
        /// Told when the batch class, or one of its index fields, is deleted or renamed. Nothing
        /// of this connector's setup depends on those names, so there is nothing to change.
        /// </summary>
        public void ActionEvent(string action, string data1, string data2)
        {
        }

        public void Close()
        {
            m_Data = null;
        }
    }
}
