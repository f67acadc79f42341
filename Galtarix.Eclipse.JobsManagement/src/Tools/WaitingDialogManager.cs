using System;
using System.Windows.Forms;

using Galtarix.Eclipse.EclipseTools;
using Galtarix.VRS.UI.Common.Tools;

namespace Galtarix.Eclipse.Tools
{
    /// <summary>
    /// Shows the waiting dialog of long operations over the main window: a progress dialog for
    /// operations that count their items and a marquee dialog for those that cannot. Calls may
    /// come from any thread; the dialogs live on the main window's thread. With no main window
    /// registered no dialog is shown.
    /// </summary>
    public class WaitingDialogManager
    {
        private static readonly Lazy<WaitingDialogManager> Instance = new Lazy<WaitingDialogManager>(() => new WaitingDialogManager());

        private WaitingDialog _progressDialog;
        private WaitingDialog _marqueeDialog;

        public static WaitingDialogManager GetInstance()
        {
            return Instance.Value;
        }

        private WaitingDialogManager()
        {
        }

        /// <summary>
        /// Raised when the user asks to cancel the running and waiting operations.
        /// </summary>
        public event EventHandler CancellAllRequested;

        /// <summary>
        /// Shows the progress dialog, before its operation tells what it does (Open).
        /// </summary>
        public void ShowDialog()
        {
            RunOnMainThread(delegate { ShowDialog(ref _progressDialog, true); });
        }

        /// <summary>
        /// Shows the marquee dialog, before its operation tells what it does (OpenMarquee).
        /// </summary>
        public void ShowMarqueeDialog()
        {
            RunOnMainThread(delegate { ShowDialog(ref _marqueeDialog, false); });
        }

        /// <summary>
        /// Shows what a counted operation does.
        /// </summary>
        public void Open(WaitingDialogInfo waitingDialogInfo)
        {
            RunOnMainThread(delegate
            {
                ShowDialog(ref _progressDialog, true);
                if (waitingDialogInfo != null)
                    _progressDialog.SetProgress(waitingDialogInfo);
            });
        }

        /// <summary>
        /// Shows how far the counted operation has come.
        /// </summary>
        public void UpdateUI_ActionInProgress(WaitingDialogInfo waitingDialogInfo)
        {
            if (waitingDialogInfo == null)
                return;
            RunOnMainThread(delegate
            {
                if (_progressDialog != null)
                    _progressDialog.SetProgress(waitingDialogInfo);
            });
        }

        public void Close()
        {
            RunOnMainThread(delegate { CloseDialog(ref _progressDialog); });
        }

        /// <summary>
        /// Shows what an operation that cannot be counted does.
        /// </summary>
        public void OpenMarquee(string caption)
        {
            RunOnMainThread(delegate
            {
                ShowDialog(ref _marqueeDialog, false);
                _marqueeDialog.SetCaption(caption);
            });
        }

        public void CloseMarquee()
        {
            RunOnMainThread(delegate { CloseDialog(ref _marqueeDialog); });
        }

        /// <summary>
        /// Closes the dialogs when the application ends.
        /// </summary>
        public void Exit()
        {
            Close();
            CloseMarquee();
        }

        private void ShowDialog(ref WaitingDialog dialog, bool countable)
        {
            if (dialog != null && !dialog.IsDisposed)
                return;
            dialog = new WaitingDialog(countable);
            dialog.CancelRequested += Dialog_CancelRequested;
            dialog.ShowOver(EclipseToolsManager.GetInstance().MainWindow);
        }

        private static void CloseDialog(ref WaitingDialog dialog)
        {
            if (dialog == null)
                return;
            dialog.Close();
            dialog.Dispose();
            dialog = null;
        }

        private void Dialog_CancelRequested(object sender, EventArgs e)
        {
            EventHandler cancelAllRequested = CancellAllRequested;
            if (cancelAllRequested != null)
                cancelAllRequested(this, EventArgs.Empty);
        }

        /// <summary>
        /// Runs the dialog work on the main window's thread, in the order asked.
        /// </summary>
        private static void RunOnMainThread(MethodInvoker work)
        {
            Form mainForm = EclipseToolsManager.GetInstance().MainWindow;
            if (mainForm == null)
                return;
            if (mainForm.InvokeRequired)
                mainForm.BeginInvoke(work);
            else
                work();
        }
    }
}
