using System;
using System.Windows.Forms;

using Galtarix.Eclipse.EclipseTools;

namespace Galtarix.VRS.UI.Common.Tools
{
    /// <summary>
    /// Holds the application's main window, which the main form registers at start, so the
    /// managers can own dialogs by it and run code on its thread.
    /// </summary>
    public class EclipseToolsManager
    {
        private static readonly Lazy<EclipseToolsManager> Instance = new Lazy<EclipseToolsManager>(() => new EclipseToolsManager());

        private Form _ribbonForm;

        public static EclipseToolsManager GetInstance()
        {
            return Instance.Value;
        }

        private EclipseToolsManager()
        {
        }

        public IMainForm MainForm { get; set; }

        /// <summary>
        /// The ribbon window; unless set apart, the main form's window.
        /// </summary>
        public Form RibbonForm
        {
            get
            {
                if (_ribbonForm == null && MainForm != null)
                    return MainForm.GetMainForm();
                return _ribbonForm;
            }
            set { _ribbonForm = value; }
        }

        /// <summary>
        /// The main window when it is up (created and not yet disposed), else null.
        /// </summary>
        internal Form MainWindow
        {
            get
            {
                Form form = MainForm == null ? null : MainForm.GetMainForm();
                return form == null || form.IsDisposed || !form.IsHandleCreated ? null : form;
            }
        }

        /// <summary>
        /// Ends the application: closes the main window, or exits when none is registered.
        /// </summary>
        public void TerminateApplication()
        {
            Form mainForm = MainForm == null ? null : MainForm.GetMainForm();
            if (mainForm == null || mainForm.IsDisposed)
            {
                Application.Exit();
                return;
            }

            if (mainForm.InvokeRequired)
                mainForm.BeginInvoke(new MethodInvoker(mainForm.Close));
            else
                mainForm.Close();
        }

        /// <summary>
        /// Forgets the main window when the application ends.
        /// </summary>
        public void Exit()
        {
            MainForm = null;
            _ribbonForm = null;
        }
    }
}
