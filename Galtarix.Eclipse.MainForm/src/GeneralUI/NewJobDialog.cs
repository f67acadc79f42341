using System;
using System.Windows.Forms;

using Galtarix.Eclipse.CommonException;
using Galtarix.Eclipse.JobsManagement;
using Galtarix.VRS.UI.Common.Tools;

namespace Galtarix.Eclipse.GeneralUI
{
    /// <summary>
    /// Asks for the name of a new job, and the template it is made from if any; OK creates and
    /// opens it. A name the jobs manager refuses is shown and the dialog stays.
    /// </summary>
    public class NewJobDialog : Form
    {
        private readonly TextBox textBoxJobName = new TextBox { Left = 12, Top = 30, Width = 300 };
        private readonly ComboBox comboBoxTemplate = new ComboBox { Left = 12, Top = 80, Width = 300, DropDownStyle = ComboBoxStyle.DropDownList };

        public NewJobDialog()
        {
            JobsManager jobsManager = JobsManager.GetInstance();
            Text = "New Job";
            ClientSize = new System.Drawing.Size(324, 150);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;

            textBoxJobName.Text = jobsManager.PossibleNewJobName();
            comboBoxTemplate.Items.Add("(No template)");
            foreach (DiskJob template in jobsManager.JobTemplatesList)
                comboBoxTemplate.Items.Add(template.Name);
            comboBoxTemplate.SelectedIndex = 0;

            Button buttonOK = new Button { Text = "OK", Left = 156, Top = 115 };
            Button buttonCancel = new Button { Text = "Cancel", Left = 237, Top = 115, DialogResult = DialogResult.Cancel };
            buttonOK.Click += ButtonOK_Click;
            Controls.AddRange(new Control[] {
                new Label { Text = "Job name:", Left = 12, Top = 10, AutoSize = true }, textBoxJobName,
                new Label { Text = "Template:", Left = 12, Top = 60, AutoSize = true }, comboBoxTemplate,
                buttonOK, buttonCancel });
            AcceptButton = buttonOK;
            CancelButton = buttonCancel;
        }

        public string JobName
        {
            get { return textBoxJobName.Text; }
            set { textBoxJobName.Text = value; }
        }

        /// <summary>
        /// The template chosen, or null for none.
        /// </summary>
        public string TemplateName
        {
            get { return comboBoxTemplate.SelectedIndex <= 0 ? null : (string)comboBoxTemplate.SelectedItem; }
            set { comboBoxTemplate.SelectedIndex = Math.Max(0, comboBoxTemplate.Items.IndexOf(value)); }
        }

        /// <summary>
        /// Creates and opens the job; false, with the reason shown, when it is refused.
        /// </summary>
        public bool CreateJob()
        {
            try
            {
                if (TemplateName == null)
                    JobsManager.GetInstance().NewJob(JobName);
                else
                    JobsManager.GetInstance().NewJobFromTemplate(JobName, TemplateName);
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
            if (CreateJob())
                DialogResult = DialogResult.OK;
        }
    }
}
