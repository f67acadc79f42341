namespace Galtarix.Eclipse.Tools
{
    /// <summary>
    /// A step the user can undo and redo. UndoRedoManager keeps it with the manager that carries
    /// the step out (IUndoableManager).
    /// </summary>
    public class UndoableAction
    {
        /// <summary>
        /// The text the undo and redo lists show; made on each read, since it tells the action's
        /// current data.
        /// </summary>
        public string Description
        {
            get { return CreateDescription(); }
        }

        /// <summary>
        /// A hidden action is not listed: it is undone and redone together with the visible action
        /// next to it.
        /// </summary>
        public bool IsHidden { get; protected set; }

        protected virtual string CreateDescription()
        {
            return null;
        }
    }
}
