/*
 * Modal editor window for a validation script's source, with a monospaced text box, an error pane,
 * and Compile and Close buttons. The owner subscribes to Compile, reads Source to save and compile
 * it, and passes the result back through ShowErrors.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Galtarix.Eclipse.Scripting.NetScript
{
    /// <summary>
    /// Edits a validation script's source; Compile asks the owner to save and compile it and shows
    /// the errors it reports.
    /// </summary>
    internal class ScriptEditorForm : Form
    {
        private readonly TextBox m_Source;
        private readonly TextBox m_Errors;

        public ScriptEditorForm(string projectName, string source)
        {
            Text = projectName;
            Size = new Size(800, 600);
            StartPosition = FormStartPosition.CenterParent;

            // Line breaks are first reduced to "\n" and then made Environment.NewLine, because a
            // multiline TextBox does not break lines on a lone "\n"; replacing "\r\n" first keeps
            // it from becoming "\r\r\n".
            m_Source = new TextBox
            {
                Multiline = true,
                AcceptsTab = true,
                AcceptsReturn = true,
                ScrollBars = ScrollBars.Both,
                WordWrap = false,
                Font = new Font(FontFamily.GenericMonospace, 10f),
                Dock = DockStyle.Fill,
                Text = source.Replace("\r\n", "\n").Replace("\n", Environment.NewLine)
            };
            m_Errors = new TextBox
            {
                Multiline = true,
                ReadOnly = true,
                ScrollBars = ScrollBars.Vertical,
                Dock = DockStyle.Bottom,
                Height = 100
            };

            Button compile = new Button { Text = "Compile", AutoSize = true };
            compile.Click += (sender, e) =>
            {
                if (Compile != null)
                {
                    Compile(this, EventArgs.Empty);
                }
            };
            // Close returns DialogResult.OK, which ends ShowDialog; as CancelButton it also
            // answers Escape.
            Button close = new Button { Text = "Close", AutoSize = true, DialogResult = DialogResult.OK };
            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, AutoSize = true, FlowDirection = FlowDirection.RightToLeft };
            // With right-to-left flow, Close, added first, ends up rightmost.
            buttons.Controls.Add(close);
            buttons.Controls.Add(compile);

            // The Fill box is added first, so docking lays out the bottom-docked panes before it
            // and the box takes only the space they leave.
            Controls.Add(m_Source);
            Controls.Add(m_Errors);
            Controls.Add(buttons);
            CancelButton = close;
        }

        public event EventHandler Compile;

        public string Source
        {
            get { return m_Source.Text; }
        }

        public void ShowErrors(string errors)
        {
            // An empty error list from the compiler means success.
            m_Errors.Text = string.IsNullOrEmpty(errors) ? "Compiled." : errors;
        }
    }
}
