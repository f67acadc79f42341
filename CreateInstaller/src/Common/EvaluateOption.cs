/*
 * Holds one entry of an option menu: either a separator, or an item whose display text, value
 * name, parameters and tooltip are parsed from one pipe-separated string, plus a tag and a typing
 * mode that controls how the chosen item is inserted into the editor.
 */
using System;

namespace CreateInstaller.Common
{
    internal class EvaluateOption
    {
        internal bool Separator;
        internal string[] Menu;
        internal string Text, ValueName, ValueNameLower, Parameters, ToolTip, Tag;
        internal TypingMode Typing;

        internal enum TypingMode { Normal, Replace, Path }
        internal EvaluateOption() : this(true, null, "", "", TypingMode.Normal) { }
        internal EvaluateOption(string[] menu, string option = "", TypingMode typing = TypingMode.Normal) : this(false, menu, option, "", typing) { }
        internal EvaluateOption(string[] menu, string option = "", string tag = "", TypingMode typing = TypingMode.Normal) : this(false, menu, option, tag, typing) { }

        internal EvaluateOption(bool separator, string[] menu = null, string option = "", string tag = "", TypingMode typing = TypingMode.Normal)
        {
            Separator = separator; Menu = menu ?? new string[0];
            // Appending four pipes guarantees at least five parts, so parts[0] to parts[3] exist
            // even when option has fewer fields or is null; for example "Now|Date" gives Text
            // "Now", ValueName "Date" and empty Parameters and ToolTip, and any fields after the
            // fourth are ignored.
            var parts = (option + "||||").Split('|');
            // ValueNameLower is lower-cased with spaces removed, so "File Name" becomes
            // "filename".
            Text = parts[0]; ValueName = parts[1]; ValueNameLower = ValueName.ToLower().Replace(" ", ""); Parameters = parts[2]; ToolTip = parts[3];
            Tag = tag; Typing = typing;
        }
    }
}
