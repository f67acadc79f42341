/*
 * Lets the user pick one of the .exe files in the server's beta folder, then downloads it into the
 * download folder and starts it. Loading begins from a timer once the form is shown. Both the
 * listing and the download go through Run, which opens a connection from the FTP settings on a
 * worker thread and reports progress to the bar. While the work runs, Run disables the controls
 * and blocks closing. A failure in either step is shown and leaves the dialog open.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using CI_Build.Common;
using CreateInstaller.Common;
using CreateInstaller.Destination;
using DevExpress.XtraEditors;

namespace CreateInstaller.Dialogs
{
    /// <summary>
    /// Lists the beta installers uploaded to /downloads_beta, downloads the chosen one into the
    /// download folder and starts it.
    /// </summary>
    public class InstallBetaDialog : XtraForm
    {
        private const string BetaFolder = "/downloads_beta";

        private readonly AppSettings m_Settings;

        /// <summary>
        /// Cleared by Run while work is in progress; FormClosing then refuses every close,
        /// including Cancel and Escape, until Run's finally sets it again.
        /// </summary>
        private bool m_CancelAllowed = true;

        private IContainer components;
        private Timer timerLoad;
        private ComboBoxEdit lstInstallers;
        private LabelControl txtProgress;
        private ProgressBarControl txtPercentage;
        private SimpleButton btnInstall;
        private SimpleButton btnCancel;

        public InstallBetaDialog(AppSettings settings)
        {
            m_Settings = settings;

            InitializeComponent();
        }

        private void InstallBetaDialog_Load(object sender, EventArgs e)
        {
            // The timer lets the form appear before the server is asked.
            timerLoad.Start();
        }

        private async void timerLoad_Tick(object sender, EventArgs e)
        {
            timerLoad.Stop();

            // Only names whose extension is .exe in any letter case are kept, so Setup.EXE
            // qualifies; a null result means Run failed and has already shown the error.
            var installers = await Run("Retrieving list of beta installers", destination => destination.GetFiles(BetaFolder).Where(file => string.Compare(".exe", Path.GetExtension(file.Name), StringComparison.CurrentCultureIgnoreCase) == 0).ToArray());
            if (installers == null)
                return;

            // The items are the DestFile objects themselves, which lets btnInstall_Click cast the
            // selected item back.
            lstInstallers.Properties.Items.AddRange(installers);
            if (installers.Length == 0)
            {
                txtProgress.Text = "No beta installer has been uploaded.";
                return;
            }

            lstInstallers.SelectedIndex = 0;
            btnInstall.Enabled = true;
        }

        private async void btnInstall_Click(object sender, EventArgs e)
        {
            // Install is enabled only while an item is selected, so SelectedItem is set here.
            var installer = (DestFile)lstInstallers.SelectedItem;

            var started = await Run("Downloading " + installer.Name, destination =>
            {
                var folder = Utilities.GetSpecialName(Utilities.SpecialName.MyDownloads, "DorreNia");
                destination.DownloadFile(BetaFolder + "/" + installer.Name, folder);
                // The installer is started on the worker thread right after the download;
                // returning true tells the caller that both steps succeeded, because a failure
                // yields false instead.
                Process.Start(Path.Combine(folder, installer.Name));
                return true;
            });

            if (started)
            {
                // Setting DialogResult closes the modal dialog once the installer has been
                // started.
                DialogResult = DialogResult.OK;
            }
        }

        /// <summary>
        /// Runs work against the FTP server of the settings on a worker thread, showing its
        /// progress. An error is shown and gives default(T).
        /// </summary>
        private async Task<T> Run<T>(string progress, Func<IDestinationWithFolders, T> work)
        {
            m_CancelAllowed = btnInstall.Enabled = lstInstallers.Enabled = false;
            txtProgress.Text = progress;

            // Created on the UI thread, so reports from the worker's ProgressChanged events run
            // this lambda on the UI thread, where it may touch the bar; the bar stays hidden until
            // the first report.
            var percentage = new Progress<int>(value =>
            {
                txtPercentage.Visible = true;
                txtPercentage.EditValue = value;
            });

            try
            {
                return await Task.Run(() =>
                {
                    // An FtpSecurity of 2 or higher selects SFTP, otherwise FTPS (plain FTP for 0).
                    using (IDestinationWithFolders destination = 2 <= m_Settings.FtpSecurity
                        ? (IDestinationWithFolders)new DestRebexSftp(m_Settings.FtpAddress, m_Settings.FtpPort, m_Settings.FtpUserName, m_Settings.FtpPassword, string.Empty)
                        : new DestRebexFtps(m_Settings.FtpAddress, m_Settings.FtpPort, m_Settings.FtpUserName, m_Settings.FtpPassword, m_Settings.FtpSecurity != 0, string.Empty))
                    {
                        destination.ProgressChanged += (sender, e) => ((IProgress<int>)percentage).Report(e.ProgressPercentage);
                        // The connection is disposed as soon as work returns or throws, so work
                        // must finish all its use of destination inside this call.
                        return work(destination);
                    }
                });
            }
            catch (Exception ex)
            {
                RalritorMessageBox.Show(ex, MainForm.ProgramInfo.Name);
                // Callers treat default(T) as failure: null for the file array and false for the
                // launch.
                return default(T);
            }
            finally
            {
                txtProgress.Text = string.Empty;
                txtPercentage.Visible = false;
                m_CancelAllowed = lstInstallers.Enabled = true;
                // Install is re-enabled only when an item is selected, so it stays disabled after
                // a failed or empty listing.
                btnInstall.Enabled = lstInstallers.SelectedItem != null;
            }
        }

        private void InstallBetaDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            e.Cancel = !m_CancelAllowed;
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
            components = new Container();
            timerLoad = new Timer(components);
            lstInstallers = new ComboBoxEdit();
            txtProgress = new LabelControl();
            txtPercentage = new ProgressBarControl();
            btnInstall = new SimpleButton();
            btnCancel = new SimpleButton();
            ((ISupportInitialize)lstInstallers.Properties).BeginInit();
            ((ISupportInitialize)txtPercentage.Properties).BeginInit();
            SuspendLayout();

            timerLoad.Tick += timerLoad_Tick;

            lstInstallers.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            lstInstallers.Location = new System.Drawing.Point(12, 12);
            lstInstallers.Name = "lstInstallers";
            lstInstallers.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            lstInstallers.Size = new System.Drawing.Size(460, 20);
            lstInstallers.TabIndex = 0;

            txtProgress.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            txtProgress.AutoEllipsis = true;
            txtProgress.AutoSizeMode = LabelAutoSizeMode.None;
            txtProgress.Location = new System.Drawing.Point(12, 42);
            txtProgress.Name = "txtProgress";
            txtProgress.Size = new System.Drawing.Size(460, 18);
            txtProgress.TabIndex = 1;
            txtProgress.UseMnemonic = false;

            txtPercentage.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            txtPercentage.Location = new System.Drawing.Point(12, 63);
            txtPercentage.Name = "txtPercentage";
            txtPercentage.Size = new System.Drawing.Size(460, 14);
            txtPercentage.TabIndex = 2;
            txtPercentage.Visible = false;

            btnInstall.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnInstall.Enabled = false;
            btnInstall.Location = new System.Drawing.Point(266, 87);
            btnInstall.Name = "btnInstall";
            btnInstall.Size = new System.Drawing.Size(125, 23);
            btnInstall.TabIndex = 3;
            btnInstall.Text = "Download and Install";
            btnInstall.Click += btnInstall_Click;

            btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new System.Drawing.Point(397, 87);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new System.Drawing.Size(75, 23);
            btnCancel.TabIndex = 4;
            btnCancel.Text = "Cancel";

            CancelButton = btnCancel;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(484, 122);
            Controls.Add(lstInstallers);
            Controls.Add(txtProgress);
            Controls.Add(txtPercentage);
            Controls.Add(btnInstall);
            Controls.Add(btnCancel);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "InstallBetaDialog";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Install Beta";
            FormClosing += InstallBetaDialog_FormClosing;
            Load += InstallBetaDialog_Load;
            ((ISupportInitialize)lstInstallers.Properties).EndInit();
            ((ISupportInitialize)txtPercentage.Properties).EndInit();
            ResumeLayout(false);
        }
    }
}
