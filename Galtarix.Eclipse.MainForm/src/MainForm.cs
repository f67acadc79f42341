/*
 * Part of the application's main ribbon form. It fills ribbon supertips with their keyboard
 * shortcut text, tears the application down on exit, and repaints large split button skin frames
 * when the look and feel changes. It also applies UI settings such as themes, quick access toolbar
 * items, recent jobs and bar item sizes. Startup setup and the system colour handler both choose
 * the theme, and both let Windows high contrast override the stored one. Exit releases the form's
 * manager fields in a fixed order and sets each to null, leaving LogManager for last so logging
 * keeps working through teardown and its error handling.
 */
namespace Galtarix.Eclipse.MainForm {
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;
    using System.Linq;
    using DevExpress.Skins;
    using DevExpress.Utils;
    using DevExpress.Utils.Drawing;
    using DevExpress.XtraBars;
    using DevExpress.XtraBars.Ribbon;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Repository;
    using DevExpress.XtraTab.ViewInfo;
    using Galtarix.VRS.UI.Common.Tools;
    using Galtarix.VRS.UI.Common.OEMBase;
    using Galtarix.Eclipse.EclipseScanManagement;
    using Galtarix.Eclipse.EclipseTools;
    using Galtarix.Eclipse.GeneralUI;
    using Galtarix.Eclipse.ImagesViewers;
    using Galtarix.Eclipse.JobsManagement;
    using Galtarix.Eclipse.EclipseStorage;
    using Galtarix.Eclipse.CommonException;
    using Galtarix.Eclipse.Toolkit;
    using Galtarix.Eclipse.Tools;

    /// <summary>
    /// The main form of the application.
    /// </summary>
    public partial class MainForm : DevExpress.XtraBars.Ribbon.RibbonForm, IRibbonForm, IMainForm, IMessageFilter {
        #region Public Method
        /// <summary>
        /// Initialize supertips.
        /// </summary>
        /// <param name="ribbonItemID">Ribbon item ID.</param>
        public void Initialize_SuperTip(EclipseRibbonItemID ribbonItemID) {
            // Items from EMC_PageThumbnailStamp to EMC_DocThumbnailSaveAsIndexed get no supertip
            // here. The one exception is EMC_DocThumbnailRevisions, which reaches the shared
            // copy/move case below. The test relies on the enum's numeric order, so adding or
            // reordering enum members changes which items are skipped.
            if ((ribbonItemID >= EclipseRibbonItemID.EMC_PageThumbnailStamp && ribbonItemID <= EclipseRibbonItemID.EMC_DocThumbnailSaveAsIndexed) && ribbonItemID != EclipseRibbonItemID.EMC_DocThumbnailRevisions) {
                return;
            }

            string superTip = String.Empty;
            string altSuperTip = String.Empty;
            string strShortcut = String.Empty;

            // Items with a keyboard shortcut pass their key scope and action so
            // UpdateSuperTipContents can attach the shortcut text. Items without one pass true
            // instead. The default case does the same for every ID not listed.
            switch (ribbonItemID) {
                case EclipseRibbonItemID.MT_File_Exit:	// Ctrl+F4
                    UpdateSuperTipContents(ribbonItemID, EclipseKeysActionScope.AS_Main, EclipseKeysAction.AS_Main_Release_FileExit);
                    break;

                case EclipseRibbonItemID.MT_File_Open:	// Ctrl+O
                    UpdateSuperTipContents(ribbonItemID, EclipseKeysActionScope.AS_Main, EclipseKeysAction.AS_Main_Release_FileOpen);
                    break;

                case EclipseRibbonItemID.MT_Batch_Refresh:    // F5
                    UpdateSuperTipContents(ribbonItemID, EclipseKeysActionScope.AS_Main, EclipseKeysAction.AS_Main_Batch_Refresh);
                    break;

                case EclipseRibbonItemID.MT_Tool_Scan:	// Ctrl+E
                    UpdateSuperTipContents(ribbonItemID, EclipseKeysActionScope.AS_Main, EclipseKeysAction.AS_Main_Batch_Scan);
                    break;

                case EclipseRibbonItemID.MT_Tool_New:	// Ctrl+N
                    UpdateSuperTipContents(ribbonItemID, EclipseKeysActionScope.AS_Main, EclipseKeysAction.AS_Main_Batch_New);
                    break;

                case EclipseRibbonItemID.MT_Tool_Redo:	// Ctrl+Y
                    UpdateSuperTipContents(ribbonItemID, EclipseKeysActionScope.AS_General, EclipseKeysAction.AS_General_Edit_Redo);
                    break;

                case EclipseRibbonItemID.MT_Tool_Undo:	// Ctrl+Z
                    UpdateSuperTipContents(ribbonItemID, EclipseKeysActionScope.AS_General, EclipseKeysAction.AS_General_Edit_Undo);
                    break;

                case EclipseRibbonItemID.MT_Tools_DataEntry:
                    UpdateSuperTipContents(ribbonItemID, true);
                    break;

                case EclipseRibbonItemID.MT_Tools_Analyze:
                    UpdateSuperTipContents(ribbonItemID, true);
                    break;

                case EclipseRibbonItemID.MT_Tool_About:	// Ctrl+F1
                    UpdateSuperTipContents(ribbonItemID, EclipseKeysActionScope.AS_Main, EclipseKeysAction.AS_Main_Help_ShowAboutDialog);
                    break;

                case EclipseRibbonItemID.MT_General_PreRelVal:
                    UpdateSuperTipContents(ribbonItemID, true);
                    break;

                case EclipseRibbonItemID.MT_Page_Delete: // Shift+Delete
                    UpdateSuperTipContents(ribbonItemID, EclipseKeysActionScope.AS_General, EclipseKeysAction.AS_General_Page_Delete);
                    break;

                case EclipseRibbonItemID.MT_Document_Delete:	// Ctrl+Delete
                    UpdateSuperTipContents(ribbonItemID, EclipseKeysActionScope.AS_General, EclipseKeysAction.AS_General_Document_Delete);
                    break;

                case EclipseRibbonItemID.MT_Document_Merge:	// Ctrl+M
                    UpdateSuperTipContents(ribbonItemID, EclipseKeysActionScope.AS_General, EclipseKeysAction.AS_General_Document_Merge);
                    break;

                case EclipseRibbonItemID.MT_Document_Split:	// Ctrl+L
                    UpdateSuperTipContents(ribbonItemID, EclipseKeysActionScope.AS_General, EclipseKeysAction.AS_General_Document_Split);
                    break;

                case EclipseRibbonItemID.MT_Page_Insert:
                    // Insert has two shortcuts, before and after, so its supertip is built here by
                    // hand. It is the normal supertip text followed by both shortcut keys in
                    // brackets, then stored on the item.
                    superTip = this.GetSupertip(ribbonItemID, SupertipType.STP_Normal);
                    superTip += ShortcutKeysManager.GetStringShortcutKeysWithBrackets(EclipseKeysActionScope.AS_General, EclipseKeysAction.AS_General_Page_InsertBefore, EclipseKeysAction.AS_General_Page_InsertAfter);
                    this.SetSupertipContents(ribbonItemID, superTip);
                    break;

                case EclipseRibbonItemID.MT_Page_MoveLeft:	// Alt+Left
                    UpdateSuperTipContents(ribbonItemID, EclipseKeysActionScope.AS_General, EclipseKeysAction.AS_General_Page_MoveLeft);
                    break;

                case EclipseRibbonItemID.MT_Page_MoveRight:	// Alt+Right
                    UpdateSuperTipContents(ribbonItemID, EclipseKeysActionScope.AS_General, EclipseKeysAction.AS_General_Page_MoveRight);
                    break;

                case EclipseRibbonItemID.MT_General_CopyMoveImageBatch:
                case EclipseRibbonItemID.EMC_DocThumbnailRevisions:
                    // Both IDs share one supertip: the normal text plus the bracketed copy and
                    // move image batch shortcuts, looked up in the AS_Main scope.
                    superTip = this.GetSupertip(ribbonItemID, SupertipType.STP_Normal);
                    superTip += ShortcutKeysManager.GetStringShortcutKeysWithBrackets(EclipseKeysActionScope.AS_Main, EclipseKeysAction.AS_General_Page_CopyImageBatch, EclipseKeysAction.AS_General_Page_MoveImageBatch);
                    this.SetSupertipContents(ribbonItemID, superTip);
                    break;

                case EclipseRibbonItemID.MT_General_ReportGallery:
                    UpdateSuperTipContents(ribbonItemID, true);
                    break;

                // The debug item gets no supertip update at all, unlike the default case.
                case EclipseRibbonItemID.MT_General_Debug:
                    //clear to release
                    break;

                default:
                    UpdateSuperTipContents(ribbonItemID, true);
                    break;
            }
        }

        /// <summary>
        /// Exit main form.
        /// </summary>
        public void Exit() {
            // The status stays IS_ExitingUp through all teardown steps. It becomes IS_Exited after
            // the toolkit is terminated, or IS_ExitingUpFailed if any step throws.
            ApplicationStatus = InitStatus.IS_ExitingUp;
            try {
                // Auto export is stopped only in validation mode for the KTM role. This happens
                // before any manager is torn down, including ReleaseManager itself further below.
                if ((Storage.AppMode == AppMode.Validation) && (AppSettingsManager.GetInstance().RoleType == RoleType.KTM)) {
                    ReleaseManager.StopAutoExport();
                }

                // The watcher is stopped and its handler detached before the reference is dropped,
                // so later ClipboardChanged raises no longer call this form's handler.
                if (this.clipChange != null) {
                    this.clipChange.Exit();
                    this.clipChange.ClipboardChanged -= this.clipChange_ClipboardChanged;
                    this.clipChange = null;
                }

                // Toolbar location, ribbon state, batch list settings and app settings are saved
                // while all managers still exist. If these steps ran after the teardown below, the
                // null checks would skip BatchesListManager and JobsManager because those fields
                // are set to null there.
                Save_ToolbarLocation();
                AppSettingsManager.IsRibbonMinimized = this.ribbonControlMain.Minimized;

                if (this.BatchesListManager != null)
                    this.BatchesListManager.UpdateAppSetting();

                SaveAppSettings();

                // The open job is closed here, before JobsManager itself is exited further down.
                if (this.JobsManager != null)
                    this.JobsManager.CloseJob();


                LogManager.Log(this, "Exiting all managers", LogLevel2.Info);

                // Each manager is exited and its field set to null, in this order. If any Exit
                // throws, control jumps to the catch blocks, so the managers after it are neither
                // exited nor cleared.
                if (RecentJobsManager != null) {
                    RecentJobsManager.Exit();
                    RecentJobsManager = null;
                }

                if (RibbonBarManager != null) {
                    RibbonBarManager.Exit();
                    RibbonBarManager = null;
                }

                if (this.KeyFromImageManager != null) {
                    this.KeyFromImageManager.Exit();
                    this.KeyFromImageManager = null;
                }

                if (this.SingleImageViewerManager != null) {
                    this.SingleImageViewerManager.Exit();
                    this.SingleImageViewerManager = null;
                }

                if (this.BatchThumbnailViewerManager != null) {
                    this.BatchThumbnailViewerManager.Exit();
                    this.BatchThumbnailViewerManager = null;
                }

                if (this.StatusBarManager != null) {
                    this.StatusBarManager.Exit();
                    this.StatusBarManager = null;
                }

                if (this.PerformanceManager != null) {
                    this.PerformanceManager.Exit();
                    this.PerformanceManager = null;
                }

                if (this.BatchesListManager != null) {
                    this.BatchesListManager.Exit();
                    this.BatchesListManager = null;
                }

                if (HelpManager != null) {
                    HelpManager.Exit();
                    HelpManager = null;
                }

                if (this.JobsManager != null) {
                    this.JobsManager.Exit();
                    this.JobsManager = null;
                }

                if (this.EclipseScanManager != null) {
                    this.EclipseScanManager.Exit();
                    this.EclipseScanManager = null;
                }

                if (this.UndoRedoManager != null) {
                    this.UndoRedoManager.Exit();
                    this.UndoRedoManager = null;
                }

                if (this.WaitingDialogManager != null) {
                    this.WaitingDialogManager.Exit();
                    this.WaitingDialogManager = null;
                }

                if (this.ReleaseFormManager != null) {
                    this.ReleaseFormManager.Exit();
                    this.ReleaseFormManager = null;
                }

                if (this.ReleaseManager != null) {
                    this.ReleaseManager.Exit();
                    this.ReleaseManager = null;
                }

                if (this.ViewersManager != null) {
                    this.ViewersManager.Exit();
                    this.ViewersManager = null;
                }

                if (this.EclipseToolsManager != null) {
                    this.EclipseToolsManager.Exit();
                    this.EclipseToolsManager = null;
                }

                // Besides the form's own EclipseToolsManager field, this also exits the shared
                // instance returned by GetInstance in the common tools library.
                Galtarix.VRS.UI.Common.Tools.EclipseToolsManager.GetInstance().Exit();

                if (this.ShortcutKeysManager != null) {
                    this.ShortcutKeysManager.Exit();
                    this.ShortcutKeysManager = null;
                }

                LogManager.Log(this, "All managers exited successfully", LogLevel2.Info);

                // OCR, the toolkit, the thumbnail database and storage are shut down only after
                // all managers have exited.
                EclipseUtilities.DisposeOCR();

                ToolkitManager.TerminateToolkit();
                ApplicationStatus = InitStatus.IS_Exited;

                // The status is already IS_Exited at this point, but a failure in the thumbnail
                // database or storage still moves it to IS_ExitingUpFailed through the catch
                // blocks.
                ThumbDbManager.Exit();
                TerminateStorage();

                // Detaching the handler added in UpdateUI_CheckAccessibility stops theme reloading
                // on system colour changes once teardown is done.
                this.SystemColorsChanged -= this.MainForm_SystemColorsChanged;
                LogManager.Log(this, "Exiting all managers finished successfully!", LogLevel2.Info);

            } catch (EclipseCommonException exc) {
                // Both catch blocks do the same work: mark the failure, log it, and show the
                // exception with this form as owner. An exception thrown by the logging or the
                // message box itself is not caught here.
                ApplicationStatus = InitStatus.IS_ExitingUpFailed;
                LogManager.Log(this, "Failure to exit all managers", LogLevel2.Info);
                LogManager.Log(this, exc.Message, LogLevel2.Error);
                EclipseMessageBox.ShowException(this, exc);
            } catch (Exception exc) {
                ApplicationStatus = InitStatus.IS_ExitingUpFailed;
                LogManager.Log(this, "Failure to exit all managers", LogLevel2.Info);
                LogManager.Log(this, exc.Message, LogLevel2.Error);
                EclipseMessageBox.ShowException(this, exc);
            } finally {
                // Being in finally, this runs whether or not teardown failed. Coming last means
                // every log call above, including those in the catch blocks, still has a logger.
                if (LogManager != null) {
                    LogManager.Exit();
                    LogManager = null;
                }
            }
        }

        /// <summary>
        /// Terminate storage
        /// </summary>
        private void TerminateStorage() {
            // Callbacks are unregistered before Terminate is called. Exit calls this only after
            // ApplicationStatus has become IS_Exited.
            Storage.UnregisterCallBacks();
            Storage.Terminate();
        }

        /// <summary>
        /// Close the main form in a thread-safe way.
        /// </summary>
        private void CloseMainForm() {
            // On a worker thread the call is queued to the UI thread with BeginInvoke and returns
            // at once without waiting. The queued call then sees InvokeRequired as false and
            // closes the form.
            if (this.InvokeRequired) {
                this.BeginInvoke(new CloseMainFormCallback(this.CloseMainForm));
            } else {
                this.Close();
            }
        }

        /// <summary>
        /// Updates image painting for large split buttons
        /// </summary>
        private void Default_StyleChanged(object sender, EventArgs e) {
            string skinName = DevExpress.LookAndFeel.UserLookAndFeel.Default.ActiveSkinName;

            // Images updated for LargeSplitButton2
            SkinElement splitButtonElem = SkinManager.GetSkinElement(SkinProductId.Ribbon, DevExpress.LookAndFeel.UserLookAndFeel.Default, "LargeSplitButton2");
            // Frame 4 of the LargeButton skin image is copied over frame 2 of both large split
            // button images, so that state of split buttons takes the large button's picture.
            SkinElement largeButtonElem = SkinManager.GetSkinElement(SkinProductId.Ribbon, DevExpress.LookAndFeel.UserLookAndFeel.Default, "LargeButton");
            DevExpress.Utils.Images largeButtonFrames = largeButtonElem.Image.GetImages().Images;
            // Frames are stacked vertically with equal height, so a frame's top edge is its index
            // times the frame height. With 30-pixel frames, targetFrame 2 is drawn at y = 60.
            int sourceFrame = 4;
            int targetFrame = 2;
            Image singleButtonResource = largeButtonFrames[sourceFrame];

            // The main image consists of 5 states stacked on top of each other.
            int height = singleButtonResource.Size.Height;

            using (Graphics g = Graphics.FromImage(splitButtonElem.Image.Image)) {
                // This will replace the contents of the destination rectangle,
                // preserving the alpha channel.
                g.CompositingMode = System.Drawing.Drawing2D.CompositingMode.SourceCopy;
                // Only the frame at targetFrame is overwritten. The other frames of the strip
                // are left unchanged.
                g.DrawImage(singleButtonResource, new Point(0, (targetFrame * height)));
                splitButtonElem.ActualInfo.UseSolidColors = false;
            }

            // Images updated for LargeSplitButton
            splitButtonElem = SkinManager.GetSkinElement(SkinProductId.Ribbon, DevExpress.LookAndFeel.UserLookAndFeel.Default, "LargeSplitButton");
            // largeButtonElem is unchanged, so this reads the same LargeButton frame again for the
            // second split button.
            largeButtonFrames = largeButtonElem.Image.GetImages().Images;
            singleButtonResource = largeButtonFrames[sourceFrame];
            height = singleButtonResource.Size.Height;

            using (Graphics g = Graphics.FromImage(splitButtonElem.Image.Image)) {
                // This will replace the contents of the destination rectangle,
                // preserving the alpha channel.
                g.CompositingMode = System.Drawing.Drawing2D.CompositingMode.SourceCopy;
                g.DrawImage(singleButtonResource, new Point(0, (targetFrame * height)));
                splitButtonElem.ActualInfo.UseSolidColors = false;
            }

            // Force a style change event to make components refresh themselves immediately
            DevExpress.LookAndFeel.LookAndFeelHelper.ForceDefaultLookAndFeelChanged();
        }

        /// <summary>
        /// Show/Hide the Scan profile items depending on the passed arguments
        /// </summary>
        /// <param name="bShowCombobox">Flag to show/hide Combobox</param>
        /// <param name="bShowButtons">Flag to show/hide Buttons</param>
        public void UpdateUI_ShowScanProfileItems(bool bShowCombobox, bool bShowButtons) {
            // Showing scan profile items here only means taking the express scan profile toolbar
            // out of indexing mode. UpdateUI_ShowKFIItems below does the reverse.
            this.expressScanProfileToolbar.ExitIndexingMode();
        } // UpdateUI_ShowScanProfileItems

        /// <summary>
        /// Show/Hide the KFI items depending upon presence of KFI key profile
        /// </summary>
        public void UpdateUI_ShowKFIItems() {
            // After entering indexing mode, the ribbon's key buttons are refreshed. This needs
            // RibbonBarManager to be non-null, which is no longer true after Exit.
            this.expressScanProfileToolbar.EnterIndexingMode();
            this.RibbonBarManager.UpdateUI_KeyButtons();
        }

        #endregion

        #region Private Method

        /// <summary>
        /// Update misc UI.
        /// </summary>
        private void UpdateUI_Misc() {
            // IDs parsed from the saved setting are appended to the quick access toolbar in list
            // order. An ID with no matching ribbon item is skipped silently.
            List<EclipseRibbonItemID> additionalQATList = ParseAdditionalQATRibbonItemIDString(AppSettingsManager.AdditionalQATButtons);
            foreach (EclipseRibbonItemID item in additionalQATList) {
                BarItem barItem = GetRibbonItem(item);
                if (barItem != null) {
                    ribbonControlMain.Toolbar.ItemLinks.Add(barItem);
                }
            }

            //Configue last opened jobs
            string[] recentJobsList = AppSettingsManager.RecentJobsChecked.Split(',');
            // An empty setting splits into a one-element array holding an empty string, not an
            // empty array, and that array is passed on unchanged.
            RecentJobsManager.InitializeMostRecentItems(recentJobsList);

            //Get current theme name
            string currentTheme = AppSettingsManager.ThemeName;

            #region For A11Y

            // High contrast overrides the saved theme: the white high-contrast theme is used if
            // the system Window colour is exactly white, otherwise the black one.
            // MainForm_SystemColorsChanged applies the same rule when system colours change later.
            if (SystemInformation.HighContrast) {
                if (Color.FromKnownColor(KnownColor.Window).ToArgb() == Color.White.ToArgb()) {
                    currentTheme = HIGH_CONTRAST_WHITE_THEME_NAME;
                } else {
                    currentTheme = HIGH_CONTRAST_BLACK_THEME_NAME;
                }
            }

            #endregion For A11Y

            // Only the STANDALONE installation type switches the application menu to large images
            // with text descriptions. Other types keep the menu's current draw mode.
            if (Galtarix.Eclipse.Toolkit.Utils.GetInstallationType() == "STANDALONE") {
                    menuApplication.MenuDrawMode = MenuDrawMode.LargeImagesTextDescription;
                }
            // LoadTheme comes before RaiseThemeChanged, and MainForm_SystemColorsChanged keeps the
            // same order.
            ThemesManager.LoadTheme(currentTheme);
            ThemesManager.RaiseThemeChanged(currentTheme);

            //Share ribbon item's supertip scount shortcutkeys from the right click button
            CopyRibbonItemTooltipAndShortcutkeys(EclipseRibbonItemID.EMC_NewScanProfile, this.barButtonItemNewScanProfile);
            CopyRibbonItemTooltipAndShortcutkeys(EclipseRibbonItemID.EMC_SaveScanProfile, this.barButtonItemSaveScanProfile);
            CopyRibbonItemTooltipAndShortcutkeys(EclipseRibbonItemID.EMC_SaveScanProfileAs, this.barButtonItemSaveScanProfileAs);
        }

        /// <summary>
        /// Copies the normal supertip of barItemCopyFrom, plus its shortcut if it has one, onto the
        /// ribbon item found for eclipseRibbonItemID. Nothing happens when no ribbon item matches.
        /// A copied shortcut's text is appended in brackets after a space, unless the supertip
        /// already contains it. For example, "Save" with a shortcut whose text is "Ctrl+S" becomes
        /// "Save (Ctrl+S)", and a second run leaves it unchanged.
        /// </summary>
        private void CopyRibbonItemTooltipAndShortcutkeys(EclipseRibbonItemID eclipseRibbonItemID, BarItem barItemCopyFrom) {
            string supertip = string.Empty;
            BarItem barItem = GetRibbonItem(eclipseRibbonItemID);
            if (barItem != null) {
                Galtarix.VRS.UI.Common.Tools.EclipseToolsManager.GetSupertip(barItemCopyFrom, SupertipType.STP_Normal, out supertip);
                if (barItemCopyFrom.ItemShortcut != null && barItemCopyFrom.ItemShortcut.IsExist) {
                    barItem.ItemShortcut = barItemCopyFrom.ItemShortcut;
                    string shortcutString = "(" + barItem.ItemShortcut.ToString() + ")";
                    if (!supertip.Contains(shortcutString)) {
                        supertip = supertip + " " + shortcutString;
                    }

                    Galtarix.VRS.UI.Common.Tools.EclipseToolsManager.SetSupertip(barItem, SupertipType.STP_Normal, supertip);
                } else {
                    // Without a shortcut on the source, the target keeps its own ItemShortcut and
                    // receives only the source's supertip text, unchanged.
                    Galtarix.VRS.UI.Common.Tools.EclipseToolsManager.SetSupertip(barItem, SupertipType.STP_Normal, supertip);
                }
            }
        }

        /// <summary>
        /// Every group on every ribbon page loses its caption button and has text clipping turned
        /// off. Groups added to the ribbon after this runs are not affected.
        /// </summary>
        private void UpdateUI_TabCaption() {
            foreach (RibbonPage ribbonPage in this.ribbonControlMain.Pages) {
                foreach (RibbonPageGroup ribbonPageGroup in ribbonPage.Groups) {
                    ribbonPageGroup.ShowCaptionButton = false;
                    ribbonPageGroup.AllowTextClipping = false;
                }
            }
        }

        /// <summary>
        /// Applies the item's font to its editor. For a check editor it also sets the item's width
        /// to the caption's measured text width plus padding read from a resource string. With a
        /// 70-pixel caption and a resource value of 16, Width becomes 86. Other editor types are
        /// left untouched.
        /// </summary>
        private void UpdateUI_BarCheckItem(BarEditItem item) {
            try {
                if (item.Edit is RepositoryItemCheckEdit) {
                    RepositoryItemCheckEdit repCheckEdit = (RepositoryItemCheckEdit)item.Edit;
                    repCheckEdit.Appearance.Font = item.Font;

                    // A temporary graphics context is added only for measuring and released right
                    // after. The caption is measured with the font assigned just above, so that
                    // assignment must come first.
                    GraphicsInfo gInfo = new GraphicsInfo();
                    gInfo.AddGraphics(null);
                    int width = DevExpress.Utils.Text.TextUtils.GetStringSize(gInfo.Graphics, repCheckEdit.Caption, repCheckEdit.Appearance.Font).Width;
                    gInfo.ReleaseGraphics();

                    // int.Parse throws if the resource string is not an integer. The catch below
                    // then logs it, and the item keeps its previous width while the new font stays
                    // applied.
                    item.Width = width + int.Parse(Galtarix.Eclipse.MainForm.Properties.Resources.MainForm_DocumentSeparator_WhenValueChange_RadioButton_Width);
                }
                else if (item.Edit is RepositoryItemComboBox) {
                    RepositoryItemComboBox repComboBox = (RepositoryItemComboBox)item.Edit;
                    repComboBox.Appearance.Font = item.Font;
                }
            } catch(Exception exception) {
                // Any failure is logged at error level and not rethrown, so the caller carries on
                // with its remaining items.
                LogManager.GetInstance().Log(this, exception, LogLevel2.Error);
            }
        }

        /// <summary>
        /// Update a11Y check.
        /// </summary>
        private void UpdateUI_CheckAccessibility() {
            // Exit removes this subscription again near the end of teardown.
            this.SystemColorsChanged += MainForm_SystemColorsChanged;
        }

        /// <summary>
        /// Recomputes the theme on every system colour change. The base theme is
        /// lastNormalThemeName when set, otherwise the saved ThemeName. High contrast replaces it
        /// with the white or black high-contrast theme, using the same Window-colour test as
        /// UpdateUI_Misc, so switching high contrast off brings the base theme back.
        /// </summary>
        private void MainForm_SystemColorsChanged(object sender, EventArgs e) {
            string currentTheme = string.IsNullOrEmpty(this.lastNormalThemeName) ? AppSettingsManager.ThemeName : lastNormalThemeName;

            if (SystemInformation.HighContrast) {
                if (Color.FromKnownColor(KnownColor.Window).ToArgb() == Color.White.ToArgb()) {
                    currentTheme = HIGH_CONTRAST_WHITE_THEME_NAME;
                } else {
                    currentTheme = HIGH_CONTRAST_BLACK_THEME_NAME;
                }
            }

            ThemesManager.LoadTheme(currentTheme);
            ThemesManager.RaiseThemeChanged(currentTheme);
        }

        /// <summary>
        /// Update general UI.
        /// </summary>
        private void UpdateUI_General() {
            // Both tooltip delays are taken from app settings as stored, with no range check here.
            this.toolTipControllerMain.InitialDelay = AppSettingsManager.TooltipInitialDelay;
            this.toolTipControllerMain.AutoPopDelay = AppSettingsManager.TooltipDelay;

            this.Icon = this.OEMResourceManager.ApplicationIcon;

            // The look-and-feel panel is hidden before the skin is set. OEM resources then supply
            // the window title and the ribbon's application icon.
            HideLookAndFeelPanel();
            this.Icon = this.OEMResourceManager.ApplicationIcon;
            // The skin comes straight from the saved ThemeName, without the high-contrast override
            // that UpdateUI_Misc applies later.
            this.lookAndFeel.LookAndFeel.SkinName = AppSettingsManager.ThemeName;
            this.Text = this.OEMResourceManager.ApplicationName;
            // The as cast leaves ApplicationIcon null when ApplicationMenuImage is not a Bitmap.
            this.ribbonControlMain.ApplicationIcon = this.OEMResourceManager.ApplicationMenuImage as Bitmap;
        }

        #endregion


        #region UpdateUI for Updated Icons

        /// <summary>
        /// Update Icons.
        /// </summary>
        private void UpdateUI_UpdateIcons() {
        }
        #endregion
    }
}
