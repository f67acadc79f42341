/*
 * Handles the main form's module list, version history, installer publishing and menu events.
 * Add-menu clicks pair a new editor UI with a fresh module and pass both to AddModule. If the UI's
 * Setup accepts, InsertNewModule places the module after the focused row. Insert, move up and move
 * down all rebuild the list the same way: they lift off the rows from one point onward and
 * re-append them in the new order through AppendNewModule, which renumbers them and rebuilds their
 * description child rows. Publishing takes the build path from InstallerFileNames, uploads it with
 * a generated download page, and records the resulting link next to the profile.
 */
#region Using

using CB_ProductInfo;
using CI_Build;
using CI_Build.Common.Exceptions;
using CI_Build.Modules;
using CI_Build.Modules.InstallFiles;
using CI_Build.Modules.InstallFolders;
using CI_Build.Modules.GaltarixConnectors;
using CI_Build.Modules.ExpressConnectors;
using CI_Build.Modules.ExpressJobsBatches;
using CI_Build.Modules.ExpressScannerProfiles;
using CI_Build.Modules.ExpressAutoBites;
using CI_Build.Modules.ExpressCommander;
using CI_Build.Modules.WindowsBarCodeGenerator;
using CI_Build.Modules.WindowsCreateInstaller;
using CI_Build.Modules.WindowsMailMatcher;
using CI_Build.Modules.WindowsMetaServer;
using CreateInstaller.Dialogs;
using CreateInstaller.Modules;
using CreateInstaller.Modules.InstallFiles;
using CreateInstaller.Modules.InstallFolders;
using CreateInstaller.Modules.GaltarixConnectors;
using CreateInstaller.Modules.ExpressConnectors;
using CreateInstaller.Modules.ExpressJobsBatches;
using CreateInstaller.Modules.ExpressScannerProfiles;
using CreateInstaller.Modules.ExpressAutoBites;
using CreateInstaller.Modules.ExpressCommander;
using CreateInstaller.Modules.WindowsBarCodeGenerator;
using CreateInstaller.Modules.WindowsCreateInstaller;
using CreateInstaller.Modules.WindowsMailMatcher;
using CreateInstaller.Modules.WindowsMetaServer;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList.Nodes;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Web;
using System.Text;
using System.Reflection;

#endregion

namespace CreateInstaller
{
    public partial class MainForm : XtraForm, ICbProductInfo
    {
        #region Buttons

        #region Edit

        /// <summary>
        /// Writes a history heading for the current version text and today's date (yyyy-MM-dd),
        /// ending in CRLF. Assigning SelectedText replaces any selection, or inserts at the caret
        /// when nothing is selected.
        /// </summary>
        private void btnInsertDate_Click(object sender, EventArgs e)
        {
            // The date comes from local time, not UTC.
            txtHistory.SelectedText = string.Format("Version {0} {1:yyyy-MM-dd}\r\n", txtVersion.Text, DateTime.Now);
            txtHistory.Focus();
        }

        #endregion

        #region History

        /// <summary>
        /// Replaces the history text with the stored version history for the product matched by the
        /// trimmed description.
        /// </summary>
        private void btnReload_Click(object sender, EventArgs e)
        {
            // Only master users may reload history; for anyone else the click does nothing.
            if (MasterUser)
            {
                // When no product matches the description, the text box is left as it is.
                var productInfo = ProductInfo(txtDescription.Text.Trim());
                if (productInfo != null)
                {
                    try
                    {
                        CreateInstaller.Database.Records records;
                        // The wait dialog is disposed before the text box changes, so it only
                        // covers the lookup itself.
                        using (var waitDialog = new CreateInstaller.Dialogs.WaitDialog(this))
                        {
                            waitDialog.Show();
                            waitDialog.Progress = "Downloading History from dorrenia.example...";
                            // Looks up rows whose Titel equals the product id and asks for two
                            // columns, so column 1 of a row is the version history.
                            records = CreateInstaller.Database.DorreNiaProductsDb.Find("Product Versions", new string[] { "Titel", "Version History" }, "Titel", productInfo.Id);
                        }
                        // With no matching row the current history is kept, and no message is
                        // shown.
                        if (records.Lines.Length != 0)
                        {
                            // Only the first matching row is used.
                            txtHistory.Text = records.Lines[0][1];
                            txtHistory.Focus();
                            // Moves the caret to the start and clears the selection, so the newest
                            // entry is shown at the top instead of the end of the text.
                            txtHistory.SelectionStart = 0;
                            txtHistory.SelectionLength = 0;
                        }
                    }
                    catch (NoMoreException Ex)
                    {
                        // NoMoreException carries a message for the user and is shown as plain
                        // text; any other exception goes to the detailed error box below.
                        XtraMessageBox.Show(Ex.Message, Text);
                    }
                    catch (Exception Ex)
                    {
                        Common.RalritorMessageBox.Show(Ex, Text);
                    }
                }
            }
        }

        #endregion

        #region Modules

        /// <summary>
        /// Runs each time the Add menu opens, so the create-installer entry follows the current
        /// master-user setting.
        /// </summary>
        private void popupMenuAdd_BeforePopup(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Non-master users cannot see the create-installer item at all, rather than seeing it
            // greyed out.
            btnCreateInstaller.Enabled = MasterUser;
            btnCreateInstaller.Visibility = btnCreateInstaller.Enabled
                ? DevExpress.XtraBars.BarItemVisibility.Always
                : DevExpress.XtraBars.BarItemVisibility.Never;
        }

        private void btnKcConnectors_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            AddModule(new KcConnectorsUI(), new KcConnectors());
        }

        private void btnKxpConnectors_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Express33 is true only when the detected Express version string is exactly "3.3".
            AddModule(new KxpConnectorsUI(), new KxpConnectors { Express33 = "3.3" == CI_Build.Common.Utilities.ExpressVer() });
        }

        private void btnKxpActivationCode_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
        }

        private void btnKxpBatches_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            AddModule(new KxpJobsBatchesUI(), new KxpJobsBatches());
        }

        private void btnKxpScannerProfiles_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            AddModule(new KxpScannerProfilesUI(), new KxpScannerProfiles());
        }

        private void btnAutoBites_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            AddModule(new KxpAutoBitesUI(), new CI_Build.Modules.ExpressAutoBites.KxpAutoBites());
        }

        private void btnCommander_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            AddModule(new KxpCommanderUI(), new KxpCommander());
        }

        private void btnBarCodeGenerator_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            AddModule(new WinBarCodeGeneratorUI(), new CI_Build.Modules.WindowsBarCodeGenerator.WinBarCodeGenerator());
        }

        private void btnCreateInstaller_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            AddModule(new WinCreateInstallerUI(), new CI_Build.Modules.WindowsCreateInstaller.WinCreateInstaller());
        }

        private void btnMailMatcher_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            AddModule(new WinMailMatcherUI(), new WinMailMatcher());
        }

        private void btnMetaServerAdmin_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            AddModule(new WinMetaServerAdminUI(), new CI_Build.Modules.WindowsMetaServer.WinMetaServerAdmin());
        }

        private void btnMetaServerSearchablePdf_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            AddModule(new WinMetaServerSearchablePdfUI(), new CI_Build.Modules.WindowsMetaServer.WinMetaServerSearchablePdf());
        }

        private void btnMetaServerServer_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            AddModule(new WinMetaServerServerUI(), new CI_Build.Modules.WindowsMetaServer.WinMetaServerServer());
        }

        private void btnMetaServerValidate_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            AddModule(new WinMetaServerValidateUI(), new CI_Build.Modules.WindowsMetaServer.WinMetaServerValidate());
        }

        private void btnFiles_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            AddModule(new InstFilesUI(), new InstFiles());
        }

        private void btnFolders_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            AddModule(new InstFoldersUI(), new InstFolders());
        }

        /// <summary>
        /// Shows the module's setup UI in new-module mode (the true argument). The module is
        /// inserted only if Setup returns true; a cancelled setup adds nothing and leaves the save
        /// button as it was.
        /// </summary>
        private void AddModule(IModuleUI moduleUI, CI_Build.Modules.IModule module)
        {
            // Repaints the form's invalid regions first, so the form is drawn fully before the
            // setup UI opens over it.
            Update();

            try
            {
                // Profile name, id and offline folder are read from the loaded profile, which must
                // not be null here.
                if (moduleUI.Setup(m_ProfileDefinition.Name, m_ProfileDefinition.ProfileId, true, OfflineFolder, module))
                {
                    InsertNewModule(module);
                    btnSave.Enabled = true;
                }
            }
            catch (NoMoreException Ex)
            {
                XtraMessageBox.Show(Ex.Message, ProgramInfo.Name);
            }
            catch (Exception Ex)
            {
                Common.RalritorMessageBox.Show(Ex, ProgramInfo.Name);
            }
        }

        /// <summary>
        /// Inserts the module just below the focused row, or at the top when nothing is focused.
        /// All rows from the insert point on are removed and appended again after the new module.
        /// Example: rows A B C with A focused gives focNodeIndex 1; B and C are lifted off, and
        /// appending N, B, C yields A N B C with N focused.
        /// </summary>
        private void InsertNewModule(CI_Build.Modules.IModule newModule)
        {
            var focNodeIndex = (lstModules.FocusedNode == null) ? 0 : 1 + lstModules.Nodes.IndexOf(lstModules.FocusedNode);
            // Focus is cleared before rows are removed, so it never points at a node being
            // deleted.
            lstModules.FocusedNode = null;
            try
            {
                // BeginUnboundLoad and EndUnboundLoad wrap the batch of removals and appends as
                // one load. The finally block makes sure the load is ended even if an append
                // throws.
                lstModules.BeginUnboundLoad();

                var modules = new List<CI_Build.Modules.IModule>();
                modules.Add(newModule);
                while (focNodeIndex < lstModules.Nodes.Count)
                {
                    // Reading index focNodeIndex each time, while RemoveAt shifts the later rows
                    // down, collects the rest of the list in its original order.
                    modules.Add(lstModules.Nodes[focNodeIndex][colModule] as CI_Build.Modules.IModule);
                    lstModules.Nodes.RemoveAt(focNodeIndex);
                }

                foreach (var module in modules)
                {
                    AppendNewModule(module);
                }
            }
            finally
            {
                lstModules.EndUnboundLoad();
                m_TrackFocusChange = true;
                // Focus is reset to null before being set, so a focus change is raised even if the
                // same node object would be chosen.
                lstModules.FocusedNode = null;
                // focNodeIndex is now the new module's row, because the new module was appended
                // first.
                lstModules.FocusedNode = lstModules.Nodes[focNodeIndex];
            }
        }

        /// <summary>
        /// The value passed to AppendNode is Count + 1, read before the append, so it is the row's
        /// 1-based position. Rows rebuilt in order therefore come out numbered 1, 2, 3 and so on.
        /// </summary>
        private TreeListNode AppendNewModule(CI_Build.Modules.IModule module)
        {
            var index = lstModules.Nodes.Count + 1;
            var node = lstModules.AppendNode(new object[] { index }, -1);
            UpdateModule(node, module, index);
            return node;
        }

        /// <summary>
        /// Fills a top-level row from the module and adds one child row per line of the module's
        /// second description group. The first line of the first group is used as the row's own
        /// description.
        /// </summary>
        private void UpdateModule(TreeListNode node, CI_Build.Modules.IModule module, int index)
        {
            node[colModule] = module;
            // Commas in the label are turned into spaces.
            node[colLabel] = module.Label.Replace(',', ' ');
            node[colDescription] = module.Description[0][0];
            foreach (var description in module.Description[1])
            {
                var child = lstModules.AppendNode(new object[] { "" }, node);
                // Child lines are indented by eight spaces so they read as details under their
                // parent row.
                child[colDescription] = "        " + description;
            }
        }

        private void lstModules_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // A double-click does the same as the Edit button, including doing nothing when no row
            // is focused.
            btnEdit.PerformClick();
        }
        #endregion

        #region Order

        /// <summary>
        /// Finds the editor UI for a module by matching ModuleTypeId to the module's TypeId. Every
        /// call builds a fresh instance of each known UI, and the caller owns the one returned. It
        /// returns null for a null module or for a TypeId that no UI claims.
        /// </summary>
        internal static IModuleUI ModuleUI(CI_Build.Modules.IModule module)
        {
            if (module == null)
            {
                return null;
            }
            else
            {
                return (new IModuleUI[] {
                    new InstFilesUI(),
                    new InstFoldersUI(),
                    new KcConnectorsUI(),
                    new KxpAutoBitesUI(),
                    new KxpCommanderUI(),
                    new KxpConnectorsUI(),
                    new KxpJobsBatchesUI(),
                    new KxpScannerProfilesUI(),
                    new WinBarCodeGeneratorUI(),
                    new WinCreateInstallerUI(),
                    new WinMailMatcherUI(),
                    new WinMetaServerAdminUI(),
                    new WinMetaServerSearchablePdfUI(),
                    new WinMetaServerServerUI(),
                    new WinMetaServerValidateUI(),
                }).FirstOrDefault(moduleUI => moduleUI.ModuleTypeId == module.TypeId);
            }
        }

        #endregion

        #region Continue

        /// <summary>
        /// Opens the focused module's UI in edit mode (the false argument). If Setup returns true,
        /// the row description and child detail rows are rebuilt from the updated module, and its
        /// label is left unchanged.
        /// </summary>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            TreeListNode node = lstModules.FocusedNode;
            if (node != null)
            {
                var module = (CI_Build.Modules.IModule)node[colModule];
                var moduleUI = ModuleUI(module);
                try
                {
                    // A module with no matching UI is skipped without any message.
                    if (moduleUI != null && moduleUI.Setup(m_ProfileDefinition.Name, m_ProfileDefinition.ProfileId, false, OfflineFolder, module))
                    {
                        btnSave.Enabled = true;

                        node[colDescription] = module.Description[0][0];
                        // Every existing child row is deleted before the new description lines are
                        // added, so no stale detail lines remain.
                        while (node.Nodes.Count != 0)
                        {
                            lstModules.DeleteNode(node.Nodes[0]);
                        }
                        foreach (var description in module.Description[1])
                        {
                            var child = lstModules.AppendNode(new object[] { "" }, node);
                            child[colDescription] = "        " + description;
                        }
                    }
                }
                catch (NoMoreException Ex)
                {
                    XtraMessageBox.Show(Ex.Message, ProgramInfo.Name);
                }
                catch (Exception Ex)
                {
                    Common.RalritorMessageBox.Show(Ex, ProgramInfo.Name);
                }
            }
        }

        #endregion

        #region Delete

        /// <summary>
        /// Swaps the focused row with the one above it by rebuilding the list from the row above
        /// onward. Example: rows A B C D with C focused (index 2): C is removed, the index drops to
        /// 1, B and D are lifted off, and appending C, B, D gives A C B D with focus on index 1,
        /// which is C.
        /// </summary>
        private void btnMoveUp_Click(object sender, EventArgs e)
        {
            // Nothing happens for the first row or when no row is focused.
            if (lstModules.FocusedNode?.PrevNode != null)
            {
                // Save is enabled only when a profile is loaded.
                if (m_ProfileDefinition != null)
                {
                    btnSave.Enabled = true;
                }

                // Focus tracking is paused while rows are removed and re-added, and turned back on
                // in the finally block.
                m_TrackFocusChange = false;
                var focNodeIndex = lstModules.Nodes.IndexOf(lstModules.FocusedNode);
                lstModules.FocusedNode = null;
                try
                {
                    lstModules.BeginUnboundLoad();

                    var modules = new List<CI_Build.Modules.IModule>();
                    modules.Add(lstModules.Nodes[focNodeIndex][colModule] as CI_Build.Modules.IModule);
                    lstModules.Nodes.RemoveAt(focNodeIndex);

                    focNodeIndex--;
                    while (focNodeIndex < lstModules.Nodes.Count)
                    {
                        modules.Add(lstModules.Nodes[focNodeIndex][colModule] as CI_Build.Modules.IModule);
                        lstModules.Nodes.RemoveAt(focNodeIndex);
                    }

                    foreach (var module in modules)
                    {
                        AppendNewModule(module);
                    }
                }
                finally
                {
                    lstModules.EndUnboundLoad();
                    m_TrackFocusChange = true;
                    lstModules.FocusedNode = null;
                    lstModules.FocusedNode = lstModules.Nodes[focNodeIndex];
                }
            }
        }

        /// <summary>
        /// Swaps the focused row with the one below it. Example: rows A B C D with B focused (index
        /// 1): C (index 2) is lifted off first, then B and D from index 1, and appending C, B, D
        /// gives A C B D with focus on index 2, which is B.
        /// </summary>
        private void btnMoveDown_Click(object sender, EventArgs e)
        {
            // Nothing happens for the last row or when no row is focused.
            if (lstModules.FocusedNode?.NextNode != null)
            {
                if (m_ProfileDefinition != null)
                {
                    btnSave.Enabled = true;
                }

                m_TrackFocusChange = false;
                var focNodeIndex = lstModules.Nodes.IndexOf(lstModules.FocusedNode);
                lstModules.FocusedNode = null;
                try
                {
                    lstModules.BeginUnboundLoad();

                    var modules = new List<CI_Build.Modules.IModule>();
                    // The row below is taken out first so that it is appended ahead of the focused
                    // row.
                    modules.Add(lstModules.Nodes[focNodeIndex + 1][colModule] as CI_Build.Modules.IModule);
                    lstModules.Nodes.RemoveAt(focNodeIndex + 1);

                    while (focNodeIndex < lstModules.Nodes.Count)
                    {
                        modules.Add(lstModules.Nodes[focNodeIndex][colModule] as CI_Build.Modules.IModule);
                        lstModules.Nodes.RemoveAt(focNodeIndex);
                    }

                    foreach (var module in modules)
                    {
                        AppendNewModule(module);
                    }
                }
                finally
                {
                    lstModules.EndUnboundLoad();
                    m_TrackFocusChange = true;
                    lstModules.FocusedNode = null;
                    lstModules.FocusedNode = lstModules.Nodes[focNodeIndex + 1];
                }
            }
        }

        /// <summary>
        /// Removes the focused row and renumbers the remaining top-level rows from 1. Save is
        /// enabled even when no profile is loaded, unlike the move buttons.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (lstModules.FocusedNode != null)
            {
                lstModules.Nodes.Remove(lstModules.FocusedNode);
                var index = 0;
                foreach (TreeListNode node in lstModules.Nodes)
                {
                    node[colNumber] = ++index;
                }
                btnSave.Enabled = true;
            }
        }

        #endregion

        #endregion

        #region Menu

        #region Help

        /// <summary>
        /// Unsaved changes are handled first, because a confirmed update closes the form.
        /// </summary>
        private void btnUpdates_Click(object sender, EventArgs e)
        {
            EnsureSaved();

            using (UpdateDialog UpdateDlg = new UpdateDialog(false, MasterUser))
            {
                // Only a Yes result starts the updater. If the product's registry key is missing,
                // nothing happens and the form stays open.
                if (DialogResult.Yes == UpdateDlg.ShowDialog())
                {
                    // Determine Product Guid From Assembly Attribute
                    var productGuid = ((GuidAttribute)Attribute.GetCustomAttribute(Assembly.GetAssembly(GetType()), typeof(GuidAttribute), false)).Value;

                    // Read install Path From "HKEY_LOCAL_MACHINE/SOFTWARE/DorreNia/{Product-Guid}/InstallLocation"
                    var key = "SOFTWARE\\DorreNia\\" + productGuid;
                    using (var registryKey = Registry.LocalMachine.OpenSubKey(key))
                    {
                        if (registryKey != null)
                        {
                            // Starts the installed program with "/r" and closes this form;
                            // m_ExitWithoutMessage is set first so the exit message is skipped on
                            // close.
                            Process.Start(registryKey.GetValue("InstallLocation") as string, "/r");
                            m_ExitWithoutMessage = true;
                            Close();
                        }
                    }
                }
            }
        }

        private void MainForm_HelpRequested(object sender, HelpEventArgs helpEvent)
        {
            Help();
        }

        private void btnHelp_Click(object sender, EventArgs e)
        {
            Help();
        }

        /// <summary>
        /// Opens the online help page through the shell, which passes the address to the default
        /// handler. F1 and the Help button both end here.
        /// </summary>
        private void Help()
        {
            Process help = new Process();
            help.StartInfo.FileName = "https://www.dorrenia.example/installer/installer-help";
            help.StartInfo.WindowStyle = ProcessWindowStyle.Normal;
            help.Start();
        }
        #endregion

        #region FileMenu

        #region Setup

        /// <summary>
        /// Compares master-user status before and after the dialog, because changing it can change
        /// which profiles are listed.
        /// </summary>
        private void btnSetup_Click(object sender, EventArgs e)
        {
            bool wasMasterUser = MasterUser;
            using (SetupDialog setupDialog = new SetupDialog(m_Settings, m_ProfileDefinition, ProductInfo(txtDescription.Text.Trim())))
            {
                // Cancel leaves settings untouched; OK saves them to disk at once and refreshes
                // the master-user options.
                if (DialogResult.OK == setupDialog.ShowDialog())
                {
                    m_Settings = setupDialog.AppSettings;
                    SaveAppSettings();
                    EnableMasterUserOptions();
                    // Profiles are reloaded only when master status changed while the list is
                    // limited to publishable profiles.
                    if (MasterUser != wasMasterUser && m_ListPublishableOnly)
                        ReloadProfiles(null);
                }
            }
        }

        /// <summary>
        /// FileMode.Create overwrites any existing settings file, so the whole settings object is
        /// written each time.
        /// </summary>
        private void SaveAppSettings()
        {
            using (var stream = new FileStream(m_SettingsFile, FileMode.Create))
            {
                using (var writer = new CI_Build.Common.TextSerializer(stream))
                {
                    m_Settings.Serialize(writer);
                }
            }
        }

        #endregion

        #region Close

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }
        #endregion
        #endregion

        #region Options

        /// <summary>
        /// Both option check boxes only mark the profile as changed, and only when a profile is
        /// loaded.
        /// </summary>
        private void chkUninstaller_CheckedChanged(object sender, EventArgs e)
        {
            if (m_ProfileDefinition != null)
            {
                btnSave.Enabled = true;
            }
        }

        private void chkInstallDemo_CheckedChanged(object sender, EventArgs e)
        {
            if (m_ProfileDefinition != null)
            {
                btnSave.Enabled = true;
            }
        }
        #endregion

        #region SaveInstaller

        /// <summary>
        /// Publishes the built installer. It checks that the build exists and is newer than the
        /// profile, builds the download page, uploads the files, deletes the generated index page,
        /// and records the link only if the upload returned a folder.
        /// </summary>
        private void btnUpload_Click(object sender, EventArgs e)
        {
            // Any pending save is handled before the profile is checked, so a null profile still
            // returns quietly.
            EnsureSaved();

            if (m_ProfileDefinition == null)
            {
                return;
            }
            try
            {
                // Element 0 of InstallerFileNames is always the build output path.
                var fileNames = InstallerFileNames(m_Settings, m_ProfileDefinition);
                var buildName = fileNames[0];

                if (!File.Exists(buildName))
                {
                    // NoMoreException is shown to the user as a plain message by the catch below.
                    throw new NoMoreException("Please build the installer first.");
                }
                var modified = new FileInfo(buildName).LastWriteTime;
                // A profile file written after the installer means the build may be out of date;
                // the user must answer Yes to go on.
                if ((new FileInfo(Profile(m_SelectedProfile).FileName).LastWriteTime > modified) && (DialogResult.Yes != XtraMessageBox.Show(this, "The profile is more recent than the installer.\r\n\r\nPublish anyway?", ProgramInfo.Name, MessageBoxButtons.YesNo)))
                {
                    return;
                }

                var linkInfo = Path.Combine(m_ProfilesFolder, m_ProfileDefinition.Name + ".CBCILinkInfo");
                // The old link is cleared and its info file deleted before uploading, so a failed
                // or cancelled upload leaves no link behind.
                txtDownloadLink.Text = txtDownloadLinkInfo.Text = string.Empty;
                CI_Build.Common.Utilities.DeleteFile(linkInfo, false);

                var published = DateTime.Now;
                // The link is valid for one calendar month. AddMonths clamps to the end of a
                // shorter month, so the 31st followed by a 30-day month gives the 30th.
                var expiredOn = published.AddMonths(1);

                var fileList = CreateDownloadPage(buildName, expiredOn);
                var uploadFolder = string.Empty;

                using (var waitDialog = new WaitUploadDialog("Uploading installer",
                                                                 "dorrenia.sftp.example",
                                                                 2222,
                                                                 "installer-upload",
                                                                 "<SFTP_PASSWORD>",
                                                                 2,
                                                                 string.Empty,
                                                                 fileList,
                                                                 "The installer has been successfully uploaded."))
                {
                    if (DialogResult.OK == waitDialog.ShowDialog())
                    {
                        // uploadFolder stays empty unless the dialog returns OK, and that decides
                        // below whether a link is recorded.
                        uploadFolder = waitDialog.Folder;
                    }
                }

                // Only the generated index.html is deleted here; template files are not deleted,
                // and the installer stays where it is.
                foreach (var fileName in fileList)
                {
                    if (string.Compare("index.html", Path.GetFileName(fileName), StringComparison.CurrentCultureIgnoreCase) == 0)
                    {
                        CI_Build.Common.Utilities.DeleteFile(fileName, true);
                        break;
                    }
                }

                if (!string.IsNullOrEmpty(uploadFolder))
                {
                    using (var stream = new FileStream(linkInfo, FileMode.Create))
                    {
                        using (var writer = new CI_Build.Common.TextSerializer(stream))
                        {
                            // The expiry is stored as 23:59:59 on the expiry day, so the link
                            // stays valid for the whole last day.
                            new ProfileDownloadLinkInfo("https://www.dorrenia.example/installers" + uploadFolder, published,
                                                                            new DateTime(expiredOn.Year, expiredOn.Month, expiredOn.Day, 23, 59, 59)).Serialize(writer);
                        }
                    }
                }
                // Runs whether or not the upload succeeded, so the display matches the link info
                // file as it now stands.
                ShowDownloadLinkInfo();
            }
            catch (NoMoreException Ex)
            {
                XtraMessageBox.Show(Ex.Message, ProgramInfo.Name);
            }
            catch (Exception Ex)
            {
                Common.RalritorMessageBox.Show(Ex, ProgramInfo.Name);
            }
        }

        /// <summary>
        /// Returns the top-level files of the standard HTML template folder, in place of any
        /// index.html, with the installer file last. The index.html template is filled and written
        /// to a per-profile folder, and that copy is what gets listed.
        /// </summary>
        private string[] CreateDownloadPage(string installerFileName, DateTime expiredOn)
        {
            var fileList = new List<string>();
            var templateDir = Path.Combine(Path.Combine(CI_Build.Common.Utilities.GetSpecialName(CI_Build.Common.Utilities.SpecialName.ModuleDataDataDirectory, "CreateInstaller"), "HTML Templates"), "Standard");
            foreach (var templateFile in Directory.GetFiles(templateDir, "*.*", SearchOption.TopDirectoryOnly))
            {
                if (string.Compare("index.html", Path.GetFileName(templateFile), StringComparison.CurrentCultureIgnoreCase) == 0)
                {
                    // Both values are HTML-encoded before they go into the page. The expiry is
                    // shown as a long date only, so its time of day does not appear.
                    var indexContent = File.ReadAllText(templateFile)
                                            .Replace("{ Installer Name }", HttpUtility.HtmlEncode(Path.GetFileName(installerFileName)))
                                            .Replace("{ Expiration Date }", HttpUtility.HtmlEncode(expiredOn.ToLongDateString()));
                    // The page is written under a folder named after the profile, so the upload
                    // always sends a file called index.html.
                    var tempDir = Path.Combine(@"C:\DorreNia\I", m_ProfileDefinition.Name);
                    CI_Build.Common.Utilities.CreateDirectory(tempDir);
                    var indexFile = Path.Combine(tempDir, "index.html");
                    File.WriteAllText(indexFile, indexContent, Encoding.UTF8);
                    fileList.Add(indexFile);
                }
                else
                {
                    fileList.Add(templateFile);
                }
            }
            // The installer is always added last, even if the template folder has no index.html.
            fileList.Add(installerFileName);

            return fileList.ToArray();
        }

        /// <summary>
        /// Copy and open are enabled only when a profile is loaded and the link text is not empty.
        /// </summary>
        private void txtDownloadLink_EditValueChanged(object sender, EventArgs e)
        {
            if (m_ProfileDefinition != null)
            {
                btnCopyDownloadLink.Enabled = btnBrowseDownloadLink.Enabled = !string.IsNullOrEmpty(txtDownloadLink.Text);
            }
        }

        private void btnCopyDownloadLink_Click(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(txtDownloadLink.Text))
            {
                System.Windows.Forms.Clipboard.SetText(txtDownloadLink.Text);
            }
        }

        private void btnBrowseDownloadLink_Click(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(txtDownloadLink.Text))
            {
                // Opens the link through the shell, which normally means the default browser.
                Process.Start(txtDownloadLink.Text);
            }
        }

        #endregion

        #region Manage

        /// <summary>
        /// Without an offline folder, the online explore items (the ones ending in 2) are shown and
        /// the folder submenus are hidden. With an offline folder set, it is the other way round.
        /// </summary>
        private void popupMenuExplore_BeforePopup(object sender, System.ComponentModel.CancelEventArgs e)
        {
            var explorerAlwaysVisible = string.IsNullOrEmpty(OfflineFolder) ? DevExpress.XtraBars.BarItemVisibility.Always : DevExpress.XtraBars.BarItemVisibility.Never;
            btnExploreInstallers2.Visibility = btnExploreAutoBitesOnline2.Visibility = btnExploreBarCodesOnline2.Visibility = btnExploreWorkflowsOnline2.Visibility = btnExploreJobsOnline2.Visibility = btnExploreBatchesOnline2.Visibility = btnExploreScannerProfilesOnline2.Visibility = explorerAlwaysVisible;
            // The build folder can be explored only by master users, and only when profiles are
            // kept on disk.
            btnExploreBuild.Visibility = MasterUser && !m_DeleteProfilesFolder ? DevExpress.XtraBars.BarItemVisibility.Always : DevExpress.XtraBars.BarItemVisibility.Never;
            var mnuExploreAlwaysVisible = string.IsNullOrEmpty(OfflineFolder) ? DevExpress.XtraBars.BarItemVisibility.Never : DevExpress.XtraBars.BarItemVisibility.Always;
            mnuExploreInstallers.Visibility = btnExploreDownloadFolder.Visibility = mnuExploreAutoBites.Visibility = mnuExploreBarCodes.Visibility = mnuExploreWorkflows.Visibility = mnuExploreJobs.Visibility = mnuExploreBatches.Visibility = mnuExploreScannerProfiles.Visibility = mnuExploreAlwaysVisible;
        }

        #endregion

        #endregion

        /// <summary>
        /// Returns three full .exe paths: [0] the build output, always set; [1] the published copy;
        /// [2] the published base. Entries [1] and [2] are empty strings unless the user is a
        /// master user. With product info both are filled; without it, a Pack profile gets only
        /// [1], with "Pack" as its category.
        /// </summary>
        internal static string[] InstallerFileNames(AppSettings settings, CI_Build.ProfileDefinition profileDefinition)
        {
            var name = profileDefinition.Name;
            var description = profileDefinition.Description;

            var buildFileName = new CreateInstaller.Evaluate.FileName.EvaluateFileName(settings.BuildInstaller, CreateInstaller.Common.EvaluateText.Syntax.WindowsPath)
            {
                ProfileName = name,
                ProfileDescription = description,
                ProfileVersion = profileDefinition.Version
            };
            var copyFileName = string.Empty;
            var baseFileName = string.Empty;
            if (settings.MasterUser)
            {
                var productInfo = ProductInfo(profileDefinition);
                if (productInfo != null)
                {
                    var masterEvaluate = new CreateInstaller.Evaluate.MasterFilename.EvaluateMasterFileName(settings.CopyInstaller, CreateInstaller.Common.EvaluateText.Syntax.WindowsPath);
                    masterEvaluate.ProfileName = name;
                    masterEvaluate.ProfileDescription = description;
                    masterEvaluate.ProfileVersion = profileDefinition.Version;
                    // Only the first entry of a comma-separated category is used; for example
                    // "Tools,Utilities" gives "Tools".
                    masterEvaluate.ProfileCategory = productInfo.Category.Split(',')[0];
                    copyFileName = masterEvaluate.Evaluate(CI_Build.Common.Utilities.UserName, CI_Build.Common.Utilities.ComputerName);
                    var baseEvaluate = new CreateInstaller.Evaluate.MasterFilename.EvaluateMasterFileName(settings.BaseInstaller, CreateInstaller.Common.EvaluateText.Syntax.WindowsPath);
                    baseEvaluate.ProfileName = name;
                    baseEvaluate.ProfileDescription = description;
                    baseEvaluate.ProfileVersion = profileDefinition.Version;
                    baseEvaluate.ProfileCategory = productInfo.Category.Split(',')[0];
                    baseFileName = baseEvaluate.Evaluate(CI_Build.Common.Utilities.UserName, CI_Build.Common.Utilities.ComputerName);
                }
                else if (profileDefinition.Pack)
                {
                    var masterEvaluate = new CreateInstaller.Evaluate.MasterFilename.EvaluateMasterFileName(settings.CopyInstaller, CreateInstaller.Common.EvaluateText.Syntax.WindowsPath);
                    masterEvaluate.ProfileName = name;
                    masterEvaluate.ProfileDescription = description;
                    masterEvaluate.ProfileVersion = profileDefinition.Version;
                    masterEvaluate.ProfileCategory = "Pack";
                    copyFileName = masterEvaluate.Evaluate(CI_Build.Common.Utilities.UserName, CI_Build.Common.Utilities.ComputerName);
                }
            }


            // The build name is evaluated on every call with the current user and computer names,
            // so those names can appear in the path.
            return new string[] {
                ExeName(settings.BuildFolder, buildFileName.Evaluate(CI_Build.Common.Utilities.UserName, CI_Build.Common.Utilities.ComputerName)),
                ExeName(settings.PublishedFolder, copyFileName),
                ExeName(settings.PublishedFolder, baseFileName),
            };
        }

        /// <summary>
        /// Appends ".exe" and replaces spaces with underscores in the file name only; the folder
        /// part is kept as it is. Example: folder "C:\Out Dir" and name "My Setup" give "C:\Out
        /// Dir\My_Setup.exe". An empty name gives an empty string, not a path.
        /// </summary>
        private static string ExeName(string folder, string fileName)
        {
            if (string.IsNullOrEmpty(fileName))
            {
                return string.Empty;
            }
            var fullName = Path.Combine(folder, fileName + ".exe");
            return Path.Combine(Path.GetDirectoryName(fullName), Path.GetFileName(fullName).Replace(' ', '_'));
        }

        private void chkKeepOnDisk_CheckedChanged(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Unchecking Keep on disk marks the profiles folder for deletion; the flag also hides
            // the build-folder explorer item.
            m_DeleteProfilesFolder = !chkKeepOnDisk.Checked;
        }
    }
}
