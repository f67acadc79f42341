/*
 * Shows the wait cursor on a control for the life of a using block and restores the control's
 * previous cursor on Dispose or Close; with a null control both steps do nothing.
 */
using System;
using System.Windows.Forms;

namespace CreateInstaller.Common
{
    internal class WaitCursor : IDisposable
    {
        private readonly Control m_Control;
        private readonly Cursor m_Cursor;
        public WaitCursor(Control control)
        {
            m_Control = control;
            if (null != m_Control)
            {
                m_Cursor = m_Control.Cursor;
                m_Control.Cursor = Cursors.WaitCursor;
            }
        }
        public void Dispose()
        {
            Close();
        }
        internal void Close()
        {
            if (null != m_Control)
            {
                m_Control.Cursor = m_Cursor;
            }
        }
    }
}
