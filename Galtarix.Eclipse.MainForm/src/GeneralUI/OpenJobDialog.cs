/*
 * Lists the job names from the jobs manager and opens the chosen job, keeping the dialog open when
 * opening fails. The Open button, Enter and a double click all go through ButtonOK_Click. It sets
 * DialogResult to OK, and so closes the dialog, only after OpenJob succeeds.
 */
using System;
using System.Windows.Forms;

using Galtarix.Eclipse.CommonException;
using Galtarix.Eclipse.JobsManagement;
using Galtarix.VRS.UI.Common.Tools;

namespace Galtarix.Eclipse.GeneralUI
{
    /// <summary>
    /// Lists the jobs; OK (or a double click) opens the one selected. A job that cannot be
    /// opened is shown and the dialog stays.
    /// </summary>
    public class OpenJobDialog : Form
    {
        private readonly ListBox listBoxJobs = new ListBox { Left = 12, Top = 12, Width = 300, Height = 200 };

        public OpenJobDialog()
        {
            Text = "Open Job";
            ClientSize = new System.Drawing.Size(324, 255);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;

            // Names are listed in the order of JobsList. The first is selected, so Open works
            // without a click; with no jobs nothing is selected and OpenJob returns false.
            foreach (DiskJob job in JobsManager.GetInstance().JobsList)
                listBoxJobs.Items.Add(job.Name);
            if (listBoxJobs.Items.Count > 0)
                listBoxJobs.SelectedIndex = 0;

            // Open has no DialogResult of its own, unlike Cancel, so pressing it does not close
            // the dialog by itself.
            Button buttonOK = new Button { Text = "Open", Left = 156, Top = 220 };
            Button buttonCancel = new Button { Text = "Cancel", Left = 237, Top = 220, DialogResult = DialogResult.Cancel };
            buttonOK.Click += ButtonOK_Click;
            listBoxJobs.DoubleClick += ButtonOK_Click;
            Controls.AddRange(new Control[] { listBoxJobs, buttonOK, buttonCancel });
            AcceptButton = buttonOK;
            CancelButton = buttonCancel;
        }

        public string JobName
        {
            get { return (string)listBoxJobs.SelectedItem; }
            set { listBoxJobs.SelectedItem = value; }
        }

        /// <summary>
        /// Opens the job selected; false, with the reason shown, when it cannot be opened.
        /// </summary>
        public bool OpenJob()
        {
            // With nothing selected there is nothing to open, and no message is shown.
            if (JobName == null)
                return false;
            try
            {
                JobsManager.GetInstance().OpenJob(JobName);
                return true;
            }
            catch (EclipseCommonException ex)
            {
                EclipseMessageBox.ShowMessage(ex.Message);
                return false;
            }
        }

        private void ButtonOK_Click(object sender, EventArgs e)
        {
            if (OpenJob())
                DialogResult = DialogResult.OK;
        }
    }
}
