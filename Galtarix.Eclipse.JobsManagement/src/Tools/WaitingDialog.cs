using System;
using System.Drawing;
using System.Windows.Forms;

using Galtarix.Eclipse.EclipseTools;

namespace Galtarix.Eclipse.Tools
{
    /// <summary>
    /// The small window WaitingDialogManager shows during a long operation: its name, the task
    /// and item being processed, a progress bar (running without end when the operation cannot be
    /// counted) and a Cancel button.
    /// </summary>
    internal class WaitingDialog : Form
    {
        private readonly Label _taskLabel;
        private readonly Label _itemLabel;
        private readonly ProgressBar _progressBar;

        public WaitingDialog(bool countable)
        {
            Text = string.Empty;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            ControlBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            ClientSize = new Size(380, 130);

            _taskLabel = new Label { Location = new Point(12, 12), Size = new Size(356, 20) };
            _itemLabel = new Label { Location = new Point(12, 36), Size = new Size(356, 20) };
            _progressBar = new ProgressBar
            {
                Location = new Point(12, 62),
                Size = new Size(356, 20),
                Style = countable ? ProgressBarStyle.Continuous : ProgressBarStyle.Marquee
            };
            Button cancelButton = new Button { Text = "Cancel", Location = new Point(293, 94), Size = new Size(75, 25) };
            cancelButton.Click += delegate { OnCancelRequested(); };
            Controls.AddRange(new Control[] { _taskLabel, _itemLabel, _progressBar, cancelButton });
        }

        public event EventHandler CancelRequested;

        public void SetCaption(string caption)
        {
            Text = caption ?? string.Empty;
        }

        /// <summary>
        /// Shows the task and item being processed and how far the task has come.
        /// </summary>
        public void SetProgress(WaitingDialogInfo info)
        {
            if (!string.IsNullOrEmpty(info.ActionDialogName))
                Text = info.ActionDialogName;
            _taskLabel.Text = info.CurrentTaskName;
            _itemLabel.Text = info.CurrentItemName;
            if (_progressBar.Style != ProgressBarStyle.Marquee && info.TotalItemsOfCurrentTask > 0)
            {
                int percent = 100 * info.TotalItemsProcessedOfCurrentTask / info.TotalItemsOfCurrentTask;
                _progressBar.Value = Math.Max(0, Math.Min(100, percent));
            }
        }

        /// <summary>
        /// Shows the dialog in the middle of its owner.
        /// </summary>
        public void ShowOver(Form owner)
        {
            Location = new Point(owner.Left + (owner.Width - Width) / 2, owner.Top + (owner.Height - Height) / 2);
            Show(owner);
        }

        private void OnCancelRequested()
        {
            EventHandler cancelRequested = CancelRequested;
            if (cancelRequested != null)
                cancelRequested(this, EventArgs.Empty);
        }
    }
}
