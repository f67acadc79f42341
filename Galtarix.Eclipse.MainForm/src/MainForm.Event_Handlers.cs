/*
 * Works out at startup which job and batch to open from the command-line switches, saves the
 * form's settings, and gives other components access to the ribbon's tabs, groups, items and dock
 * panels. Public setters called from a non-UI thread post themselves back with BeginInvoke and
 * return before the change is made. Most item setters use OneItemConstraintList, which pairs a
 * primary ribbon item (key) with a mirror item (value). A mirror copies its state from its
 * primary, and setting a primary passes the same state on to its mirror. Visibility requested by
 * callers is also ANDed with the AppSettingsManager configuration, so that configuration can hide
 * items, tabs and groups but never show them.
 */
namespace Galtarix.Eclipse.MainForm {
	using System;
	using System.Windows.Forms;
	using DevExpress.Utils;
	using DevExpress.XtraBars;
	using DevExpress.XtraBars.Docking;
	using DevExpress.XtraBars.Ribbon;
	using DevExpress.XtraEditors;
	using Galtarix.VRS.UI.Common.Tools;
	using Galtarix.Eclipse.CommonException;
	using Galtarix.Eclipse.EclipseStorage;
	using Galtarix.Eclipse.EclipseTools;
	using Galtarix.Eclipse.JobsManagement;
	using Galtarix.Eclipse.GeneralUI;
	using ResourcesGeneral = Properties.Resources;


	public partial class MainForm : RibbonForm, IRibbonForm, IMainForm, IMessageFilter {
		#region Private Methods

		/// <summary>
		/// Reads the command-line switches and then opens either the named job (with an optional
		/// batch), the last used job, or a dialog. A create-batch switch is applied to the opened
		/// job only when the whole command line is valid.
		/// </summary>
		private void UpdateUI_OpenJobOrDialogBox() {
			bool IsCommandStringValid = true;
			bool bCreateBatch = true;
			bool bSetCreateBatch = false;

			string jobToLoad = null;
			string batchToLoad = null;

			bool bDuplicateCommandLineWasFound = false;

			// Element 0 of GetCommandLineArgs is the program path. The counter only moves in the
			// skip branch, so it is zero only for that first element.
			int iArgNumber = 0;
			string[] args = Environment.GetCommandLineArgs();
			foreach (string arg in args) {
				if (iArgNumber == 0 || arg.Trim() == "") {
					// Skip command.
					++iArgNumber;
					continue;
				}

				// Both create-batch switches are matched as case-insensitive prefixes. They share
				// one duplicate flag, so giving either switch twice, or both once, is reported as
				// a duplicate.
				if ((arg.IndexOf(CREATE_BATCH_AFTER_RELEASE, StringComparison.CurrentCultureIgnoreCase) == 0) ||
					(arg.IndexOf(CREATE_BATCH_AFTER_EXPORT, StringComparison.CurrentCultureIgnoreCase) == 0)) {

					bool IsCreateBatchAfterExport = arg.IndexOf(CREATE_BATCH_AFTER_EXPORT, StringComparison.CurrentCultureIgnoreCase) == 0;

					// In standalone mode only the ExportScanningStation role accepts these
					// switches. The break stops parsing, so later arguments are never read.
					if ((Storage.AppMode == AppMode.Standalone) && (AppSettingsManager.RoleType != RoleType.ExportScanningStation)) {
						IsCommandStringValid = false;

						EclipseMessageBox.ShowMessage(ResourcesGeneral.MainForm_Invalid_Command
							+ " " + arg);
						break;
					}

					if (bDuplicateCommandLineWasFound) {
						IsCommandStringValid = false;

						string switchName = IsCreateBatchAfterExport ? CREATE_BATCH_AFTER_EXPORT.Replace("=", "")
							: CREATE_BATCH_AFTER_RELEASE.Replace("=", "");
						EclipseMessageBox.ShowMessage(ResourcesGeneral.MainForm_Duplicate_Warning
							+ " " + switchName);
						break;
					}
					else {
						bSetCreateBatch = true;
						// Removes the switch prefix to leave its value. "0" turns batch creation
						// off and "1" turns it on. Any other value leaves the default of true but
						// still counts as set, so "=x" behaves like "=1".
						string strArg = IsCreateBatchAfterExport ? arg.Remove(0, CREATE_BATCH_AFTER_EXPORT.Length) : arg.Remove(0, CREATE_BATCH_AFTER_RELEASE.Length);

						if (strArg.Trim().Equals("0", StringComparison.CurrentCultureIgnoreCase)) {
							bCreateBatch = false;
						}
						else if (strArg.Trim().Equals("1", StringComparison.CurrentCultureIgnoreCase)) {
							bCreateBatch = true;
						}

						bDuplicateCommandLineWasFound = true;
					}
				}
				else if (arg.IndexOf(JOB, StringComparison.CurrentCultureIgnoreCase) == 0) {
					if (jobToLoad != null) {
						IsCommandStringValid = false;

						EclipseMessageBox.ShowMessage(ResourcesGeneral.MainForm_Duplicate_Warning
							+ " " + JOB.Replace("=", ""));
						break;
					}
					else {
						// Get job name with correct case.
						jobToLoad = string.Empty;

						string jobToLoadCmd = arg.Remove(0, JOB.Length);

						// When there is no jobs list, jobToLoad stays empty and is reported as an
						// invalid job name.
						if (JobsManager.JobsList != null) {

							// Loop through job names to find correct case
							foreach (DiskJob job in JobsManager.JobsList) {
								// The lookup ignores case, so "/job=abc" opens a job stored as
								// "ABC" under its stored name, unless a job is named "abc".
								if (job.Name.Equals(jobToLoadCmd.Trim(), StringComparison.CurrentCultureIgnoreCase)) {
									jobToLoad = job.Name;
									if (job.Name == jobToLoadCmd.Trim())
										break;
								}
							}
						}
					}
				}
				else if (arg.IndexOf(BATCH, StringComparison.CurrentCultureIgnoreCase) == 0) {
					// A duplicate batch switch marks the command line invalid but does not break,
					// so parsing goes on. The batch name is only trimmed and is not checked here.
					if (batchToLoad != null) {
						IsCommandStringValid = false;
						EclipseMessageBox.ShowMessage(ResourcesGeneral.MainForm_Duplicate_Warning
							+ " " + BATCH.Replace("=", ""));
					}
					else {
						string strBatchToOpen = arg.Remove(0, BATCH.Length);
						batchToLoad = strBatchToOpen.Trim();
					}
				}
				else if (CommandLineArgs.GetDisableExportConfirmationByArgument(new string[] { arg }) != EnumDisableExportConfirmation.Disable &&
					CommandLineArgs.GetDisableExportConfirmationByArgument(new string[] { arg }) != EnumDisableExportConfirmation.ResetDisableOption) {
					// Reached by any other argument that is not a disable-export-confirmation
					// value. The two export-manager role arguments are rejected outright. Anything
					// else makes the command line invalid only in KCNetwork mode, and shows a
					// message only when it resolves to a role other than OBSOLETE_VALUE.
					if (AppRole.GetRoleTypeByArgument(new string[] { arg }) != RoleType.EXPORT_MANAGER_RESOURCE_MANAGER &&
						AppRole.GetRoleTypeByArgument(new string[] { arg }) != RoleType.EXPORT_MANAGER_TASKS_ROUTING_BY_FILTER) {
						if (Storage.AppMode == AppMode.KCNetwork) {
							IsCommandStringValid = false;

							RoleType wrongRole = AppRole.GetRoleTypeByArgument(new string[] { arg });
							if (wrongRole != RoleType.OBSOLETE_VALUE)
								EclipseMessageBox.ShowMessage(string.Format(ResourcesGeneral.MainForm_Command_InWrongMode, AppRole.GetRoleName(wrongRole)));
						}
					}
					else {
						IsCommandStringValid = false;
						EclipseMessageBox.ShowMessage(ResourcesGeneral.MainForm_Invalid_Command
							+ " " + arg);
					}
				}
			}

			// If job name not specified via command line
			// load most recently used job.
			if (string.IsNullOrEmpty(jobToLoad) || !IsCommandStringValid) {
				// This branch also runs when a valid job was named but another switch was invalid,
				// so the named job and batch are then ignored. An empty jobToLoad means a job
				// switch matched no stored job.
				if (jobToLoad == string.Empty) {
					EclipseMessageBox.ShowMessage(ResourcesGeneral.MainForm_Invalid_JobName);
				}

				// No jobs opens the new-job dialog. Otherwise the last used job is opened if that
				// setting is on and the job still exists, and the open-job dialog is shown if not.
				// The batch switch is not used on this path.
				if (JobsManager.JobsList.Count == 0) {
					// If no jobs defined, open new job dialog box.
					RibbonBarManager.NewJobDialog();
				}
				else if (AppSettingsManager.GetInstance().OpenLastUsedJob && JobsManager.JobExists(AppSettingsManager.GetInstance().LastJobUsed)) {
					try {
						// The command line may be invalid on this path, so the create-batch
						// override below can be skipped. ChangeJobSettings is called only after
						// the profile flag is changed.
						JobsManager.OpenJob(AppSettingsManager.GetInstance().LastJobUsed);

						// Re-set the Create batch after export setting if it was provided in the command line
						if (bSetCreateBatch && !(JobsManager.CurrentJob == null) && IsCommandStringValid) {
							JobsManager.CurrentJob.Profile.IsCreateBatchAfterExport = bCreateBatch;
							JobsManager.ChangeJobSettings();
						}
					}
					catch (EclipseCommonException ex) {
						EclipseMessageBox.ShowMessage(ex.Message);
					}
				}
				else {
					// If user has opened more then one job, open job dialog box.
					RibbonBarManager.OpenJobDialog();
				}
			}
			else {
				try {
					// jobToLoad holds the job's stored-case name. batchToLoad is null when no
					// batch switch was given. Only EclipseCommonException is caught and shown;
					// other exceptions leave this method.
					JobsManager.OpenJob(jobToLoad, batchToLoad, true);
					// Re-set the Create batch after export setting if it was provided in the command line
					if (bSetCreateBatch && !(JobsManager.CurrentJob == null) && IsCommandStringValid) {
						JobsManager.CurrentJob.Profile.IsCreateBatchAfterExport = bCreateBatch;
						JobsManager.ChangeJobSettings();
					}
				}
				catch (EclipseCommonException ex) {
					EclipseMessageBox.ShowMessage(ex.Message);
				}
			}
		}

		/// <summary>
		/// Items that are not read-only BarEditItems are left unchanged. For the rest, an
		/// appearance is built from the current skin's ribbon editor background and disabled-text
		/// colours. It is then copied into the normal, focused and read-only appearances, so the
		/// editor looks the same in every state.
		/// </summary>
		private void UpdateUI_ReadOnlyBarEditItemAppearance(BarItem item) {
			if (item is BarEditItem) {
				BarEditItem barEditItem = item as BarEditItem;
				if (barEditItem.Edit.ReadOnly) {
					DevExpress.Skins.Skin ribbonSkin = DevExpress.Skins.RibbonSkins.GetSkin(LookAndFeel);
					DevExpress.Skins.Skin commonSkin = DevExpress.Skins.CommonSkins.GetSkin(LookAndFeel);

					DevExpress.Utils.AppearanceObject obj = barEditItem.Edit.AppearanceDisabled;

					obj.BackColor = ribbonSkin.Colors[DevExpress.Skins.RibbonSkins.OptColorEditorBackground];
					obj.ForeColor = commonSkin.Colors[DevExpress.Skins.CommonColors.DisabledText];
					// UseBorderColor and UseFont are also switched on, so any border colour and
					// font already stored in AppearanceDisabled are copied along with the two
					// colours set above.
					obj.Options.UseBackColor = obj.Options.UseBorderColor = obj.Options.UseFont =
						obj.Options.UseForeColor = true;

					barEditItem.Edit.Appearance.Assign(obj);
					barEditItem.Edit.AppearanceFocused.Assign(obj);
					barEditItem.Edit.AppearanceReadOnly.Assign(obj);
				}
			}
		}

		/// <summary>
		/// Gathers window, theme, quick-access-toolbar and recent-job state into
		/// AppSettingsManager, then writes it all at once with SaveSettings. SaveSettings must stay
		/// last, or values set after it would not be saved.
		/// </summary>
		private void SaveAppSettings() {
			// Save Job Settings.
			SaveJobSettings();

			AppSettingsManager.WindowState = WindowState;

			// Save Theme name.
			if (!System.Windows.Forms.SystemInformation.HighContrast) {
				// Skipped while Windows high contrast is on, so the stored theme name keeps its
				// earlier value.
				AppSettingsManager.ThemeName = ThemesManager.CurrentTheme.Name;
			}

			// Save QAT Buttons.
			AppSettingsManager.AdditionalQATButtons = MakeAdditionalQATRibbonItemIDString();

			// Save list of all recent jobs.
			AppSettingsManager.RecentJobsChecked = RecentJobsManager.GetItemsNames();
			AppSettingsManager.SaveSettings();
		}

		/// <summary>
		/// Stores only the width of the key-from-image dock panel, into the visible state of the
		/// KeysFromImage working mode, and only while a job is open.
		/// </summary>
		private void SaveJobSettings() {
			if (null != JobsManager.CurrentJob) {
				m_ViewersManager.WorkingModesList[EclipseWorkingMode.KeysFromImage][EclipseWorkingModeStateID.VisibleState].IndexingPanelState.Width = dockPanelKeyFromImage.Width;
			}
		}

		/// <summary>
		/// Puts the startup flags back to their initial values: loading status, no ribbon tab
		/// selected and new look-and-feel properties.
		/// </summary>
		private void ResetFieldsAndProperties() {
			ApplicationStatus = InitStatus.Loading;
			CloseApplicationAfterScan = false;
			SaveMainFormSettings = false;
			LookAndFeelProperties = new LookAndFeelProperties();

			SelectedRibbonTabID = EclipseRibbonTabID.tabNone;
		}

		#region IRibbonForm Members


		/// <summary>
		/// Each key is a primary item and each value is its mirror. PositioningMode is both a
		/// mirror (of FieldPositioningModeButton) and a primary (of PositioningModeUp), so changes
		/// to the button pass along a chain of two. The indexer overwrites existing pairs, so
		/// calling this again adds no duplicates. The loop then gives every mirror its primary's
		/// current enabled state.
		/// </summary>
		public void Initialize_OneItemConstraintRibbonItems() {
			OneItemConstraintList[EclipseRibbonItemID.ExtractionEditor] = EclipseRibbonItemID.KeysBarExtrationEditor;
			OneItemConstraintList[EclipseRibbonItemID.ExtractXYZone] = EclipseRibbonItemID.KeysBarExtractXYZones;
			OneItemConstraintList[EclipseRibbonItemID.ReExtractAll] = EclipseRibbonItemID.KeysBarReExtractAllZones;
			OneItemConstraintList[EclipseRibbonItemID.RemarkFields] = EclipseRibbonItemID.KeysBarRemarkIndexFields;
			OneItemConstraintList[EclipseRibbonItemID.ExcludePattern] = EclipseRibbonItemID.KeysBarExcludePattern;
			OneItemConstraintList[EclipseRibbonItemID.RecognitionPass] = EclipseRibbonItemID.KeysBarRecognitionPass;
			OneItemConstraintList[EclipseRibbonItemID.ReExtract] = EclipseRibbonItemID.KeysBarReExtract;
			OneItemConstraintList[EclipseRibbonItemID.RemarkSelected] = EclipseRibbonItemID.KeysBarRemarkSelected;
			OneItemConstraintList[EclipseRibbonItemID.XYZoneSelection] = EclipseRibbonItemID.KeysBarXYZoneSelection;
			OneItemConstraintList[EclipseRibbonItemID.IndexRecognitionSetup] = EclipseRibbonItemID.KeysBarIndexRecognitionSetup;
			OneItemConstraintList[EclipseRibbonItemID.ScanProcess] = EclipseRibbonItemID.ExportSettings;
			OneItemConstraintList[EclipseRibbonItemID.FieldPositioningModeButton] = EclipseRibbonItemID.PositioningMode;
			OneItemConstraintList[EclipseRibbonItemID.PositioningMode] = EclipseRibbonItemID.PositioningModeUp;
			OneItemConstraintList[EclipseRibbonItemID.OpenOCRSettings] = EclipseRibbonItemID.OCRSetupUp;

			foreach (var eachEntry in OneItemConstraintList) {
				SetEnable(eachEntry.Value, IsEnable(eachEntry.Key));
			}
		}


		private void Update_SideBarDockPanel() {
			// The side bar is auto-hidden when the saved batch-list state is collapsed, and shown
			// docked otherwise.
			dockPanelSideBar.Visibility = m_appSettingsManager.BatchesListState.Collapsed ? DockVisibility.AutoHide : DockVisibility.Visible;
		}

		#endregion

		#endregion

		#region IMainForm Members

		public System.Windows.Forms.Timer GetOperationProgressTimer() {
			return timerOperationProgress;
		}

		public Form GetMainForm() {
			return this;
		}

		#endregion

		#region IRibbonForm Members

		/// <summary>
		/// tabNone and any unlisted ID return null.
		/// </summary>
		public RibbonPage GetRibbonTab(EclipseRibbonTabID ribbonPageID) {
			switch (ribbonPageID) {
				case EclipseRibbonTabID.tabHome:
					return tabHome;
				case EclipseRibbonTabID.tabScanSettings:
					return tabScanSettings;
				case EclipseRibbonTabID.tabRescan:
					return tabRescan;
				case EclipseRibbonTabID.tabDocument:
					return tabDocument;
				case EclipseRibbonTabID.tabVrsCorrections:
					return tabVrsCorrections;
				case EclipseRibbonTabID.tabJobSetup:
					return tabJobSetup;
				case EclipseRibbonTabID.tabBarCodes:
					return tabBarCodes;
				case EclipseRibbonTabID.tabIndexSetup:
					return tabIndexSetup;
				case EclipseRibbonTabID.tabHelp:
					return tabHelp;
				default:
					return null;
			}
		}

		public EclipseRibbonTabID GetSelectedRibbonTab() {
			return SelectedRibbonTabID;
		}

		public bool IsRibbonMinimized() {
			return ribbonControlMain.Minimized;
		}

		private delegate void SetSelectedRibbonTabCallback(EclipseRibbonTabID ribbonPageID);
		/// <summary>
		/// Called off the UI thread, this returns at once and the tab changes later. A tab that is
		/// hidden is never selected.
		/// </summary>
		public void SetSelectedRibbonTab(EclipseRibbonTabID ribbonPageID) {
			if (this.InvokeRequired) {
				SetSelectedRibbonTabCallback d = new SetSelectedRibbonTabCallback(SetSelectedRibbonTab);
				this.BeginInvoke(d, new object[] { ribbonPageID });
			}
			else {
				// Select tab only if it is visible!
				if (IsVisible(ribbonPageID)) {
					ribbonControlMain.SelectedPage = GetRibbonTab(ribbonPageID);
				}
			}
		}

		/// <summary>
		/// Switching to a temporary empty page and back forces a page change even when the target
		/// tab is already selected. _isForceRefreshTab is true only while these switches happen,
		/// and the empty page is removed afterwards.
		/// </summary>
		public void ForceTabRefresh(EclipseRibbonTabID ribbonTabID) {
			_isForceRefreshTab = true;

			RibbonPage emptyPage = new RibbonPage();
			ribbonControlMain.Pages.Add(emptyPage);
			ribbonControlMain.SelectedPage = emptyPage;
			ribbonControlMain.SelectedPage = GetRibbonTab(ribbonTabID);
			ribbonControlMain.Pages.Remove(emptyPage);

			_isForceRefreshTab = false;
		}

		/// <summary>
		/// Any ID other than the three listed returns null.
		/// </summary>
		public DockPanel GetDockPanel(EclipseDockPanelID panelID) {
			switch (panelID) {
				case EclipseDockPanelID.SideBar:
					return dockPanelSideBar;
				case EclipseDockPanelID.KeyFromImage:
					return dockPanelKeyFromImage;
				case EclipseDockPanelID.LookAndFeel:
					return dockPanelLookAndFeel;
				default: return null;
			}
		}

		public RibbonControl GetRibbonControl() {
			return ribbonControlMain;
		}

		// These methods are thread safe.
		private delegate void SetVisibleCallback(EclipseRibbonItemID ribbonItemID, bool bVisible);
		/// <summary>
		/// Example: SetVisible(ExtractionEditor, true) with the setting allowing it shows the item,
		/// then calls SetVisible(KeysBarExtrationEditor, true). That mirror call replaces the flag
		/// with IsVisible(ExtractionEditor), which is now true, and ANDs it with the mirror's own
		/// setting.
		/// </summary>
		public void SetVisible(EclipseRibbonItemID ribbonItemID, bool bVisible) {
			// InvokeRequired required compares the thread ID of the calling thread to the thread ID of the creating thread. 
			// If these threads are different, it returns true.
			if (this.InvokeRequired) {
				SetVisibleCallback d = new SetVisibleCallback(SetVisible);
				this.BeginInvoke(d, new object[] { ribbonItemID, bVisible });
			}
			else {
				BarItem barItem = GetRibbonItem(ribbonItemID);

				// Sometimes ribbon items may not be created yet, 
				// do not need to process ribbon item visibility behind the scene!
				if (null != barItem) {
					if (OneItemConstraintList.ContainsValue(ribbonItemID)) {
						// Reverse lookup from a mirror to its primary. A caller's flag for a
						// mirror is ignored in favour of the primary's current state.
						EclipseRibbonItemID originalRibbonItemID = OneItemConstraintList.Keys[OneItemConstraintList.IndexOfValue(ribbonItemID)];
						bVisible = IsVisible(originalRibbonItemID);
					}

					// Apply AppSettingsManager visibility configuration.
					bVisible = bVisible && m_appSettingsManager.GetRibbonItemVisible(ribbonItemID);

					SetVisible(barItem, bVisible);
					barItem.Refresh();

					// Set its constraint too.
					if (OneItemConstraintList.ContainsKey(ribbonItemID)) {
						SetVisible(OneItemConstraintList[ribbonItemID], bVisible);
					}
				}
			}
		}

		public bool IsVisible(EclipseRibbonItemID ribbonToolID) {
			BarItem barItem = GetRibbonItem(ribbonToolID);

			return IsVisible(barItem);
		}

		/// <summary>
		/// Changes one link inside the given link collection instead of the item itself, so other
		/// links to the same item keep their visibility. A missing link is ignored.
		/// </summary>
		private void SetVisible(EclipseRibbonItemID ribbonItemID, bool bVisible, BarItemLinkCollection fromCollection) {
			// Apply AppSettingsManager visibility configuration.
			bVisible = bVisible && m_appSettingsManager.GetRibbonItemVisible(ribbonItemID);

			BarItemLink barItemLink = GetBarItemLink(ribbonItemID, fromCollection);
			if (barItemLink != null) {
				barItemLink.Visible = bVisible;
			}
		}

		/// <summary>
		/// The AppSettingsManager page setting can only hide the tab.
		/// </summary>
		public void SetVisible(EclipseRibbonTabID ribbonTabID, bool bVisible) {
			RibbonPage ribbonPage = GetRibbonTab(ribbonTabID);

			// Apply AppSettingsManager visibility configuration.
			bVisible = bVisible && m_appSettingsManager.GetRibbonPageVisible(ribbonTabID);

			SetVisible(ribbonPage, bVisible);
		}

		public bool IsVisible(EclipseRibbonTabID ribbonTabID) {
			RibbonPage ribbonPage = GetRibbonTab(ribbonTabID);
			return IsVisible(ribbonPage);
		}

		/// <summary>
		/// The AppSettingsManager group setting can only hide the group.
		/// </summary>
		public void SetVisible(EclipseRibbonTabGroupID ribbonTabGroupID, bool bVisible) {
			RibbonPageGroup ribbonTabGroup = GetRibbonTabGroup(ribbonTabGroupID);

			// Apply AppSettingsManager visibility configuration.
			bVisible = bVisible && m_appSettingsManager.GetRibbonPageGroupVisible(ribbonTabGroupID);

			SetVisible(ribbonTabGroup, bVisible);
		}

		public bool IsVisible(EclipseRibbonTabGroupID ribbonTabGroupID) {
			RibbonPageGroup ribbonTabGroup = GetRibbonTabGroup(ribbonTabGroupID);
			return IsVisible(ribbonTabGroup);
		}

		private delegate void SetEnableCallBack(EclipseRibbonItemID ribbonItemID, bool bEnable);
		/// <summary>
		/// Follows the same mirror rules as SetVisible, but the AppSettingsManager configuration
		/// does not affect enabling.
		/// </summary>
		public void SetEnable(EclipseRibbonItemID ribbonItemID, bool bEnable) {
			if (this.InvokeRequired) {
				SetEnableCallBack d = new SetEnableCallBack(SetEnable);
				this.BeginInvoke(d, new object[] { ribbonItemID, bEnable });
			}
			else {
				BarItem barItem = GetRibbonItem(ribbonItemID);

				// Sometimes ribbon items may not be created yet, 
				// do not need to process ribbon item enabled behind the scene!
				if (null != barItem) {
					if (OneItemConstraintList.ContainsValue(ribbonItemID)) {
						EclipseRibbonItemID originalRibbonItemID = OneItemConstraintList.Keys[OneItemConstraintList.IndexOfValue(ribbonItemID)];
						bEnable = IsEnable(originalRibbonItemID);
					}

					SetEnable(barItem, bEnable);
					barItem.Refresh();

					// Disable Export command in all modes but KCN mode
					if (ribbonItemID == EclipseRibbonItemID.ExportProcess && Storage.AppMode != AppMode.KCNetwork) {
						SetEnable(barItem, false);
					}

					// Set its constraint too.
					if (OneItemConstraintList.ContainsKey(ribbonItemID)) {
						SetEnable(OneItemConstraintList[ribbonItemID], bEnable);
					}

					// Enabling ScanProcess also decides whether ExportSettings is visible, on top
					// of ExportSettings mirroring its enabled state.
					if (ribbonItemID == EclipseRibbonItemID.ScanProcess) {
						SetVisible(EclipseRibbonItemID.ExportSettings, bEnable);
					}
					else if (ribbonItemID == EclipseRibbonItemID.MRUMenu) {
						mruJobsList.Enabled = bEnable;
					}
				}
			}
		}

		public bool IsEnable(EclipseRibbonItemID ribbonItemID) {
			BarItem barItem = GetRibbonItem(ribbonItemID);
			return IsEnable(barItem);
		}

		private delegate void SetTextCallback(EclipseRibbonItemID ribbonItemID, string strText);
		/// <summary>
		/// The text is trimmed and compared with the current text on the calling thread, before any
		/// marshalling, so an unchanged text causes no BeginInvoke. A null text is passed through.
		/// </summary>
		public void SetText(EclipseRibbonItemID ribbonItemID, string strText) {
			if (strText != null) {
				strText = strText.Trim();
			}

			if (GetText(ribbonItemID) == strText) {
				return;
			}

			if (this.InvokeRequired) {
				SetTextCallback d = new SetTextCallback(SetText);
				this.BeginInvoke(d, new object[] { ribbonItemID, strText == null ? null : string.Copy(strText) });
			}
			else {
				BarItem barItem = GetRibbonItem(ribbonItemID);

				SetText(barItem, strText);
			}
		}

		public string GetText(EclipseRibbonItemID ribbonToolID) {
			BarItem barItem = GetRibbonItem(ribbonToolID);

			return GetText(barItem);
		}

		private delegate void SetCheckCallback(EclipseRibbonItemID ribbonToolID, bool bCheck);
		public void SetCheck(EclipseRibbonItemID ribbonToolID, bool bCheck) {
			if (this.InvokeRequired) {
				SetCheckCallback d = new SetCheckCallback(SetCheck);
				this.BeginInvoke(d, new object[] { ribbonToolID, bCheck });
			}
			else {
				BarItem barItem = GetRibbonItem(ribbonToolID);
				SetCheck(barItem, bCheck);
			}
		}

		public bool IsChecked(EclipseRibbonItemID ribbonToolID) {
			BarItem barItem = GetRibbonItem(ribbonToolID);

			return IsChecked(barItem);
		}

		private delegate void SetValueCallback(EclipseRibbonItemID ribbonToolID, object oValue);
		/// <summary>
		/// == on object compares references. Two separately boxed values such as 5 and 5 are
		/// therefore unequal, and the value is set again.
		/// </summary>
		public void SetValue(EclipseRibbonItemID ribbonToolID, object oValue) {
			if (GetValue(ribbonToolID) == oValue) {
				return;
			}

			if (this.InvokeRequired) {
				SetValueCallback d = new SetValueCallback(SetValue);
				this.BeginInvoke(d, new object[] { ribbonToolID, oValue });
			}
			else {
				BarItem barItem = GetRibbonItem(ribbonToolID);
				SetValue(barItem, oValue);
			}
		}

		public object GetValue(EclipseRibbonItemID ribbonItemID) {
			BarItem barItem = GetRibbonItem(ribbonItemID);

			return GetValue(barItem);
		}

		/// <summary>
		/// A mirror takes its primary's current content in place of the given text. The item's
		/// shortcut is then added if missing. Example: "Open job" with a shortcut whose text is S
		/// becomes "Open job (S)", and a later call finds "(S)" and adds nothing. The result is
		/// then passed on to the mirror.
		/// </summary>
		public void SetSupertipContents(EclipseRibbonItemID ribbonItemID, string strSupertipContents) {
			strSupertipContents = strSupertipContents.Trim();

			BarItem barItem = GetRibbonItem(ribbonItemID);
			if (OneItemConstraintList.ContainsValue(ribbonItemID)) {
				EclipseRibbonItemID originalRibbonItemID = OneItemConstraintList.Keys[OneItemConstraintList.IndexOfValue(ribbonItemID)];
				strSupertipContents = GetSupertip(originalRibbonItemID, SupertipType.Content);
			}
			strSupertipContents = AddShortcutStringIfMissing(strSupertipContents, barItem);

			EclipseToolsManager.SetSupertip(barItem, SupertipType.Content, strSupertipContents);

			// Set its constraint too.
			if (OneItemConstraintList.ContainsKey(ribbonItemID)) {
				SetSupertipContents(OneItemConstraintList[ribbonItemID], strSupertipContents);
			}
		}

		/// <summary>
		/// Only a bar item with an existing shortcut changes the text. The check is a plain
		/// substring test for the bracketed shortcut text.
		/// </summary>
		private static string AddShortcutStringIfMissing(string strSupertipContents, BarItem barItem) {
			if (barItem != null && barItem.ItemShortcut != null && barItem.ItemShortcut.IsExist) {
				string strShortcut = "(" + barItem.ItemShortcut.ToString() +
					")";

				if (!strSupertipContents.Contains(strShortcut)) {
					strSupertipContents += " " + strShortcut;
				}
			}
			return strSupertipContents;
		}

		/// <summary>
		/// Joins the text of ToolTipItem and ToolTipTitleItem entries in order with no separator,
		/// skipping other item types. Returns an empty string when the item or its super tip has no
		/// items.
		/// </summary>
		public string GetSupertip(BarItem barItem) {
			string res = string.Empty;

			if (barItem == null || barItem.SuperTip == null || barItem.SuperTip.Items == null || barItem.SuperTip.Items.Count <= 0) {
				return res;
			}

			for (int i = 0; i < barItem.SuperTip.Items.Count; i++) {
				if (barItem.SuperTip.Items[i] is ToolTipItem) {
					res += (barItem.SuperTip.Items[i] as ToolTipItem).Text;
				}
				else if (barItem.SuperTip.Items[i] is ToolTipTitleItem) {
					res += (barItem.SuperTip.Items[i] as ToolTipTitleItem).Text;
				}
			}

			return res;
		}

		/// <summary>
		/// res starts empty and is filled by EclipseToolsManager through the out parameter.
		/// </summary>
		public string GetSupertip(EclipseRibbonItemID ribbonItemID, SupertipType type) {
			string res = string.Empty;

			BarItem barItem = GetRibbonItem(ribbonItemID);

			EclipseToolsManager.GetSupertip(barItem, type, out res);

			return res;
		}

		/// <summary>
		/// Same mirror and pass-on rules as SetSupertipContents, but the tail is neither trimmed
		/// nor given a shortcut.
		/// </summary>
		public void SetSuperTipTail(EclipseRibbonItemID ribbonItemID, string strSupertipTail) {
			BarItem barItem = GetRibbonItem(ribbonItemID);
			if (OneItemConstraintList.ContainsValue(ribbonItemID)) {
				EclipseRibbonItemID originalRibbonItemID = OneItemConstraintList.Keys[OneItemConstraintList.IndexOfValue(ribbonItemID)];
				strSupertipTail = GetSupertip(originalRibbonItemID, SupertipType.Tail);
			}
			EclipseToolsManager.SetSupertip(barItem, SupertipType.Tail, strSupertipTail);

			// Set its constraint too.
			if (OneItemConstraintList.ContainsKey(ribbonItemID)) {
				SetSuperTipTail(OneItemConstraintList[ribbonItemID], strSupertipTail);
			}
		}

		/// <summary>
		/// Builds on the stored original tip rather than the current one, so repeated calls do not
		/// stack shortcut texts. Example: original "Save" with shortcut text K gives "Save (K)".
		/// SetSupertipContents may still add the item's own shortcut.
		/// </summary>
		public void UpdateSuperTipContents(EclipseRibbonItemID ribbonItemID, EclipseKeysActionScope useScope, EclipseKeysAction useAction) {
			// get the current value of key shortcut
			EclipseKeysPair kp = ShortcutKeysManager.GetShortcut(useScope, useAction);
			String text = "";
			// Keys.None means the shortcut slot is unset. When both slots are set, their texts
			// are concatenated with no separator.
			if (kp.Keys != Keys.None)
				text += ShortcutKeysManager.ConvertKeys2String(kp.Keys);
			if (kp.Keys2 != Keys.None)
				text += ShortcutKeysManager.ConvertKeys2String(kp.Keys2);

			// set the SuprTipContent
			BarItem barItem = GetRibbonItem(ribbonItemID);
			if (barItem == null) {
				return;
			}

			// Read only after the null check, so an item that is not created yet returns before
			// this lookup.
			string strSupertipContents = m_OriginalRibbonItemsSuperTips[ribbonItemID];
			if (text != String.Empty) {
				strSupertipContents += " (" + text + ")";
			}

			SetSupertipContents(ribbonItemID, strSupertipContents);
		}

		/// <summary>
		/// A toolkit tooltip, when available, replaces the stored original text. The shortcut text
		/// from the toolkit is not used. The item's own shortcut is added only when asked for and
		/// set.
		/// </summary>
		public void UpdateSuperTipContents(EclipseRibbonItemID ribbonItemID, Boolean useBarItemShortcut) {
			// set the SuprTipContent
			BarItem barItem = GetRibbonItem(ribbonItemID);
			if (barItem == null) {
				return;
			}

			String toolTip = m_OriginalRibbonItemsSuperTips[ribbonItemID];

			// We first try to see if the ToolTip is in the Toolkit
			if (RibbonBarManager.IsUseToolkitTooltip(ribbonItemID)) {
				string newContent, shortCutKeys;
				RibbonBarManager.GetTooltipFromToolkit(ribbonItemID, out newContent, out shortCutKeys);
				toolTip = newContent;
			}

			if (useBarItemShortcut && barItem.ItemShortcut.Key != Keys.None) {
				toolTip += " (" + barItem.ItemShortcut.ToString() + ")";
			}

			SetSupertipContents(ribbonItemID, toolTip);
		}

		// This is to produce more flexible UI even in View mode
		public PopupContainerControl GetPopupContainerControlIndexFields() {
			return popupContainerControlIndexSetupFields;
		}

		#endregion

		#region IMainForm Members

		private delegate void SetTitleCallback(string strTitle);

		/// <summary>
		/// Sets the form caption. Calls from other threads are posted to the UI thread and return
		/// at once.
		/// </summary>
		public void SetRibbonBarTitle(string strTitle) {
			if (this.InvokeRequired) {
				SetTitleCallback d = new SetTitleCallback(SetRibbonBarTitle);
				this.BeginInvoke(d, new object[] { strTitle });
			}
			else {
				this.Text = strTitle;
			}
		}

		#endregion
	} // of class
} // of namespace
