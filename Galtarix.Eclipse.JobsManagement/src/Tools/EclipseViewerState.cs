using System;

using Galtarix.Eclipse.EclipseTools;

namespace Galtarix.Eclipse.Tools
{
    /// <summary>
    /// Where the viewers were: the working mode, the ribbon tab selected in it and the image
    /// viewer in use. Kept with undoable actions and, one per working mode, in the job session.
    /// </summary>
    [Serializable]
    public class EclipseViewerState
    {
        public EclipseViewerState()
        {
            WorkingMode = EclipseWorkingMode.NONE;
            SelectedTab = EclipseRibbonTabID.tabNone;
            SelectedImageViewer = EclipseImageViewerID.None;
        }

        public EclipseViewerState(EclipseWorkingMode workingMode, EclipseRibbonTabID selectedTab, EclipseImageViewerID selectedImageViewer)
        {
            WorkingMode = workingMode;
            SelectedTab = selectedTab;
            SelectedImageViewer = selectedImageViewer;
        }

        public EclipseWorkingMode WorkingMode { get; set; }

        public EclipseRibbonTabID SelectedTab { get; set; }

        public EclipseImageViewerID SelectedImageViewer { get; set; }
    }

    /// <summary>
    /// The main window's panels in a working mode: the indexing (key from image) panel's width.
    /// </summary>
    public class EclipseWorkingModeState
    {
        public EclipseWorkingModeState()
        {
            IndexingPanelState = new EclipsePanelState();
        }

        public EclipsePanelState IndexingPanelState { get; private set; }
    }

    public class EclipsePanelState
    {
        public int Width { get; set; }
    }
}
