/*
 * Offers the saved profiles that have a published installer name and publishes the checked ones in
 * list order. For each profile, WaitBuildDialog builds the standard installer and, when the
 * profile has one, the base installer. WaitPublishDialog then publishes them. A failed or
 * cancelled step stops the whole run and leaves that profile and all later ones checked. Only a
 * published profile is unchecked, so pressing Publish again resumes where the run stopped.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CI_Build;
using CI_Build.Common;
using DevExpress.XtraEditors;

namespace CreateInstaller.Dialogs
{
    /// <summary>
    /// Lists the saved profiles that have a published installer name and, for each one checked,
    /// builds its installers and publishes them, stopping at the first that fails. Each published
    /// profile is unchecked.
    /// </summary>
    public class PublishMultipleDialog : XtraForm
    {
        private readonly AppSettings m_Settings;
        private readonly string m_OfflineFolder;

        private CheckedListBox lstProfiles;
        private SimpleButton btnPublish;
        private SimpleButton btnClose;

        public PublishMultipleDialog(AppSettings settings, string offlineFolder)
        {
            m_Settings = settings;
            m_OfflineFolder = offlineFolder;

            InitializeComponent();

            // Only master users get published names, so only they see profiles here.
            var profilesFolder = Path.GetDirectoryName(NewProfileDialog.FileName(string.Empty));
            if (Directory.Exists(profilesFolder))
                foreach (var fileName in Directory.GetFiles(profilesFolder, "*.CBCIProfile").OrderBy(fileName => fileName))
                {
                    var profileDefinition = TextDeserializer.FromFile<ProfileDefinition>(fileName);
                    // InstallerFileNames gives three paths: 0 is where the standard installer is
                    // built, 1 is its published name, and 2 is the base installer, empty when
                    // there is none.
                    if (!string.IsNullOrEmpty(MainForm.InstallerFileNames(m_Settings, profileDefinition)[1]))
                        lstProfiles.Items.Add(profileDefinition);
                }
        }

        private void btnPublish_Click(object sender, EventArgs e)
        {
            // The checked items are copied first because unchecking a profile below changes
            // CheckedItems during the loop.
            foreach (ProfileDefinition profileDefinition in lstProfiles.CheckedItems.Cast<ProfileDefinition>().ToArray())
            {
                var paths = MainForm.InstallerFileNames(m_Settings, profileDefinition);
                // Example: with paths[2] empty, only the published standard installer is passed
                // on; otherwise both are.
                var publishedInstallers = string.IsNullOrEmpty(paths[2]) ? new[] { paths[1] } : new[] { paths[1], paths[2] };

                // The base build runs only after the standard build succeeds and only when a base
                // path exists.
                if (!Build(profileDefinition, paths, false) || (!string.IsNullOrEmpty(paths[2]) && !Build(profileDefinition, paths, true)))
                    break;

                using (var dlg = new WaitPublishDialog(m_Settings, profileDefinition, publishedInstallers))
                    if (DialogResult.OK != dlg.ShowDialog(this))
                        break;

                // IndexOf finds the same ProfileDefinition object that the constructor added to
                // the list.
                lstProfiles.SetItemChecked(lstProfiles.Items.IndexOf(profileDefinition), false);
            }
        }

        /// <summary>
        /// Runs one build modally and reports whether it ended with OK. The signing program is
        /// picked from the three program settings by the numeric value of SignPfxCertificate and is
        /// empty for non-master users. The USB command line is used only for the Usb certificate.
        /// </summary>
        private bool Build(ProfileDefinition profileDefinition, string[] paths, bool baseInstaller)
        {
            // The same signing choice as the main window's Build; the temporary build folder is
            // not kept. Only offline profiles take their data from the offline folder.
            using (var dlg = new WaitBuildDialog(profileDefinition, baseInstaller ? paths[2] : paths[0], true, profileDefinition.Offline ? m_OfflineFolder : string.Empty, baseInstaller, paths, Publish.ProductInfo(profileDefinition),
                m_Settings.MasterUser ? new[] { m_Settings.SignProgramDisk, m_Settings.SignProgramUsb, m_Settings.SignProgramOnline }[(int)m_Settings.SignPfxCertificate] : string.Empty,
                m_Settings.SignPfxCertificate, m_Settings.SignPfxFileName, m_Settings.SignPfxPassword,
                Utilities.Certificate.Usb == m_Settings.SignPfxCertificate ? m_Settings.SignCommandLineUsb : m_Settings.SignCommandLineOnline,
                m_Settings.SignDescription, m_Settings.SignUrl))
            {
                return DialogResult.OK == dlg.ShowDialog(this);
            }
        }

        private void InitializeComponent()
        {
            lstProfiles = new CheckedListBox();
            btnPublish = new SimpleButton();
            btnClose = new SimpleButton();
            SuspendLayout();

            lstProfiles.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            lstProfiles.CheckOnClick = true;
            lstProfiles.IntegralHeight = false;
            lstProfiles.Location = new System.Drawing.Point(12, 12);
            lstProfiles.Name = "lstProfiles";
            lstProfiles.Size = new System.Drawing.Size(360, 300);
            lstProfiles.TabIndex = 0;

            btnPublish.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnPublish.Location = new System.Drawing.Point(216, 322);
            btnPublish.Name = "btnPublish";
            btnPublish.Size = new System.Drawing.Size(75, 23);
            btnPublish.TabIndex = 1;
            btnPublish.Text = "Publish";
            btnPublish.Click += btnPublish_Click;

            btnClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnClose.DialogResult = DialogResult.Cancel;
            btnClose.Location = new System.Drawing.Point(297, 322);
            btnClose.Name = "btnClose";
            btnClose.Size = new System.Drawing.Size(75, 23);
            btnClose.TabIndex = 2;
            btnClose.Text = "Close";

            CancelButton = btnClose;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(384, 357);
            Controls.Add(lstProfiles);
            Controls.Add(btnPublish);
            Controls.Add(btnClose);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "PublishMultipleDialog";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Publish Multiple Products";
            ResumeLayout(false);
        }
    }
}
