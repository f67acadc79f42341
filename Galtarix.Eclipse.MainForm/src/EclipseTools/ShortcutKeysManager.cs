using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Galtarix.Eclipse.EclipseTools
{
    /// <summary>
    /// A command's shortcut keys: Keys, and Keys2 when it has a second one; Keys.None for none.
    /// </summary>
    public struct EclipseKeysPair
    {
        public EclipseKeysPair(Keys keys, Keys keys2)
        {
            Keys = keys;
            Keys2 = keys2;
        }

        public Keys Keys;
        public Keys Keys2;
    }

    /// <summary>
    /// The shortcut keys of the commands, by the scope they work in.
    /// </summary>
    public class ShortcutKeysManager
    {
        private static readonly Lazy<ShortcutKeysManager> Instance = new Lazy<ShortcutKeysManager>(() => new ShortcutKeysManager());

        private readonly Dictionary<EclipseKeysActionScope, Dictionary<EclipseKeysAction, EclipseKeysPair>> _shortcuts = new Dictionary<EclipseKeysActionScope, Dictionary<EclipseKeysAction, EclipseKeysPair>>();

        public static ShortcutKeysManager GetInstance()
        {
            return Instance.Value;
        }

        private ShortcutKeysManager()
        {
            Add(EclipseKeysActionScope.AS_Main, EclipseKeysAction.AS_Main_Release_FileExit, Keys.Control | Keys.F4);
            Add(EclipseKeysActionScope.AS_Main, EclipseKeysAction.AS_Main_Release_FileOpen, Keys.Control | Keys.O);
            Add(EclipseKeysActionScope.AS_Main, EclipseKeysAction.AS_Main_Batch_Refresh, Keys.F5);
            Add(EclipseKeysActionScope.AS_Main, EclipseKeysAction.AS_Main_Batch_Scan, Keys.Control | Keys.E);
            Add(EclipseKeysActionScope.AS_Main, EclipseKeysAction.AS_Main_Batch_New, Keys.Control | Keys.N);
            Add(EclipseKeysActionScope.AS_Main, EclipseKeysAction.AS_Main_Help_ShowAboutDialog, Keys.Control | Keys.F1);
            Add(EclipseKeysActionScope.AS_General, EclipseKeysAction.AS_General_Edit_Redo, Keys.Control | Keys.Y);
            Add(EclipseKeysActionScope.AS_General, EclipseKeysAction.AS_General_Edit_Undo, Keys.Control | Keys.Z);
            Add(EclipseKeysActionScope.AS_General, EclipseKeysAction.AS_General_Page_Delete, Keys.Shift | Keys.Delete);
            Add(EclipseKeysActionScope.AS_General, EclipseKeysAction.AS_General_Page_MoveLeft, Keys.Alt | Keys.Left);
            Add(EclipseKeysActionScope.AS_General, EclipseKeysAction.AS_General_Page_MoveRight, Keys.Alt | Keys.Right);
            Add(EclipseKeysActionScope.AS_General, EclipseKeysAction.AS_General_Document_Delete, Keys.Control | Keys.Delete);
            Add(EclipseKeysActionScope.AS_General, EclipseKeysAction.AS_General_Document_Merge, Keys.Control | Keys.M);
            Add(EclipseKeysActionScope.AS_General, EclipseKeysAction.AS_General_Document_Split, Keys.Control | Keys.L);
        }

        private void Add(EclipseKeysActionScope scope, EclipseKeysAction action, Keys keys)
        {
            if (!_shortcuts.ContainsKey(scope))
                _shortcuts[scope] = new Dictionary<EclipseKeysAction, EclipseKeysPair>();
            _shortcuts[scope][action] = new EclipseKeysPair(keys, Keys.None);
        }

        /// <summary>
        /// The keys of a command in a scope; none when the command has no keys there.
        /// </summary>
        public EclipseKeysPair GetShortcut(EclipseKeysActionScope scope, EclipseKeysAction action)
        {
            Dictionary<EclipseKeysAction, EclipseKeysPair> actions;
            EclipseKeysPair keysPair;
            if (_shortcuts.TryGetValue(scope, out actions) && actions.TryGetValue(action, out keysPair))
                return keysPair;
            return new EclipseKeysPair(Keys.None, Keys.None);
        }

        /// <summary>
        /// The keys as the user reads them, e.g. Ctrl+O.
        /// </summary>
        public string ConvertKeys2String(Keys keys)
        {
            return new KeysConverter().ConvertToString(keys);
        }

        /// <summary>
        /// The keys of the given commands in the scope, in brackets after a space, e.g.
        /// " (Ctrl+E, Ctrl+N)"; empty when none of them has keys.
        /// </summary>
        public string GetStringShortcutKeysWithBrackets(EclipseKeysActionScope scope, params EclipseKeysAction[] actions)
        {
            List<string> texts = new List<string>();
            foreach (EclipseKeysAction action in actions)
            {
                EclipseKeysPair keysPair = GetShortcut(scope, action);
                foreach (Keys keys in new Keys[] { keysPair.Keys, keysPair.Keys2 })
                {
                    if (keys != Keys.None)
                        texts.Add(ConvertKeys2String(keys));
                }
            }
            return texts.Count == 0 ? string.Empty : " (" + string.Join(", ", texts.ToArray()) + ")";
        }

        /// <summary>
        /// The command of the keys pressed, looked for in the main window's scope, then in the
        /// general one.
        /// </summary>
        public bool TryGetAction(Keys keys, out EclipseKeysAction action)
        {
            foreach (EclipseKeysActionScope scope in new EclipseKeysActionScope[] { EclipseKeysActionScope.AS_Main, EclipseKeysActionScope.AS_General })
            {
                Dictionary<EclipseKeysAction, EclipseKeysPair> actions;
                if (!_shortcuts.TryGetValue(scope, out actions))
                    continue;
                foreach (KeyValuePair<EclipseKeysAction, EclipseKeysPair> entry in actions)
                {
                    if (keys != Keys.None && (entry.Value.Keys == keys || entry.Value.Keys2 == keys))
                    {
                        action = entry.Key;
                        return true;
                    }
                }
            }
            action = default(EclipseKeysAction);
            return false;
        }

        public void Exit()
        {
        }
    }
}
