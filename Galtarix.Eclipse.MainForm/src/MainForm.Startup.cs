/*
 * Builds the main window: the constructor gathers the shared managers, docks the two viewer
 * panels, restores the ribbon from settings, records each item's tooltip and then hooks the events
 * that keep the ribbon in step with the clipboard, the current job, the theme and the selected
 * tab. Key presses reach the ribbon through PreFilterMessage, which turns a shortcut into a
 * command for RibbonBarManager. The quick access toolbar's user items are written out and read
 * back as comma-separated item IDs. The lookup helpers at the end all accept null and then do
 * nothing or answer false or null, so a missing ribbon item never throws.
 */
namespace Galtarix.Eclipse.MainForm {
	using System;
	using System.Collections.Generic;
	using System.Windows.Forms;
	using DevExpress.LookAndFeel;
	using DevExpress.XtraBars;
	using DevExpress.XtraBars.Docking;
	using DevExpress.XtraBars.Ribbon;
	using Galtarix.VRS.UI.Common.Tools;
	using Galtarix.VRS.UI.Common.OEMBase;
	using Galtarix.Eclipse.EclipseScanManagement;
	using Galtarix.Eclipse.EclipseTools;
	using Galtarix.Eclipse.GeneralUI;
	using Galtarix.Eclipse.ImagesViewers;
	using Galtarix.Eclipse.JobsManagement;
	using Galtarix.Eclipse.Tools;

	/// <summary>
	/// The main form's start: its managers, the state it keeps, and the ribbon lookups by item.
	/// </summary>
	public partial class MainForm : RibbonForm, IRibbonForm, IMainForm, IMessageFilter {
		#region Command line and themes

		/// <summary>
		/// /job=NAME opens the job, /batch=NAME its batch.
		/// </summary>
		private const string JOB = "/job=";
		private const string BATCH = "/batch=";
		/// <summary>
		/// =1 or =0 sets whether the job creates a new batch after export.
		/// </summary>
		private const string CREATE_BATCH_AFTER_RELEASE = "/createbatchafterrelease=";
		private const string CREATE_BATCH_AFTER_EXPORT = "/createbatchafterexport=";
		private const string HIGH_CONTRAST_WHITE_THEME_NAME = "High Contrast White";
		private const string HIGH_CONTRAST_BLACK_THEME_NAME = "High Contrast Black";

		#endregion

		#region State

		private delegate void CloseMainFormCallback();

		/// <summary>
		/// While true, a page change still updates SelectedRibbonTabID but does not pass the tab on
		/// to ViewersManager.
		/// </summary>
		private bool _isForceRefreshTab;
		private bool CloseApplicationAfterScan;
		private bool SaveMainFormSettings;
		/// <summary>
		/// Set by ribbonControlMain_SelectedPageChanged; it keeps its old value when the selected
		/// page matches no tab ID.
		/// </summary>
		private EclipseRibbonTabID SelectedRibbonTabID;
		/// <summary>
		/// The theme in use the last time the theme changed while Windows high contrast was off;
		/// null until such a change.
		/// </summary>
		private string lastNormalThemeName;
		private ClipboardChange clipChange;

		/// <summary>
		/// Key items and the items that mirror them (see Initialize_OneItemConstraintRibbonItems).
		/// </summary>
		private readonly SortedList<EclipseRibbonItemID, EclipseRibbonItemID> OneItemConstraintList = new SortedList<EclipseRibbonItemID, EclipseRibbonItemID>();

		/// <summary>
		/// Each item's tooltip as the form was made, before shortcut keys were added to it.
		/// </summary>
		private readonly Dictionary<EclipseRibbonItemID, string> m_OriginalRibbonItemsSuperTips = new Dictionary<EclipseRibbonItemID, string>();

		/// <summary>
		/// The items the quick access toolbar has of its own; the user's are the others.
		/// </summary>
		private readonly List<BarItem> m_DefaultQATItems = new List<BarItem>();

		public InitStatus ApplicationStatus { get; private set; }

		private LookAndFeelProperties LookAndFeelProperties { get; set; }

		#endregion

		#region Managers

		private AppSettingsManager m_appSettingsManager;
		private EclipseViewersManager m_ViewersManager;

		private AppSettingsManager AppSettingsManager { get { return m_appSettingsManager; } }
		private EclipseViewersManager ViewersManager { get { return m_ViewersManager; } set { m_ViewersManager = value; } }
		private LogManager LogManager { get; set; }
		private JobsManager JobsManager { get; set; }
		private EclipseScanManager EclipseScanManager { get; set; }
		private UndoRedoManager UndoRedoManager { get; set; }
		private WaitingDialogManager WaitingDialogManager { get; set; }
		private ReleaseManager ReleaseManager { get; set; }
		private EclipseToolsManager EclipseToolsManager { get; set; }
		private ShortcutKeysManager ShortcutKeysManager { get; set; }
		private ThemesManager ThemesManager { get; set; }
		private OEMResourceManager OEMResourceManager { get; set; }
		private RecentJobsManager RecentJobsManager { get; set; }
		private RibbonBarManager RibbonBarManager { get; set; }
		private KeyFromImageManager KeyFromImageManager { get; set; }
		private EclipseImageViewersManager SingleImageViewerManager { get; set; }
		private EclipseImageViewersManager BatchThumbnailViewerManager { get; set; }
		private StatusBarManager StatusBarManager { get; set; }
		private PerformanceManager PerformanceManager { get; set; }
		private BatchesListManager BatchesListManager { get; set; }
		private HelpManager HelpManager { get; set; }
		private ReleaseFormManager ReleaseFormManager { get; set; }

		#endregion

		/// <summary>
		/// Makes the window and its managers, registers it with the tools manager and brings the
		/// ribbon to the state the settings keep. Program.Main starts what the managers rest on
		/// first (log, storage, thumbnails, toolkit, shortcut keys, settings).
		/// </summary>
		public MainForm() {
			// Runs first, before any control or manager exists.
			ResetFieldsAndProperties();
			InitializeComponent();

			m_appSettingsManager = AppSettingsManager.GetInstance();
			LogManager = LogManager.GetInstance();
			ShortcutKeysManager = ShortcutKeysManager.GetInstance();
			EclipseToolsManager = EclipseToolsManager.GetInstance();
			// The form is handed to the tools manager before the other managers are made.
			EclipseToolsManager.MainForm = this;
			ThemesManager = new ThemesManager();
			OEMResourceManager = new OEMResourceManager();
			ViewersManager = EclipseViewersManager.GetInstance();
			EclipseScanManager = EclipseScanManager.GetInstance();
			UndoRedoManager = UndoRedoManager.GetInstance();
			WaitingDialogManager = WaitingDialogManager.GetInstance();
			ReleaseManager = ReleaseManager.GetInstance();
			JobsManager = JobsManager.GetInstance();
			// Initialize comes before the two refreshes, so the job and template lists are loaded
			// before any UpdateUI call below reads them.
			JobsManager.Initialize();
			JobsManager.RefreshJobsList();
			JobsManager.RefreshJobTemplatesList();

			ReleaseFormManager = new ReleaseFormManager();
			HelpManager = new HelpManager();
			PerformanceManager = new PerformanceManager();
			StatusBarManager = new StatusBarManager();
			// These four managers are made after all the singletons above and are given this form.
			KeyFromImageManager = new KeyFromImageManager(this);
			BatchesListManager = new BatchesListManager(this);
			RecentJobsManager = new RecentJobsManager(this);
			RibbonBarManager = new RibbonBarManager(this);

			// The thumbnails stand left of the page, both between the panels and below the
			// toolbars: the page docks last, so it fills what is left.
			Panel thumbnailsPanel = new Panel { Dock = DockStyle.Left, Width = 240 };
			Panel pagePanel = new Panel { Dock = DockStyle.Fill };
			Controls.Add(thumbnailsPanel);
			Controls.Add(pagePanel);
			// BringToFront puts a control first in Controls, and docking works from the last
			// control to the first, so the thumbnails take their 240 pixels on the left and the
			// page panel, brought up last, fills the rest.
			thumbnailsPanel.BringToFront();
			pagePanel.BringToFront();
			ViewersManager.SetViewerPanels(thumbnailsPanel, pagePanel);
			// Separate managers for the thumbnails and the single page.
			BatchThumbnailViewerManager = new EclipseImageViewersManager();
			SingleImageViewerManager = new EclipseImageViewersManager();

			// Window state, ribbon minimizing and toolbar place come back as the settings kept
			// them.
			WindowState = AppSettingsManager.WindowState;
			ribbonControlMain.Minimized = AppSettingsManager.IsRibbonMinimized;
			ribbonControlMain.ToolbarLocation = AppSettingsManager.ToolbarLocation;
			// Taken as the form starts, so the list holds the toolbar's own items;
			// MakeAdditionalQATRibbonItemIDString leaves these out.
			m_DefaultQATItems.AddRange(GetItems(ribbonControlMain.Toolbar.ItemLinks));

			// Enum.GetValues yields an ID twice when two names share a value, so ContainsKey keeps
			// the first tooltip. An item with no tooltip and the caption Paste stores "Paste";
			// with neither it stores an empty string.
			foreach (EclipseRibbonItemID ribbonItemID in Enum.GetValues(typeof(EclipseRibbonItemID))) {
				BarItem barItem = GetRibbonItem(ribbonItemID);
				if (barItem != null && !m_OriginalRibbonItemsSuperTips.ContainsKey(ribbonItemID)) {
					string superTip = GetSupertip(barItem);
					m_OriginalRibbonItemsSuperTips[ribbonItemID] = string.IsNullOrEmpty(superTip) ? barItem.Caption ?? string.Empty : superTip;
				}
			}
			// Runs after the tooltips are recorded and before Initialize_SuperTip writes each
			// item's tooltip.
			Initialize_OneItemConstraintRibbonItems();
			foreach (EclipseRibbonItemID ribbonItemID in Enum.GetValues(typeof(EclipseRibbonItemID))) {
				Initialize_SuperTip(ribbonItemID);
			}

			// Both handlers are hooked before the UpdateUI calls, so a theme change from here on
			// reaches them.
			ThemesManager.ThemeChanged += ThemesManager_ThemeChanged;
			UserLookAndFeel.Default.StyleChanged += Default_StyleChanged;
			UpdateUI_General();
			UpdateUI_TabCaption();
			// Edit items get UpdateUI_BarCheckItem; every item gets its read-only appearance.
			foreach (BarItem barItem in ribbonControlMain.Items) {
				if (barItem is BarEditItem) {
					UpdateUI_BarCheckItem((BarEditItem)barItem);
				}
				UpdateUI_ReadOnlyBarEditItemAppearance(barItem);
			}
			UpdateUI_Misc();
			UpdateUI_CheckAccessibility();
			Update_SideBarDockPanel();
			UpdateUI_UpdateIcons();

			clipChange = new ClipboardChange();
			clipChange.ClipboardChanged += clipChange_ClipboardChanged;
			ribbonControlMain.SelectedPageChanged += ribbonControlMain_SelectedPageChanged;
			JobsManager.CurrentJobChanged += JobsManager_CurrentJobChanged;
			// Opening a job or a dialog waits until the window is on screen; closing the window
			// runs Exit.
			Shown += (sender, e) => UpdateUI_OpenJobOrDialogBox();
			FormClosed += (sender, e) => Exit();
		}

		#region IMessageFilter Members

		private const int WM_KEYDOWN = 0x0100;
		private const int WM_SYSKEYDOWN = 0x0104;

		/// <summary>
		/// A key pressed in this window that is the shortcut of a command runs that command.
		/// </summary>
		public bool PreFilterMessage(ref Message m) {
			// Only key-down messages count, including WM_SYSKEYDOWN for keys held with Alt, and
			// only while this form is the active one. RibbonBarManager is null until the
			// constructor sets it. Returning false lets the message go on as usual.
			if ((m.Msg != WM_KEYDOWN && m.Msg != WM_SYSKEYDOWN) || Form.ActiveForm != this || RibbonBarManager == null) {
				return false;
			}
			EclipseKeysAction action;
			// WParam carries the key code and the modifiers held now are added to it: Ctrl with S
			// gives Keys.S | Keys.Control. The message is taken in only when the keys map to an
			// action and Execute returns true.
			Keys keys = (Keys)(int)m.WParam | Control.ModifierKeys;
			return ShortcutKeysManager.TryGetAction(keys, out action) && RibbonBarManager.Execute(action);
		}

		#endregion

		#region Event handlers

		private void clipChange_ClipboardChanged(object sender, EventArgs e) {
			// Paste is enabled only when a jobs manager exists and it can paste.
			SetEnable(EclipseRibbonItemID.barButtonItemPaste, JobsManager != null && JobsManager.CanPaste());
		}

		/// <summary>
		/// The title names the job open.
		/// </summary>
		private void JobsManager_CurrentJobChanged(object sender, EventArgs e) {
			DiskJob job = JobsManager.CurrentJob;
			// With no job open the title is just the application name; a job named Invoices gives
			// the name followed by " - Invoices".
			SetRibbonBarTitle(job == null ? OEMResourceManager.ApplicationName : OEMResourceManager.ApplicationName + " - " + job.Name);
		}

		private void ThemesManager_ThemeChanged(object sender, EventArgs e) {
			// While high contrast is on, the name kept from before is not replaced.
			if (!SystemInformation.HighContrast) {
				lastNormalThemeName = ThemesManager.CurrentTheme.Name;
			}
			expressScanProfileToolbar.UpdateLookAndFeel();
		}

		private void ribbonControlMain_SelectedPageChanged(object sender, EventArgs e) {
			// Every tab ID is checked, and GetRibbonTab is null for tabs the ribbon lacks; when
			// several IDs match the selected page, the last one wins.
			foreach (EclipseRibbonTabID ribbonTabID in Enum.GetValues(typeof(EclipseRibbonTabID))) {
				if (GetRibbonTab(ribbonTabID) != null && GetRibbonTab(ribbonTabID) == ribbonControlMain.SelectedPage) {
					SelectedRibbonTabID = ribbonTabID;
					if (!_isForceRefreshTab && ViewersManager != null) {
						ViewersManager.SetCurrentRibbonTab(ribbonTabID);
					}
				}
			}
		}

		#endregion

		#region Settings

		/// <summary>
		/// Keeps where the quick access toolbar stands.
		/// </summary>
		private void Save_ToolbarLocation() {
			AppSettingsManager.ToolbarLocation = ribbonControlMain.ToolbarLocation;
		}

		private void HideLookAndFeelPanel() {
			dockPanelLookAndFeel.Visibility = DockVisibility.Hidden;
		}

		/// <summary>
		/// The IDs of the items the user added to the quick access toolbar, separated by commas.
		/// </summary>
		private string MakeAdditionalQATRibbonItemIDString() {
			// Toolbar items outside the defaults are matched back to the first ID whose item they
			// are; an item with no ID is left out. If the user added the paste button, the result
			// is "barButtonItemPaste".
			List<string> ids = new List<string>();
			foreach (BarItem barItem in GetItems(ribbonControlMain.Toolbar.ItemLinks)) {
				if (m_DefaultQATItems.Contains(barItem)) {
					continue;
				}
				foreach (EclipseRibbonItemID ribbonItemID in Enum.GetValues(typeof(EclipseRibbonItemID))) {
					if (GetRibbonItem(ribbonItemID) == barItem) {
						ids.Add(ribbonItemID.ToString());
						break;
					}
				}
			}
			return string.Join(",", ids.ToArray());
		}

		/// <summary>
		/// The IDs MakeAdditionalQATRibbonItemIDString wrote; names that are no ID are left out.
		/// </summary>
		private static List<EclipseRibbonItemID> ParseAdditionalQATRibbonItemIDString(string ids) {
			List<EclipseRibbonItemID> list = new List<EclipseRibbonItemID>();
			// Null counts as empty, and an empty string splits into one empty name that fails
			// TryParse, so the list is empty. IsDefined drops numbers such as "999", which
			// TryParse accepts but which name no ID.
			foreach (string id in (ids ?? string.Empty).Split(',')) {
				EclipseRibbonItemID ribbonItemID;
				if (Enum.TryParse(id.Trim(), out ribbonItemID) && Enum.IsDefined(typeof(EclipseRibbonItemID), ribbonItemID)) {
					list.Add(ribbonItemID);
				}
			}
			return list;
		}

		private static List<BarItem> GetItems(BarItemLinkCollection links) {
			List<BarItem> items = new List<BarItem>();
			foreach (BarItemLink link in links) {
				items.Add(link.Item);
			}
			return items;
		}

		#endregion

		#region Ribbon lookups by item

		private RibbonPageGroup GetRibbonTabGroup(EclipseRibbonTabGroupID ribbonTabGroupID) {
			foreach (RibbonPage ribbonPage in ribbonControlMain.Pages) {
				foreach (RibbonPageGroup ribbonPageGroup in ribbonPage.Groups) {
					// Groups are found by Name equal to the ID's name, the first match over all
					// pages; null when none matches.
					if (ribbonPageGroup.Name == ribbonTabGroupID.ToString()) {
						return ribbonPageGroup;
					}
				}
			}
			return null;
		}

		/// <summary>
		/// Null when the ID has no item or the item has no link in the collection.
		/// </summary>
		private BarItemLink GetBarItemLink(EclipseRibbonItemID ribbonItemID, BarItemLinkCollection fromCollection) {
			BarItem barItem = GetRibbonItem(ribbonItemID);
			foreach (BarItemLink link in fromCollection) {
				if (barItem != null && link.Item == barItem) {
					return link;
				}
			}
			return null;
		}

		/// <summary>
		/// True shows the item always and false hides it always.
		/// </summary>
		private static void SetVisible(BarItem barItem, bool bVisible) {
			if (barItem != null) {
				barItem.Visibility = bVisible ? BarItemVisibility.Always : BarItemVisibility.Never;
			}
		}

		private static bool IsVisible(BarItem barItem) {
			// Any visibility but Never counts as visible, so OnlyInCustomizing and OnlyInRuntime
			// read as visible.
			return barItem != null && barItem.Visibility != BarItemVisibility.Never;
		}

		private static void SetVisible(RibbonPage ribbonPage, bool bVisible) {
			if (ribbonPage != null) {
				ribbonPage.Visible = bVisible;
			}
		}

		private static bool IsVisible(RibbonPage ribbonPage) {
			return ribbonPage != null && ribbonPage.Visible;
		}

		private static void SetVisible(RibbonPageGroup ribbonPageGroup, bool bVisible) {
			if (ribbonPageGroup != null) {
				ribbonPageGroup.Visible = bVisible;
			}
		}

		private static bool IsVisible(RibbonPageGroup ribbonPageGroup) {
			return ribbonPageGroup != null && ribbonPageGroup.Visible;
		}

		/// <summary>
		/// The setters below do nothing for null; the getters answer false or null.
		/// </summary>
		private static void SetEnable(BarItem barItem, bool bEnable) {
			if (barItem != null) {
				barItem.Enabled = bEnable;
			}
		}

		private static bool IsEnable(BarItem barItem) {
			return barItem != null && barItem.Enabled;
		}

		private static void SetText(BarItem barItem, string strText) {
			if (barItem != null) {
				barItem.Caption = strText;
			}
		}

		private static string GetText(BarItem barItem) {
			return barItem == null ? null : barItem.Caption;
		}

		private static void SetCheck(BarItem barItem, bool bCheck) {
			// Check items take Checked and edit items hold the bool in EditValue; other item types
			// are left as they are.
			if (barItem is BarCheckItem) {
				((BarCheckItem)barItem).Checked = bCheck;
			} else if (barItem is BarEditItem) {
				((BarEditItem)barItem).EditValue = bCheck;
			}
		}

		private static bool IsChecked(BarItem barItem) {
			if (barItem is BarCheckItem) {
				return ((BarCheckItem)barItem).Checked;
			}
			// True only when EditValue is a boxed true; null or a value of another type reads as
			// unchecked.
			return barItem is BarEditItem && Equals(((BarEditItem)barItem).EditValue, true);
		}

		/// <summary>
		/// Only edit items hold a value; for any other item this does nothing and GetValue answers
		/// null.
		/// </summary>
		private static void SetValue(BarItem barItem, object oValue) {
			if (barItem is BarEditItem) {
				((BarEditItem)barItem).EditValue = oValue;
			}
		}

		private static object GetValue(BarItem barItem) {
			return barItem is BarEditItem ? ((BarEditItem)barItem).EditValue : null;
		}

		#endregion
	}
}
