/*
 * A fixed-size modal prompt with a label, one text box preset to a given value, and OK and Cancel
 * buttons; Ask builds it, shows it over the owner and returns the text or null.
 */
using System.Windows.Forms;

namespace Galtarix.Eclipse.GeneralUI
{
    /// <summary>
    /// Asks for one text, such as a new name.
    /// </summary>
    public class InputDialog : Form
    {
        private readonly TextBox textBoxValue = new TextBox { Left = 12, Top = 30, Width = 300 };

        private InputDialog(string title, string prompt, string value)
        {
            Text = title;
            ClientSize = new System.Drawing.Size(324, 100);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            textBoxValue.Text = value;
            Button buttonOK = new Button { Text = "OK", Left = 156, Top = 65, DialogResult = DialogResult.OK };
            Button buttonCancel = new Button { Text = "Cancel", Left = 237, Top = 65, DialogResult = DialogResult.Cancel };
            Controls.AddRange(new Control[] { new Label { Text = prompt, Left = 12, Top = 10, AutoSize = true }, textBoxValue, buttonOK, buttonCancel });
            // Enter presses OK and Esc presses Cancel; each button's DialogResult closes the modal
            // dialog with that result.
            AcceptButton = buttonOK;
            CancelButton = buttonCancel;
        }

        /// <summary>
        /// The text entered, or null when the user cancels.
        /// </summary>
        public static string Ask(IWin32Window owner, string title, string prompt, string value)
        {
            // The text is read after ShowDialog returns and before the using block disposes the
            // dialog. Closing by the title bar also gives a result other than OK, so it too
            // returns null.
            using (InputDialog dialog = new InputDialog(title, prompt, value))
                return dialog.ShowDialog(owner) == DialogResult.OK ? dialog.textBoxValue.Text : null;
        }
    }
}
