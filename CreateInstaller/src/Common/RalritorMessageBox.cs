using DevExpress.Utils.Localization;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using System;
using System.Windows.Forms;

namespace CreateInstaller.Common
{
    /// <summary>
    ///     Enhanced MessageBox.
    /// </summary>
    public static class RalritorMessageBox
    {
        /// <summary>
        ///     Show exception in MessageBox.
        /// </summary>
        /// <param name="exc">Exception to show.</param>
        /// <param name="caption">MessageBox title.</param>
        public static void Show(Exception exc, string caption)
        {
            Show(exc, "", caption);
        }

        /// <summary>
        ///     Show exception in MessageBox with a prefix message.
        /// </summary>
        /// <param name="exc">Exception to show.</param>
        /// <param name="prefix">Prefix message.</param>
        /// <param name="caption">MessageBox title.</param>
        public static void Show(Exception exc, string prefix, string caption)
        {
            // The "More..." button takes the OK slot, so OK means the details were requested.
            if (DialogResult.OK == Show(prefix + exc.Message, caption, new[] { "More...", "OK" }, MessageBoxDefaultButton.Button2))
            {
                string text = exc.Message + "\r\n";
                if (exc.InnerException != null)
                {
                    Exception deepInner = exc.InnerException;
                    string stackTrace = String.Empty;
                    // Skips inner exceptions whose message is already part of the outer one,
                    // keeping the stack trace just above the deepest repeated one.
                    while (exc.Message.Contains(deepInner.Message) && (deepInner.InnerException != null))
                    {
                        stackTrace = deepInner.InnerException.StackTrace + "\r\n";
                        deepInner = deepInner.InnerException;
                    }
                    text += "\r\n" + deepInner.Message + "\r\n";
                    if (!String.IsNullOrEmpty(stackTrace))
                        text += "\r\n" + stackTrace;
                    if (exc.StackTrace != null)
                        text += "\r\n" + exc.InnerException.StackTrace + "\r\n";
                }
                text += "\r\n" + exc.StackTrace;
                XtraMessageBox.Show(text, caption);
            }
        }

        /// <summary>
        ///     Show text in MessageBox with custom buttons.
        /// </summary>
        /// <param name="text">Text to show.</param>
        /// <param name="caption">MessageBox title.</param>
        /// <param name="labels">Custom labels for MessagBox buttons.</param>
        /// <param name="defaultButton">Default button to focus on.</param>
        /// <returns>Selected option.</returns>
        public static DialogResult Show(string text, string caption, string[] labels, MessageBoxDefaultButton defaultButton)
        {
            // DevExpress reads button text from the global localizer, so it is swapped for this
            // call only and always restored.
            XtraLocalizer<StringId> old = Localizer.Active;
            try
            {
                Localizer.Active = new TempLocalizer(labels);
                // Three labels map to Yes/No/Cancel, two to OK/Cancel, anything else to OK alone.
                return XtraMessageBox.Show(text, caption, 3 == labels.Length ? MessageBoxButtons.YesNoCancel : 2 == labels.Length ? MessageBoxButtons.OKCancel : MessageBoxButtons.OK, MessageBoxIcon.None, defaultButton);
            }
            finally
            {
                Localizer.Active = old;
            }
        }
    }
}
