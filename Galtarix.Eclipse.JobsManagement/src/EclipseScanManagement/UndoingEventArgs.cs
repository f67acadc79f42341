using System;

namespace Galtarix.Eclipse.EclipseScanManagement
{
    /// <summary>
    /// A correction is about to be undone; UndoableAction is its undo data.
    /// </summary>
    public class UndoingEventArgs : EventArgs
    {
        public UndoingEventArgs(object undoableAction)
        {
            UndoableAction = undoableAction;
        }

        public object UndoableAction { get; private set; }
    }
}
