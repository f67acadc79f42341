/*
 * Checks whether a newer version of the installed program is available, shows its history and, on
 * request, downloads and runs the installer, waiting for it to exit. A timer starts the check once
 * the form appears. The outcome is carried in DialogResult: No when nothing newer exists, Cancel
 * on any error, and Yes after the installer has exited. The form cannot be closed while
 * downloading and installing.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Threading.Tasks;
using System.Windows.Forms;
using CI_Build.Common;
using CI_Build.Modules.WindowsCreateInstaller;
using CreateInstaller.Common;
using CreateInstaller.Database;
using DevExpress.XtraEditors;

namespace CreateInstaller.Dialogs
{
    /// <summary>
    /// Compares the installed copy of the program with the version published in the Product
    /// Versions list and offers the newer one. Yes means the new installer ran, so the caller
    /// restarts the installed copy. A silent check shows nothing unless an update is found.
    /// </summary>
    public class UpdateDialog : XtraForm
    {
        /// <summary>
        /// When set, the up-to-date message and errors for non-master users are skipped, so a
        /// startup check appears only if an update exists.
        /// </summary>
        private readonly bool m_Silent;
        private readonly bool m_MasterUser;

        /// <summary>
        /// URL of the standard installer, set by the check and used only after Install has been
        /// enabled.
        /// </summary>
        private string m_Installer;
        private bool m_CancelAllowed = true;

        private IContainer components;
        private Timer timerLoad;
        private LabelControl txtMessage;
        private MemoEdit txtHistory;
        private ProgressBarControl txtPercentage;
        private SimpleButton btnInstall;
        private SimpleButton btnClose;

        public UpdateDialog(bool silent, bool masterUser)
        {
            m_Silent = silent;
            m_MasterUser = masterUser;

            InitializeComponent();
        }

        private void UpdateDialog_Load(object sender, EventArgs e)
        {
            // The timer lets the form appear before the list service is asked.
            timerLoad.Start();
        }

        private async void timerLoad_Tick(object sender, EventArgs e)
        {
            timerLoad.Stop();

            try
            {
                // Null when the program is not installed: there is no installed copy to update.
                var installed = new WinCreateInstaller().ProductInfo(MainForm.ProgramInfo.Name);
                if (installed == null)
                    throw new Exception(MainForm.ProgramInfo.Name + " is not installed on this computer.");

                // Find runs on a worker thread; the fields come back by index in the order
                // requested, so 1 is Version, 2 Installers and 3 Version History.
                var records = await Task.Run(() => DorreNiaProductsDb.Find("Product Versions", new[] { "Titel", "Version", "Installers", "Version History" }, "Titel", installed.Id));

                // Versions are compared as System.Version, so 2.10 counts as newer than 2.9, and
                // text that does not parse throws into the catch. Example: published 2.1.0 against
                // installed 2.0.5 offers the update, while 2.0.5 against 2.0.5 does not.
                if (records.Lines.Length == 0 || new Version(records.Lines[0][1]) <= new Version(installed.Version))
                {
                    if (!m_Silent)
                        XtraMessageBox.Show(this, MainForm.ProgramInfo.Name + " " + installed.Version + " is the latest version.", MainForm.ProgramInfo.Name);

                    DialogResult = DialogResult.No;
                    return;
                }

                txtMessage.Text = "Version " + records.Lines[0][1] + " is available (installed: " + installed.Version + "). Do you want to download and install it?";
                txtHistory.Text = records.Lines[0][3];
                // The first line holds the standard installer.
                m_Installer = records.Lines[0][2].Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries)[0];
                btnInstall.Enabled = true;
            }
            catch (Exception ex)
            {
                ShowError(ex);
                DialogResult = DialogResult.Cancel;
            }
        }

        private async void btnInstall_Click(object sender, EventArgs e)
        {
            // Closing is blocked from here until the install ends or fails.
            m_CancelAllowed = btnInstall.Enabled = false;
            try
            {
                var folder = Utilities.GetSpecialName(Utilities.SpecialName.MyDownloads, "DorreNia");
                // The local name is the last segment of the URL's path, so any query string is not
                // part of it.
                var fileName = Path.Combine(folder, Path.GetFileName(new Uri(m_Installer).LocalPath));

                txtMessage.Text = "Downloading " + Path.GetFileName(fileName);
                txtPercentage.Visible = true;
                using (var client = new WebClient())
                {
                    // The handler can set the bar directly because the download was started from
                    // the UI thread and reports back to it.
                    client.DownloadProgressChanged += (s, args) => txtPercentage.EditValue = args.ProgressPercentage;
                    await client.DownloadFileTaskAsync(new Uri(m_Installer), fileName);
                }

                txtMessage.Text = "Installing " + Path.GetFileName(fileName);
                txtPercentage.Visible = false;
                // WaitForExit runs on a worker thread so the form stays responsive while the
                // installer runs; Yes is set only after the installer exits.
                await Task.Run(() => Process.Start(fileName).WaitForExit());

                m_CancelAllowed = true;
                DialogResult = DialogResult.Yes;
            }
            catch (Exception ex)
            {
                ShowError(ex);
                // Closing is allowed again before DialogResult is set, since setting it closes the
                // form.
                m_CancelAllowed = true;
                DialogResult = DialogResult.Cancel;
            }
        }

        /// <summary>
        /// Master users get the details; a silent check stays silent.
        /// </summary>
        private void ShowError(Exception ex)
        {
            // A master user sees the details even during a silent check, because this branch does
            // not test m_Silent.
            if (m_MasterUser)
                RalritorMessageBox.Show(ex, "Unable to check for updates: ", MainForm.ProgramInfo.Name);
            else if (!m_Silent)
                XtraMessageBox.Show(this, "Unable to check for updates.\r\n\r\n" + ex.Message, MainForm.ProgramInfo.Name);
        }

        private void UpdateDialog_FormClosing(object sender, FormClosingEventArgs e)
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
            txtMessage = new LabelControl();
            txtHistory = new MemoEdit();
            txtPercentage = new ProgressBarControl();
            btnInstall = new SimpleButton();
            btnClose = new SimpleButton();
            ((ISupportInitialize)txtPercentage.Properties).BeginInit();
            SuspendLayout();

            timerLoad.Tick += timerLoad_Tick;

            txtMessage.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            txtMessage.AutoSizeMode = LabelAutoSizeMode.None;
            txtMessage.Location = new System.Drawing.Point(12, 12);
            txtMessage.Name = "txtMessage";
            txtMessage.Size = new System.Drawing.Size(460, 30);
            txtMessage.TabIndex = 0;
            txtMessage.Text = "Checking for updates...";
            txtMessage.UseMnemonic = false;

            txtHistory.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            txtHistory.Location = new System.Drawing.Point(12, 48);
            txtHistory.Name = "txtHistory";
            txtHistory.Properties.ReadOnly = true;
            txtHistory.Size = new System.Drawing.Size(460, 200);
            txtHistory.TabIndex = 1;

            txtPercentage.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            txtPercentage.Location = new System.Drawing.Point(12, 262);
            txtPercentage.Name = "txtPercentage";
            txtPercentage.Size = new System.Drawing.Size(200, 14);
            txtPercentage.TabIndex = 2;
            txtPercentage.Visible = false;

            btnInstall.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnInstall.Enabled = false;
            btnInstall.Location = new System.Drawing.Point(316, 258);
            btnInstall.Name = "btnInstall";
            btnInstall.Size = new System.Drawing.Size(75, 23);
            btnInstall.TabIndex = 3;
            btnInstall.Text = "Install";
            btnInstall.Click += btnInstall_Click;

            btnClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnClose.DialogResult = DialogResult.No;
            btnClose.Location = new System.Drawing.Point(397, 258);
            btnClose.Name = "btnClose";
            btnClose.Size = new System.Drawing.Size(75, 23);
            btnClose.TabIndex = 4;
            btnClose.Text = "Close";

            CancelButton = btnClose;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(484, 293);
            Controls.Add(txtMessage);
            Controls.Add(txtHistory);
            Controls.Add(txtPercentage);
            Controls.Add(btnInstall);
            Controls.Add(btnClose);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "UpdateDialog";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Check for Updates";
            FormClosing += UpdateDialog_FormClosing;
            Load += UpdateDialog_Load;
            ((ISupportInitialize)txtPercentage.Properties).EndInit();
            ResumeLayout(false);
        }
    }
}
