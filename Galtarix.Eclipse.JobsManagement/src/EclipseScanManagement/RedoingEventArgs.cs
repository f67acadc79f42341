using System;

namespace Galtarix.Eclipse.EclipseScanManagement
{
    /// <summary>
    /// A correction is about to be redone; UndoableAction is its undo data.
    /// </summary>
    public class RedoingEventArgs : EventArgs
    {
        public RedoingEventArgs(object undoableAction)
        {
            UndoableAction = undoableAction;
        }

        public object UndoableAction { get; private set; }
    }
}
