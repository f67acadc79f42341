namespace Galtarix.Eclipse.Tools
{
    /// <summary>
    /// A manager whose actions UndoRedoManager undoes and redoes. A CompleteUndoableAction goes
    /// through both phases of each pair; a plain UndoableAction only through EndUndo, StartRedo and
    /// EndCleanup.
    /// </summary>
    public interface IUndoableManager
    {
        void StartUndo(CompleteUndoableAction action);

        void EndUndo(UndoableAction action);

        void StartRedo(UndoableAction action);

        void EndRedo(CompleteUndoableAction action);

        /// <summary>
        /// Called once an action leaves the undo history. With done true it stays applied, so
        /// what only its undo needed can go; with done false it stays undone, so what only its
        /// redo needed can go.
        /// </summary>
        void StartCleanup(CompleteUndoableAction action, bool done);

        void EndCleanup(UndoableAction action, bool done);
    }
}
