using System.Collections.Generic;

namespace Galtarix.Eclipse.Tools
{
    /// <summary>
    /// Gathers the actions of an operation that runs in the background, so that they become one
    /// undo step when the operation ends (Commit).
    /// </summary>
    public class UndoSession
    {
        private readonly List<KeyValuePair<IUndoableManager, UndoableAction>> _actions = new List<KeyValuePair<IUndoableManager, UndoableAction>>();
        private bool _committed;

        /// <summary>
        /// Adds an action to the session. done tells whether the action has already been carried
        /// out; if not, its manager carries it out now, as a redo.
        /// </summary>
        public void Add(IUndoableManager manager, UndoableAction action, bool done)
        {
            if (!done)
            {
                manager.StartRedo(action);
                if (action is CompleteUndoableAction)
                    manager.EndRedo((CompleteUndoableAction)action);
            }
            lock (_actions)
            {
                _actions.Add(new KeyValuePair<IUndoableManager, UndoableAction>(manager, action));
            }
        }

        /// <summary>
        /// Records the session's actions as one undo step. A session is committed once; an empty
        /// one records nothing.
        /// </summary>
        public void Commit()
        {
            List<KeyValuePair<IUndoableManager, UndoableAction>> actions;
            lock (_actions)
            {
                if (_committed || _actions.Count == 0)
                    return;
                _committed = true;
                actions = new List<KeyValuePair<IUndoableManager, UndoableAction>>(_actions);
            }
            UndoRedoManager.GetInstance().Add(actions);
        }
    }
}
