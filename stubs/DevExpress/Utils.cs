// Plain stand-in for DevExpress (a WinForms UI library not served by any registry here), built on
// WinForms: appearance holders, tool tips on System.Windows.Forms.ToolTip, the editor context menu
// items, the localizer base, and text measuring on System.Drawing. Only the members CreateInstaller
// and the Eclipse main form use.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace DevExpress.Utils
{
    public enum HorzAlignment { Default, Near, Center, Far }
    public enum VertAlignment { Default, Top, Center, Bottom }
    public enum WordWrap { Default, Wrap, NoWrap }
    public enum ToolTipAnchor { Default, Object, Cursor }
    public enum ToolTipType { Default, Standard, SuperTip, Flyout }
    public enum DefaultBoolean { True, False, Default }

    /// <summary>
    /// Hosts a control on a tool strip or drop-down at the size it is given. Mono lays a host out
    /// at its control's preferred size and leaves a hosted control drawn where its former parent
    /// had it, so the control leaves its parent first.
    /// </summary>
    internal sealed class ControlHost : ToolStripControlHost
    {
        internal ControlHost(Control control) : base(Detach(control)) { }

        private static Control Detach(Control control)
        {
            control.Parent?.Controls.Remove(control);
            return control;
        }

        public override Size GetPreferredSize(Size constrainingSize) => AutoSize ? base.GetPreferredSize(constrainingSize) : Size;
    }

    public class KeyShortcut
    {
        public KeyShortcut(Keys key) { }
    }

    /// <summary>Style only: holds its values; ForeColor and BackColor are passed on where a stand-in shows them.</summary>
    public class AppearanceObject
    {
        private Color m_ForeColor, m_BackColor;
        private Font m_Font;
        public AppearanceObject() { TextOptions.Changed += (sender, e) => Changed?.Invoke(this, e); }
        internal event EventHandler Changed;
        public Color ForeColor { get { return m_ForeColor; } set { m_ForeColor = value; Changed?.Invoke(this, EventArgs.Empty); } }
        public Color BackColor { get { return m_BackColor; } set { m_BackColor = value; Changed?.Invoke(this, EventArgs.Empty); } }
        /// <summary>The control font unless one was set.</summary>
        public Font Font { get { return m_Font ?? Control.DefaultFont; } set { m_Font = value; Changed?.Invoke(this, EventArgs.Empty); } }
        public AppearanceOptions Options { get; } = new AppearanceOptions();
        public TextOptions TextOptions { get; } = new TextOptions();

        /// <summary>Takes the colors, font, options and text options of another appearance.</summary>
        public void Assign(AppearanceObject source)
        {
            m_ForeColor = source.m_ForeColor;
            m_BackColor = source.m_BackColor;
            m_Font = source.m_Font;
            Options.UseBackColor = source.Options.UseBackColor;
            Options.UseBorderColor = source.Options.UseBorderColor;
            Options.UseFont = source.Options.UseFont;
            Options.UseForeColor = source.Options.UseForeColor;
            Options.UseTextOptions = source.Options.UseTextOptions;
            TextOptions.WordWrap = source.TextOptions.WordWrap;
            TextOptions.VAlignment = source.TextOptions.VAlignment;
            TextOptions.HAlignment = source.TextOptions.HAlignment;
            Changed?.Invoke(this, EventArgs.Empty);
        }
    }

    public class SerializableAppearanceObject : AppearanceObject { }

    public class AppearanceOptions
    {
        public bool UseBackColor { get; set; }
        public bool UseBorderColor { get; set; }
        public bool UseFont { get; set; }
        public bool UseForeColor { get; set; }
        public bool UseTextOptions { get; set; }
    }

    /// <summary>Images of one size, as a skin image strip splits into.</summary>
    public class Images : List<Image> { }

    public class ImageCollection
    {
        public Images Images { get; } = new Images();
    }

    public class TextOptions
    {
        private HorzAlignment m_HAlignment;
        private VertAlignment m_VAlignment;
        internal event EventHandler Changed;
        public HorzAlignment HAlignment { get { return m_HAlignment; } set { m_HAlignment = value; Changed?.Invoke(this, EventArgs.Empty); } }
        public VertAlignment VAlignment { get { return m_VAlignment; } set { m_VAlignment = value; Changed?.Invoke(this, EventArgs.Empty); } }
        public WordWrap WordWrap { get; set; }
    }

    public class ToolTipItem
    {
        public string Text { get; set; }
        public int LeftIndent { get; set; }
    }

    public class ToolTipTitleItem : ToolTipItem { }

    public class SuperToolTip
    {
        public List<ToolTipItem> Items { get; } = new List<ToolTipItem>();
        public override string ToString() => string.Join("\r\n", Items.Select(item => item.Text));
    }

    public class ToolTipControlInfo
    {
        public ToolTipControlInfo(object @object, string text) { Object = @object; Text = text; }
        public object Object { get; }
        public string Text { get; }
    }

    public class ToolTipControllerGetActiveObjectInfoEventArgs : EventArgs
    {
        internal ToolTipControllerGetActiveObjectInfoEventArgs(Control control, Point position) { SelectedControl = control; ControlMousePosition = position; }
        public Control SelectedControl { get; }
        public Point ControlMousePosition { get; }
        public ToolTipControlInfo Info { get; set; }
    }

    public delegate void ToolTipControllerGetActiveObjectInfoEventHandler(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e);

    /// <summary>
    /// Shows super tips as plain tool tips, and asks GetActiveObjectInfo on each mouse move over an
    /// attached control for a tip about the object under the mouse (tree list cells).
    /// </summary>
    public class ToolTipController : Component
    {
        internal static readonly ToolTipController Default = new ToolTipController();
        private readonly ToolTip m_Static = new ToolTip { ShowAlways = true };
        private readonly ToolTip m_Active = new ToolTip { ShowAlways = true };
        private readonly HashSet<Control> m_Attached = new HashSet<Control>();
        private ToolTipControlInfo m_Shown;

        public ToolTipController() { AutoPopDelay = 5000; }
        public ToolTipController(IContainer container) : this() { container.Add(this); }

        public event ToolTipControllerGetActiveObjectInfoEventHandler GetActiveObjectInfo;

        public int AutoPopDelay { get { return m_Static.AutoPopDelay; } set { m_Static.AutoPopDelay = value; } }
        public int InitialDelay { get { return m_Static.InitialDelay; } set { m_Static.InitialDelay = m_Active.InitialDelay = value; } }
        public ToolTipType ToolTipType { get; set; }

        /// <summary>Shows a control's super tip through its controller (the default one if none), over its child controls too.</summary>
        internal static void Apply(Control control, SuperToolTip tip, ToolTipController controller)
        {
            if (controller != null) Default.SetSuperTip(control, null);
            (controller ?? Default).SetSuperTip(control, tip);
            controller?.Attach(control);
        }

        private void SetSuperTip(Control control, SuperToolTip tip)
        {
            m_Static.SetToolTip(control, tip?.ToString());
            foreach (Control child in control.Controls) SetSuperTip(child, tip);
        }

        internal void Attach(Control control)
        {
            if (!m_Attached.Add(control)) return;
            control.MouseMove += (sender, e) =>
            {
                var args = new ToolTipControllerGetActiveObjectInfoEventArgs(control, e.Location);
                GetActiveObjectInfo?.Invoke(this, args);
                if (args.Info == null)
                {
                    if (m_Shown != null) m_Active.Hide(control);
                    m_Shown = null;
                }
                else if (m_Shown == null || m_Shown.Text != args.Info.Text || !Equals(m_Shown.Object, args.Info.Object))
                {
                    m_Shown = args.Info;
                    m_Active.Show(args.Info.Text, control, e.X, e.Y + 20, AutoPopDelay);
                }
            };
            control.MouseLeave += (sender, e) => { if (m_Shown != null) m_Active.Hide(control); m_Shown = null; };
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) { m_Static.Dispose(); m_Active.Dispose(); }
            base.Dispose(disposing);
        }
    }
}

namespace DevExpress.Utils.Menu
{
    /// <summary>Marks what editors take as their menu manager (the bar manager).</summary>
    public interface IDXMenuManager { }

    public class DXMenuItem
    {
        public DXMenuItem(string caption) { Caption = caption; }
        public DXMenuItem(string caption, EventHandler click) : this(caption) { Click += click; }
        public string Caption { get; set; }
        public object Tag { get; set; }
        public bool BeginGroup { get; set; }
        public event EventHandler Click;

        internal virtual ToolStripItem ToToolStripItem()
        {
            return new ToolStripMenuItem(Caption, null, (sender, e) => Click?.Invoke(this, e));
        }

        /// <summary>Turns menu items into tool strip items, a separator before each that begins a group.</summary>
        internal static ToolStripItem[] ToToolStripItems(IEnumerable<DXMenuItem> items)
        {
            var result = new List<ToolStripItem>();
            foreach (var item in items)
            {
                if (item.BeginGroup && result.Count != 0) result.Add(new ToolStripSeparator());
                result.Add(item.ToToolStripItem());
            }
            return result.ToArray();
        }
    }

    public class DXSubMenuItem : DXMenuItem
    {
        public DXSubMenuItem(string caption) : base(caption) { }
        public List<DXMenuItem> Items { get; } = new List<DXMenuItem>();

        internal override ToolStripItem ToToolStripItem()
        {
            var item = new ToolStripMenuItem(Caption);
            item.DropDownItems.AddRange(ToToolStripItems(Items));
            return item;
        }
    }

    public class DXPopupMenu : DXSubMenuItem
    {
        public DXPopupMenu() : base("") { }
    }
}

namespace DevExpress.Utils.Drawing
{
    /// <summary>A Graphics to measure with: the one given, or one of a small bitmap.</summary>
    public class GraphicsInfo
    {
        private Bitmap m_Bitmap;
        private bool m_Own;
        public Graphics Graphics { get; private set; }

        public void AddGraphics(Graphics graphics)
        {
            ReleaseGraphics();
            if (graphics == null)
            {
                m_Bitmap = new Bitmap(1, 1);
                graphics = Graphics.FromImage(m_Bitmap);
                m_Own = true;
            }
            Graphics = graphics;
        }

        public void ReleaseGraphics()
        {
            if (m_Own)
            {
                Graphics.Dispose();
                m_Bitmap.Dispose();
            }
            m_Own = false;
            m_Bitmap = null;
            Graphics = null;
        }
    }
}

namespace DevExpress.Utils.Text
{
    public static class TextUtils
    {
        public static Size GetStringSize(Graphics graphics, string text, Font font)
        {
            if (string.IsNullOrEmpty(text)) return Size.Empty;
            return Size.Ceiling(graphics.MeasureString(text, font));
        }
    }
}

namespace DevExpress.Utils.Localization
{
    public abstract class XtraLocalizer<T> where T : struct
    {
        public abstract string GetLocalizedString(T id);
    }
}
