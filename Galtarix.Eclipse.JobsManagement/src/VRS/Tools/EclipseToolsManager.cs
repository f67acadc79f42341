using System;
using System.Windows.Forms;

using DevExpress.Utils;
using DevExpress.XtraBars;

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

        /// <summary>
        /// Sets a part of the item's supertip, whose first line is its Content and second its
        /// Tail; STP_Normal replaces both by the text. Nothing happens without an item.
        /// </summary>
        public static void SetSupertip(BarItem barItem, SupertipType type, string text)
        {
            if (barItem == null)
                return;
            string content, tail;
            GetSupertip(barItem, SupertipType.Content, out content);
            GetSupertip(barItem, SupertipType.Tail, out tail);
            if (type == SupertipType.Tail)
                tail = text;
            else
                content = text;
            if (type == SupertipType.STP_Normal)
                tail = null;

            SuperToolTip superTip = new SuperToolTip();
            superTip.Items.Add(new ToolTipItem { Text = content ?? string.Empty });
            if (!string.IsNullOrEmpty(tail))
                superTip.Items.Add(new ToolTipItem { Text = tail });
            barItem.SuperTip = superTip;
        }

        /// <summary>
        /// A part of the item's supertip, empty when it has none.
        /// </summary>
        public static void GetSupertip(BarItem barItem, SupertipType type, out string text)
        {
            text = string.Empty;
            if (barItem == null || barItem.SuperTip == null)
                return;
            var items = barItem.SuperTip.Items;
            if (type == SupertipType.STP_Normal)
                text = string.Join(Environment.NewLine, items.ConvertAll(item => item.Text).ToArray());
            else if (type == SupertipType.Content && items.Count > 0)
                text = items[0].Text;
            else if (type == SupertipType.Tail && items.Count > 1)
                text = items[1].Text;
        }
    }
}
