using Galtarix.Eclipse.EclipseTools;

namespace Galtarix.Eclipse.Tools
{
    /// <summary>
    /// An action the manager undoes, redoes and cleans up in two phases (start and end), and that
    /// remembers where the viewers were when it was done, so undo and redo can bring them back.
    /// </summary>
    public class CompleteUndoableAction : UndoableAction
    {
        /// <summary>
        /// A null viewer state is kept as an empty one (working mode NONE).
        /// </summary>
        public CompleteUndoableAction(EclipseViewerState viewerState)
        {
            ViewerState = viewerState ?? new EclipseViewerState();
        }

        public EclipseViewerState ViewerState { get; private set; }
    }
}
