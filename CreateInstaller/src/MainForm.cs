/*
 * Implements the main window's profile and release workflow: creating, renaming, deleting and
 * saving installer profiles, building standard and base installers, publishing and uploading them,
 * and opening related folders in Explorer. Most handlers call EnsureSaved first, so pending edits
 * reach the profile file before anything reads it or replaces it. The current profile lives in
 * m_ProfileDefinition and the module list in lstModules. ProductInfo, Save and InstallerFileNames
 * turn that state into product data, a profile file and installer paths. Expected user errors are
 * raised as NoMoreException and shown as a plain message, while any other exception goes to
 * RalritorMessageBox.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Rebex.Net;
using Rebex.Security.Cryptography;
using CB_ProductInfo;
using CI_Build;
using CI_Build.Common;
using CI_Build.Common.Exceptions;
using CI_Build.Modules;
using ExpressAutoBites = CI_Build.Modules.ExpressAutoBites;
using WindowsBarCodeGenerator = CI_Build.Modules.WindowsBarCodeGenerator;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList.Nodes;
using CreateInstaller.Common;
using CreateInstaller.Dialogs;
using CreateInstaller.Destination;
using CreateInstaller.Properties;

namespace CreateInstaller
{
    // ----------------------------------------------------------------------------------------------------
    public partial class MainForm : XtraForm, ICbProductInfo
    {
        // ----------------------------------------------------------------------------------------------------
        private ProductInfo ProductInfo(string profileDescription)
        {
            // Asks each module in the tree, in node order, for product info matching the
            // description and returns the first non-null result, or null when none matches. Nodes
            // whose module column holds no IModule yield null and are skipped. Because
            // FirstOrDefault stops at the first match, modules after it are never queried.
            return lstModules.Nodes.Cast<TreeListNode>().Select(node => (node[colModule] as IModule)?.ProductInfo(profileDescription)).FirstOrDefault(productInfo => productInfo != null);
        }

        // ----------------------------------------------------------------------------------------------------
        private static ProductInfo ProductInfo(ProfileDefinition profileDefinition)
        {
            // Does the same search as the tree-based overload, but over a saved profile
            // definition's module array and using that definition's own description, so it needs
            // no form state.
            return profileDefinition.Modules.Select(module => module.ProductInfo(profileDefinition.Description)).FirstOrDefault(productInfo => productInfo != null);
        }

        // ----------------------------------------------------------------------------------------------------
        private void lstModules_FocusedNodeChanged(object sender, DevExpress.XtraTreeList.FocusedNodeChangedEventArgs e)
        {
            // Button states change only while m_TrackFocusChange is set; when it is clear, the
            // buttons keep whatever state they already had.
            if (m_TrackFocusChange)
            {
                bool enable = lstModules.FocusedNode != null;
                btnEdit.Enabled = enable;
                btnDelete.Enabled = enable;
                // Move up needs a previous sibling and move down needs a next one. For the first
                // of three nodes, up is disabled and down is enabled.
                btnMoveUp.Enabled = enable && lstModules.FocusedNode.PrevNode != null;
                btnMoveDown.Enabled = enable && lstModules.FocusedNode.NextNode != null;
            }
        }

        // ----------------------------------------------------------------------------------------------------
        private void popupMenuProfile_BeforePopup(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Delete and rename follow the enabled state of the profile panel, so they are
            // unavailable whenever that panel is locked.
            btnDeleteProfile.Enabled = btnRenameProfile.Enabled = splitProfile.Panel1.Enabled;
            // Only a master user can switch the publishable-only filter; for everyone else the
            // item is disabled and also hidden.
            chkListPublishableOnly.Enabled = MasterUser;
            chkListPublishableOnly.Visibility = chkListPublishableOnly.Enabled ? DevExpress.XtraBars.BarItemVisibility.Always : DevExpress.XtraBars.BarItemVisibility.Never;
        }

        // ----------------------------------------------------------------------------------------------------
        private void btnNewProfile_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Saves pending edits before the dialog so that switching to the new profile cannot
            // discard them.
            EnsureSaved();

            using (NewProfileDialog dlg = new NewProfileDialog(MasterUser, OfflinePath, lstProfile.Properties.Items))
            {
                if (DialogResult.OK == dlg.ShowDialog())
                {
                    // Records the new profile's id before the list reloads.
                    m_SelectedProfile = dlg.NewProfileId;
                    // Unchecking the filter goes through chkListPublishableOnly_CheckedChanged,
                    // which reloads the list itself when its flag is set. The else branch reloads
                    // directly, so either path reloads once.
                    if (chkListPublishableOnly.Checked)
                    {
                        chkListPublishableOnly.Checked = false;
                    }
                    else
                    {
                        ReloadProfiles(null);
                    }

                    txtDescription.Focus();
                }
            }
        }

        // ----------------------------------------------------------------------------------------------------
        private void btnRenameProfile_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            EnsureSaved();

            if (m_ProfileDefinition != null)
            {
                // The installer paths are computed before the dialog, from the current definition
                // and therefore its current name, so the installers built under that name are the
                // ones removed afterwards.
                string[] builtInstallerPaths = InstallerFileNames(m_Settings, m_ProfileDefinition);
                using (RenameProfileDialog dlg = new RenameProfileDialog(m_ProfileDefinition.Name, lstProfile.Properties.Items))
                {
                    if (DialogResult.OK == dlg.ShowDialog())
                    {
                        // Empty entries are skipped; for example, a profile without a base
                        // installer has an empty path at that position.
                        foreach (string builtInstallerPath in builtInstallerPaths)
                        {
                            if (!string.IsNullOrEmpty(builtInstallerPath))
                            {
                                Utilities.DeleteFile(builtInstallerPath);

                                // Directory.Delete without recursion throws if the folder still
                                // holds files. The empty catch means the folder is removed only
                                // when it is empty, and the loop continues either way.
                                try
                                {
                                    Directory.Delete(Path.GetDirectoryName(builtInstallerPath));
                                }
                                catch (Exception)
                                {
                                }
                            }
                        }

                        // Removes the profile, build and build-header files for the current name,
                        // including the _Base variants, from m_ProfilesFolder; the list is then
                        // reloaded.
                        foreach (string extension in new[] { ".CBCIProfile", ".CBCIBuild", ".CBCIBuildHeader", "_Base.CBCIBuild", "_Base.CBCIBuildHeader" })
                        {
                            Utilities.DeleteFile(Path.Combine(m_ProfilesFolder, m_ProfileDefinition.Name + extension));
                        }

                        ReloadProfiles(null);
                    }
                }
            }
        }

        // ----------------------------------------------------------------------------------------------------
        private void btnDeleteProfile_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Saves pending edits first, so the confirmation and deletion act on a profile whose
            // file is up to date.
            EnsureSaved();

            if (m_ProfileDefinition != null)
            {
                if (DialogResult.Yes == XtraMessageBox.Show(this, "Are you sure you want to permanently delete profile " + m_ProfileDefinition.Name + "?", ProgramInfo.Name, MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    try
                    {
                        var profileName = m_ProfileDefinition.Name;
                        // The profile file and the link-info file are removed from the Profiles
                        // folder under the per-user application data path for CreateInstaller. The
                        // later loop removes files from m_ProfilesFolder instead.
                        var profilesFolder = Path.Combine(Utilities.GetSpecialName(Utilities.SpecialName.ApplicationData, "CreateInstaller"), "Profiles");
                        Utilities.DeleteFile(Path.Combine(profilesFolder, profileName + ".CBCIProfile"), true);
                        Utilities.DeleteFile(Path.Combine(profilesFolder, profileName + ".CBCILinkInfo"));

                        // Delete installers built on this machine
                        foreach (string builtInstallerPath in InstallerFileNames(m_Settings, m_ProfileDefinition))
                        {
                            // Skips empty slots and deletes each built installer. Its folder is
                            // then removed only if it is empty, because the exception is swallowed
                            // as in rename.
                            if (!string.IsNullOrEmpty(builtInstallerPath))
                            {
                                Utilities.DeleteFile(builtInstallerPath);

                                try
                                {
                                    Directory.Delete(Path.GetDirectoryName(builtInstallerPath));
                                }
                                catch (Exception)
                                {
                                }
                            }
                        }

                        // Removes every build artifact for this profile name from
                        // m_ProfilesFolder, covering the standard and the _Base variants.
                        foreach (string extension in new[] { ".CBCIProfile", ".CBCIBuild", ".CBCIBuildHeader", "_Base.CBCIBuild", "_Base.CBCIBuildHeader" })
                        {
                            Utilities.DeleteFile(Path.Combine(m_ProfilesFolder, m_ProfileDefinition.Name + extension));
                        }

                        // Save is disabled before the reload, so no pending change remains for a
                        // profile that has been deleted.
                        btnSave.Enabled = false;
                        ReloadProfiles(null);
                    }
                    catch (Exception ex)
                    {
                        // Any failure in the steps above stops the remaining deletions and reports
                        // the profile name with the exception message; nothing deleted before the
                        // failure is restored.
                        XtraMessageBox.Show(this, "Unable to delete profile " + m_ProfileDefinition.Name + ".\r\n\r\n" + ex.Message, ProgramInfo.Name);
                    }
                }
            }
        }

        // ----------------------------------------------------------------------------------------------------
        private void chkListPublishableOnly_CheckedChanged(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // The flag lets code change the check state without saving, persisting or reloading.
            if (m_HandlePublishableCheckedChanged)
            {
                EnsureSaved();
                m_ListPublishableOnly = chkListPublishableOnly.Checked;
                // The choice is copied into the settings and written with SaveAppSettings, so it
                // persists; the list is then rebuilt with the new filter.
                m_Settings.ListPublishableOnly = m_ListPublishableOnly;
                SaveAppSettings();
                ReloadProfiles(null);
            }
        }

        // ----------------------------------------------------------------------------------------------------
        private void btnSave_Click(object sender, EventArgs e)
        {
            // Only a selected DisplayProfile is saved; when nothing is selected, or the item is of
            // another type, the click does nothing.
            DisplayProfile dispProfile = lstProfile.SelectedItem as DisplayProfile;
            if (dispProfile != null)
            {
                Save(dispProfile);
            }
        }

        // ----------------------------------------------------------------------------------------------------
        private void Save(DisplayProfile profile)
        {
            if (profile != null)
            {
                try
                {
                    // FileMode.Create overwrites an existing profile file. The form values are
                    // copied only after the file opens, so a failed open leaves
                    // m_ProfileDefinition unchanged. The definition is written to
                    // profile.FileName.
                    using (Stream stream = new FileStream(profile.FileName, FileMode.Create))
                    {
                        using (TextSerializer writer = new TextSerializer(stream))
                        {
                            m_ProfileDefinition.Pack = chkPack.Checked;
                            // Description and version are trimmed, so the stored values match the
                            // trimmed text that BuildInstaller and ProductInfo compare.
                            m_ProfileDefinition.Description = txtDescription.Text.Trim();
                            m_ProfileDefinition.History = txtHistory.Lines;
                            m_ProfileDefinition.Version = txtVersion.Text.Trim();
                            // The module array is rebuilt from the tree in display order, which
                            // makes the tree order the stored order. A node without an IModule
                            // leaves a null entry.
                            m_ProfileDefinition.Modules = new IModule[lstModules.Nodes.Count];
                            m_ProfileDefinition.IncludeUninstaller = chkUninstaller.Checked;
                            m_ProfileDefinition.DemoFiles = chkInstallDemo.Checked;
                            for (int i = 0; i < lstModules.Nodes.Count; ++i)
                            {
                                m_ProfileDefinition.Modules[i] = lstModules.Nodes[i][colModule] as IModule;
                            }

                            m_ProfileDefinition.Serialize(writer);
                        }
                    }

                    // Save is disabled only after the write succeeds; on any exception it stays
                    // enabled so the user can retry.
                    btnSave.Enabled = false;
                }
                catch (NoMoreException ex)
                {
                    XtraMessageBox.Show(ex.Message, ProgramInfo.Name);
                }
                catch (Exception ex)
                {
                    RalritorMessageBox.Show(ex, ProgramInfo.Name);
                }
            }
        }

        // ----------------------------------------------------------------------------------------------------
        private void btnBuild_Click(object sender, EventArgs e)
        {
            BuildInstaller(false);
        }

        // ----------------------------------------------------------------------------------------------------
        private void popupMenuMaster_BeforePopup(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // The menu check shows the opposite of m_DeleteProfilesFolder, so checked means the
            // profiles folder is kept on disk.
            chkKeepOnDisk.Checked = !m_DeleteProfilesFolder;
            // Publish and beta upload start disabled, so they stay off if the product lookup below
            // throws. btnBuildBase is not reset and keeps its previous state in that case.
            btnPublish.Enabled = btnUploadBeta.Enabled = false;

            try
            {
                ProductInfo productInfo = ProductInfo(txtDescription.Text.Trim());
                // Base build needs a build to be possible, the profile not to be packed, and
                // product info. Publish needs either packing or product info. Beta upload needs
                // product info only.
                btnBuildBase.Enabled = btnBuild.Enabled && !chkPack.Checked && productInfo != null;
                btnPublish.Enabled = chkPack.Checked || productInfo != null;
                btnUploadBeta.Enabled = productInfo != null;
            }
            catch (Exception)
            {
            }
        }

        // ----------------------------------------------------------------------------------------------------
        private void btnBuildBase_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            BuildInstaller(true);
        }

        // ----------------------------------------------------------------------------------------------------
        private void BuildInstaller(bool baseInstaller)
        {
            // Nothing happens without a loaded profile. Each check below focuses the offending
            // field before throwing, so the user lands on it after the message.
            if (m_ProfileDefinition != null)
            {
                try
                {
                    if (string.IsNullOrEmpty(txtDescription.Text.Trim()))
                    {
                        txtDescription.Focus();
                        throw new NoMoreException("A description is required.");
                    }

                    string version = txtVersion.Text.Trim();
                    if (string.IsNullOrEmpty(version))
                    {
                        txtVersion.Focus();
                        throw new NoMoreException("A version is required.");
                    }

                    if (lstModules.Nodes.Count == 0)
                    {
                        lstModules.Focus();
                        throw new NoMoreException("Please add the module(s) to be installed.");
                    }

                    // Saving before the build means the build reads the profile as it is on
                    // screen; the checks above run first, so an invalid profile is not saved from
                    // here.
                    EnsureSaved();

                    var productInfo = ProductInfo(m_ProfileDefinition.Description);

                    if (MasterUser)
                    {
                        // For master users, the typed version must equal the product's version as
                        // formatted by CbVersion. If no module supplies product info, the check is
                        // skipped.
                        if (productInfo != null && new CbVersion(productInfo.Version).ToString() != version)
                        {
                            throw new NoMoreException("Invalid version. The version of the product is " + new CbVersion(productInfo.Version));
                        }
                    }

                    // Entry 0 of the returned array is the standard build path and entry 2 is the
                    // base installer path; entry 2 is empty when the profile has none.
                    var paths = InstallerFileNames(m_Settings, m_ProfileDefinition);

                    string path;
                    if (baseInstaller)
                    {
                        // A base build for a profile without a base installer path returns
                        // silently, with no message.
                        if (string.IsNullOrEmpty(paths[2]))
                        {
                            return;
                        }

                        path = paths[2];
                    }
                    else
                    {
                        path = paths[0];
                    }

                    if (File.Exists(path))
                    {
                        // Button2 makes No the default, so pressing Enter keeps the existing
                        // installer.
                        if (DialogResult.Yes != XtraMessageBox.Show(this, "This version already exists.\r\n\r\nDo you want to overwrite it?", ProgramInfo.Name, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2))
                        {
                            return;
                        }
                    }

                    using (WaitBuildDialog dlg = new WaitBuildDialog(
                        m_ProfileDefinition,
                        path,
                        m_DeleteProfilesFolder,
                        OfflineFolder,
                        baseInstaller,
                        paths,
                        productInfo,
                        m_Settings.MasterUser ? new[] { m_Settings.SignProgramDisk, m_Settings.SignProgramUsb, m_Settings.SignProgramOnline }[(int)m_Settings.SignPfxCertificate] : string.Empty,
                        m_Settings.SignPfxCertificate,
                        m_Settings.SignPfxFileName,
                        m_Settings.SignPfxPassword,
                        Utilities.Certificate.Usb == m_Settings.SignPfxCertificate ? m_Settings.SignCommandLineUsb : m_Settings.SignCommandLineOnline,
                        m_Settings.SignDescription,
                        m_Settings.SignUrl))
                    {
                        dlg.ShowDialog();
                    }

                    // Runs only after the build dialog closes, and is skipped when validation or
                    // the overwrite prompt ends the method early.
                    ShowDownloadLinkInfo();
                }
                catch (NoMoreException ex)
                {
                    XtraMessageBox.Show(ex.Message, ProgramInfo.Name);
                }
                catch (Exception ex)
                {
                    RalritorMessageBox.Show(ex, ProgramInfo.Name);
                }
            }
        }

        // ----------------------------------------------------------------------------------------------------
        private void btnPublish_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // EnsureSaved runs outside the try block, so a failure there is not caught by this
            // method's handlers.
            EnsureSaved();
            try
            {
                var paths = InstallerFileNames(m_Settings, m_ProfileDefinition);
                // Publishing reads entry 1 of the installer paths, which must exist. The base
                // installer at entry 2 must exist only when that entry is not empty.
                if (!File.Exists(paths[1]))
                {
                    throw new NoMoreException("Please build the installer first.");
                }

                DateTime? baseWriteTime = null;
                if (!string.IsNullOrEmpty(paths[2]))
                {
                    if (!File.Exists(paths[2]))
                    {
                        throw new NoMoreException("Please build the base installer first.");
                    }

                    baseWriteTime = new FileInfo(paths[2]).LastWriteTime;
                }

                // Last-write times of the installers and the profile file are compared, so the
                // user is warned when the profile has changed since the last build.
                DateTime installerWriteTime = new FileInfo(paths[1]).LastWriteTime;
                DateTime profileWriteTime = new FileInfo(Profile(m_SelectedProfile).FileName).LastWriteTime;

                // The first branch applies only when a base installer exists and is older too. For
                // example, with the profile at 10:05, the installer at 10:00 and the base at
                // 10:10, the second branch warns about the standard installer only. With the
                // profile at 10:05, the installer at 10:10 and the base at 10:00, the last branch
                // warns about the base installer.
                if (profileWriteTime > installerWriteTime && baseWriteTime.HasValue && profileWriteTime > baseWriteTime)
                {
                    if (DialogResult.Yes != XtraMessageBox.Show(this, "The profile is more recent than both installers.\r\n\r\nPublish anyway?", ProgramInfo.Name, MessageBoxButtons.YesNo))
                    {
                        return;
                    }
                }
                else if (profileWriteTime > installerWriteTime)
                {
                    if (DialogResult.Yes != XtraMessageBox.Show(this, "The profile is more recent than the standard installer.\r\n\r\nPublish anyway?", ProgramInfo.Name, MessageBoxButtons.YesNo))
                    {
                        return;
                    }
                }
                else if (baseWriteTime.HasValue)
                {
                    if (profileWriteTime > baseWriteTime)
                    {
                        if (DialogResult.Yes != XtraMessageBox.Show(this, "The profile is more recent than the base installer.\r\n\r\nPublish anyway?", ProgramInfo.Name, MessageBoxButtons.YesNo))
                        {
                            return;
                        }
                    }
                }

                var productInfo = ProductInfo(m_ProfileDefinition.Description);
                // An empty base path means this profile has no base installer, so only the
                // standard installer is published.
                var publishedInstallers = string.IsNullOrEmpty(paths[2]) ? new[] { paths[1] } : new[] { paths[1], paths[2] };

                // The publish dialog confirms the action; only OK starts the publishing wait
                // dialog with the same list of installers.
                using (var dlg = new PublishDialog(m_ProfileDefinition.Description, productInfo, publishedInstallers))
                {
                    if (DialogResult.OK == dlg.ShowDialog())
                    {
                        using (var waitPublishDialog = new WaitPublishDialog(m_Settings, m_ProfileDefinition, publishedInstallers))
                        {
                            waitPublishDialog.ShowDialog();
                        }
                    }
                }
            }
            catch (NoMoreException ex)
            {
                XtraMessageBox.Show(ex.Message, ProgramInfo.Name);
            }
            catch (Exception ex)
            {
                RalritorMessageBox.Show(ex, ProgramInfo.Name);
            }
        }

        // ----------------------------------------------------------------------------------------------------
        private void btnPublishMultiple_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                // GetProcessesByName matches the process name without its extension. Any running
                // instance makes the method stop with a message before saving.
                if (System.Diagnostics.Process.GetProcessesByName("GaltarixExpress").Length != 0)
                {
                    throw new NoMoreException("Please close Galtarix Express and try again.");
                }

                EnsureSaved();
                using (PublishMultipleDialog dlg = new PublishMultipleDialog(m_Settings, OfflineFolder))
                {
                    dlg.ShowDialog();
                }
            }
            catch (NoMoreException ex)
            {
                XtraMessageBox.Show(ex.Message, ProgramInfo.Name);
            }
            catch (Exception ex)
            {
                RalritorMessageBox.Show(ex, ProgramInfo.Name);
            }
        }

        // ----------------------------------------------------------------------------------------------------
        private void btnUploadInstaller_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            Upload(false);
        }

        // ----------------------------------------------------------------------------------------------------
        private void btnUploadBeta_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            Upload(true);
        }

        // ----------------------------------------------------------------------------------------------------
        private void Upload(bool beta)
        {
            // Saves first, then picks the file: the beta upload sends the base installer at entry
            // 2, and the custom upload sends the standard build at entry 0. A file that does not
            // exist stops the upload with a message.
            EnsureSaved();
            try
            {
                string file;
                if (beta)
                {
                    file = InstallerFileNames(m_Settings, m_ProfileDefinition)[2];
                    if (!File.Exists(file))
                    {
                        throw new NoMoreException("Please build the base installer first.");
                    }
                }
                else
                {
                    file = InstallerFileNames(m_Settings, m_ProfileDefinition)[0];
                    if (!File.Exists(file))
                    {
                        throw new NoMoreException("Please build the installer first.");
                    }
                }

                // Beta uploads always go to this fixed remote folder; only custom uploads let the
                // user choose one.
                string folder = "/downloads_beta";
                if (!beta)
                {
                    string logFile = string.Empty;
                    // A security level of 2 or more selects SFTP. Lower levels use FTPS, with the
                    // encryption flag set for any nonzero value, so 0 gives false and 1 gives
                    // true. The log file name is empty.
                    using (IDestination destination = 2 <= m_Settings.FtpSecurity ? 
                        (IDestination)new DestRebexSftp(m_Settings.FtpAddress, m_Settings.FtpPort, m_Settings.FtpUserName, m_Settings.FtpPassword, logFile) :
                                            new DestRebexFtps(m_Settings.FtpAddress, m_Settings.FtpPort, m_Settings.FtpUserName, m_Settings.FtpPassword, m_Settings.FtpSecurity != 0, logFile))
                    {
                        // The destination is disposed as soon as browsing ends. The upload dialog
                        // receives the FTP settings and works on its own.
                        folder = destination.BrowseForFolder(true, string.Empty);
                    }
                }

                // If browsing returns an empty path, nothing is uploaded and no message is shown.
                if (!string.IsNullOrEmpty(folder))
                {
                    using (WaitUploadDialog dlg = new WaitUploadDialog(
                        beta ? "Uploading beta installer" : "Uploading custom installer",
                        m_Settings.FtpAddress, m_Settings.FtpPort, m_Settings.FtpUserName, m_Settings.FtpPassword, m_Settings.FtpSecurity, folder,
                        new[] { file }, Path.GetFileName(file) + " has been successfully uploaded"))
                    {
                        dlg.ShowDialog();
                    }
                }
            }
            catch (NoMoreException ex)
            {
                XtraMessageBox.Show(ex.Message, ProgramInfo.Name);
            }
            catch (Exception ex)
            {
                RalritorMessageBox.Show(ex, ProgramInfo.Name);
            }
        }

        // ----------------------------------------------------------------------------------------------------
        private void btnArchiveExpired_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            using (LinksDialog dlg = new LinksDialog(m_Settings))
            {
                dlg.ShowDialog();
            }
        }

        // ----------------------------------------------------------------------------------------------------
        private void btnInstallBeta_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                using (InstallBetaDialog dlg = new InstallBetaDialog(m_Settings))
                {
                    dlg.ShowDialog();
                }
            }
            catch (NoMoreException ex)
            {
                XtraMessageBox.Show(ex.Message, ProgramInfo.Name);
            }
            catch (Exception ex)
            {
                RalritorMessageBox.Show(ex, ProgramInfo.Name);
            }
        }

        // ----------------------------------------------------------------------------------------------------
        private void btnExploreInstallers_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // This handler and btnExploreInstallers2 open the same build folder from two different
            // menu items.
            Utilities.Explore(m_Settings.BuildFolder);
        }

        // ----------------------------------------------------------------------------------------------------
        private void btnExploreInstallers2_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            Utilities.Explore(m_Settings.BuildFolder);
        }

        // ----------------------------------------------------------------------------------------------------
        private void btnExplorePublishedInstallers_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            Utilities.Explore(m_Settings.PublishedFolder);
        }

        // ----------------------------------------------------------------------------------------------------
        private void btnExploreDownloadFolder_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Opens the DorreNia folder under the user's Downloads location, as returned by
            // Utilities.GetSpecialName.
            Utilities.Explore(Utilities.GetSpecialName(Utilities.SpecialName.MyDownloads, "DorreNia"));
        }

        // ----------------------------------------------------------------------------------------------------
        private void btnExploreBuild_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // With no profile loaded, the fixed root is opened; otherwise the subfolder named
            // after the profile is opened.
            Utilities.Explore(m_ProfileDefinition == null ? @"C:\DorreNia\I" : Path.Combine(@"C:\DorreNia\I", m_ProfileDefinition.Name));
        }

        // ----------------------------------------------------------------------------------------------------
        private void btnExploreJobsOnline_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            Utilities.Explore(m_ExpressJobs);
        }

        // ----------------------------------------------------------------------------------------------------
        private void btnExploreJobsOnline2_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            Utilities.Explore(m_ExpressJobs);
        }

        // ----------------------------------------------------------------------------------------------------
        private void btnExploreBatchesOnline_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            Utilities.Explore(m_ExpressBatches);
        }

        // ----------------------------------------------------------------------------------------------------
        private void btnExploreBatchesOnline2_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            Utilities.Explore(m_ExpressBatches);
        }

        // ----------------------------------------------------------------------------------------------------
        private void btnExploreScannerProfilesOnline_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            Utilities.Explore(m_ExpressScannerProfiles);
        }

        // ----------------------------------------------------------------------------------------------------
        private void btnExploreScannerProfilesOnline2_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            Utilities.Explore(m_ExpressScannerProfiles);
        }

        // ----------------------------------------------------------------------------------------------------
        private void btnExploreAutoBitesOnline_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // When the module is not installed, a NoMoreException naming it is thrown out of this
            // handler, because nothing in this method catches it.
            var productInfo = ExpressAutoBites.KxpAutoBites.ProductInfo();
            if (productInfo == null)
            {
                throw new NoMoreException(ExpressAutoBites.KxpAutoBites.DisplayName + " is not installed on your system.");
            }

            // The data folder sits under common application data and is keyed by the product's
            // StringId.
            Utilities.Explore(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), @"DorreNia\Express\Programs\" + productInfo.StringId + @"\Data"));
        }

        // ----------------------------------------------------------------------------------------------------
        private void btnExploreAutoBitesOnline2_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // The second menu item reuses the first handler through PerformClick, so both items
            // behave the same.
            btnExploreAutoBitesOnline.PerformClick();
        }

        // ----------------------------------------------------------------------------------------------------
        private void btnExploreBarCodesOnline_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            var productInfo = WindowsBarCodeGenerator.WinBarCodeGenerator.ProductInfo();
            if (productInfo == null)
            {
                throw new NoMoreException(WindowsBarCodeGenerator.WinBarCodeGenerator.DisplayName + " is not installed on your system.");
            }

            // The folder comes from GetSpecialName with the module's StringId, unlike the
            // AutoBites handler, which builds its path directly.
            Utilities.Explore(Utilities.GetSpecialName(Utilities.SpecialName.ModuleDataDirectory, productInfo.StringId));
        }

        // ----------------------------------------------------------------------------------------------------
        private void btnExploreBarCodesOnline2_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            btnExploreBarCodesOnline.PerformClick();
        }

        // ----------------------------------------------------------------------------------------------------
        private void btnExploreWorkflowsOnline_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Only the installation check depends on this lookup; the folder opened below does not
            // use the returned product info.
            var productInfo = CI_Build.Modules.WindowsMetaServer.WinMetaServerServer.ProductInfo();
            if (productInfo == null)
            {
                throw new NoMoreException(CI_Build.Modules.WindowsMetaServer.WinMetaServerServer.DisplayName + " is not installed on your system.");
            }

            // The fixed local folder is preferred when it exists; otherwise the data folder under
            // common application data is used.
            string msDataFolder = @"C:\DorreNia\MsData";
            if (!Directory.Exists(msDataFolder))
            {
                msDataFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), @"DorreNia\Programs\MetaServer\Data");
            }

            // Opens the Workflows subfolder of whichever data folder was chosen above.
            Utilities.Explore(Path.Combine(msDataFolder, @"Workflows"));
        }

        // ----------------------------------------------------------------------------------------------------
        private void btnExploreWorkflowsOnline2_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            btnExploreWorkflowsOnline.PerformClick();
        }

        // ----------------------------------------------------------------------------------------------------
        private void btnExploreJobsOffline_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Every offline explore handler does nothing while no offline folder is set.
            if (!string.IsNullOrEmpty(OfflineFolder))
            {
                Utilities.Explore(Path.Combine(OfflineFolder,  @"Jobs"));
            }
        }

        // ----------------------------------------------------------------------------------------------------
        private void btnExploreBatchesOffline_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (!string.IsNullOrEmpty(OfflineFolder))
            {
                Utilities.Explore(Path.Combine(OfflineFolder, @"Batches"));
            }
        }

        // ----------------------------------------------------------------------------------------------------
        private void btnExploreScannerProfilesOffline_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (!string.IsNullOrEmpty(OfflineFolder))
            {
                // Scanner profiles are nested two levels deep, under Scanners\Profiles.
                Utilities.Explore(Path.Combine(OfflineFolder, @"Scanners\Profiles"));
            }
        }

        // ----------------------------------------------------------------------------------------------------
        private void btnExploreAutoBitesOffline_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (!string.IsNullOrEmpty(OfflineFolder))
            {
                Utilities.Explore(Path.Combine(OfflineFolder, @"AutoBites"));
            }
        }

        // ----------------------------------------------------------------------------------------------------
        private void btnExploreBarCodesOffline_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (!string.IsNullOrEmpty(OfflineFolder))
            {
                Utilities.Explore(Path.Combine(OfflineFolder, @"BarCodeGenerator"));
            }
        }

        // ----------------------------------------------------------------------------------------------------
        private void btnExploreWorkflowsOffline_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (!string.IsNullOrEmpty(OfflineFolder))
            {
                Utilities.Explore(Path.Combine(OfflineFolder, @"Workflows"));
            }
        }

        // ----------------------------------------------------------------------------------------------------
        private void txtDescription_EditValueChanged(object sender, EventArgs e)
        {
            // An edit marks the profile dirty only while a profile is loaded, so edits made with
            // no profile loaded never enable Save.
            if (m_ProfileDefinition != null)
            {
                btnSave.Enabled = true;
            }
        }

        // ----------------------------------------------------------------------------------------------------
        private void txtHistory_EditValueChanged(object sender, EventArgs e)
        {
            if (m_ProfileDefinition != null)
            {
                btnSave.Enabled = true;
            }
        }

        // ----------------------------------------------------------------------------------------------------
        private void txtVersion_EditValueChanged(object sender, EventArgs e)
        {
            if (m_ProfileDefinition != null)
            {
                btnSave.Enabled = true;
            }
        }

        // ----------------------------------------------------------------------------------------------------
        private void chkPack_CheckedChanged(object sender, EventArgs e)
        {
            // A pack change marks the profile dirty the same way; Save copies chkPack into the
            // definition's Pack flag.
            if (m_ProfileDefinition != null)
            {
                btnSave.Enabled = true;
            }
        }

        // ----------------------------------------------------------------------------------------------------
        private void btnHistory_Click(object sender, EventArgs e)
        {
            // Needs a loaded profile, since it reads the profile's name. The dialog starts from
            // the current history text, and only OK writes its value back, which in turn enables
            // Save through txtHistory_EditValueChanged.
            using (HistoryDialog dlg = new HistoryDialog(m_ProfileDefinition.Name, txtHistory.Text, false))
            {
                if (DialogResult.OK == dlg.ShowDialog())
                {
                    txtHistory.Text = dlg.Value;
                }
            }
        }
    }
}
