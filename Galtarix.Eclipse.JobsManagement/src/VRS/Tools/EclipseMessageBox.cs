/*
 * Shows the application's message boxes, all under one caption, with every public overload routed
 * through Show. Show falls back to the registered main window when no owner is passed. If that
 * owner is a Control created on another thread, Show re-runs itself there with Invoke and waits,
 * so a caller on any thread gets back the button the user pressed.
 */
using System;
using System.Windows.Forms;

namespace Galtarix.VRS.UI.Common.Tools
{
    /// <summary>
    /// The application's message boxes. They are owned by the main window when one is registered
    /// and shown on its thread, whichever thread asks.
    /// </summary>
    public static class EclipseMessageBox
    {
        /// <summary>
        /// Every box gets this caption; no overload takes another.
        /// </summary>
        public const string Caption = "Galtarix Eclipse";

        public static DialogResult ShowError(string message)
        {
            return Show(null, message, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
        }

        public static DialogResult ShowWarning(string message)
        {
            return ShowWarning(message, MessageBoxButtons.OK, MessageBoxDefaultButton.Button1);
        }

        public static DialogResult ShowWarning(string message, MessageBoxButtons buttons, MessageBoxDefaultButton defaultButton)
        {
            return Show(null, message, buttons, MessageBoxIcon.Warning, defaultButton);
        }

        public static DialogResult ShowMessage(string message)
        {
            return ShowMessage(message, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
        }

        public static DialogResult ShowMessage(string message, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton)
        {
            return Show(null, message, buttons, icon, defaultButton);
        }

        public static DialogResult ShowMessage(IWin32Window owner, string message, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton)
        {
            return Show(owner, message, buttons, icon, defaultButton);
        }

        /// <summary>
        /// Shows an error's message.
        /// </summary>
        public static DialogResult ShowException(IWin32Window owner, Exception exception)
        {
            // Only the exception's Message is shown; its type, stack trace and inner exceptions
            // are not.
            return Show(owner, exception.Message, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
        }

        private static DialogResult Show(IWin32Window owner, string message, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton)
        {
            // An owner passed in always wins; otherwise the main window is used, which may itself
            // be null.
            if (owner == null)
                owner = EclipseToolsManager.GetInstance().MainWindow;

            Control ownerControl = owner as Control;
            // Invoke blocks until the box closes on the owner's thread. The nested Show gets the
            // same owner, finds InvokeRequired false and falls through below. An owner that is not
            // a Control is never marshalled.
            if (ownerControl != null && ownerControl.InvokeRequired)
            {
                return (DialogResult)ownerControl.Invoke(new Func<DialogResult>(
                    () => Show(owner, message, buttons, icon, defaultButton)));
            }

            // With no owner at all, the box is shown unowned on the calling thread.
            if (owner == null)
                return MessageBox.Show(message, Caption, buttons, icon, defaultButton);
            return MessageBox.Show(owner, message, Caption, buttons, icon, defaultButton);
        }
    }
}
