/*
 * Publishes one profile's files from a modal progress dialog. Load starts a timer whose first tick
 * stops it and runs Publish.PublishProduct on a thread-pool thread. That call gets a WaitRedirect
 * whose reports reach ReportProgress on the UI thread through a Progress<string[]> created there.
 * On success it shows a confirmation and returns OK; on failure it shows the error and returns
 * Cancel. FormClosing rejects every close until m_CancelAllowed is set at the end of that run.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Forms;
using CI_Build;
using CI_Build.Common.Exceptions;
using CreateInstaller.Common;
using DevExpress.XtraEditors;

namespace CreateInstaller.Dialogs
{
    public partial class WaitPublishDialog : XtraForm
    {
        private readonly AppSettings m_Settings;
        private readonly ProfileDefinition m_ProfileDefinition;

        private readonly string[] m_PublishFileNames;

        private bool m_CancelAllowed;

        public WaitPublishDialog(AppSettings settings, ProfileDefinition profileDefinition, string[] publishFileNames)
        {
            m_Settings = settings;
            m_ProfileDefinition = profileDefinition;
            m_PublishFileNames = publishFileNames;

            InitializeComponent();

            // Set after InitializeComponent, which would otherwise overwrite it with the
            // designer's Please Wait... title.
            Text = "Publishing - " + m_ProfileDefinition.Name;
        }

        private void WaitPublishDialog_Load(object sender, EventArgs e)
        {
            MinimumClientSize = ClientSize;
            MaximumClientSize = new System.Drawing.Size(Screen.FromControl(this).Bounds.Width, ClientSize.Height);

            timerLoad.Start();
        }

        private async void timerLoad_Tick(object sender, EventArgs e)
        {
            timerLoad.Stop();

            try
            {
                await PublishAsync(m_PublishFileNames, new Progress<string[]>(ReportProgress));

                // The title uses the profile's Name, while this message uses its Description.
                XtraMessageBox.Show(this, m_ProfileDefinition.Description + " has been successfully published", MainForm.ProgramInfo.Name);

                DialogResult = DialogResult.OK;
            }
            catch (NoMoreException ex)
            {
                // NoMoreException shows just its message, and any other exception is passed whole
                // to RalritorMessageBox. Either way the dialog returns Cancel.
                XtraMessageBox.Show(ex.Message, MainForm.ProgramInfo.Name);

                DialogResult = DialogResult.Cancel;
            }
            catch (Exception ex)
            {
                RalritorMessageBox.Show(ex, MainForm.ProgramInfo.Name);

                DialogResult = DialogResult.Cancel;
            }

            m_CancelAllowed = true;
        }

        private void ReportProgress(string[] values)
        {
            try
            {
                // Only the Progress and Percentage tags change the display; others are ignored. A
                // malformed message, such as a non-numeric percentage, is dropped by the catch.
                switch (values[0])
                {
                    case "Progress":
                        txtProgress.Text = values[1];
                        txtPercentage.EditValue = 0;
                        txtPercentage.Visible = false;
                        break;

                    case "Percentage":
                        txtPercentage.Visible = true;
                        txtPercentage.EditValue = Convert.ToInt32(values[1]);
                        break;
                }
            }
            catch (Exception)
            {
                // ignored
            }
        }

        private async Task PublishAsync(string[] publishFileNames, IProgress<string[]> progress)
        {
            await Task.Run(() =>
            {
                using (WaitRedirect dlg = new WaitRedirect(progress))
                    Publish.PublishProduct(dlg, m_Settings, m_ProfileDefinition, publishFileNames);
            });
        }

        private void WaitPublishDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            e.Cancel = !m_CancelAllowed;
        }
    }
}
