/*
 * Gives the managers the main window's ribbon and dock panels through enum IDs instead of the
 * controls themselves. Through it they read and set an item's visibility, enabled state, text,
 * check, value and supertip, choose or refresh tabs, and fetch panels to host their own controls.
 */
using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;

using Galtarix.VRS.UI.Common.Tools;

namespace Galtarix.Eclipse.EclipseTools
{
    /// <summary>
    /// The main window's ribbon, as the managers see it: its items, tabs, groups and panels by
    /// their IDs.
    /// </summary>
    public interface IRibbonForm
    {
        /// <summary>
        /// Returns the DevExpress bar item itself, for callers that need more than the setters
        /// below.
        /// </summary>
        BarItem GetRibbonItem(EclipseRibbonItemID ribbonToolID);

        void Initialize_OneItemConstraintRibbonItems();

        RibbonPage GetRibbonTab(EclipseRibbonTabID ribbonPageID);

        EclipseRibbonTabID GetSelectedRibbonTab();

        bool IsRibbonMinimized();

        void SetSelectedRibbonTab(EclipseRibbonTabID ribbonPageID);

        void ForceTabRefresh(EclipseRibbonTabID ribbonTabID);

        /// <summary>
        /// Managers add their controls to the returned panel's ControlContainer and read or set its
        /// Visibility.
        /// </summary>
        DockPanel GetDockPanel(EclipseDockPanelID panelID);

        RibbonControl GetRibbonControl();

        /// <summary>
        /// SetVisible and IsVisible come in three overloads, one for each kind of ID: item, tab and
        /// tab group.
        /// </summary>
        void SetVisible(EclipseRibbonItemID ribbonItemID, bool bVisible);

        bool IsVisible(EclipseRibbonItemID ribbonToolID);

        void SetVisible(EclipseRibbonTabID ribbonTabID, bool bVisible);

        bool IsVisible(EclipseRibbonTabID ribbonTabID);

        void SetVisible(EclipseRibbonTabGroupID ribbonTabGroupID, bool bVisible);

        bool IsVisible(EclipseRibbonTabGroupID ribbonTabGroupID);

        void SetEnable(EclipseRibbonItemID ribbonItemID, bool bEnable);

        bool IsEnable(EclipseRibbonItemID ribbonItemID);

        void SetText(EclipseRibbonItemID ribbonItemID, string strText);

        string GetText(EclipseRibbonItemID ribbonToolID);

        void SetCheck(EclipseRibbonItemID ribbonToolID, bool bCheck);

        bool IsChecked(EclipseRibbonItemID ribbonToolID);

        void SetValue(EclipseRibbonItemID ribbonToolID, object oValue);

        object GetValue(EclipseRibbonItemID ribbonItemID);

        void SetSupertipContents(EclipseRibbonItemID ribbonItemID, string strSupertipContents);

        string GetSupertip(BarItem barItem);

        string GetSupertip(EclipseRibbonItemID ribbonItemID, SupertipType type);

        void SetSuperTipTail(EclipseRibbonItemID ribbonItemID, string strSupertipTail);

        /// <summary>
        /// Two ways to refresh an item's supertip: from a keys action scope and action, or from the
        /// bar item's own shortcut when the flag asks for it.
        /// </summary>
        void UpdateSuperTipContents(EclipseRibbonItemID ribbonItemID, EclipseKeysActionScope useScope, EclipseKeysAction useAction);

        void UpdateSuperTipContents(EclipseRibbonItemID ribbonItemID, bool useBarItemShortcut);

        PopupContainerControl GetPopupContainerControlIndexFields();
    }
}
