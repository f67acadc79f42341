using DevExpress.XtraBars.Docking;

namespace Galtarix.Eclipse.EclipseTools
{
    /// <summary>
    /// The batches list in the main window's side bar panel.
    /// </summary>
    public class BatchesListManager
    {
        private readonly DockPanel _panel;

        public BatchesListManager(IRibbonForm ribbonForm)
        {
            _panel = ribbonForm.GetDockPanel(EclipseDockPanelID.SideBar);
        }

        /// <summary>
        /// Keeps in the settings whether the panel is collapsed (auto hidden).
        /// </summary>
        public void UpdateAppSetting()
        {
            AppSettingsManager.GetInstance().BatchesListState.Collapsed = _panel.Visibility == DockVisibility.AutoHide;
        }

        public void Exit()
        {
        }
    }
}
