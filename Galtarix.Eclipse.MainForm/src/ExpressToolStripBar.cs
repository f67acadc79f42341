/*
 * A DevExpress toolbar control holds one top-docked bar with two groups of items. The first group
 * handles scanner and scan-profile commands, and the second handles document navigation for
 * indexing. The constructor builds the items, applies right-to-left layout when the global setting
 * asks for it, and replaces captions and descriptions with text from MainForm's resources. It then
 * hooks Load so the bar opens with only the scanning group visible. EnterIndexingMode and
 * ExitIndexingMode switch between the groups through ShowIndexCommands. GetBarItem lets other code
 * reach items by EclipseRibbonItemID until Dispose runs, and UpdateLookAndFeel recolours labels
 * and the bar from the active skin.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Galtarix.Eclipse.EclipseTools;
using Galtarix.Eclipse.MainForm.Properties;

using DevExpress.Skins;
using DevExpress.LookAndFeel;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;


namespace Galtarix.Eclipse.MainForm
{
	/// <summary>
	/// Summary description for ExpressToolStripBar.
	/// </summary>
	public class ExpressToolStripBar : DevExpress.XtraEditors.XtraUserControl
	{
		/// <summary>
		/// Becomes true only as the last step of item disposal in Dispose. After that, GetBarItem
		/// throws instead of returning an item.
		/// </summary>
		private bool m_bDisposed = false;
		/// <summary>
		/// Created in InitializeComponent and passed to the bar manager and tooltip controller
		/// constructors. Dispose treats a non-null value as "not yet torn down" and sets it to null
		/// afterwards.
		/// </summary>
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Owns all fourteen bar items (Ids 0 to 13, with MaxItemId 14) and the combo box
		/// repository item. Its Form is this control, so the bar docks inside it.
		/// </summary>
		private DevExpress.XtraBars.BarManager ExpressBarManager;
		/// <summary>
		/// The single bar, docked at the top and set as the manager's MainMenu with UseWholeRow.
		/// UpdateLookAndFeel sets only its background colour.
		/// </summary>
		private DevExpress.XtraBars.Bar ToolsBar;
		/// <summary>
		/// The four dock controls are registered with the bar manager and added to this control's
		/// Controls, and ToolsBar is placed in one of them. Dispose releases each one by hand.
		/// </summary>
		private BarDockControl barDockControlTop;
		private BarDockControl barDockControlBottom;
		private BarDockControl barDockControlLeft;
		private BarDockControl barDockControlRight;
		/// <summary>
		/// The first scanning item is a caption-only label, whose caption the constructor blanks
		/// unless a resource supplies one. UpdateLookAndFeel sets its text colour.
		/// </summary>
		private DevExpress.XtraBars.BarStaticItem barStaticItemScannerName;
		/// <summary>
		/// The designer sets Enabled to false, and no method in this class changes it.
		/// </summary>
		private DevExpress.XtraBars.BarButtonItem barButtonItemScannerDriverSetup;
		/// <summary>
		/// Hosts repositoryItemComboBoxCurrentScanProfile as its editor and paints as a caption.
		/// Like the scanner label, its text colour follows UpdateLookAndFeel.
		/// </summary>
		private DevExpress.XtraBars.BarEditItem barEditItemCurrentScanProfile;
		/// <summary>
		/// TextEditStyle is DisableTextEditor, so the box takes no typed text. It is registered in
		/// the manager's RepositoryItems and is also disposed explicitly in Dispose.
		/// </summary>
		private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBoxCurrentScanProfile;
		/// <summary>
		/// This button and the five after it are right-aligned scan-profile commands, all hidden
		/// while in indexing mode.
		/// </summary>
		private DevExpress.XtraBars.BarButtonItem barToolsButtonItemNewScanProfile;
		private DevExpress.XtraBars.BarButtonItem barToolsButtonItemSaveScanProfile;
		private DevExpress.XtraBars.BarButtonItem barToolsButtonItemSaveScanProfileAs;
		private DevExpress.XtraBars.BarButtonItem barButtonItemRenameScanProfile;
		private DevExpress.XtraBars.BarButtonItem barButtonItemDeleteScanProfile;
		private DevExpress.XtraBars.BarButtonItem barButtonItemPublishScanProfile;
		/// <summary>
		/// This button and the four after it are right-aligned navigation commands, shown only in
		/// indexing mode. This one starts a new link group in ToolsBar (LinkPersistInfo with true).
		/// </summary>
		private DevExpress.XtraBars.BarButtonItem barButtonItemKFIFirstDocument;
		private DevExpress.XtraBars.BarButtonItem barButtonItemKFIPreviousDocument;
		private DevExpress.XtraBars.BarButtonItem barButtonItemKFINextDocument;
		private DevExpress.XtraBars.BarButtonItem barButtonItemKFILastDocument;
		/// <summary>
		/// This is the only bar item that the constructor gives no resource lookup. Its caption and
		/// description therefore stay as ApplyResources set them.
		/// </summary>
		private DevExpress.XtraBars.BarButtonItem barButtonItemKFINextIncompleteIndexField;
		/// <summary>
		/// Assigned as the bar manager's ToolTipController, so every item's hints go through this
		/// one controller.
		/// </summary>
		private DevExpress.Utils.ToolTipController ToolBarToolTipController;

		/// <summary>
		/// InitializeComponent has to run first, because every later step reads fields that it
		/// creates.
		/// </summary>
		public ExpressToolStripBar()
		{
			InitializeComponent();
			// The banner in the Scan module ToolbarBar just says "Scanner"

			this.barStaticItemScannerName.Caption = "";

			// Layout is suspended while captions change. This way the bar is measured once, at
			// PerformLayout, and not after every caption.
			this.SuspendLayout();

			// Right-to-left layout when the global setting asks for it
			if (DevExpress.XtraEditors.WindowsFormsSettings.RightToLeftLayout ==
				DevExpress.Utils.DefaultBoolean.True)
			{
				// Right-to-left is applied only when the global DevExpress setting is True.
				// Default and False both leave the bar left-to-right.
				this.ExpressBarManager.RightToLeft =
					DevExpress.Utils.DefaultBoolean.True;

				//  The ComboBox for the Scan Profile toolbar is laid out in code, but its caption alignment is not.  Set it.
				this.barEditItemCurrentScanProfile.CaptionAlignment =
					DevExpress.Utils.HorzAlignment.Far;
			}

			// These captions come from MainForm's resource set, looked up in MainForm's assembly,
			// not from this control's own resources. The keys are item name plus ".Caption" or
			// ".Description".
			System.Resources.ResourceManager mainFormResources =
				new System.Resources.ResourceManager("Galtarix.Eclipse.MainForm.MainForm",
				typeof(MainForm).Assembly);

			// A single variable is reused for all lookups. Each item is read twice, once for
			// ".Caption" and once for ".Description".
			String sBarItemProperty;

			// barStaticItemScannerName
			sBarItemProperty = mainFormResources.GetString("barStaticItemScannerName.Caption");
			// GetString returns null for a missing key, and empty strings are skipped as well, so
			// either case keeps the text already on the item. This same rule applies to every
			// lookup below.
			if (!String.IsNullOrEmpty(sBarItemProperty))
			{
				// A worked case: the caption was set to "" above. With a non-empty
				// "barStaticItemScannerName.Caption" entry the label shows that text, and
				// otherwise it stays blank.
				this.barStaticItemScannerName.Caption = sBarItemProperty;
			}

			sBarItemProperty = mainFormResources.GetString("barStaticItemScannerName.Description");
			if (!String.IsNullOrEmpty(sBarItemProperty))
			{
				this.barStaticItemScannerName.Description = sBarItemProperty;
			}

			// barButtonItemScannerDriverSetup
			sBarItemProperty = mainFormResources.GetString("barButtonItemScannerDriverSetup.Caption");
			if (!String.IsNullOrEmpty(sBarItemProperty))
			{
				// The driver setup button's text changes even while the button is disabled,
				// because only Enabled is affected by the designer state.
				this.barButtonItemScannerDriverSetup.Caption = sBarItemProperty;
			}

			sBarItemProperty = mainFormResources.GetString("barButtonItemScannerDriverSetup.Description");
			if (!String.IsNullOrEmpty(sBarItemProperty))
			{
				this.barButtonItemScannerDriverSetup.Description = sBarItemProperty;
			}

			// barEditItemCurrentScanProfile
			sBarItemProperty = mainFormResources.GetString("barEditItemCurrentScanProfile.Caption");
			if (!String.IsNullOrEmpty(sBarItemProperty))
			{
				// The caption here labels the profile combo box. In right-to-left layout it was
				// aligned Far above, before this text is set.
				this.barEditItemCurrentScanProfile.Caption = sBarItemProperty;
			}

			sBarItemProperty = mainFormResources.GetString("barEditItemCurrentScanProfile.Description");
			if (!String.IsNullOrEmpty(sBarItemProperty))
			{
				this.barEditItemCurrentScanProfile.Description = sBarItemProperty;
			}

			// barButtonItemNewScanProfile
			sBarItemProperty = mainFormResources.GetString("barButtonItemNewScanProfile.Caption");
			// For the three barTools fields the resource keys drop "Tools", so entries must be
			// named "barButtonItemNewScanProfile.Caption" and so on, not after the field.
			if (!String.IsNullOrEmpty(sBarItemProperty))
			{
				this.barToolsButtonItemNewScanProfile.Caption = sBarItemProperty;
			}

			sBarItemProperty = mainFormResources.GetString("barButtonItemNewScanProfile.Description");
			if (!String.IsNullOrEmpty(sBarItemProperty))
			{
				this.barToolsButtonItemNewScanProfile.Description = sBarItemProperty;
			}

			// barButtonItemSaveScanProfile
			sBarItemProperty = mainFormResources.GetString("barButtonItemSaveScanProfile.Caption");
			if (!String.IsNullOrEmpty(sBarItemProperty))
			{
				// The key is "barButtonItemSaveScanProfile.Caption", while the field written is
				// barToolsButtonItemSaveScanProfile.
				this.barToolsButtonItemSaveScanProfile.Caption = sBarItemProperty;
			}

			sBarItemProperty = mainFormResources.GetString("barButtonItemSaveScanProfile.Description");
			if (!String.IsNullOrEmpty(sBarItemProperty))
			{
				this.barToolsButtonItemSaveScanProfile.Description = sBarItemProperty;
			}

			// barButtonItemSaveScanProfileAs
			sBarItemProperty = mainFormResources.GetString("barButtonItemSaveScanProfileAs.Caption");
			if (!String.IsNullOrEmpty(sBarItemProperty))
			{
				// The key is "barButtonItemSaveScanProfileAs.Caption", while the field written is
				// barToolsButtonItemSaveScanProfileAs.
				this.barToolsButtonItemSaveScanProfileAs.Caption = sBarItemProperty;
			}

			sBarItemProperty = mainFormResources.GetString("barButtonItemSaveScanProfileAs.Description");
			if (!String.IsNullOrEmpty(sBarItemProperty))
			{
				this.barToolsButtonItemSaveScanProfileAs.Description = sBarItemProperty;
			}

			// barButtonItemRenameScanProfile
			sBarItemProperty = mainFormResources.GetString("barButtonItemRenameScanProfile.Caption");
			if (!String.IsNullOrEmpty(sBarItemProperty))
			{
				this.barButtonItemRenameScanProfile.Caption = sBarItemProperty;
			}

			sBarItemProperty = mainFormResources.GetString("barButtonItemRenameScanProfile.Description");
			if (!String.IsNullOrEmpty(sBarItemProperty))
			{
				this.barButtonItemRenameScanProfile.Description = sBarItemProperty;
			}

			// barButtonItemDeleteScanProfile
			sBarItemProperty = mainFormResources.GetString("barButtonItemDeleteScanProfile.Caption");
			if (!String.IsNullOrEmpty(sBarItemProperty))
			{
				this.barButtonItemDeleteScanProfile.Caption = sBarItemProperty;
			}

			sBarItemProperty = mainFormResources.GetString("barButtonItemDeleteScanProfile.Description");
			if (!String.IsNullOrEmpty(sBarItemProperty))
			{
				this.barButtonItemDeleteScanProfile.Description = sBarItemProperty;
			}

			// barButtonItemPublishScanProfile
			sBarItemProperty = mainFormResources.GetString("barButtonItemPublishScanProfile.Caption");
			if (!String.IsNullOrEmpty(sBarItemProperty))
			{
				this.barButtonItemPublishScanProfile.Caption = sBarItemProperty;
			}

			sBarItemProperty = mainFormResources.GetString("barButtonItemPublishScanProfile.Description");
			if (!String.IsNullOrEmpty(sBarItemProperty))
			{
				this.barButtonItemPublishScanProfile.Description = sBarItemProperty;
			}

			// barButtonItemKFIFirstDocument
			sBarItemProperty = mainFormResources.GetString("barButtonItemKFIFirstDocument.Caption");
			if (!String.IsNullOrEmpty(sBarItemProperty))
			{
				// From here on the lookups cover the indexing navigation buttons. They are set now
				// even though Load hides them, so their text is ready when indexing mode starts.
				this.barButtonItemKFIFirstDocument.Caption = sBarItemProperty;
			}

			sBarItemProperty = mainFormResources.GetString("barButtonItemKFIFirstDocument.Description");
			if (!String.IsNullOrEmpty(sBarItemProperty))
			{
				this.barButtonItemKFIFirstDocument.Description = sBarItemProperty;
			}

			// barButtonItemKFIPreviousDocument
			sBarItemProperty = mainFormResources.GetString("barButtonItemKFIPreviousDocument.Caption");
			if (!String.IsNullOrEmpty(sBarItemProperty))
			{
				this.barButtonItemKFIPreviousDocument.Caption = sBarItemProperty;
			}

			sBarItemProperty = mainFormResources.GetString("barButtonItemKFIPreviousDocument.Description");
			if (!String.IsNullOrEmpty(sBarItemProperty))
			{
				this.barButtonItemKFIPreviousDocument.Description = sBarItemProperty;
			}

			// barButtonItemKFINextDocument
			sBarItemProperty = mainFormResources.GetString("barButtonItemKFINextDocument.Caption");
			if (!String.IsNullOrEmpty(sBarItemProperty))
			{
				this.barButtonItemKFINextDocument.Caption = sBarItemProperty;
			}

			sBarItemProperty = mainFormResources.GetString("barButtonItemKFINextDocument.Description");
			if (!String.IsNullOrEmpty(sBarItemProperty))
			{
				this.barButtonItemKFINextDocument.Description = sBarItemProperty;
			}

			// barButtonItemKFILastDocument
			sBarItemProperty = mainFormResources.GetString("barButtonItemKFILastDocument.Caption");
			if (!String.IsNullOrEmpty(sBarItemProperty))
			{
				this.barButtonItemKFILastDocument.Caption = sBarItemProperty;
			}

			sBarItemProperty = mainFormResources.GetString("barButtonItemKFILastDocument.Description");
			if (!String.IsNullOrEmpty(sBarItemProperty))
			{
				this.barButtonItemKFILastDocument.Description = sBarItemProperty;
			}

			// Passing false skips an immediate layout, so the explicit PerformLayout next does the
			// single pass over all changed captions.
			this.ResumeLayout(false);
			this.PerformLayout();

			// Visibility is set on Load rather than here, so until the control loads, every item
			// keeps its designer state, with scanning and indexing items shown together.
			this.Load += new EventHandler(ExpressToolStripBar_Load);
		}

		/// <summary>
		/// On load the control always starts in scanning mode. Indexing mode is entered only
		/// through EnterIndexingMode.
		/// </summary>
		private void ExpressToolStripBar_Load(object sender, EventArgs e)
		{
			// Set what is visible and hidden in the Scan module
			this.ShowIndexCommands(false);
		}


		/// <summary>
		///		Prepare the user interface for entering the indexing module and show the
		///		indexing commands which are only to be available in theSDM indexing mode.
		///		
		///		This function may be called while the program is either in scanning mode or
		///		indexing mode.
		/// </summary>
		public void EnterIndexingMode()
		{
			// ShowIndexCommands is idempotent, so calling this while already in indexing mode only
			// repaints the same state.
			this.ShowIndexCommands(true);
		}

		/// <summary>
		///		Prepare the user interface and buttons for exiting the indexing
		///		module and hide them back.
		/// </summary>
		public void ExitIndexingMode()
		{
			// This leaves the bar in the same state as Load does, with the scanning commands shown
			// and navigation hidden.
			this.ShowIndexCommands(false);
		}

		/// <summary>
		///		Show or hide the indexing commands which are only to be available in 
		///		the SDM indexing mode.
		/// </summary>
		/// <param name="bShow">Whether to show or hide indexing commands.</param>
		private void ShowIndexCommands(Boolean bShow)
		{
			// Stop the LauxControls from layout as there "flickers" in ToolsMenu by
			// showing and hiding these buttons every time the user navigates thru documents
			// in indexing mode.
			this.SuspendLayout();

			// The scanning items are visible exactly when bShow is false, and the indexing items
			// exactly when it is true. Each call therefore shows one group and hides the other.
			this.barStaticItemScannerName.Visibility = bShow ? BarItemVisibility.Never : BarItemVisibility.Always;
			// Refresh repaints the item right after its Visibility changes. This is repeated for
			// every item in both groups.
			this.barStaticItemScannerName.Refresh();

			this.barButtonItemScannerDriverSetup.Visibility = bShow ? BarItemVisibility.Never : BarItemVisibility.Always;
			this.barButtonItemScannerDriverSetup.Refresh();

			this.barEditItemCurrentScanProfile.Visibility = bShow ? BarItemVisibility.Never : BarItemVisibility.Always;
			this.barEditItemCurrentScanProfile.Refresh();

			this.barToolsButtonItemNewScanProfile.Visibility = bShow ? BarItemVisibility.Never : BarItemVisibility.Always;
			this.barToolsButtonItemNewScanProfile.Refresh();

			this.barToolsButtonItemSaveScanProfile.Visibility = bShow ? BarItemVisibility.Never : BarItemVisibility.Always;
			this.barToolsButtonItemSaveScanProfile.Refresh();

			this.barToolsButtonItemSaveScanProfileAs.Visibility = bShow ? BarItemVisibility.Never : BarItemVisibility.Always;
			this.barToolsButtonItemSaveScanProfileAs.Refresh();

			this.barButtonItemRenameScanProfile.Visibility = bShow ? BarItemVisibility.Never : BarItemVisibility.Always;
			this.barButtonItemRenameScanProfile.Refresh();

			this.barButtonItemDeleteScanProfile.Visibility = bShow ? BarItemVisibility.Never : BarItemVisibility.Always;
			this.barButtonItemDeleteScanProfile.Refresh();

			this.barButtonItemPublishScanProfile.Visibility = bShow ? BarItemVisibility.Never : BarItemVisibility.Always;
			this.barButtonItemPublishScanProfile.Refresh();



			// The indexing group inverts the ternary used above. Any item added to either group
			// must follow its group's pattern, or both groups may show at once.
			this.barButtonItemKFIFirstDocument.Visibility = bShow ? BarItemVisibility.Always : BarItemVisibility.Never;
			this.barButtonItemKFIFirstDocument.Refresh();

			this.barButtonItemKFIPreviousDocument.Visibility = bShow ? BarItemVisibility.Always : BarItemVisibility.Never;
			this.barButtonItemKFIPreviousDocument.Refresh();

			this.barButtonItemKFINextDocument.Visibility = bShow ? BarItemVisibility.Always : BarItemVisibility.Never;
			this.barButtonItemKFINextDocument.Refresh();

			this.barButtonItemKFILastDocument.Visibility = bShow ? BarItemVisibility.Always : BarItemVisibility.Never;
			this.barButtonItemKFILastDocument.Refresh();

			this.barButtonItemKFINextIncompleteIndexField.Visibility = bShow ? BarItemVisibility.Always : BarItemVisibility.Never;
			this.barButtonItemKFINextIncompleteIndexField.Refresh();

			// As in the constructor, the layout skipped during the visibility changes runs once
			// here, after all fourteen items are set.
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		/// <summary>
		/// Item teardown is guarded twice, by components being non-null and by m_bDisposed, so only
		/// the first Dispose(true) reaches it.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// Item disposal runs only while components is non-null. It is set to null below,
				// so a second Dispose(true) skips straight to the base call.
				if (components != null)
				{
					// m_bDisposed makes the item disposal run once. Later calls, and GetBarItem,
					// can then detect a disposed control.
					if (!m_bDisposed)
					{
						// Items are disposed one by one before the dock controls, the bar and
						// finally the bar manager that holds them.
						this.barStaticItemScannerName.Dispose();
						this.barButtonItemScannerDriverSetup.Dispose();
						this.barEditItemCurrentScanProfile.Dispose();
						this.repositoryItemComboBoxCurrentScanProfile.Dispose();
						this.barToolsButtonItemNewScanProfile.Dispose();
						this.barToolsButtonItemSaveScanProfile.Dispose();
						this.barToolsButtonItemSaveScanProfileAs.Dispose();
						this.barButtonItemRenameScanProfile.Dispose();
						this.barButtonItemDeleteScanProfile.Dispose();
						this.barButtonItemPublishScanProfile.Dispose();
						this.barButtonItemKFIFirstDocument.Dispose();
						this.barButtonItemKFIPreviousDocument.Dispose();
						this.barButtonItemKFINextDocument.Dispose();
						this.barButtonItemKFILastDocument.Dispose();
						this.barButtonItemKFINextIncompleteIndexField.Dispose();
						this.ToolBarToolTipController.Dispose();
						this.barDockControlTop.Dispose();
						this.barDockControlBottom.Dispose();
						this.barDockControlLeft.Dispose();
						this.barDockControlRight.Dispose();
						this.ToolsBar.Dispose();
						// The manager goes last among the bar parts, after every item and dock
						// control it references has been disposed.
						this.ExpressBarManager.Dispose();
						// A fresh delegate still unhooks the handler, because delegate equality
						// compares the target and method, not the instance.
						this.Load -= new EventHandler(this.ExpressToolStripBar_Load);
						// This disposes whatever was registered in the container, which includes
						// the bar manager and tooltip controller created with it in
						// InitializeComponent.
						components.Dispose();
						this.components = null;
						// The flag is set only after all disposal calls above have returned. An
						// exception partway through leaves it false.
						m_bDisposed = true;
					}
				}
			}
			// The base dispose runs on every path, including finalizer calls with disposing false
			// and repeated calls.
			base.Dispose(disposing);
		}

		/// <summary>
		/// Each mapped id returns the field of the same name, so callers can attach handlers,
		/// enable items or change captions. The result is typed as BarItem, so reaching the combo's
		/// editor needs a cast to BarEditItem.
		/// </summary>
		public DevExpress.XtraBars.BarItem GetBarItem(EclipseRibbonItemID eclipseRibbonItemID)
		{
			// Callers may hold onto this control after disposal. Throwing here keeps them from
			// receiving disposed bar items.
			if (m_bDisposed)
			{
				// The exception carries the type name as the object name.
				throw new System.ObjectDisposedException("ExpressToolStripBar");
			}

			// Only ids for items on this bar are mapped. Any other id reaches the default case and
			// returns null, so callers must check the result.
			switch (eclipseRibbonItemID)
			{
				// The cases cover all fourteen items on the bar, and their order has no effect on
				// the result.
				case EclipseRibbonItemID.barButtonItemDeleteScanProfile:
					return this.barButtonItemDeleteScanProfile;

				case EclipseRibbonItemID.barButtonItemPublishScanProfile:
					return this.barButtonItemPublishScanProfile;

				case EclipseRibbonItemID.barButtonItemScannerDriverSetup:
					return this.barButtonItemScannerDriverSetup;

				case EclipseRibbonItemID.barButtonItemRenameScanProfile:
					return this.barButtonItemRenameScanProfile;

				case EclipseRibbonItemID.barButtonItemKFINextIncompleteIndexField:
					return this.barButtonItemKFINextIncompleteIndexField;

				case EclipseRibbonItemID.barButtonItemKFIFirstDocument:
					return this.barButtonItemKFIFirstDocument;

				case EclipseRibbonItemID.barButtonItemKFINextDocument:
					return this.barButtonItemKFINextDocument;

				case EclipseRibbonItemID.barButtonItemKFIPreviousDocument:
					return this.barButtonItemKFIPreviousDocument;

				case EclipseRibbonItemID.barButtonItemKFILastDocument:
					return this.barButtonItemKFILastDocument;

				case EclipseRibbonItemID.barEditItemCurrentScanProfile:
					return this.barEditItemCurrentScanProfile;

				case EclipseRibbonItemID.barToolsButtonItemNewScanProfile:
					return this.barToolsButtonItemNewScanProfile;

				case EclipseRibbonItemID.barToolsButtonItemSaveScanProfile:
					return this.barToolsButtonItemSaveScanProfile;

				case EclipseRibbonItemID.barToolsButtonItemSaveScanProfileAs:
					return this.barToolsButtonItemSaveScanProfileAs;

				// The scanner-name label is returned as a BarItem like the buttons, so callers can
				// change its caption through this lookup.
				case EclipseRibbonItemID.barStaticItemScannerName:
					return this.barStaticItemScannerName;

				default:
					break;
			}

			// Reached only through the default case, that is, for an id that no case above names.
			return null;
		}

		/// <summary>
		/// Nothing here subscribes to skin changes, so this has to be called again each time the
		/// skin changes for the labels and bar to follow.
		/// </summary>
		public void UpdateLookAndFeel()
		{
			// The active skin is read from the global default look-and-feel, not from this
			// control's own LookAndFeel.
			String sCurrentSkinName = UserLookAndFeel.Default.ActiveLookAndFeel.ActiveSkinName;

			// The skin is looked up by name in SkinManager's registered skins. An unknown name
			// yields null, which the next test handles.
			SkinContainer skinContainer =
				SkinManager.Default.Skins[sCurrentSkinName];

			// If the skin name is not registered with SkinManager, the method returns with every
			// colour left as it was.
			if (skinContainer != null)
			{
				// CommonSkin supplies the colour table that both the ControlText and Control
				// lookups below read from.
				DevExpress.Skins.Skin skin =
					skinContainer.CommonSkin;

				// This one skin gets a fixed WhiteSmoke text colour instead of its ControlText
				// colour. The name match is ordinal and case-insensitive.
				if (String.Compare("The Bezier", sCurrentSkinName, StringComparison.OrdinalIgnoreCase) == 0)
				{
					// Only the two caption-painted items, the scanner label and the profile combo,
					// get a text colour. The buttons keep the colours their appearance already
					// has.
					this.barStaticItemScannerName.ItemAppearance.Normal.ForeColor = System.Drawing.Color.WhiteSmoke;
					this.barEditItemCurrentScanProfile.ItemAppearance.Normal.ForeColor = System.Drawing.Color.WhiteSmoke;
				}
				else
				{
					// The indexer is read without a Contains check. A skin lacking ControlText
					// yields Color.Empty, which the next test catches.
					System.Drawing.Color color = skin.Colors["ControlText"];

					// Color.Empty means the skin gives no ControlText value. In that case the
					// labels keep whatever fore colour they last had, which may belong to a
					// previous skin.
					if (color != Color.Empty)
					{
						// Both labels take the same skin colour, so they always match each other
						// after a successful lookup.
						this.barStaticItemScannerName.ItemAppearance.Normal.ForeColor = color;
						this.barEditItemCurrentScanProfile.ItemAppearance.Normal.ForeColor = color;
					}
				}

				// The back colour is always reassigned, falling back to the system default. A skin
				// without "Control" therefore does not inherit the previous skin's bar colour.
				if (skin.Colors.Contains("Control"))
				{
					// Only the bar's background follows the skin. The items themselves keep their
					// Transparent back colours from the designer so that this colour shows
					// through.
					this.ToolsBar.Appearance.BackColor = skin.Colors["Control"];
				}
				else
				{
					// With no "Control" entry, the bar falls back to the Windows Forms default
					// control background.
					this.ToolsBar.Appearance.BackColor = Control.DefaultBackColor;
				}
			}
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExpressToolStripBar));
			this.ExpressBarManager = new DevExpress.XtraBars.BarManager(this.components);
			this.ToolsBar = new DevExpress.XtraBars.Bar();
			this.barStaticItemScannerName = new DevExpress.XtraBars.BarStaticItem();
			this.barButtonItemScannerDriverSetup = new DevExpress.XtraBars.BarButtonItem();
			this.barEditItemCurrentScanProfile = new DevExpress.XtraBars.BarEditItem();
			this.repositoryItemComboBoxCurrentScanProfile = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
			this.barToolsButtonItemNewScanProfile = new DevExpress.XtraBars.BarButtonItem();
			this.barToolsButtonItemSaveScanProfile = new DevExpress.XtraBars.BarButtonItem();
			this.barToolsButtonItemSaveScanProfileAs = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemRenameScanProfile = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemDeleteScanProfile = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemPublishScanProfile = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemKFIFirstDocument = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemKFIPreviousDocument = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemKFINextDocument = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemKFILastDocument = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemKFINextIncompleteIndexField = new DevExpress.XtraBars.BarButtonItem();
			this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
			this.ToolBarToolTipController = new DevExpress.Utils.ToolTipController(this.components);
			((System.ComponentModel.ISupportInitialize)(this.ExpressBarManager)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBoxCurrentScanProfile)).BeginInit();
			this.SuspendLayout();
			// 
			// ExpressBarManager
			// 
			this.ExpressBarManager.AllowCustomization = false;
			this.ExpressBarManager.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.ToolsBar});
			this.ExpressBarManager.DockControls.Add(this.barDockControlTop);
			this.ExpressBarManager.DockControls.Add(this.barDockControlBottom);
			this.ExpressBarManager.DockControls.Add(this.barDockControlLeft);
			this.ExpressBarManager.DockControls.Add(this.barDockControlRight);
			this.ExpressBarManager.Form = this;
			this.ExpressBarManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barStaticItemScannerName,
            this.barButtonItemScannerDriverSetup,
            this.barEditItemCurrentScanProfile,
            this.barToolsButtonItemNewScanProfile,
            this.barToolsButtonItemSaveScanProfile,
            this.barToolsButtonItemSaveScanProfileAs,
            this.barButtonItemRenameScanProfile,
            this.barButtonItemDeleteScanProfile,
            this.barButtonItemPublishScanProfile,
            this.barButtonItemKFIFirstDocument,
            this.barButtonItemKFIPreviousDocument,
            this.barButtonItemKFINextDocument,
            this.barButtonItemKFILastDocument,
            this.barButtonItemKFINextIncompleteIndexField});
			this.ExpressBarManager.MainMenu = this.ToolsBar;
			this.ExpressBarManager.MaxItemId = 14;
			this.ExpressBarManager.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemComboBoxCurrentScanProfile});
			this.ExpressBarManager.ToolTipController = this.ToolBarToolTipController;
			this.ExpressBarManager.UseAltKeyForMenu = false;
			this.ExpressBarManager.UseF10KeyForMenu = false;
			// 
			// ToolsBar
			// 
			this.ToolsBar.BarName = "Tools";
			this.ToolsBar.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Top;
			this.ToolsBar.DockCol = 0;
			this.ToolsBar.DockRow = 0;
			this.ToolsBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
			this.ToolsBar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barStaticItemScannerName, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemScannerDriverSetup),
            new DevExpress.XtraBars.LinkPersistInfo(this.barEditItemCurrentScanProfile),
            new DevExpress.XtraBars.LinkPersistInfo(this.barToolsButtonItemNewScanProfile),
            new DevExpress.XtraBars.LinkPersistInfo(this.barToolsButtonItemSaveScanProfile),
            new DevExpress.XtraBars.LinkPersistInfo(this.barToolsButtonItemSaveScanProfileAs),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemRenameScanProfile),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemDeleteScanProfile),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemPublishScanProfile),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemKFIFirstDocument, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemKFIPreviousDocument),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemKFINextDocument),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemKFILastDocument),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemKFINextIncompleteIndexField)});
			this.ToolsBar.OptionsBar.AllowQuickCustomization = false;
			this.ToolsBar.OptionsBar.AutoPopupMode = DevExpress.XtraBars.BarAutoPopupMode.Menu;
			this.ToolsBar.OptionsBar.DisableClose = true;
			this.ToolsBar.OptionsBar.DisableCustomization = true;
			this.ToolsBar.OptionsBar.DrawDragBorder = false;
			this.ToolsBar.OptionsBar.UseWholeRow = true;
			resources.ApplyResources(this.ToolsBar, "ToolsBar");
			// 
			// barStaticItemScannerName
			// 
			resources.ApplyResources(this.barStaticItemScannerName, "barStaticItemScannerName");
			this.barStaticItemScannerName.Id = 0;
			this.barStaticItemScannerName.ItemAppearance.Disabled.BackColor = System.Drawing.Color.Transparent;
			this.barStaticItemScannerName.ItemAppearance.Disabled.Options.UseBackColor = true;
			this.barStaticItemScannerName.ItemAppearance.Hovered.BackColor = System.Drawing.Color.Transparent;
			this.barStaticItemScannerName.ItemAppearance.Hovered.Options.UseBackColor = true;
			this.barStaticItemScannerName.ItemAppearance.Normal.BackColor = System.Drawing.Color.Transparent;
			this.barStaticItemScannerName.ItemAppearance.Normal.Options.UseBackColor = true;
			this.barStaticItemScannerName.ItemAppearance.Pressed.BackColor = System.Drawing.Color.Transparent;
			this.barStaticItemScannerName.ItemAppearance.Pressed.Options.UseBackColor = true;
			this.barStaticItemScannerName.Name = "barStaticItemScannerName";
			this.barStaticItemScannerName.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.Caption;
			// 
			// barButtonItemScannerDriverSetup
			// 
			resources.ApplyResources(this.barButtonItemScannerDriverSetup, "barButtonItemScannerDriverSetup");
			this.barButtonItemScannerDriverSetup.Enabled = false;
			this.barButtonItemScannerDriverSetup.Id = 1;
			this.barButtonItemScannerDriverSetup.ImageOptions.Image = global::Galtarix.Eclipse.MainForm.Properties.Resources.setup_16x16;
			this.barButtonItemScannerDriverSetup.ItemAppearance.Disabled.BackColor = System.Drawing.Color.Transparent;
			this.barButtonItemScannerDriverSetup.ItemAppearance.Disabled.Options.UseBackColor = true;
			this.barButtonItemScannerDriverSetup.ItemAppearance.Normal.BackColor = System.Drawing.Color.Transparent;
			this.barButtonItemScannerDriverSetup.ItemAppearance.Normal.Options.UseBackColor = true;
			this.barButtonItemScannerDriverSetup.Name = "barButtonItemScannerDriverSetup";
			// 
			// barEditItemCurrentScanProfile
			// 
			this.barEditItemCurrentScanProfile.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
			resources.ApplyResources(this.barEditItemCurrentScanProfile, "barEditItemCurrentScanProfile");
			this.barEditItemCurrentScanProfile.Edit = this.repositoryItemComboBoxCurrentScanProfile;
			this.barEditItemCurrentScanProfile.Id = 2;
			this.barEditItemCurrentScanProfile.ItemAppearance.Disabled.BackColor = System.Drawing.Color.Transparent;
			this.barEditItemCurrentScanProfile.ItemAppearance.Disabled.Options.UseBackColor = true;
			this.barEditItemCurrentScanProfile.ItemAppearance.Normal.BackColor = System.Drawing.Color.Transparent;
			this.barEditItemCurrentScanProfile.ItemAppearance.Normal.Options.UseBackColor = true;
			this.barEditItemCurrentScanProfile.Name = "barEditItemCurrentScanProfile";
			this.barEditItemCurrentScanProfile.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.Caption;
			// 
			// repositoryItemComboBoxCurrentScanProfile
			// 
			resources.ApplyResources(this.repositoryItemComboBoxCurrentScanProfile, "repositoryItemComboBoxCurrentScanProfile");
			this.repositoryItemComboBoxCurrentScanProfile.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemComboBoxCurrentScanProfile.Buttons"))))});
			this.repositoryItemComboBoxCurrentScanProfile.Name = "repositoryItemComboBoxCurrentScanProfile";
			this.repositoryItemComboBoxCurrentScanProfile.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			// 
			// barToolsButtonItemNewScanProfile
			// 
			this.barToolsButtonItemNewScanProfile.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
			resources.ApplyResources(this.barToolsButtonItemNewScanProfile, "barToolsButtonItemNewScanProfile");
			this.barToolsButtonItemNewScanProfile.Id = 3;
			this.barToolsButtonItemNewScanProfile.ImageOptions.Image = global::Galtarix.Eclipse.MainForm.Properties.Resources.new_scan_profile_16x16;
			this.barToolsButtonItemNewScanProfile.ImageOptions.LargeImage = global::Galtarix.Eclipse.MainForm.Properties.Resources.new_scan_profile_32x32;
			this.barToolsButtonItemNewScanProfile.ItemAppearance.Disabled.BackColor = System.Drawing.Color.Transparent;
			this.barToolsButtonItemNewScanProfile.ItemAppearance.Disabled.Options.UseBackColor = true;
			this.barToolsButtonItemNewScanProfile.ItemAppearance.Normal.BackColor = System.Drawing.Color.Transparent;
			this.barToolsButtonItemNewScanProfile.ItemAppearance.Normal.Options.UseBackColor = true;
			this.barToolsButtonItemNewScanProfile.Name = "barToolsButtonItemNewScanProfile";
			// 
			// barToolsButtonItemSaveScanProfile
			// 
			this.barToolsButtonItemSaveScanProfile.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
			resources.ApplyResources(this.barToolsButtonItemSaveScanProfile, "barToolsButtonItemSaveScanProfile");
			this.barToolsButtonItemSaveScanProfile.Id = 4;
			this.barToolsButtonItemSaveScanProfile.ImageOptions.Image = global::Galtarix.Eclipse.MainForm.Properties.Resources.save_scan_profile_16x16;
			this.barToolsButtonItemSaveScanProfile.ImageOptions.LargeImage = global::Galtarix.Eclipse.MainForm.Properties.Resources.save_scan_profile_32x32;
			this.barToolsButtonItemSaveScanProfile.ItemAppearance.Disabled.BackColor = System.Drawing.Color.Transparent;
			this.barToolsButtonItemSaveScanProfile.ItemAppearance.Disabled.Options.UseBackColor = true;
			this.barToolsButtonItemSaveScanProfile.ItemAppearance.Normal.BackColor = System.Drawing.Color.Transparent;
			this.barToolsButtonItemSaveScanProfile.ItemAppearance.Normal.Options.UseBackColor = true;
			this.barToolsButtonItemSaveScanProfile.Name = "barToolsButtonItemSaveScanProfile";
			// 
			// barToolsButtonItemSaveScanProfileAs
			// 
			this.barToolsButtonItemSaveScanProfileAs.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
			resources.ApplyResources(this.barToolsButtonItemSaveScanProfileAs, "barToolsButtonItemSaveScanProfileAs");
			this.barToolsButtonItemSaveScanProfileAs.Id = 5;
			this.barToolsButtonItemSaveScanProfileAs.ImageOptions.Image = global::Galtarix.Eclipse.MainForm.Properties.Resources.save_scan_profile_as_16x16;
			this.barToolsButtonItemSaveScanProfileAs.ImageOptions.LargeImage = global::Galtarix.Eclipse.MainForm.Properties.Resources.save_scan_profile_as_32x32;
			this.barToolsButtonItemSaveScanProfileAs.ItemAppearance.Disabled.BackColor = System.Drawing.Color.Transparent;
			this.barToolsButtonItemSaveScanProfileAs.ItemAppearance.Disabled.Options.UseBackColor = true;
			this.barToolsButtonItemSaveScanProfileAs.ItemAppearance.Normal.BackColor = System.Drawing.Color.Transparent;
			this.barToolsButtonItemSaveScanProfileAs.ItemAppearance.Normal.Options.UseBackColor = true;
			this.barToolsButtonItemSaveScanProfileAs.Name = "barToolsButtonItemSaveScanProfileAs";
			// 
			// barButtonItemRenameScanProfile
			// 
			this.barButtonItemRenameScanProfile.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
			resources.ApplyResources(this.barButtonItemRenameScanProfile, "barButtonItemRenameScanProfile");
			this.barButtonItemRenameScanProfile.Id = 6;
			this.barButtonItemRenameScanProfile.ImageOptions.Image = global::Galtarix.Eclipse.MainForm.Properties.Resources.rename_16x16;
			this.barButtonItemRenameScanProfile.ImageOptions.LargeImage = global::Galtarix.Eclipse.MainForm.Properties.Resources.rename_32x32;
			this.barButtonItemRenameScanProfile.ItemAppearance.Disabled.BackColor = System.Drawing.Color.Transparent;
			this.barButtonItemRenameScanProfile.ItemAppearance.Disabled.Options.UseBackColor = true;
			this.barButtonItemRenameScanProfile.ItemAppearance.Normal.BackColor = System.Drawing.Color.Transparent;
			this.barButtonItemRenameScanProfile.ItemAppearance.Normal.Options.UseBackColor = true;
			this.barButtonItemRenameScanProfile.Name = "barButtonItemRenameScanProfile";
			// 
			// barButtonItemDeleteScanProfile
			// 
			this.barButtonItemDeleteScanProfile.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
			resources.ApplyResources(this.barButtonItemDeleteScanProfile, "barButtonItemDeleteScanProfile");
			this.barButtonItemDeleteScanProfile.Id = 7;
			this.barButtonItemDeleteScanProfile.ImageOptions.Image = global::Galtarix.Eclipse.MainForm.Properties.Resources.delete_object_16x16;
			this.barButtonItemDeleteScanProfile.ImageOptions.LargeImage = global::Galtarix.Eclipse.MainForm.Properties.Resources.delete_object_32x32;
			this.barButtonItemDeleteScanProfile.ItemAppearance.Disabled.BackColor = System.Drawing.Color.Transparent;
			this.barButtonItemDeleteScanProfile.ItemAppearance.Disabled.Options.UseBackColor = true;
			this.barButtonItemDeleteScanProfile.ItemAppearance.Normal.BackColor = System.Drawing.Color.Transparent;
			this.barButtonItemDeleteScanProfile.ItemAppearance.Normal.Options.UseBackColor = true;
			this.barButtonItemDeleteScanProfile.Name = "barButtonItemDeleteScanProfile";
			// 
			// barButtonItemPublishScanProfile
			// 
			this.barButtonItemPublishScanProfile.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
			resources.ApplyResources(this.barButtonItemPublishScanProfile, "barButtonItemPublishScanProfile");
			this.barButtonItemPublishScanProfile.Id = 8;
			this.barButtonItemPublishScanProfile.ImageOptions.Image = global::Galtarix.Eclipse.MainForm.Properties.Resources.publishscanprofile_16x16;
			this.barButtonItemPublishScanProfile.ImageOptions.LargeImage = global::Galtarix.Eclipse.MainForm.Properties.Resources.publish_scan_profile_32x32;
			this.barButtonItemPublishScanProfile.ItemAppearance.Disabled.BackColor = System.Drawing.Color.Transparent;
			this.barButtonItemPublishScanProfile.ItemAppearance.Disabled.Options.UseBackColor = true;
			this.barButtonItemPublishScanProfile.ItemAppearance.Normal.BackColor = System.Drawing.Color.Transparent;
			this.barButtonItemPublishScanProfile.ItemAppearance.Normal.Options.UseBackColor = true;
			this.barButtonItemPublishScanProfile.Name = "barButtonItemPublishScanProfile";
			// 
			// barButtonItemKFIFirstDocument
			// 
			this.barButtonItemKFIFirstDocument.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
			resources.ApplyResources(this.barButtonItemKFIFirstDocument, "barButtonItemKFIFirstDocument");
			this.barButtonItemKFIFirstDocument.Id = 9;
			this.barButtonItemKFIFirstDocument.ImageOptions.Image = global::Galtarix.Eclipse.MainForm.Properties.Resources.first_16x16;
			this.barButtonItemKFIFirstDocument.ItemAppearance.Disabled.BackColor = System.Drawing.Color.Transparent;
			this.barButtonItemKFIFirstDocument.ItemAppearance.Disabled.Options.UseBackColor = true;
			this.barButtonItemKFIFirstDocument.ItemAppearance.Normal.BackColor = System.Drawing.Color.Transparent;
			this.barButtonItemKFIFirstDocument.ItemAppearance.Normal.Options.UseBackColor = true;
			this.barButtonItemKFIFirstDocument.Name = "barButtonItemKFIFirstDocument";
			// 
			// barButtonItemKFIPreviousDocument
			// 
			this.barButtonItemKFIPreviousDocument.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
			resources.ApplyResources(this.barButtonItemKFIPreviousDocument, "barButtonItemKFIPreviousDocument");
			this.barButtonItemKFIPreviousDocument.Id = 10;
			this.barButtonItemKFIPreviousDocument.ImageOptions.Image = global::Galtarix.Eclipse.MainForm.Properties.Resources.previous_16x16;
			this.barButtonItemKFIPreviousDocument.ItemAppearance.Disabled.BackColor = System.Drawing.Color.Transparent;
			this.barButtonItemKFIPreviousDocument.ItemAppearance.Disabled.Options.UseBackColor = true;
			this.barButtonItemKFIPreviousDocument.ItemAppearance.Normal.BackColor = System.Drawing.Color.Transparent;
			this.barButtonItemKFIPreviousDocument.ItemAppearance.Normal.Options.UseBackColor = true;
			this.barButtonItemKFIPreviousDocument.Name = "barButtonItemKFIPreviousDocument";
			// 
			// barButtonItemKFINextDocument
			// 
			this.barButtonItemKFINextDocument.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
			resources.ApplyResources(this.barButtonItemKFINextDocument, "barButtonItemKFINextDocument");
			this.barButtonItemKFINextDocument.Id = 11;
			this.barButtonItemKFINextDocument.ImageOptions.Image = global::Galtarix.Eclipse.MainForm.Properties.Resources.next_16x16;
			this.barButtonItemKFINextDocument.ItemAppearance.Disabled.BackColor = System.Drawing.Color.Transparent;
			this.barButtonItemKFINextDocument.ItemAppearance.Disabled.Options.UseBackColor = true;
			this.barButtonItemKFINextDocument.ItemAppearance.Normal.BackColor = System.Drawing.Color.Transparent;
			this.barButtonItemKFINextDocument.ItemAppearance.Normal.Options.UseBackColor = true;
			this.barButtonItemKFINextDocument.Name = "barButtonItemKFINextDocument";
			// 
			// barButtonItemKFILastDocument
			// 
			this.barButtonItemKFILastDocument.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
			resources.ApplyResources(this.barButtonItemKFILastDocument, "barButtonItemKFILastDocument");
			this.barButtonItemKFILastDocument.Id = 12;
			this.barButtonItemKFILastDocument.ImageOptions.Image = global::Galtarix.Eclipse.MainForm.Properties.Resources.last_16x16;
			this.barButtonItemKFILastDocument.ItemAppearance.Disabled.BackColor = System.Drawing.Color.Transparent;
			this.barButtonItemKFILastDocument.ItemAppearance.Disabled.Options.UseBackColor = true;
			this.barButtonItemKFILastDocument.ItemAppearance.Normal.BackColor = System.Drawing.Color.Transparent;
			this.barButtonItemKFILastDocument.ItemAppearance.Normal.Options.UseBackColor = true;
			this.barButtonItemKFILastDocument.Name = "barButtonItemKFILastDocument";
			// 
			// barButtonItemKFINextIncompleteIndexField
			// 
			this.barButtonItemKFINextIncompleteIndexField.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
			resources.ApplyResources(this.barButtonItemKFINextIncompleteIndexField, "barButtonItemKFINextIncompleteIndexField");
			this.barButtonItemKFINextIncompleteIndexField.Id = 13;
			this.barButtonItemKFINextIncompleteIndexField.ImageOptions.Image = global::Galtarix.Eclipse.MainForm.Properties.Resources.next_incomplete_16x16;
			this.barButtonItemKFINextIncompleteIndexField.ItemAppearance.Disabled.BackColor = System.Drawing.Color.Transparent;
			this.barButtonItemKFINextIncompleteIndexField.ItemAppearance.Disabled.Options.UseBackColor = true;
			this.barButtonItemKFINextIncompleteIndexField.ItemAppearance.Normal.BackColor = System.Drawing.Color.Transparent;
			this.barButtonItemKFINextIncompleteIndexField.ItemAppearance.Normal.Options.UseBackColor = true;
			this.barButtonItemKFINextIncompleteIndexField.Name = "barButtonItemKFINextIncompleteIndexField";
			// 
			// barDockControlTop
			// 
			this.barDockControlTop.CausesValidation = false;
			resources.ApplyResources(this.barDockControlTop, "barDockControlTop");
			this.barDockControlTop.Manager = this.ExpressBarManager;
			// 
			// barDockControlBottom
			// 
			this.barDockControlBottom.CausesValidation = false;
			resources.ApplyResources(this.barDockControlBottom, "barDockControlBottom");
			this.barDockControlBottom.Manager = this.ExpressBarManager;
			// 
			// barDockControlLeft
			// 
			this.barDockControlLeft.CausesValidation = false;
			resources.ApplyResources(this.barDockControlLeft, "barDockControlLeft");
			this.barDockControlLeft.Manager = this.ExpressBarManager;
			// 
			// barDockControlRight
			// 
			this.barDockControlRight.CausesValidation = false;
			resources.ApplyResources(this.barDockControlRight, "barDockControlRight");
			this.barDockControlRight.Manager = this.ExpressBarManager;
			// 
			// ExpressToolStripBar
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.barDockControlLeft);
			this.Controls.Add(this.barDockControlRight);
			this.Controls.Add(this.barDockControlBottom);
			this.Controls.Add(this.barDockControlTop);
			this.Name = "ExpressToolStripBar";
			((System.ComponentModel.ISupportInitialize)(this.ExpressBarManager)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBoxCurrentScanProfile)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
