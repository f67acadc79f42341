/*
 * Runs one installer build for a profile on a worker thread while the form shows the build's
 * current message. The constructor only stores the build and signing settings. Load starts a
 * timer, and the tick runs Build inside a WaitRedirect that feeds progress back to the label. When
 * the build ends, the form closes itself with OK on success, or with Cancel after showing the
 * error. The user cannot close it while the build runs.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Forms;
using CI_Build;
using CI_Build.Common;
using CI_Build.Common.Exceptions;
using CreateInstaller.Common;
using DevExpress.XtraEditors;

namespace CreateInstaller.Dialogs
{
    /// <summary>
    /// Builds one installer of a profile as soon as the dialog is shown and stays open until the
    /// build ends.
    /// </summary>
    public class WaitBuildDialog : XtraForm
    {
        private readonly ProfileDefinition m_ProfileDefinition;
        private readonly string m_Path;
        private readonly bool m_DeleteProfilesFolder;
        /// <summary>
        /// Empty for profiles that are not offline.
        /// </summary>
        private readonly string m_OfflineFolder;
        private readonly bool m_BaseInstaller;
        /// <summary>
        /// Index 1 is the published name of the standard installer and is empty when there is none.
        /// </summary>
        private readonly string[] m_Paths;
        /// <summary>
        /// Passed to the build only for the base installer; the standard build passes null instead.
        /// </summary>
        private readonly ProductInfo m_ProductInfo;
        private readonly string m_SignProgram;
        private readonly Utilities.Certificate m_SignPfxCertificate;
        private readonly string m_SignPfxFileName;
        private readonly string m_SignPfxPassword;
        private readonly string[] m_SignCommandLine;
        private readonly string m_SignDescription;
        private readonly string m_SignUrl;

        /// <summary>
        /// False from the start, so every close is refused until the tick has finished the build;
        /// the form also has no control box.
        /// </summary>
        private bool m_CancelAllowed;

        private System.ComponentModel.IContainer components;
        private Timer timerLoad;
        private LabelControl txtProgress;

        public WaitBuildDialog(ProfileDefinition profileDefinition, string path, bool deleteProfilesFolder, string offlineFolder, bool baseInstaller, string[] paths, ProductInfo productInfo,
            string signProgram, Utilities.Certificate signPfxCertificate, string signPfxFileName, string signPfxPassword, string[] signCommandLine, string signDescription, string signUrl)
        {
            m_ProfileDefinition = profileDefinition;
            m_Path = path;
            m_DeleteProfilesFolder = deleteProfilesFolder;
            m_OfflineFolder = offlineFolder;
            m_BaseInstaller = baseInstaller;
            m_Paths = paths;
            m_ProductInfo = productInfo;
            m_SignProgram = signProgram;
            m_SignPfxCertificate = signPfxCertificate;
            m_SignPfxFileName = signPfxFileName;
            m_SignPfxPassword = signPfxPassword;
            m_SignCommandLine = signCommandLine;
            m_SignDescription = signDescription;
            m_SignUrl = signUrl;

            InitializeComponent();

            Text = (baseInstaller ? "Building base installer - " : "Building - ") + profileDefinition.Name;
        }

        private void WaitBuildDialog_Load(object sender, EventArgs e)
        {
            // The height is fixed, and the width may range from its initial value up to the width
            // of the screen.
            MinimumClientSize = ClientSize;
            MaximumClientSize = new System.Drawing.Size(Screen.FromControl(this).Bounds.Width, ClientSize.Height);

            // The timer lets the form appear before the build starts.
            timerLoad.Start();
        }

        private async void timerLoad_Tick(object sender, EventArgs e)
        {
            timerLoad.Stop();

            // Stays Cancel unless the build completes, so any exception leads to Cancel after its
            // message is shown.
            var result = DialogResult.Cancel;
            try
            {
                // Progress is created on the UI thread, so the build's messages reach the label there.
                var progress = new Progress<string[]>(values => txtProgress.Text = values[1]);
                // Build runs inside the WaitRedirect, which the using block disposes when Build
                // returns or throws; the label shows element 1 of each array it reports.
                await Task.Run(() =>
                {
                    using (WaitRedirect dlg = new WaitRedirect(progress))
                        Build(dlg);
                });

                // No message on success: Publish Multiple Products runs several builds in a row.
                result = DialogResult.OK;
            }
            catch (NoMoreException ex)
            {
                // A NoMoreException is shown as its plain message, while any other exception is
                // shown with its details.
                XtraMessageBox.Show(ex.Message, MainForm.ProgramInfo.Name);
            }
            catch (Exception ex)
            {
                RalritorMessageBox.Show(ex, MainForm.ProgramInfo.Name);
            }

            // Closing is refused until the build ends. Allowed first, since Mono raises
            // FormClosing as soon as DialogResult is set on a modal form.
            m_CancelAllowed = true;
            DialogResult = result;
        }

        /// <summary>
        /// Builds into m_Path: the standard installer with every module in full, the base installer
        /// with only what belongs to m_ProductInfo. The standard installer is then copied to its
        /// published name, m_Paths[1], when it has one. The build settings are kept beside the
        /// profile for troubleshooting.
        /// </summary>
        private void Build(IWaitDialog waitDialog)
        {
            // Example: profile Foo gives Foo.CBCIBuild, or Foo_Base.CBCIBuild for the base
            // installer, in the folder of Foo's profile file, so the two builds keep separate
            // settings.
            var buildSettings = Path.Combine(Path.GetDirectoryName(NewProfileDialog.FileName(m_ProfileDefinition.Name)), m_ProfileDefinition.Name + (m_BaseInstaller ? "_Base.CBCIBuild" : ".CBCIBuild"));

            var build = new BuildProfile();
            build.BuildProgressChanged += (sender, e) => waitDialog.Progress = e.Message;
            // A non-null product info is what makes this a base-installer build; the installer
            // template path is relative to the current directory.
            build.Build(m_BaseInstaller ? m_ProductInfo : null, m_DeleteProfilesFolder, m_ProfileDefinition, @".\Installer.exe", m_Path, m_OfflineFolder, buildSettings,
                m_SignProgram, m_SignPfxCertificate, m_SignPfxFileName, m_SignPfxPassword, m_SignCommandLine, m_SignDescription, m_SignUrl);

            // Only the standard installer is copied, and only when it has a published name; the
            // base installer stays at m_Path.
            if (!m_BaseInstaller && !string.IsNullOrEmpty(m_Paths[1]))
            {
                waitDialog.Progress = "Copying installer...";
                Utilities.CopyFile(m_Path, m_Paths[1]);
            }
        }

        private void WaitBuildDialog_FormClosing(object sender, FormClosingEventArgs e)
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
            components = new System.ComponentModel.Container();
            timerLoad = new Timer(components);
            txtProgress = new LabelControl();
            SuspendLayout();

            timerLoad.Tick += timerLoad_Tick;

            txtProgress.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            txtProgress.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            txtProgress.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            txtProgress.AutoEllipsis = true;
            txtProgress.AutoSizeMode = LabelAutoSizeMode.None;
            txtProgress.Location = new System.Drawing.Point(12, 21);
            txtProgress.Name = "txtProgress";
            txtProgress.Size = new System.Drawing.Size(460, 28);
            txtProgress.TabIndex = 0;
            txtProgress.UseMnemonic = false;

            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(484, 72);
            ControlBox = false;
            Controls.Add(txtProgress);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "WaitBuildDialog";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Please Wait...";
            FormClosing += WaitBuildDialog_FormClosing;
            Load += WaitBuildDialog_Load;
            ResumeLayout(false);
        }
    }
}
