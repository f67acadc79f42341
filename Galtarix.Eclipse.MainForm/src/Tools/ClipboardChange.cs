using System;
using System.Windows.Forms;

namespace Galtarix.Eclipse.Tools
{
    /// <summary>
    /// Tells when what can be pasted changes: files or an image put on the system clipboard, or
    /// documents or pages copied or cut in the application. It looks every half second.
    /// </summary>
    public class ClipboardChange
    {
        private readonly Timer _timer = new Timer { Interval = 500 };
        private string _lastState;

        public ClipboardChange()
        {
            _lastState = GetState();
            _timer.Tick += Timer_Tick;
            _timer.Start();
        }

        public event EventHandler ClipboardChanged;

        public void Exit()
        {
            _timer.Stop();
            _timer.Dispose();
        }

        private void Timer_Tick(object sender, EventArgs e)
        {
            string state = GetState();
            if (state == _lastState)
                return;
            _lastState = state;
            EventHandler clipboardChanged = ClipboardChanged;
            if (clipboardChanged != null)
                clipboardChanged(this, EventArgs.Empty);
        }

        private static string GetState()
        {
            bool files, image;
            try
            {
                files = Clipboard.ContainsFileDropList();
                image = Clipboard.ContainsImage();
            }
            catch (Exception ex)
            {
                // The clipboard may be busy or out of reach (as ClipboardManager.IsCut finds it).
                if (ex is System.Runtime.InteropServices.ExternalException || ex is UnauthorizedAccessException || ex is InvalidOperationException)
                    files = image = false;
                else
                    throw;
            }
            object content = ClipboardManager.GetInstance().Get();
            return string.Format("{0}/{1}/{2}", files, image, content == null ? 0 : content.GetHashCode());
        }
    }
}
