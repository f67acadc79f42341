/*
 * Runs the main window's profile side. The constructor reads the saved settings, Load restores the
 * window layout and starts a one-shot timer, and the timer's tick fills the profile list and may
 * offer an update. Choosing a profile first offers to save the one shown, then reads the chosen
 * profile's file again and fills the description, version, history, options, module list and
 * download link. m_ProfileDefinition is the shared state: it is null while the editors are being
 * filled or when no profile is shown, and the Save button's enabled state marks unsaved changes.
 * Window size, position, splitter, last profile and filter live in m_Settings and are written back
 * on closing.
 */
#region Using

using CI_Build;
using CI_Build.Common;
using CreateInstaller.Common;
using CreateInstaller.Dialogs;
using CreateInstaller.Properties;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;

#endregion

namespace CreateInstaller
{
    public partial class MainForm
    {
        #region Variables

        /// <summary>
        /// Set by the constructor; together they decide whether the first timer tick offers an
        /// update.
        /// </summary>
        private readonly bool m_Online;
        private readonly bool m_Restart;

        /// <summary>
        /// Profiles, their download link files and the settings file share the application data
        /// folder that DisplayProfile.FileName uses.
        /// </summary>
        private readonly string m_ProfilesFolder = Path.Combine(Utilities.GetSpecialName(Utilities.SpecialName.ApplicationData, "CreateInstaller"), "Profiles");
        /// <summary>
        /// Read once in the constructor and written by SaveAppSettings each time the form closes.
        /// </summary>
        private readonly string m_SettingsFile = Path.Combine(Utilities.GetSpecialName(Utilities.SpecialName.ApplicationData, "CreateInstaller"), "CreateInstaller.CBCISettings");
        /// <summary>
        /// Starts with defaults, so every later read of a setting works even when no settings file
        /// exists or it can't be read.
        /// </summary>
        private AppSettings m_Settings = new AppSettings();

        /// <summary>
        /// The profile shown, as last loaded or saved; null while none is shown.
        /// </summary>
        private ProfileDefinition m_ProfileDefinition;
        /// <summary>
        /// Id of the profile last shown. ReloadProfiles falls back to it when the name it is given
        /// is not in the list, as after a rename.
        /// </summary>
        private Guid m_SelectedProfile;

        /// <summary>
        /// Lowered only while ShowProfile rebuilds the module nodes.
        /// </summary>
        private bool m_TrackFocusChange = true;
        private bool m_DeleteProfilesFolder = true;
        /// <summary>
        /// Seeded from the settings at construction; in ReloadProfiles it filters only for a master
        /// user.
        /// </summary>
        private bool m_ListPublishableOnly;
        /// <summary>
        /// Raised only after Load gives the check item its saved value, so that assignment is not
        /// taken as the user's choice.
        /// </summary>
        private bool m_HandlePublishableCheckedChanged;
        /// <summary>
        /// Set when closing to run an update, so FormClosing skips the save prompt; the settings
        /// are still written.
        /// </summary>
        private bool m_ExitWithoutMessage;

        /// <summary>
        /// Folders under Utilities.ExpressDb, fixed for the form's life.
        /// </summary>
        private readonly string m_ExpressJobs = Path.Combine(Utilities.ExpressDb, "Jobs");
        private readonly string m_ExpressBatches = Path.Combine(Utilities.ExpressDb, "Batches");
        private readonly string m_ExpressScannerProfiles = Path.Combine(Utilities.ExpressDb, @"Scanners\Profiles");

        /// <summary>
        /// A master user is one who chose it in Setup, which offers it only where the offline
        /// folder exists.
        /// </summary>
        internal bool MasterUser => m_Settings.MasterUser && Directory.Exists(OfflinePath);

        /// <summary>
        /// An offline profile takes its data from the offline path rather than from the live
        /// folders; other profiles have no offline folder.
        /// </summary>
        internal string OfflineFolder => m_ProfileDefinition != null && m_ProfileDefinition.Offline ? OfflinePath : string.Empty;

        #endregion

        #region Constructor

        /// <summary>
        /// online and restart only steer the update check in timerLoad_Tick.
        /// </summary>
        public MainForm(bool online, bool restart)
        {
            InitializeComponent();

            m_Online = online;
            m_Restart = restart;
            // The designer caption is a format string: {0} takes the program name and {1} the
            // executing assembly's version.
            Text = string.Format(Text, ProgramInfo.Name, Assembly.GetExecutingAssembly().GetName().Version);
            lstProfile.Properties.Buttons[0].ImageOptions.Image = Resources.More;

            // Created up front so profile and link files can be listed and written without a
            // missing-folder error; an existing folder is left as it is.
            Directory.CreateDirectory(m_ProfilesFolder);
            // Settings that can't be read give way to the defaults.
            try
            {
                if (File.Exists(m_SettingsFile))
                {
                    m_Settings = TextDeserializer.FromFile<AppSettings>(m_SettingsFile);
                }
            }
            catch (Exception)
            {
            }
            m_ListPublishableOnly = m_Settings.ListPublishableOnly;
        }

        #endregion

        #region Window

        private void MainForm_Load(object sender, EventArgs e)
        {
            // A zero size means no layout was saved yet, and a saved place off every screen is
            // dropped: the designer's centred window stays.
            var bounds = new Rectangle(m_Settings.WindowLocation, m_Settings.WindowSize);
            // Example: a window saved at (3000, 200) meets no working area of a single 1920 x 1080
            // screen, so Bounds keeps the designer's value.
            if (!bounds.Size.IsEmpty && Screen.AllScreens.Any(screen => screen.WorkingArea.IntersectsWith(bounds)))
            {
                Bounds = bounds;
            }
            // Maximized is applied after Bounds, so the saved normal bounds remain the size the
            // window restores to.
            if (FormWindowState.Maximized == m_Settings.WindowState)
            {
                WindowState = FormWindowState.Maximized;
            }
            splitProfile.SplitterPosition = m_Settings.SplitterPosition;

            chkListPublishableOnly.Checked = m_ListPublishableOnly;
            m_HandlePublishableCheckedChanged = true;
            // Set before any profile is shown, since these options depend only on the settings and
            // the offline folder.
            EnableMasterUserOptions();
            // The panels start empty and disabled until the timer loads the list.
            ShowProfile(null);

            // The profiles load once the window shows.
            timerLoad.Start();
        }

        private void timerLoad_Tick(object sender, EventArgs e)
        {
            // Stopped first so the tick runs only once, even while the update dialog below is
            // open.
            timerLoad.Stop();
            // Selects the profile saved as last shown, matched by name.
            ReloadProfiles(m_Settings.ProfileName);

            // An online start looks for a newer version, except right after an update restarted
            // the program.
            if (m_Online && !m_Restart)
            {
                using (var updateDialog = new UpdateDialog(true, MasterUser))
                {
                    if (DialogResult.Yes == updateDialog.ShowDialog())
                    {
                        // The product GUID from the assembly's GuidAttribute keys the registry
                        // entry that holds the install location.
                        var productGuid = Assembly.GetExecutingAssembly().GetCustomAttribute<GuidAttribute>().Value;
                        var installLocation = Utilities.RegistryValue("SOFTWARE\\DorreNia\\" + productGuid, "InstallLocation");
                        // With no install location recorded, a Yes answer does nothing and the
                        // window stays open.
                        if (!string.IsNullOrEmpty(installLocation))
                        {
                            // The installed program is started with /r, and this window then
                            // closes without the save prompt.
                            Process.Start(installLocation, "/r");
                            m_ExitWithoutMessage = true;
                            Close();
                        }
                    }
                }
            }
        }

        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // On an update close the prompt is skipped, so unsaved profile changes are dropped.
            if (!m_ExitWithoutMessage)
            {
                EnsureSaved();
            }

            // A minimized window opens normal next time.
            m_Settings.WindowState = FormWindowState.Minimized == WindowState ? FormWindowState.Normal : WindowState;
            // Settings are written on every close, update restarts included.
            SaveAppSettings();
        }

        private void MainForm_ResizeEnd(object sender, EventArgs e)
        {
            // Only the normal-state size and place are kept, so a window maximized at closing
            // still restores to its last normal size next time.
            if (FormWindowState.Normal == WindowState)
            {
                m_Settings.WindowSize = Size;
                m_Settings.WindowLocation = Location;
            }
        }

        private void MainForm_Move(object sender, EventArgs e)
        {
            // Positions taken while maximized or minimized are ignored, so they never become the
            // saved place.
            if (FormWindowState.Normal == WindowState)
            {
                m_Settings.WindowLocation = Location;
            }
        }

        private void splitProfile_SplitterMoved(object sender, EventArgs e)
        {
            m_Settings.SplitterPosition = splitProfile.SplitterPosition;
        }

        private void EnableMasterUserOptions()
        {
            // MasterUser checks the offline folder on disk each time it is read, so calling this
            // again can change what is shown.
            btnMaster.Visible = btnMaster.Enabled = MasterUser;
            chkPack.Visible = chkPack.Enabled = tipPack.Visible = MasterUser;
            btnReload.Visible = MasterUser;
        }

        #endregion

        #region Profiles

        /// <summary>
        /// Fills the list from the profiles folder, sorted by name, and selects the profile named,
        /// else the one last selected, else the first. With the publishable-only filter on, a
        /// master user sees only packs and profiles with product info. Files that can't be read
        /// are left out.
        /// </summary>
        private void ReloadProfiles(string profileName)
        {
            var profiles = new List<DisplayProfile>();
            foreach (var fileName in Directory.GetFiles(m_ProfilesFolder, "*.CBCIProfile"))
            {
                try
                {
                    var profileDefinition = TextDeserializer.FromFile<ProfileDefinition>(fileName);
                    // Example: for a master user with the filter on, a profile with Pack false and
                    // no product info is dropped; with the filter off, or for anyone else, every
                    // readable profile is listed.
                    if (!(MasterUser && m_ListPublishableOnly) || profileDefinition.Pack || ProductInfo(profileDefinition) != null)
                    {
                        profiles.Add(new DisplayProfile(profileDefinition));
                    }
                }
                catch (Exception)
                {
                }
            }

            // Case-insensitive in the current culture: alpha, Beta, gamma rather than Beta, alpha,
            // gamma.
            profiles.Sort((profile1, profile2) => string.Compare(profile1.Name, profile2.Name, StringComparison.CurrentCultureIgnoreCase));
            // Taken before Clear, to tell afterwards whether setting the index will raise a
            // change.
            var selectedIndex = lstProfile.SelectedIndex;
            lstProfile.Properties.Items.Clear();
            foreach (var profile in profiles)
            {
                lstProfile.Properties.Items.Add(profile);
            }

            // The name is matched exactly and case-sensitively here, unlike the sort above.
            var index = profiles.FindIndex(profile => profile.Name == profileName);
            if (-1 == index)
            {
                index = profiles.FindIndex(profile => profile.ProfileId == m_SelectedProfile);
            }
            // An empty list leaves index at -1, which selects nothing; if nothing was selected
            // before either, the explicit call below shows no profile.
            if (-1 == index && profiles.Count != 0)
            {
                index = 0;
            }
            // The same index raises no change, even with another profile at it now (as after a
            // rename or a delete), so the profile is shown here.
            lstProfile.SelectedIndex = index;
            if (index == selectedIndex)
            {
                lstProfile_SelectedIndexChanged(lstProfile, EventArgs.Empty);
            }
        }

        private DisplayProfile Profile(Guid profileId)
        {
            // A linear search of the list items; null when no item has that id.
            return lstProfile.Properties.Items.OfType<DisplayProfile>().FirstOrDefault(profile => profile.ProfileId == profileId);
        }

        private void lstProfile_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Runs while m_ProfileDefinition still holds the old profile, so the prompt names and
            // saves that one before ShowProfile replaces it.
            EnsureSaved();
            ShowProfile(lstProfile.SelectedItem as DisplayProfile);
        }

        /// <summary>
        /// Shows the description, version, history, options and modules of the profile read from
        /// its file, or empties and disables the panels when there is none.
        /// </summary>
        private void ShowProfile(DisplayProfile displayProfile)
        {
            ProfileDefinition profileDefinition = null;
            if (displayProfile != null)
            {
                try
                {
                    // The file is read again rather than taken from the list item, so the panels
                    // show what is on disk. A read error is reported, and the panels are then
                    // emptied as for no profile.
                    profileDefinition = TextDeserializer.FromFile<ProfileDefinition>(displayProfile.FileName);
                }
                catch (Exception ex)
                {
                    RalritorMessageBox.Show(ex, ProgramInfo.Name);
                }
            }

            // Cleared while the editors are filled, so their change handlers don't enable Save.
            m_ProfileDefinition = null;
            txtDescription.Text = profileDefinition?.Description ?? string.Empty;
            txtVersion.Text = profileDefinition?.Version ?? string.Empty;
            txtHistory.Lines = profileDefinition?.History ?? new string[0];
            chkPack.Checked = profileDefinition?.Pack ?? false;
            chkUninstaller.Checked = profileDefinition?.IncludeUninstaller ?? false;
            chkInstallDemo.Checked = profileDefinition?.DemoFiles ?? false;

            m_TrackFocusChange = false;
            // Nodes are appended inside BeginUnboundLoad and EndUnboundLoad, so the tree is
            // rebuilt in one pass.
            lstModules.BeginUnboundLoad();
            lstModules.ClearNodes();
            foreach (var module in profileDefinition?.Modules ?? new CI_Build.Modules.IModule[0])
            {
                AppendNewModule(module);
            }
            lstModules.EndUnboundLoad();
            m_TrackFocusChange = true;
            // No module is focused afterwards, which matches the node buttons being disabled next.
            lstModules.FocusedNode = null;
            btnEdit.Enabled = btnDelete.Enabled = btnMoveUp.Enabled = btnMoveDown.Enabled = false;

            m_ProfileDefinition = profileDefinition;
            if (profileDefinition != null)
            {
                // Recording the id and name lets ReloadProfiles and the next start come back to
                // this profile.
                m_SelectedProfile = profileDefinition.ProfileId;
                m_Settings.ProfileName = profileDefinition.Name;
            }
            // The panels and Build follow whether a profile loaded; Save starts disabled because
            // the editors now match the file.
            splitProfile.Panel1.Enabled = splitProfile.Panel2.Enabled = btnBuild.Enabled = profileDefinition != null;
            btnSave.Enabled = false;
            // Runs after m_ProfileDefinition is set, since the link file is found from the
            // profile's name.
            ShowDownloadLinkInfo();
        }

        /// <summary>
        /// Offers to save the profile shown when it has unsaved changes; answering No leaves them
        /// on screen, unsaved.
        /// </summary>
        private void EnsureSaved()
        {
            // The question is asked only when a profile is shown and Save is enabled;
            // btnSave.Enabled serves as the unsaved-changes flag.
            if (m_ProfileDefinition != null && btnSave.Enabled &&
                DialogResult.Yes == XtraMessageBox.Show(this, "Do you want to save the changes to profile " + m_ProfileDefinition.Name + "?", ProgramInfo.Name, MessageBoxButtons.YesNo, MessageBoxIcon.Question))
            {
                // The definition held in memory is wrapped in a new DisplayProfile for Save, not
                // taken from the list item.
                Save(new DisplayProfile(m_ProfileDefinition));
            }
        }

        private void lstProfile_Properties_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            // The glyph button opens the New, Rename and Delete menu below the list.
            if (ButtonPredefines.Glyph == e.Button.Kind)
            {
                // The menu opens at the list's bottom-left corner, converted to screen
                // coordinates.
                popupMenuProfile.ShowPopup(lstProfile.PointToScreen(new Point(0, lstProfile.Height)));
            }
        }

        /// <summary>
        /// Shows the link of the installer last uploaded for the profile and its dates.
        /// </summary>
        private void ShowDownloadLinkInfo()
        {
            ProfileDownloadLinkInfo linkInfo = null;
            try
            {
                // The link file sits beside the profile files and is keyed by profile name, e.g.
                // profile Sales reads Sales.CBCILinkInfo; with no profile shown, nothing is read.
                var fileName = m_ProfileDefinition == null ? string.Empty : Path.Combine(m_ProfilesFolder, m_ProfileDefinition.Name + ".CBCILinkInfo");
                if (File.Exists(fileName))
                {
                    linkInfo = TextDeserializer.FromFile<ProfileDownloadLinkInfo>(fileName);
                }
            }
            catch (Exception)
            {
            }

            txtDownloadLink.Text = linkInfo?.DownloadLink ?? string.Empty;
            // Example: with DownloadLinkStop yesterday the text says expired, and with it still
            // ahead it says expires; both dates use the short date format.
            txtDownloadLinkInfo.Text = linkInfo == null ? string.Empty : string.Format(DateTime.Now > linkInfo.DownloadLinkStop ? "Uploaded on {0:d}, expired on {1:d}" : "Uploaded on {0:d}, expires on {1:d}", linkInfo.DownloadLinkStart, linkInfo.DownloadLinkStop);
            // Copy and Browse act on the link text, so they are enabled only when there is one.
            btnCopyDownloadLink.Enabled = btnBrowseDownloadLink.Enabled = !string.IsNullOrEmpty(txtDownloadLink.Text);
        }

        #endregion

        #region Controls

        /// <summary>
        /// Controls built by the form's designer layout and used throughout the form.
        /// </summary>
        private DevExpress.XtraEditors.SimpleButton btnClose;
        private DevExpress.XtraEditors.SimpleButton btnBuild;
        private DevExpress.XtraEditors.SimpleButton btnSave;
        /// <summary>
        /// Holds DisplayProfile items, sorted by name by ReloadProfiles; its glyph button opens
        /// popupMenuProfile.
        /// </summary>
        private DevExpress.XtraEditors.ComboBoxEdit lstProfile;
        private DevExpress.XtraEditors.LabelControl lblProfile;
        private DevExpress.XtraEditors.LabelControl lblDescription;
        private DevExpress.XtraEditors.SimpleButton btnUpdates;
        private DevExpress.XtraEditors.TextEdit txtDescription;
        private DevExpress.XtraEditors.LabelControl lblModules;
        private DevExpress.XtraEditors.LabelControl lblVersion;
        /// <summary>
        /// Unbound tree of the shown profile's modules, filled by ShowProfile through
        /// AppendNewModule.
        /// </summary>
        private DevExpress.XtraTreeList.TreeList lstModules;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colNumber;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colModule;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colLabel;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colDescription;
        private DevExpress.XtraEditors.TextEdit txtVersion;
        private DevExpress.XtraEditors.DropDownButton btnAdd;
        private DevExpress.XtraBars.PopupMenu popupMenuAdd;
        private DevExpress.XtraBars.BarSubItem mnuCapture;
        private DevExpress.XtraBars.BarButtonItem btnKcConnectors;
        private DevExpress.XtraBars.BarSubItem mnuExpress;
        private DevExpress.XtraBars.BarButtonItem btnKxpConnectors;
        private DevExpress.XtraBars.BarButtonItem btnKxpActivationCode;
        private DevExpress.XtraBars.BarButtonItem btnKxpBatches;
        private DevExpress.XtraBars.BarButtonItem btnKxpScannerProfiles;
        private DevExpress.XtraBars.BarSubItem mnuExpressPrograms;
        private DevExpress.XtraBars.BarButtonItem btnAutoBites;
        private DevExpress.XtraBars.BarSubItem mnuAutoBites;
        private DevExpress.XtraBars.BarButtonItem btnAutoBitesProfiles;
        private DevExpress.XtraBars.BarButtonItem btnCommander;
        private DevExpress.XtraBars.BarSubItem mnuPrograms;
        private DevExpress.XtraBars.BarButtonItem btnBarCodeGenerator;
        private DevExpress.XtraBars.BarButtonItem btnCreateInstaller;
        private DevExpress.XtraBars.BarButtonItem btnMailMatcher;
        private DevExpress.XtraBars.BarSubItem mnuMetaServer;
        private DevExpress.XtraBars.BarButtonItem btnMetaServerServer;
        private DevExpress.XtraBars.BarButtonItem btnMetaServerAdmin;
        private DevExpress.XtraBars.BarButtonItem btnMetaServerValidate;
        private DevExpress.XtraBars.BarButtonItem btnMetaServerSearchablePdf;
        private DevExpress.XtraBars.BarButtonItem btnFiles;
        private DevExpress.XtraBars.BarButtonItem btnFolders;
        private DevExpress.XtraBars.BarManager barManagerPopupMenu;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarButtonItem btnNewProfile;
        private DevExpress.XtraBars.BarButtonItem btnDeleteProfile;
        private DevExpress.XtraBars.BarButtonItem btnRenameProfile;
        private DevExpress.XtraBars.BarButtonItem btnNewField;
        private DevExpress.XtraBars.BarButtonItem btnRenameField;
        private DevExpress.XtraBars.BarButtonItem btnDeleteField;
        private DevExpress.XtraBars.BarButtonItem btnKxpJob;
        private DevExpress.XtraBars.BarButtonItem btnExploreJobsOffline;
        private DevExpress.XtraBars.BarSubItem mnuExplore;
        private DevExpress.XtraBars.BarButtonItem btnExploreJobsOnline;
        private DevExpress.XtraBars.BarSubItem mnuExploreJobs;
        private DevExpress.XtraBars.BarButtonItem btnExploreBatchesOnline;
        private DevExpress.XtraBars.BarSubItem mnuExploreBatches;
        private DevExpress.XtraBars.BarButtonItem btnExploreBatchesOffline;
        private DevExpress.XtraBars.BarSubItem mnuExploreScannerProfiles;
        private DevExpress.XtraBars.BarButtonItem btnExploreScannerProfilesOnline;
        private DevExpress.XtraBars.BarButtonItem btnExploreScannerProfilesOffline;
        private DevExpress.XtraBars.BarButtonItem btnPublish;
        private DevExpress.XtraBars.BarButtonItem btnBuildBase;
        private DevExpress.XtraBars.BarButtonItem btnExploreJobsOnline2;
        private DevExpress.XtraBars.BarButtonItem btnExploreBatchesOnline2;
        private DevExpress.XtraBars.BarButtonItem btnExploreScannerProfilesOnline2;
        private DevExpress.XtraBars.BarSubItem mnuOffline;
        private DevExpress.XtraBars.BarButtonItem btnUploadInstaller;
        private DevExpress.XtraBars.BarSubItem mnuBarCodeGenerator;
        private DevExpress.XtraBars.BarButtonItem btnBarCodeGeneratorProfiles;
        private DevExpress.XtraBars.BarSubItem mnuExploreInstallers;
        private DevExpress.XtraBars.BarButtonItem btnExploreInstallers;
        private DevExpress.XtraBars.BarButtonItem btnExplorePublishedInstallers;
        private DevExpress.XtraBars.BarButtonItem btnExploreInstallers2;
        private DevExpress.XtraBars.BarButtonItem btnExploreDownloadFolder;
        private DevExpress.XtraBars.BarButtonItem btnPublishMultiple;
        private DevExpress.XtraBars.BarButtonItem btnUploadBeta;
        private DevExpress.XtraBars.BarButtonItem btnInstallBeta;
        private DevExpress.XtraBars.BarSubItem mnuShared;
        private DevExpress.XtraBars.BarSubItem mnuBeta;
        private DevExpress.XtraBars.BarButtonItem btnArchiveExpired;
        private DevExpress.XtraBars.BarCheckItem chkKeepOnDisk;
        private DevExpress.XtraBars.BarButtonItem btnExploreBuild;
        private DevExpress.XtraBars.BarSubItem mnuExploreAutoBites;
        private DevExpress.XtraBars.BarButtonItem btnExploreAutoBitesOnline;
        private DevExpress.XtraBars.BarButtonItem btnExploreAutoBitesOffline;
        private DevExpress.XtraBars.BarButtonItem btnExploreAutoBitesOnline2;
        private DevExpress.XtraBars.BarButtonItem btnExploreBarCodesOnline2;
        private DevExpress.XtraBars.BarSubItem mnuExploreBarCodes;
        private DevExpress.XtraBars.BarButtonItem btnExploreBarCodesOnline;
        private DevExpress.XtraBars.BarButtonItem btnExploreBarCodesOffline;
        /// <summary>
        /// Takes the saved filter value in Load.
        /// </summary>
        private DevExpress.XtraBars.BarCheckItem chkListPublishableOnly;
        private DevExpress.XtraBars.BarButtonItem btnExploreWorkflowsOnline2;
        private DevExpress.XtraBars.BarSubItem mnuExploreWorkflows;
        private DevExpress.XtraBars.BarButtonItem btnExploreWorkflowsOnline;
        private DevExpress.XtraBars.BarButtonItem btnExploreWorkflowsOffline;
        private DevExpress.Utils.ToolTipController toolTipControllerPopupMenu;
        private DevExpress.XtraEditors.SimpleButton btnDelete;
        private DevExpress.XtraBars.PopupMenu popupMenuProfile;
        private DevExpress.XtraEditors.SplitContainerControl splitProfile;
        private DevExpress.XtraEditors.SimpleButton btnInsertDate;
        private DevExpress.XtraEditors.PictureEdit tipPack;
        private DevExpress.XtraEditors.PictureEdit tipDescription;
        /// <summary>
        /// Shown and enabled, with tipPack, only for master users.
        /// </summary>
        private DevExpress.XtraEditors.CheckEdit chkPack;
        /// <summary>
        /// Visible only for master users.
        /// </summary>
        private DevExpress.XtraEditors.SimpleButton btnReload;
        private DevExpress.XtraEditors.SimpleButton btnHistory;
        private DevExpress.XtraEditors.MemoEdit txtHistory;
        private DevExpress.XtraEditors.LabelControl lblHistory;
        private DevExpress.XtraEditors.CheckEdit chkInstallDemo;
        private DevExpress.XtraEditors.PictureEdit tipInstallDemo;
        private DevExpress.XtraEditors.LabelControl txtDownloadLinkInfo;
        private DevExpress.XtraEditors.SimpleButton btnUpload;
        private DevExpress.XtraEditors.CheckEdit chkUninstaller;
        private DevExpress.XtraEditors.TextEdit txtDownloadLink;
        private DevExpress.XtraEditors.SimpleButton btnEdit;
        private DevExpress.XtraEditors.LabelControl lblDownloadLink;
        private DevExpress.XtraEditors.SimpleButton btnCopyDownloadLink;
        private DevExpress.XtraEditors.SimpleButton btnBrowseDownloadLink;
        private DevExpress.XtraEditors.SimpleButton btnMoveDown;
        private DevExpress.XtraEditors.SimpleButton btnMoveUp;
        private DevExpress.XtraEditors.PictureEdit tipInstaller;
        /// <summary>
        /// Started by Load and stopped on its first tick, so the profiles load once, after the
        /// window appears.
        /// </summary>
        private System.Windows.Forms.Timer timerLoad;
        private DevExpress.XtraEditors.SimpleButton btnHelp;
        /// <summary>
        /// Visible and enabled only for master users.
        /// </summary>
        private DevExpress.XtraEditors.DropDownButton btnMaster;
        private DevExpress.XtraBars.PopupMenu popupMenuMaster;
        private DevExpress.XtraEditors.SimpleButton btnSetup;
        private DevExpress.XtraEditors.DropDownButton btnExplore;
        private DevExpress.XtraBars.PopupMenu popupMenuExplore;
        private DevExpress.XtraEditors.PictureEdit tipProfile;

        #endregion
    }
}
