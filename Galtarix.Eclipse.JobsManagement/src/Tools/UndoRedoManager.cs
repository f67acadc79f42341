using System;
using System.Collections.Generic;

namespace Galtarix.Eclipse.Tools
{
    /// <summary>
    /// The application's undo and redo history. Each step holds the actions done in it, each with
    /// the manager that carries it out; undo and redo hand the actions back to their managers.
    /// Adding a step drops the redo history, and a step leaving the history (dropped or cleared)
    /// is handed to its manager's cleanup.
    /// </summary>
    public class UndoRedoManager
    {
        /// <summary>
        /// One undo step: actions in the order they were done.
        /// </summary>
        private class Step
        {
            public readonly List<KeyValuePair<IUndoableManager, UndoableAction>> Actions;

            public Step(List<KeyValuePair<IUndoableManager, UndoableAction>> actions)
            {
                Actions = actions;
            }

            public bool IsHidden
            {
                get { return Actions.TrueForAll(action => action.Value.IsHidden); }
            }

            /// <summary>
            /// The description of the step's first visible action.
            /// </summary>
            public string Description
            {
                get
                {
                    KeyValuePair<IUndoableManager, UndoableAction> first = Actions.Find(action => !action.Value.IsHidden);
                    return first.Value == null ? null : first.Value.Description;
                }
            }
        }

        private static readonly Lazy<UndoRedoManager> Instance = new Lazy<UndoRedoManager>(() => new UndoRedoManager());

        private readonly object _historyLock = new object();
        /// <summary>
        /// The last step of each list is the next one to undo or redo.
        /// </summary>
        private readonly List<Step> _undoSteps = new List<Step>();
        private readonly List<Step> _redoSteps = new List<Step>();

        public static UndoRedoManager GetInstance()
        {
            return Instance.Value;
        }

        private UndoRedoManager()
        {
        }

        /// <summary>
        /// Raised after the history changed.
        /// </summary>
        public event EventHandler Changed;

        public bool IsUndoing { get; private set; }

        public bool IsRedoing { get; private set; }

        /// <summary>
        /// The descriptions of the visible steps that can be undone, the next one first.
        /// </summary>
        public List<string> UndoDescriptions
        {
            get { return GetDescriptions(_undoSteps); }
        }

        /// <summary>
        /// The descriptions of the visible steps that can be redone, the next one first.
        /// </summary>
        public List<string> RedoDescriptions
        {
            get { return GetDescriptions(_redoSteps); }
        }

        /// <summary>
        /// Records an action that has been done as a new step.
        /// </summary>
        public void Add(IUndoableManager manager, UndoableAction action)
        {
            List<KeyValuePair<IUndoableManager, UndoableAction>> actions = new List<KeyValuePair<IUndoableManager, UndoableAction>>();
            actions.Add(new KeyValuePair<IUndoableManager, UndoableAction>(manager, action));
            Add(actions);
        }

        /// <summary>
        /// Records actions that have been done as one step; the redo history, which can no longer
        /// be redone, is cleaned up as undone.
        /// </summary>
        internal void Add(List<KeyValuePair<IUndoableManager, UndoableAction>> actions)
        {
            List<Step> dropped;
            lock (_historyLock)
            {
                dropped = new List<Step>(_redoSteps);
                dropped.Reverse();
                _redoSteps.Clear();
                _undoSteps.Add(new Step(actions));
            }
            Cleanup(dropped, false);
            OnChanged();
        }

        /// <summary>
        /// Undoes count visible steps, newest first; hidden steps met on the way are undone too.
        /// </summary>
        public void Undo(int count)
        {
            lock (_historyLock)
            {
                IsUndoing = true;
                try
                {
                    while (count > 0 && _undoSteps.Count > 0)
                    {
                        Step step = Pop(_undoSteps);
                        for (int i = step.Actions.Count - 1; i >= 0; i--)
                        {
                            IUndoableManager manager = step.Actions[i].Key;
                            UndoableAction action = step.Actions[i].Value;
                            if (action is CompleteUndoableAction)
                                manager.StartUndo((CompleteUndoableAction)action);
                            manager.EndUndo(action);
                        }
                        _redoSteps.Add(step);
                        if (!step.IsHidden)
                            count--;
                    }
                }
                finally
                {
                    IsUndoing = false;
                }
            }
            OnChanged();
        }

        /// <summary>
        /// Redoes count visible steps, oldest undone first, and then the hidden steps that were
        /// undone with the last of them.
        /// </summary>
        public void Redo(int count)
        {
            lock (_historyLock)
            {
                IsRedoing = true;
                try
                {
                    while (_redoSteps.Count > 0 && (count > 0 || _redoSteps[_redoSteps.Count - 1].IsHidden))
                    {
                        Step step = Pop(_redoSteps);
                        foreach (KeyValuePair<IUndoableManager, UndoableAction> item in step.Actions)
                        {
                            item.Key.StartRedo(item.Value);
                            if (item.Value is CompleteUndoableAction)
                                item.Key.EndRedo((CompleteUndoableAction)item.Value);
                        }
                        _undoSteps.Add(step);
                        if (!step.IsHidden)
                            count--;
                    }
                }
                finally
                {
                    IsRedoing = false;
                }
            }
            OnChanged();
        }

        /// <summary>
        /// Empties the history: undoable steps stay done, redoable ones stay undone.
        /// </summary>
        public void Clear()
        {
            List<Step> undoSteps;
            List<Step> redoSteps;
            lock (_historyLock)
            {
                if (_undoSteps.Count == 0 && _redoSteps.Count == 0)
                    return;
                undoSteps = new List<Step>(_undoSteps);
                undoSteps.Reverse();
                redoSteps = new List<Step>(_redoSteps);
                redoSteps.Reverse();
                _undoSteps.Clear();
                _redoSteps.Clear();
            }
            Cleanup(redoSteps, false);
            Cleanup(undoSteps, true);
            OnChanged();
        }

        /// <summary>
        /// Clears the history when the application ends.
        /// </summary>
        public void Exit()
        {
            Clear();
        }

        private static Step Pop(List<Step> steps)
        {
            Step step = steps[steps.Count - 1];
            steps.RemoveAt(steps.Count - 1);
            return step;
        }

        private static void Cleanup(List<Step> steps, bool done)
        {
            foreach (Step step in steps)
            {
                foreach (KeyValuePair<IUndoableManager, UndoableAction> item in step.Actions)
                {
                    if (item.Value is CompleteUndoableAction)
                        item.Key.StartCleanup((CompleteUndoableAction)item.Value, done);
                    item.Key.EndCleanup(item.Value, done);
                }
            }
        }

        private List<string> GetDescriptions(List<Step> steps)
        {
            List<string> descriptions = new List<string>();
            lock (_historyLock)
            {
                for (int i = steps.Count - 1; i >= 0; i--)
                {
                    if (!steps[i].IsHidden)
                        descriptions.Add(steps[i].Description);
                }
            }
            return descriptions;
        }

        private void OnChanged()
        {
            EventHandler changed = Changed;
            if (changed != null)
                changed(this, EventArgs.Empty);
        }
    }
}
