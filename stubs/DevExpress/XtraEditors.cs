// Plain stand-in for DevExpress (a WinForms UI library not served by any registry here), built on
// WinForms: each editor sits on the WinForms control it resembles, with a Properties object that
// holds what designers set. Only the members CreateInstaller and the Eclipse main form use.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.Utils.Localization;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    /// <summary>
    /// WinForms editors whose settings live in RepositoryItem objects: each editor creates its item
    /// through CreateProperties in its constructor, and a setter on the item raises Changed so that
    /// the editor copies the settings onto its inner WinForms control again.
    /// </summary>
    public enum ImageLocation { Default, TopCenter, TopLeft, TopRight, MiddleCenter, MiddleLeft, MiddleRight, BottomCenter, BottomLeft, BottomRight }
    public enum DropDownArrowStyle { Default, Show, SplitButton, Hide }
    public enum LabelAutoSizeMode { Default, None, Horizontal, Vertical }
    public enum SplitFixedPanel { None, Panel1, Panel2 }

    public class XtraForm : Form
    {
        public XtraForm() { IconOptions = new FormIconOptions(this); }
        public FormIconOptions IconOptions { get; }
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
        public Size MinimumClientSize { get { return ToClientSize(MinimumSize); } set { MinimumSize = value.IsEmpty ? value : SizeFromClientSize(value); } }
        public Size MaximumClientSize { get { return ToClientSize(MaximumSize); } set { MaximumSize = value.IsEmpty ? value : SizeFromClientSize(value); } }
        private Size ToClientSize(Size size) => size.IsEmpty ? size : size - SizeFromClientSize(Size.Empty);

        /// <summary>
        /// Mono closes a modal form the moment DialogResult is set; as on Windows, the close waits
        /// here until the handler that set it has returned, and until a modal form opened above
        /// this one (a message box the handler shows next) has closed.
        /// </summary>
        public new DialogResult DialogResult
        {
            get { return base.DialogResult; }
            set
            {
                if (Modal && IsHandleCreated && DialogResult.None != value)
                    BeginInvoke((Action)(() => CloseWith(value)));
                else
                    base.DialogResult = value;
            }
        }

        private void CloseWith(DialogResult value)
        {
            var above = Application.OpenForms.Cast<Form>().SkipWhile(form => form != this).Skip(1).LastOrDefault(form => form.Modal && form.Visible);
            if (above == null)
                base.DialogResult = value;
            else
                // Mono's loop of the form above still runs after FormClosed, until the handle goes.
                above.HandleDestroyed += (sender, e) => BeginInvoke((Action)(() => CloseWith(value)));
        }
    }

    /// <summary>Style only: holds the settings.</summary>
    public static class WindowsFormsSettings
    {
        public static DefaultBoolean RightToLeftLayout { get; set; }
    }

    public class FormIconOptions
    {
        private readonly Form m_Form;
        internal FormIconOptions(Form form) { m_Form = form; }
        public bool ShowIcon { get { return m_Form.ShowIcon; } set { m_Form.ShowIcon = value; } }
    }

    public class XtraUserControl : UserControl
    {
        public AppearanceObject Appearance { get; } = new AppearanceObject();
    }

    /// <summary>
    /// MessageBox; while a custom Localizer is active, a small dialog whose buttons take the
    /// localizer's captions.
    /// </summary>
    public static class XtraMessageBox
    {
        public static DialogResult Show(string text) => Show(null, text, "", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
        public static DialogResult Show(string text, string caption) => Show(null, text, caption, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
        public static DialogResult Show(IWin32Window owner, string text, string caption) => Show(owner, text, caption, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons) => Show(owner, text, caption, buttons, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon) => Show(owner, text, caption, buttons, icon, MessageBoxDefaultButton.Button1);
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton) => Show(null, text, caption, buttons, icon, defaultButton);

        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton)
        {
            var results = buttons == MessageBoxButtons.OKCancel ? new[] { DialogResult.OK, DialogResult.Cancel }
                : buttons == MessageBoxButtons.YesNo ? new[] { DialogResult.Yes, DialogResult.No }
                : buttons == MessageBoxButtons.YesNoCancel ? new[] { DialogResult.Yes, DialogResult.No, DialogResult.Cancel }
                : buttons == MessageBoxButtons.OK ? new[] { DialogResult.OK } : null;
            if (Localizer.Active.GetType() == typeof(Localizer) || results == null)
                return owner == null ? MessageBox.Show(text, caption, buttons, icon, defaultButton) : MessageBox.Show(owner, text, caption, buttons, icon, defaultButton);

            using (var form = new Form { Text = caption, FormBorderStyle = FormBorderStyle.FixedDialog, MinimizeBox = false, MaximizeBox = false, ShowInTaskbar = false,
                                         StartPosition = owner == null ? FormStartPosition.CenterScreen : FormStartPosition.CenterParent, AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink })
            {
                var layout = new FlowLayoutPanel { FlowDirection = FlowDirection.TopDown, AutoSize = true, Padding = new Padding(12) };
                var row = new FlowLayoutPanel { AutoSize = true, Anchor = AnchorStyles.Right };
                layout.Controls.Add(new Label { Text = text, AutoSize = true, MaximumSize = new Size(500, 0), Margin = new Padding(0, 0, 0, 12) });
                layout.Controls.Add(row);
                form.Controls.Add(layout);
                var ids = new Dictionary<DialogResult, StringId> { { DialogResult.OK, StringId.MessageBoxOkButton }, { DialogResult.Cancel, StringId.MessageBoxCancelButton }, { DialogResult.Yes, StringId.MessageBoxYesButton }, { DialogResult.No, StringId.MessageBoxNoButton } };
                var controls = results.Select(result => new Button { Text = Localizer.Active.GetLocalizedString(ids[result]), DialogResult = result, AutoSize = true }).ToArray();
                row.Controls.AddRange(controls);
                form.CancelButton = controls[controls.Length - 1];
                form.ActiveControl = controls[Math.Min(controls.Length - 1, defaultButton == MessageBoxDefaultButton.Button3 ? 2 : defaultButton == MessageBoxDefaultButton.Button2 ? 1 : 0)];
                return form.ShowDialog(owner);
            }
        }
    }

    /// <summary>Base of the text editors: a selectable panel holding the Properties object and an edit value.</summary>
    public class BaseEdit : Panel
    {
        private SuperToolTip m_SuperTip;
        private ToolTipController m_ToolTipController;
        internal readonly RepositoryItem m_Properties;

        public BaseEdit()
        {
            SetStyle(ControlStyles.Selectable, true);
            m_Properties = CreateProperties();
            m_Properties.OwnerEdit = this;
        }

        internal virtual RepositoryItem CreateProperties() => new RepositoryItem();
        public virtual object EditValue { get; set; }
        public event EventHandler EditValueChanged;
        protected virtual void OnEditValueChanged(EventArgs e) { EditValueChanged?.Invoke(this, e); }
        public IDXMenuManager MenuManager { get; set; }
        public SuperToolTip SuperTip { get { return m_SuperTip; } set { m_SuperTip = value; ToolTipController.Apply(this, m_SuperTip, m_ToolTipController); } }
        public ToolTipController ToolTipController { get { return m_ToolTipController; } set { m_ToolTipController = value; ToolTipController.Apply(this, m_SuperTip, m_ToolTipController); } }
    }

    /// <summary>A text box inside a control, so that buttons can stand beside it.</summary>
    public class TextEdit : BaseEdit
    {
        internal readonly TextBox m_Box;
        private object m_EditValue;
        private bool m_Setting;
        private DXPopupMenu m_Menu;

        public TextEdit()
        {
            m_Box = CreateBox();
            Size = new Size(100, 20);
            Controls.Add(m_Box);
            m_Box.TextChanged += (sender, e) => { if (!m_Setting) SetValue(m_Box.Text, false); };
            m_Box.MouseUp += (sender, e) => Properties.RaiseMouseUp(this, e);
            // Only the Numeric mask type has any effect here, and only by dropping typed keys
            // other than digits, control keys, minus, dot and comma. EditMask is never read,
            // whereas DevExpress editors enforce the mask in full and format the text by it.
            m_Box.KeyPress += (sender, e) => e.Handled = Properties.Mask.MaskType == MaskType.Numeric && !char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar) && "-.,".IndexOf(e.KeyChar) < 0;
            m_Box.ContextMenu = null;
            m_Box.ContextMenuStrip = new ContextMenuStrip();
            m_Box.ContextMenuStrip.Opening += ContextMenu_Opening;
            m_Properties.Changed += (sender, e) => ApplyProperties();
            ApplyProperties();
        }

        internal override RepositoryItem CreateProperties() => new RepositoryItemTextEdit();
        internal virtual TextBox CreateBox() => new TextBox { Dock = DockStyle.Fill };
        public RepositoryItemTextEdit Properties => (RepositoryItemTextEdit)m_Properties;
        public override object EditValue { get { return m_EditValue; } set { SetValue(value, true); } }
        public override string Text { get { return m_Box.Text; } set { SetValue(value, true); } }
        public int SelectionStart { get { return m_Box.SelectionStart; } set { m_Box.SelectionStart = value; } }
        public int SelectionLength { get { return m_Box.SelectionLength; } set { m_Box.SelectionLength = value; } }
        /// <summary>
        /// The caret is set again after the insertion: Mono moves it to the start the first time a
        /// text box gets the focus unless a selection was set.
        /// </summary>
        public string SelectedText { get { return m_Box.SelectedText; } set { m_Box.SelectedText = value; m_Box.Select(m_Box.SelectionStart, 0); } }

        private void SetValue(object value, bool toBox)
        {
            if (Equals(m_EditValue, value) && (!toBox || m_Box.Text == Convert.ToString(value))) return;
            m_EditValue = value;
            if (toBox)
            {
                m_Setting = true;
                m_Box.Text = Convert.ToString(value);
                m_Setting = false;
            }
            OnEditValueChanged(EventArgs.Empty);
            OnTextChanged(EventArgs.Empty);
        }

        internal virtual void ApplyProperties()
        {
            var properties = Properties;
            m_Box.PasswordChar = properties.PasswordChar;
            m_Box.ReadOnly = properties.ReadOnly;
            // A MaxLength of zero becomes 32767 in this stub, so the text is capped at that
            // length, whereas DevExpress treats zero as no limit.
            m_Box.MaxLength = properties.MaxLength > 0 ? properties.MaxLength : 32767;
            if (!properties.Appearance.ForeColor.IsEmpty) m_Box.ForeColor = properties.Appearance.ForeColor;
            var alignment = properties.Appearance.TextOptions.HAlignment;
            m_Box.TextAlign = alignment == HorzAlignment.Center ? HorizontalAlignment.Center : alignment == HorzAlignment.Far ? HorizontalAlignment.Right : HorizontalAlignment.Left;
        }

        /// <summary>The editor menu is kept across openings; BeforeShowMenu may add items to it.</summary>
        private void ContextMenu_Opening(object sender, CancelEventArgs e)
        {
            if (m_Menu == null)
            {
                m_Menu = new DXPopupMenu();
                m_Menu.Items.Add(new DXMenuItem("Cut", (s, a) => m_Box.Cut()));
                m_Menu.Items.Add(new DXMenuItem("Copy", (s, a) => m_Box.Copy()));
                m_Menu.Items.Add(new DXMenuItem("Paste", (s, a) => m_Box.Paste()));
                m_Menu.Items.Add(new DXMenuItem("Select All", (s, a) => m_Box.SelectAll()) { BeginGroup = true });
            }
            Properties.RaiseBeforeShowMenu(this, new BeforeShowMenuEventArgs(m_Menu));
            m_Box.ContextMenuStrip.Items.Clear();
            m_Box.ContextMenuStrip.Items.AddRange(DXMenuItem.ToToolStripItems(m_Menu.Items));
            e.Cancel = false;
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            m_Box.Focus();
        }
    }

    public class MemoEdit : TextEdit
    {
        internal override TextBox CreateBox() => new TextBox { Dock = DockStyle.Fill, Multiline = true, AcceptsReturn = true, ScrollBars = ScrollBars.Vertical };
        internal override RepositoryItem CreateProperties() => new RepositoryItemMemoEdit();
        public new RepositoryItemMemoEdit Properties => (RepositoryItemMemoEdit)m_Properties;
        public string[] Lines { get { return m_Box.Lines; } set { Text = string.Join("\r\n", value); } }
    }

    /// <summary>
    /// A text box with the editor buttons beside it; each raises ButtonPressed on press and
    /// ButtonClick on click, and the Combo button drops down Properties.Items (DropDownRows is held
    /// only).
    /// </summary>
    public class ComboBoxEdit : TextEdit
    {
        private readonly List<EditorButtonControl> m_Buttons = new List<EditorButtonControl>();
        private int m_LastIndex = -1;
        private ContextMenuStrip m_DropDown;

        public ComboBoxEdit()
        {
            m_Box.Click += (sender, e) => { if (Properties.TextEditStyle != TextEditStyles.Standard) ShowDropDown(); };
            m_Box.KeyDown += Box_KeyDown;
            Properties.Buttons.Changed += (sender, e) => CreateButtons();
        }

        internal override RepositoryItem CreateProperties() => new RepositoryItemComboBox();
        public new RepositoryItemComboBox Properties => (RepositoryItemComboBox)m_Properties;
        public event ButtonPressedEventHandler ButtonClick { add { Properties.ButtonClick += value; } remove { Properties.ButtonClick -= value; } }
        public event ButtonPressedEventHandler ButtonPressed { add { Properties.ButtonPressed += value; } remove { Properties.ButtonPressed -= value; } }
        public event EventHandler SelectedIndexChanged;

        public int SelectedIndex
        {
            get { return Properties.Items.IndexOf(EditValue); }
            set { EditValue = value >= 0 && value < Properties.Items.Count ? Properties.Items[value] : null; }
        }

        public object SelectedItem
        {
            get { return SelectedIndex >= 0 ? EditValue : null; }
            set { EditValue = value; }
        }

        protected override void OnEditValueChanged(EventArgs e)
        {
            var index = SelectedIndex;
            if (index != m_LastIndex)
            {
                m_LastIndex = index;
                SelectedIndexChanged?.Invoke(this, e);
            }
            base.OnEditValueChanged(e);
        }

        internal override void ApplyProperties()
        {
            base.ApplyProperties();
            if (Properties.TextEditStyle != TextEditStyles.Standard)
            {
                m_Box.ReadOnly = true;
                if (!Properties.ReadOnly) m_Box.BackColor = SystemColors.Window;
            }
        }

        private void CreateButtons()
        {
            foreach (var button in m_Buttons) button.Dispose();
            m_Buttons.Clear();
            // Docked right, the last added outermost, so that they read left to right in collection order.
            foreach (var editorButton in Properties.Buttons.Where(b => b.Visible))
            {
                var button = new EditorButtonControl { Dock = DockStyle.Right, Width = editorButton.Width > 0 ? editorButton.Width : 20, TabStop = false, Enabled = editorButton.Enabled, EditorButton = editorButton,
                                                       Caption = !string.IsNullOrEmpty(editorButton.Caption) ? editorButton.Caption : editorButton.Kind == ButtonPredefines.Combo ? "▼" : editorButton.Kind == ButtonPredefines.Ellipsis ? "..." : editorButton.Kind == ButtonPredefines.Plus ? "+" : "" };
                button.MouseDown += (sender, e) => { if (e.Button == MouseButtons.Left) Properties.RaiseButtonPressed(this, new ButtonPressedEventArgs(editorButton)); };
                button.MouseUp += (sender, e) => Properties.RaiseMouseUp(this, e);
                button.Click += (sender, e) =>
                {
                    Properties.RaiseButtonClick(this, new ButtonPressedEventArgs(editorButton));
                    if (editorButton.Kind == ButtonPredefines.Combo) ShowDropDown();
                };
                m_Buttons.Add(button);
                Controls.Add(button);
            }
            m_Box.BringToFront();
        }

        private void Box_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F4 || (e.Alt && e.KeyCode == Keys.Down))
                ShowDropDown();
            else if (Properties.TextEditStyle != TextEditStyles.Standard && (e.KeyCode == Keys.Down || e.KeyCode == Keys.Up) && Properties.Items.Count != 0)
                SelectedIndex = Math.Max(0, Math.Min(Properties.Items.Count - 1, SelectedIndex + (e.KeyCode == Keys.Down ? 1 : -1)));
            else
                return;
            e.Handled = true;
        }

        /// <summary>A narrow button that draws its image or caption over its whole face.</summary>
        private sealed class EditorButtonControl : Button
        {
            internal EditorButton EditorButton;
            internal string Caption;

            protected override void OnPaint(PaintEventArgs e)
            {
                base.OnPaint(e);
                var image = EditorButton.ImageOptions.Image;
                if (image != null)
                    e.Graphics.DrawImage(image, (Width - image.Width) / 2, (Height - image.Height) / 2, image.Width, image.Height);
                else
                    TextRenderer.DrawText(e.Graphics, Caption, Font, ClientRectangle, Enabled ? ForeColor : SystemColors.GrayText, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.NoPadding);
            }
        }

        /// <summary>Drops down Properties.Items as a menu below the editor, the current one checked.</summary>
        private void ShowDropDown()
        {
            if (Properties.Items.Count == 0 || Properties.ReadOnly) return;
            m_DropDown?.Dispose();
            m_DropDown = new ContextMenuStrip { MinimumSize = new Size(Width, 0) };
            var selected = SelectedIndex;
            for (var i = 0; i < Properties.Items.Count; i++)
            {
                var index = i;
                m_DropDown.Items.Add(new ToolStripMenuItem(Convert.ToString(Properties.Items[i]), null, (sender, e) => SelectedIndex = index) { Checked = i == selected });
            }
            m_DropDown.Show(this, new Point(0, Height));
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) m_DropDown?.Dispose();
            base.Dispose(disposing);
        }
    }

    public class CheckEdit : CheckBox
    {
        public CheckEdit()
        {
            Properties = new RepositoryItemCheckEdit { OwnerEdit = this };
        }

        public RepositoryItemCheckEdit Properties { get; }
        public IDXMenuManager MenuManager { get; set; }
    }

    public class PictureEdit : PictureBox
    {
        private SuperToolTip m_SuperTip;
        private ToolTipController m_ToolTipController;

        public PictureEdit()
        {
            SizeMode = PictureBoxSizeMode.CenterImage;
        }

        public RepositoryItemPictureEdit Properties { get; } = new RepositoryItemPictureEdit();
        public object EditValue { get { return Image; } set { Image = value as Image; } }
        public IDXMenuManager MenuManager { get; set; }
        public SuperToolTip SuperTip { get { return m_SuperTip; } set { m_SuperTip = value; ToolTipController.Apply(this, m_SuperTip, m_ToolTipController); } }
        public ToolTipController ToolTipController { get { return m_ToolTipController; } set { m_ToolTipController = value; ToolTipController.Apply(this, m_SuperTip, m_ToolTipController); } }
    }

    public class ProgressBarControl : ProgressBar
    {
        public RepositoryItemProgressBar Properties { get; } = new RepositoryItemProgressBar();
        public object EditValue { get { return Value; } set { Value = Math.Max(Minimum, Math.Min(Maximum, Convert.ToInt32(value))); } }
    }

    /// <summary>A label that sizes itself to its text unless AutoSizeMode says otherwise.</summary>
    public class LabelControl : Label
    {
        private LabelAutoSizeMode m_AutoSizeMode;

        public LabelControl()
        {
            AutoSize = true;
            Appearance.Changed += (sender, e) =>
            {
                var h = Appearance.TextOptions.HAlignment;
                var v = Appearance.TextOptions.VAlignment;
                int column = h == HorzAlignment.Center ? 1 : h == HorzAlignment.Far ? 2 : 0;
                int row = v == VertAlignment.Center ? 1 : v == VertAlignment.Bottom ? 2 : 0;
                TextAlign = (ContentAlignment)(1 << (row * 4 + column));
            };
        }

        public AppearanceObject Appearance { get; } = new AppearanceObject();
        /// <summary>
        /// Vertical turns AutoSize off here, so the label neither wraps nor grows. In DevExpress,
        /// Vertical keeps the width and wraps the text, growing the height to fit.
        /// </summary>
        public LabelAutoSizeMode AutoSizeMode { get { return m_AutoSizeMode; } set { m_AutoSizeMode = value; AutoSize = value == LabelAutoSizeMode.Default || value == LabelAutoSizeMode.Horizontal; } }
    }

    public class SimpleButton : Button
    {
        public SimpleButton() { ImageOptions = new SimpleButtonImageOptions(this); }
        public SimpleButtonImageOptions ImageOptions { get; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        /// <summary>
        /// Held only: nothing reads it, so the button still takes the focus, whereas in DevExpress
        /// false keeps the button from being focused.
        /// </summary>
        public bool AllowFocus { get; set; } = true;
    }

    public class SimpleButtonImageOptions
    {
        private readonly Button m_Button;
        private ImageLocation m_Location;
        internal SimpleButtonImageOptions(Button button) { m_Button = button; }
        public Image Image { get { return m_Button.Image; } set { m_Button.Image = value; } }

        public ImageLocation Location
        {
            get { return m_Location; }
            set
            {
                m_Location = value;
                // Only MiddleRight and MiddleCenter carry through. Every other location, the top
                // and bottom ones included, puts the image at the middle left, whereas DevExpress
                // places the image above or below the text for those.
                m_Button.ImageAlign = value == ImageLocation.MiddleRight ? ContentAlignment.MiddleRight : value == ImageLocation.MiddleCenter ? ContentAlignment.MiddleCenter : ContentAlignment.MiddleLeft;
            }
        }
    }

    /// <summary>A button that drops down its PopupMenu below itself when clicked.</summary>
    public class DropDownButton : SimpleButton
    {
        public XtraBars.PopupMenu DropDownControl { get; set; }
        /// <summary>
        /// Held only: the button draws no drop-down arrow and has no split part, whereas DevExpress
        /// draws an arrow by default and a separate arrow part for SplitButton.
        /// </summary>
        public DropDownArrowStyle DropDownArrowStyle { get; set; }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            DropDownControl?.ShowPopup(this, new Point(0, Height));
        }
    }

    public class PanelControl : Panel, ISupportInitialize
    {
        private BorderStyles m_BorderStyle;
        public PanelControl() { base.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle; }
        public new BorderStyles BorderStyle { get { return m_BorderStyle; } set { m_BorderStyle = value; base.BorderStyle = value == BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle; } }
        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }

    /// <summary>A panel hidden until a popup container editor drops it down below itself.</summary>
    public class PopupContainerControl : PanelControl
    {
        private ToolStripDropDown m_DropDown;

        public PopupContainerControl() { Visible = false; }

        internal void ShowPopup(Control owner)
        {
            if (m_DropDown == null)
            {
                m_DropDown = new ToolStripDropDown();
                m_DropDown.Items.Add(new ControlHost(this) { AutoSize = false, Size = Size });
            }
            Visible = true;
            m_DropDown.Show(owner, new Point(0, owner.Height));
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && m_DropDown != null)
            {
                var dropDown = m_DropDown;
                m_DropDown = null;
                dropDown.Items.Clear();
                dropDown.Dispose();
            }
            base.Dispose(disposing);
        }
    }

    /// <summary>
    /// Two panels with a splitter bar between them that the mouse drags. The fixed panel (Panel1
    /// unless FixedPanel is Panel2) is SplitterPosition high, or wide when Horizontal puts the
    /// panels side by side; with FixedPanel None both keep their share. The panels take their
    /// bounds at once, even while designers suspend layout, so that their children anchor to them.
    /// </summary>
    public class SplitContainerControl : Control, ISupportInitialize
    {
        private const int SplitterSize = 5;
        private SplitFixedPanel m_FixedPanel = SplitFixedPanel.Panel1;
        private bool m_Horizontal = true;
        private int m_Position = 100, m_Extent, m_DragOffset = -1;

        public SplitContainerControl()
        {
            Controls.AddRange(new Control[] { Panel1, Panel2 });
            Arrange();
        }

        public SplitGroupPanel Panel1 { get; } = new SplitGroupPanel();
        public SplitGroupPanel Panel2 { get; } = new SplitGroupPanel();
        public event EventHandler SplitterMoved;
        public bool Horizontal { get { return m_Horizontal; } set { m_Horizontal = value; Arrange(); } }
        public SplitFixedPanel FixedPanel { get { return m_FixedPanel; } set { m_FixedPanel = value; Arrange(); } }
        public int SplitterPosition { get { return m_Position; } set { m_Position = value; Arrange(); } }
        private int Extent => m_Horizontal ? ClientSize.Width : ClientSize.Height;

        private void Arrange()
        {
            var extent = Extent;
            if (m_FixedPanel == SplitFixedPanel.None && m_Extent > 0 && extent > 0 && extent != m_Extent) m_Position = m_Position * extent / m_Extent;
            m_Extent = extent;
            var first = Math.Max(0, m_FixedPanel == SplitFixedPanel.Panel2 ? extent - m_Position - SplitterSize : m_Position);
            var second = Math.Max(0, extent - first - SplitterSize);
            var size = ClientSize;
            if (m_Horizontal)
            {
                Panel1.SetBounds(0, 0, first, size.Height);
                Panel2.SetBounds(first + SplitterSize, 0, second, size.Height);
            }
            else
            {
                Panel1.SetBounds(0, 0, size.Width, first);
                Panel2.SetBounds(0, first + SplitterSize, size.Width, second);
            }
            Cursor = m_Horizontal ? Cursors.VSplit : Cursors.HSplit;
        }

        protected override void OnSizeChanged(EventArgs e) { base.OnSizeChanged(e); Arrange(); }
        protected override void OnLayout(LayoutEventArgs e) { base.OnLayout(e); Arrange(); }

        protected override void ScaleControl(SizeF factor, BoundsSpecified specified)
        {
            m_Position = (int)Math.Round(m_Position * (m_Horizontal ? factor.Width : factor.Height));
            base.ScaleControl(factor, specified);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            m_DragOffset = (m_Horizontal ? e.X - Panel1.Width : e.Y - Panel1.Height);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (m_DragOffset < 0) return;
            var first = Math.Max(0, Math.Min(Extent - SplitterSize, (m_Horizontal ? e.X : e.Y) - m_DragOffset));
            SplitterPosition = m_FixedPanel == SplitFixedPanel.Panel2 ? Extent - first - SplitterSize : first;
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (m_DragOffset < 0) return;
            m_DragOffset = -1;
            SplitterMoved?.Invoke(this, EventArgs.Empty);
        }

        // Designers fill the panels before sizing this control; the panels' own layout waits for EndInit.
        void ISupportInitialize.BeginInit() { Panel1.SuspendLayout(); Panel2.SuspendLayout(); }
        void ISupportInitialize.EndInit() { Panel1.ResumeLayout(false); Panel2.ResumeLayout(false); }
    }

    public class SplitGroupPanel : Panel
    {
        public AppearanceObject Appearance { get; } = new AppearanceObject();
    }
}

namespace DevExpress.XtraEditors.Mask
{
    public enum MaskType { None, Numeric, DateTime, RegEx, Simple, Regular }

    public class MaskProperties
    {
        public MaskType MaskType { get; set; }
        public string EditMask { get; set; }
    }
}

namespace DevExpress.XtraEditors.Controls
{
    public enum ButtonPredefines { Glyph, Ellipsis, Combo, Plus, Minus, Close }
    public enum BorderStyles { Default, NoBorder, Simple, Flat, HotFlat, UltraFlat, Style3D, Office2003 }
    public enum TextEditStyles { Standard, HideTextEditor, DisableTextEditor }

    public class EditorButtonImageOptions
    {
        public Image Image { get; set; }
    }

    public class EditorButton
    {
        public EditorButton(ButtonPredefines kind) { Kind = kind; Width = -1; Enabled = Visible = true; }

        public EditorButton(ButtonPredefines kind, string caption, int width, bool enabled, bool visible, bool isLeft, EditorButtonImageOptions imageOptions, KeyShortcut shortcut,
                            SerializableAppearanceObject appearance, SerializableAppearanceObject appearanceHovered, SerializableAppearanceObject appearancePressed, SerializableAppearanceObject appearanceDisabled,
                            string toolTip, object tag, SuperToolTip superTip, ToolTipAnchor toolTipAnchor)
        {
            // Only the kind, caption, width, enabled, visible and image are kept. isLeft, the
            // shortcut, the appearances and the tooltips are dropped, so a button never stands on
            // the left of the text, unlike in DevExpress, which places an isLeft button there.
            Kind = kind; Caption = caption; Width = width; Enabled = enabled; Visible = visible; ImageOptions = imageOptions ?? new EditorButtonImageOptions();
        }

        public EditorButton(ButtonPredefines kind, string caption, int width, bool enabled, bool visible, bool isLeft, ImageLocation imageLocation, Image image, KeyShortcut shortcut,
                            SerializableAppearanceObject appearance, string toolTip, object tag, SuperToolTip superTip, bool enableImageTransparency)
            : this(kind, caption, width, enabled, visible, isLeft, new EditorButtonImageOptions { Image = image }, shortcut, appearance, null, null, null, toolTip, tag, superTip, ToolTipAnchor.Default)
        {
        }

        public ButtonPredefines Kind { get; set; }
        public string Caption { get; set; }
        public int Width { get; set; }
        public bool Enabled { get; set; }
        public bool Visible { get; set; }
        public EditorButtonImageOptions ImageOptions { get; } = new EditorButtonImageOptions();
        public int Index { get; internal set; }
    }

    public class EditorButtonCollection : IEnumerable<EditorButton>
    {
        private readonly List<EditorButton> m_Buttons = new List<EditorButton>();
        internal event EventHandler Changed;
        public int Count => m_Buttons.Count;
        public EditorButton this[int index] => m_Buttons[index];

        public void AddRange(EditorButton[] buttons)
        {
            foreach (var button in buttons)
            {
                button.Index = m_Buttons.Count;
                m_Buttons.Add(button);
            }
            Changed?.Invoke(this, EventArgs.Empty);
        }

        public IEnumerator<EditorButton> GetEnumerator() => m_Buttons.GetEnumerator();
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class ComboBoxItemCollection : IEnumerable<object>
    {
        private readonly List<object> m_Items = new List<object>();
        public int Count => m_Items.Count;
        public object this[int index] => m_Items[index];
        public int Add(object item) { m_Items.Add(item); return m_Items.Count - 1; }
        public void AddRange(object[] items) { m_Items.AddRange(items); }
        public void Clear() { m_Items.Clear(); }
        public int IndexOf(object item) => item == null ? -1 : m_Items.IndexOf(item);
        public IEnumerator<object> GetEnumerator() => m_Items.GetEnumerator();
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class ButtonPressedEventArgs : EventArgs
    {
        public ButtonPressedEventArgs(EditorButton button) { Button = button; }
        public EditorButton Button { get; }
    }

    public delegate void ButtonPressedEventHandler(object sender, ButtonPressedEventArgs e);

    public class BeforeShowMenuEventArgs : EventArgs
    {
        public BeforeShowMenuEventArgs(DXPopupMenu menu) { Menu = menu; }
        public DXPopupMenu Menu { get; }
    }

    public delegate void BeforeShowMenuEventHandler(object sender, BeforeShowMenuEventArgs e);

    public enum StringId { MessageBoxOkButton, MessageBoxCancelButton, MessageBoxYesButton, MessageBoxNoButton }

    /// <summary>Captions of the message box buttons; Active is the one XtraMessageBox reads.</summary>
    public class Localizer : XtraLocalizer<StringId>
    {
        public static XtraLocalizer<StringId> Active { get; set; } = new Localizer();

        public override string GetLocalizedString(StringId id)
        {
            switch (id)
            {
                case StringId.MessageBoxOkButton: return "OK";
                case StringId.MessageBoxCancelButton: return "Cancel";
                case StringId.MessageBoxYesButton: return "&Yes";
                default: return "&No";
            }
        }
    }
}

namespace DevExpress.XtraEditors.Repository
{
    /// <summary>Holds an editor's settings; Changed tells the editor to show them again.</summary>
    public class RepositoryItem : Component, ISupportInitialize
    {
        private bool m_ReadOnly;
        internal event EventHandler Changed;
        internal Control OwnerEdit;

        public RepositoryItem() { Appearance.Changed += (sender, e) => OnChanged(); }
        public string Name { get; set; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        /// <summary>
        /// These three appearances are held, but nothing in this stub reads them, whereas
        /// DevExpress applies them while the editor is disabled, focused or read-only.
        /// </summary>
        public AppearanceObject AppearanceDisabled { get; } = new AppearanceObject();
        public AppearanceObject AppearanceFocused { get; } = new AppearanceObject();
        public AppearanceObject AppearanceReadOnly { get; } = new AppearanceObject();
        public bool ReadOnly { get { return m_ReadOnly; } set { m_ReadOnly = value; OnChanged(); } }
        public bool AutoHeight { get; set; } = true;
        public bool AllowFocused { get; set; } = true;
        public BorderStyles BorderStyle { get; set; }
        /// <summary>
        /// Held only, so an empty editor shows nothing, whereas DevExpress shows this text while
        /// EditValue is null.
        /// </summary>
        public string NullText { get; set; }
        public event MouseEventHandler MouseUp;
        internal void RaiseMouseUp(object sender, MouseEventArgs e) { MouseUp?.Invoke(sender, e); }
        internal void OnChanged() { Changed?.Invoke(this, EventArgs.Empty); }
        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }

    public class RepositoryItemTextEdit : RepositoryItem
    {
        private char m_PasswordChar;
        private int m_MaxLength;
        public MaskProperties Mask { get; } = new MaskProperties();
        public char PasswordChar { get { return m_PasswordChar; } set { m_PasswordChar = value; OnChanged(); } }
        public int MaxLength { get { return m_MaxLength; } set { m_MaxLength = value; OnChanged(); } }
        public event BeforeShowMenuEventHandler BeforeShowMenu;
        internal void RaiseBeforeShowMenu(object sender, BeforeShowMenuEventArgs e) { BeforeShowMenu?.Invoke(sender, e); }
    }

    public class RepositoryItemMemoEdit : RepositoryItemTextEdit { }

    public class RepositoryItemComboBox : RepositoryItemTextEdit
    {
        private TextEditStyles m_TextEditStyle;

        public RepositoryItemComboBox() { Buttons.Changed += (sender, e) => OnChanged(); }
        public EditorButtonCollection Buttons { get; } = new EditorButtonCollection();
        public ComboBoxItemCollection Items { get; } = new ComboBoxItemCollection();
        public int DropDownRows { get; set; } = 7;
        public TextEditStyles TextEditStyle { get { return m_TextEditStyle; } set { m_TextEditStyle = value; OnChanged(); } }
        public event ButtonPressedEventHandler ButtonClick;
        public event ButtonPressedEventHandler ButtonPressed;
        internal void RaiseButtonClick(object sender, ButtonPressedEventArgs e) { ButtonClick?.Invoke(sender, e); }
        internal void RaiseButtonPressed(object sender, ButtonPressedEventArgs e) { ButtonPressed?.Invoke(sender, e); }
    }

    /// <summary>Settings of a check box: the CheckEdit's caption, or check box cells in a tree list.</summary>
    public class RepositoryItemCheckEdit : RepositoryItem
    {
        private string m_Caption;
        public string Caption { get { return m_Caption; } set { m_Caption = value; if (OwnerEdit != null) OwnerEdit.Text = value; OnChanged(); } }
        public event EventHandler CheckedChanged;
        internal void RaiseCheckedChanged(object sender) { CheckedChanged?.Invoke(sender, EventArgs.Empty); }
    }

    public class RepositoryItemPictureEdit : RepositoryItem { }

    public class RepositoryItemProgressBar : RepositoryItem { }

    public class RepositoryItemSpinEdit : RepositoryItemTextEdit { }

    public class RepositoryItemTrackBar : RepositoryItem
    {
        public int Minimum { get; set; }
        public int Maximum { get; set; } = 10;
    }

    /// <summary>Settings of an editor that drops down PopupControl.</summary>
    public class RepositoryItemPopupContainerEdit : RepositoryItemTextEdit
    {
        public PopupContainerControl PopupControl { get; set; }
    }

    public class RepositoryItemCollection : List<RepositoryItem> { }
}
