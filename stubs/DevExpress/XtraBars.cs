// Plain stand-in for DevExpress (a WinForms UI library not served by any registry here), built on
// WinForms: each link of a bar item shows as a ToolStrip item (a button, a label, a drop-down or a
// hosted editor) on the bar, ribbon group or status bar that holds it, kept in step with the item's
// Caption, Enabled, Visibility, Down and Checked; a PopupMenu is a ContextMenuStrip built anew from
// its links each time it shows. Only the members CreateInstaller and the Eclipse main form use.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraBars
{
    /// <summary>
    /// Each ToolStrip item made for a link is registered with its bar item, which pushes every
    /// later change to it through Sync until that ToolStrip item is disposed. Strips built from a
    /// link collection are rebuilt whenever a link is added, and drop-downs and popup menus are
    /// rebuilt each time they open. Bars reach the screen only in the manager's EndInit, so Form
    /// and Bars must be filled before it runs.
    /// </summary>
    public enum BarItemVisibility { Always, Never, OnlyInCustomizing, OnlyInRuntime }
    public enum BarItemLinkAlignment { Default, Left, Right }
    public enum BarItemPaintStyle { Standard, Caption, CaptionInMenu, CaptionGlyph }
    public enum BarCanDockStyle { None = 0, Floating = 1, Left = 2, Top = 4, Right = 8, Bottom = 16, Standalone = 32, All = 63 }
    public enum BarDockStyle { None, Left, Top, Right, Bottom, Standalone }
    public enum BarAutoPopupMode { Default, All, Menu, None }
    public enum MenuDrawMode { Default, SmallImagesText, LargeImagesText, LargeImagesTextDescription }

    public class ItemClickEventArgs : EventArgs
    {
        public ItemClickEventArgs(BarItem item, BarItemLink link) { Item = item; Link = link; }
        public BarItem Item { get; }
        public BarItemLink Link { get; }
    }

    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

    public class ListItemClickEventArgs : EventArgs
    {
        public ListItemClickEventArgs(int index) { Index = index; }
        public int Index { get; }
    }

    public delegate void ListItemClickEventHandler(object sender, ListItemClickEventArgs e);

    /// <summary>A key combination held by an item; ToString gives its text, e.g. "Ctrl+O".</summary>
    public class BarShortcut
    {
        public static readonly BarShortcut Empty = new BarShortcut(Keys.None);
        public BarShortcut(Keys key) { Key = key; }
        public Keys Key { get; }
        public bool IsExist => Key != Keys.None;
        public override string ToString() => IsExist ? new KeysConverter().ConvertToString(Key) : "";
    }

    /// <summary>Style only: holds the appearance of each state.</summary>
    public class BarItemAppearances
    {
        public AppearanceObject Normal { get; } = new AppearanceObject();
        public AppearanceObject Hovered { get; } = new AppearanceObject();
        public AppearanceObject Pressed { get; } = new AppearanceObject();
        public AppearanceObject Disabled { get; } = new AppearanceObject();
    }

    public class BarItemImageOptions
    {
        private readonly Action m_Changed;
        private Image m_Image, m_LargeImage;
        internal BarItemImageOptions(Action changed) { m_Changed = changed; }
        public Image Image { get { return m_Image; } set { m_Image = value; m_Changed(); } }
        public Image LargeImage { get { return m_LargeImage; } set { m_LargeImage = value; m_Changed(); } }
    }

    public class BarItem : Component
    {
        private string m_Caption, m_Hint;
        private bool m_Enabled = true;
        private BarItemVisibility m_Visibility;
        private SuperToolTip m_SuperTip;
        /// <summary>The ToolStrip items that show this item's links now, and the link each shows.</summary>
        private readonly List<KeyValuePair<ToolStripItem, BarItemLink>> m_Shown = new List<KeyValuePair<ToolStripItem, BarItemLink>>();

        public BarItem() { ImageOptions = new BarItemImageOptions(Refresh); }
        internal BarItem(BarManager manager, string caption) : this() { Caption = caption; manager?.Items.Add(this); }
        public string Caption { get { return m_Caption; } set { m_Caption = value; Refresh(); } }
        public string Description { get; set; }
        public int Id { get; set; }
        public string Name { get; set; }
        public bool Enabled { get { return m_Enabled; } set { m_Enabled = value; Refresh(); } }
        public BarItemVisibility Visibility { get { return m_Visibility; } set { m_Visibility = value; Refresh(); } }
        public object Tag { get; set; }
        public string Hint { get { return m_Hint; } set { m_Hint = value; Refresh(); } }
        public SuperToolTip SuperTip { get { return m_SuperTip; } set { m_SuperTip = value; Refresh(); } }
        /// <summary>
        /// Only held: in this stub, pressing the keys raises no click, whereas DevExpress clicks
        /// the item when its shortcut is pressed in the manager's form.
        /// </summary>
        public BarShortcut ItemShortcut { get; set; } = BarShortcut.Empty;
        public BarItemImageOptions ImageOptions { get; }
        public BarItemAppearances ItemAppearance { get; } = new BarItemAppearances();
        public BarItemLinkAlignment Alignment { get; set; }
        public BarItemPaintStyle PaintStyle { get; set; }
        /// <summary>Style only: holds its value, at first the font tool strip items show in.</summary>
        public Font Font { get; set; } = SystemFonts.MenuFont;
        public BarManager Manager { get; set; }
        public event ItemClickEventHandler ItemClick;
        public void PerformClick() { OnClick(null); }

        internal virtual void OnClick(BarItemLink link)
        {
            var args = new ItemClickEventArgs(this, link);
            ItemClick?.Invoke(this, args);
            Manager?.OnItemClick(args);
        }

        /// <summary>Shows the item's present state on every ToolStrip item that shows one of its links.</summary>
        public void Refresh()
        {
            foreach (var shown in m_Shown.ToArray()) Sync(shown.Key, shown.Value);
        }

        internal bool IsShown => Visibility != BarItemVisibility.Never && Visibility != BarItemVisibility.OnlyInCustomizing;
        internal string TipText => SuperTip?.ToString() ?? Hint;

        /// <summary>The ToolStrip items that show a link: in a menu (inMenu), or on a bar, ribbon group or status bar.</summary>
        internal virtual IEnumerable<ToolStripItem> Show(BarItemLink link, bool inMenu)
        {
            ToolStripItem item = inMenu ? new ToolStripMenuItem() : (ToolStripItem)new ToolStripButton();
            item.Click += (sender, e) => OnClick(link);
            yield return Register(item, link);
        }

        /// <summary>Keeps a ToolStrip item in step with this item until the ToolStrip item is disposed.</summary>
        internal ToolStripItem Register(ToolStripItem item, BarItemLink link)
        {
            var shown = new KeyValuePair<ToolStripItem, BarItemLink>(item, link);
            m_Shown.Add(shown);
            item.Disposed += (sender, e) => m_Shown.Remove(shown);
            item.Alignment = Alignment == BarItemLinkAlignment.Right ? ToolStripItemAlignment.Right : ToolStripItemAlignment.Left;
            // The super tip may have changed in place since the last sync.
            item.MouseEnter += (sender, e) => item.ToolTipText = TipText;
            Sync(item, link);
            return item;
        }

        internal virtual void Sync(ToolStripItem item, BarItemLink link)
        {
            item.Available = IsShown && link.Visible;
            item.Enabled = Enabled;
            item.ToolTipText = TipText;
            if (item is ToolStripControlHost) return;
            item.Text = link.Caption;
            item.Image = ImageOptions.Image ?? ImageOptions.LargeImage;
            item.DisplayStyle = item.Image != null && PaintStyle != BarItemPaintStyle.Caption ? ToolStripItemDisplayStyle.ImageAndText : ToolStripItemDisplayStyle.Text;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) foreach (var shown in m_Shown.ToArray()) shown.Key.Dispose();
            base.Dispose(disposing);
        }
    }

    /// <summary>A button; Down shows it pressed (checked).</summary>
    public class BarButtonItem : BarItem
    {
        private bool m_Down;
        public BarButtonItem() { }
        public BarButtonItem(BarManager manager, string caption) : base(manager, caption) { }
        public bool Down { get { return m_Down; } set { m_Down = value; Refresh(); } }

        internal override void Sync(ToolStripItem item, BarItemLink link)
        {
            base.Sync(item, link);
            if (item is ToolStripButton button) button.Checked = Down;
            else if (item is ToolStripMenuItem menuItem) menuItem.Checked = Down;
        }
    }

    /// <summary>A drop-down of its own links, built again each time it opens.</summary>
    public class BarSubItem : BarItem
    {
        public BarSubItem() { LinksPersistInfo = new LinksInfo(ItemLinks); }
        public BarSubItem(BarManager manager, string caption) : base(manager, caption) { LinksPersistInfo = new LinksInfo(ItemLinks); }
        public LinksInfo LinksPersistInfo { get; }
        public BarItemLinkCollection ItemLinks { get; } = new BarItemLinkCollection();

        internal override IEnumerable<ToolStripItem> Show(BarItemLink link, bool inMenu)
        {
            ToolStripDropDownItem item = inMenu ? new ToolStripMenuItem() : (ToolStripDropDownItem)new ToolStripDropDownButton();
            item.DropDownItems.AddRange(ItemLinks.ToToolStripItems(true));
            item.DropDownOpening += (sender, e) =>
            {
                var showTips = item.DropDown.ShowItemToolTips;
                DisposeDropDownItems(item);
                item.DropDownItems.AddRange(ItemLinks.ToToolStripItems(showTips));
            };
            // Mono leaves the drop-down items when their owner goes.
            item.Disposed += (sender, e) => DisposeDropDownItems(item);
            yield return Register(item, link);
        }

        private static void DisposeDropDownItems(ToolStripDropDownItem item)
        {
            foreach (var old in item.DropDownItems.Cast<ToolStripItem>().ToArray()) old.Dispose();
            item.DropDownItems.Clear();
        }
    }

    /// <summary>A menu item with a check mark: a click turns it over; CheckedChanged follows every change.</summary>
    public class BarCheckItem : BarItem
    {
        private bool m_Checked;
        public event ItemClickEventHandler CheckedChanged;

        public bool Checked
        {
            get { return m_Checked; }
            set
            {
                if (m_Checked == value) return;
                m_Checked = value;
                Refresh();
                CheckedChanged?.Invoke(this, new ItemClickEventArgs(this, null));
            }
        }

        internal override void OnClick(BarItemLink link)
        {
            Checked = !Checked;
            base.OnClick(link);
        }

        internal override void Sync(ToolStripItem item, BarItemLink link)
        {
            base.Sync(item, link);
            if (item is ToolStripButton button) button.Checked = Checked;
            else if (item is ToolStripMenuItem menuItem) menuItem.Checked = Checked;
        }
    }

    /// <summary>A text shown as a label.</summary>
    public class BarStaticItem : BarItem
    {
        internal override IEnumerable<ToolStripItem> Show(BarItemLink link, bool inMenu)
        {
            yield return Register(new ToolStripLabel(), link);
        }
    }

    /// <summary>A list of strings: in a menu one item each, elsewhere a drop-down of them; a click raises ListItemClick.</summary>
    public class BarListItem : BarItem
    {
        public List<string> Strings { get; } = new List<string>();
        public event ListItemClickEventHandler ListItemClick;

        internal override IEnumerable<ToolStripItem> Show(BarItemLink link, bool inMenu)
        {
            if (inMenu)
            {
                for (var i = 0; i < Strings.Count; i++) yield return CreateStringItem(i, link);
                yield break;
            }
            var item = new ToolStripDropDownButton();
            item.DropDownOpening += (sender, e) =>
            {
                foreach (var old in item.DropDownItems.Cast<ToolStripItem>().ToArray()) old.Dispose();
                item.DropDownItems.Clear();
                for (var i = 0; i < Strings.Count; i++) item.DropDownItems.Add(CreateStringItem(i, link));
            };
            yield return Register(item, link);
        }

        private ToolStripItem CreateStringItem(int index, BarItemLink link)
        {
            var item = new ToolStripMenuItem(Strings[index]) { Enabled = Enabled, Available = link.Visible };
            item.Click += (sender, e) =>
            {
                ListItemClick?.Invoke(this, new ListItemClickEventArgs(index));
                OnClick(link);
            };
            return item;
        }
    }

    /// <summary>
    /// An editor on a bar: its caption as a label, then the WinForms control that its repository
    /// item resembles (a check box, combo box, numeric box, track bar, progress bar, drop-down
    /// button or text box), showing EditValue; a change in the editor sets EditValue.
    /// </summary>
    public class BarEditItem : BarItem
    {
        private object m_EditValue;
        private RepositoryItem m_Edit;
        private int m_Width;
        private bool m_Showing;

        public RepositoryItem Edit
        {
            get { return m_Edit; }
            set
            {
                if (m_Edit != null) m_Edit.Changed -= Edit_Changed;
                m_Edit = value;
                if (m_Edit != null) m_Edit.Changed += Edit_Changed;
                Refresh();
            }
        }

        public object EditValue
        {
            get { return m_EditValue; }
            set
            {
                if (Equals(m_EditValue, value)) return;
                m_EditValue = value;
                Refresh();
                EditValueChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public event EventHandler EditValueChanged;
        public int Width { get { return m_Width; } set { m_Width = value; Refresh(); } }
        public HorzAlignment CaptionAlignment { get; set; }

        private void Edit_Changed(object sender, EventArgs e) { Refresh(); }

        internal override IEnumerable<ToolStripItem> Show(BarItemLink link, bool inMenu)
        {
            yield return Register(new ToolStripLabel(), link);
            yield return Register(new ControlHost(CreateEditor()), link);
        }

        internal override void Sync(ToolStripItem item, BarItemLink link)
        {
            base.Sync(item, link);
            if (item is ToolStripLabel)
            {
                item.Available = item.Available && !string.IsNullOrEmpty(link.Caption);
                return;
            }
            // The host and its control take the width (Mono's host keeps its control's size). A
            // check box without a width sizes itself, in the font the strip gives it.
            var host = (ToolStripControlHost)item;
            var control = host.Control;
            var size = new Size(Width > 0 ? Width : 100, control.Height);
            var autoSize = Width <= 0 && control is CheckBox;
            if (control is CheckBox) control.AutoSize = autoSize;
            if (autoSize ? !host.AutoSize : host.AutoSize || host.Size != size)
            {
                host.AutoSize = autoSize;
                if (!autoSize) host.Size = control.Size = size;
                host.Owner?.PerformLayout();
            }
            m_Showing = true;
            try
            {
                ((Action<object>)control.Tag)(EditValue);
                if (control is CheckBox checkBox && Edit is RepositoryItemCheckEdit check) checkBox.Text = check.Caption;
                if (control is TextBox box) box.ReadOnly = Edit?.ReadOnly ?? false;
                else control.Enabled = !(Edit?.ReadOnly ?? false);
            }
            finally { m_Showing = false; }
        }

        /// <summary>Sets EditValue from the editor, unless the editor is only being shown the value.</summary>
        private void FromEditor(object value)
        {
            if (!m_Showing) EditValue = value;
        }

        /// <summary>The editor for Edit; its Tag shows a value in it.</summary>
        private Control CreateEditor()
        {
            Control control;
            Action<object> show;
            switch (Edit)
            {
                case RepositoryItemCheckEdit check:
                    var checkBox = new CheckBox { Text = check.Caption };
                    checkBox.CheckedChanged += (sender, e) => FromEditor(checkBox.Checked);
                    show = value => checkBox.Checked = value is bool b && b;
                    control = checkBox;
                    break;
                case RepositoryItemComboBox combo:
                    var comboBox = new ComboBox { DropDownStyle = combo.TextEditStyle == TextEditStyles.Standard ? ComboBoxStyle.DropDown : ComboBoxStyle.DropDownList };
                    Action fill = () =>
                    {
                        if (comboBox.Items.Cast<object>().SequenceEqual(combo.Items)) return;
                        comboBox.Items.Clear();
                        comboBox.Items.AddRange(combo.Items.ToArray());
                    };
                    comboBox.DropDown += (sender, e) => { m_Showing = true; fill(); m_Showing = false; };
                    comboBox.SelectedIndexChanged += (sender, e) => FromEditor(comboBox.SelectedItem ?? comboBox.Text);
                    comboBox.TextChanged += (sender, e) => { if (comboBox.DropDownStyle == ComboBoxStyle.DropDown) FromEditor(comboBox.Text); };
                    show = value =>
                    {
                        fill();
                        var index = combo.Items.IndexOf(value);
                        if (index >= 0) comboBox.SelectedIndex = index;
                        else if (comboBox.DropDownStyle == ComboBoxStyle.DropDown) comboBox.Text = Convert.ToString(value);
                        else comboBox.SelectedIndex = -1;
                    };
                    control = comboBox;
                    break;
                case RepositoryItemSpinEdit _:
                    var number = new NumericUpDown { Minimum = int.MinValue, Maximum = int.MaxValue };
                    number.ValueChanged += (sender, e) => FromEditor(number.Value);
                    show = value => number.Value = Math.Max(number.Minimum, Math.Min(number.Maximum, ToDecimal(value)));
                    control = number;
                    break;
                case RepositoryItemTrackBar track:
                    var trackBar = new TrackBar { Minimum = track.Minimum, Maximum = Math.Max(track.Minimum, track.Maximum), TickStyle = TickStyle.None, AutoSize = false, Height = 24 };
                    trackBar.ValueChanged += (sender, e) => FromEditor(trackBar.Value);
                    show = value => trackBar.Value = (int)Math.Max(trackBar.Minimum, Math.Min(trackBar.Maximum, ToDecimal(value)));
                    control = trackBar;
                    break;
                case RepositoryItemProgressBar _:
                    var progressBar = new ProgressBar { Height = 16 };
                    show = value => progressBar.Value = (int)Math.Max(progressBar.Minimum, Math.Min(progressBar.Maximum, ToDecimal(value)));
                    control = progressBar;
                    break;
                case RepositoryItemPopupContainerEdit popup:
                    var button = new Button { TextAlign = ContentAlignment.MiddleLeft, Height = 22 };
                    button.Click += (sender, e) => popup.PopupControl?.ShowPopup(button);
                    show = value => button.Text = Convert.ToString(value) + " ▼";
                    control = button;
                    break;
                default:
                    var textBox = new TextBox();
                    textBox.TextChanged += (sender, e) => FromEditor(textBox.Text);
                    show = value => textBox.Text = Convert.ToString(value);
                    control = textBox;
                    break;
            }
            control.Tag = show;
            return control;
        }

        private static decimal ToDecimal(object value)
        {
            try { return value == null ? 0 : Convert.ToDecimal(value); }
            catch (Exception e) when (e is FormatException || e is InvalidCastException || e is OverflowException) { return 0; }
        }
    }

    public class BarItemLink
    {
        private string m_Caption;
        private bool m_Visible = true;
        internal BarItemLink(BarItem item, bool beginGroup) { Item = item; BeginGroup = beginGroup; }
        public BarItem Item { get; }
        public bool BeginGroup { get; set; }
        public string Caption { get { return m_Caption ?? Item.Caption; } set { m_Caption = value; Item.Refresh(); } }
        public bool Visible { get { return m_Visible; } set { m_Visible = value; Item.Refresh(); } }
    }

    public class BarButtonItemLink : BarItemLink
    {
        internal BarButtonItemLink(BarItem item, bool beginGroup) : base(item, beginGroup) { }
    }

    public class BarItemLinkCollection : IEnumerable<BarItemLink>
    {
        private readonly List<BarItemLink> m_Links = new List<BarItemLink>();
        internal event EventHandler Changed;

        public BarItemLink Add(BarItem item) => Add(item, false);

        public BarItemLink Add(BarItem item, bool beginGroup)
        {
            var link = item is BarButtonItem ? new BarButtonItemLink(item, beginGroup) : new BarItemLink(item, beginGroup);
            m_Links.Add(link);
            Changed?.Invoke(this, EventArgs.Empty);
            return link;
        }

        public IEnumerator<BarItemLink> GetEnumerator() => m_Links.GetEnumerator();
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();

        /// <summary>Menu items for the visible links, a separator before each that begins a group.</summary>
        internal ToolStripItem[] ToToolStripItems(bool showTips)
        {
            var result = new List<ToolStripItem>();
            foreach (var link in m_Links)
            {
                if (!link.Item.IsShown || !link.Visible) continue;
                if (link.BeginGroup && result.Count != 0) result.Add(new ToolStripSeparator());
                foreach (var item in link.Item.Show(link, true))
                {
                    if (item is ToolStripDropDownItem dropDownItem) dropDownItem.DropDown.ShowItemToolTips = showTips;
                    result.Add(item);
                }
            }
            return result.ToArray();
        }

        /// <summary>
        /// Shows every link on a bar-like strip after the given leading items, and again whenever
        /// the links change; hidden links stay there, unavailable, so that they can show later.
        /// </summary>
        internal void Show(ToolStrip strip, params ToolStripItem[] leading)
        {
            EventHandler fill = (sender, e) =>
            {
                strip.SuspendLayout();
                foreach (var old in strip.Items.Cast<ToolStripItem>().Except(leading).ToArray()) old.Dispose();
                strip.Items.Clear();
                // A strip places right-aligned items from its right edge, the first outermost:
                // they go in reverse order so that they read in link order.
                var left = new List<ToolStripItem>(leading);
                var right = new List<ToolStripItem>();
                foreach (var link in m_Links)
                {
                    var items = link.Item.Show(link, false).ToArray();
                    var side = link.Item.Alignment == BarItemLinkAlignment.Right ? right : left;
                    if (link.BeginGroup && left.Count + right.Count != 0) side.Add(new ToolStripSeparator { Alignment = items.FirstOrDefault()?.Alignment ?? ToolStripItemAlignment.Left });
                    side.AddRange(items);
                }
                right.Reverse();
                strip.Items.AddRange(left.Concat(right).ToArray());
                strip.ResumeLayout();
            };
            fill(this, EventArgs.Empty);
            Changed += fill;
            strip.Disposed += (sender, e) => Changed -= fill;
        }
    }

    public class LinkPersistInfo
    {
        public LinkPersistInfo(BarItem item) : this(item, false) { }
        public LinkPersistInfo(BarItem item, bool beginGroup) { Item = item; BeginGroup = beginGroup; }
        public BarItem Item { get; }
        public bool BeginGroup { get; }
    }

    /// <summary>What designers fill: each added LinkPersistInfo becomes a link of the owner.</summary>
    public class LinksInfo
    {
        private readonly BarItemLinkCollection m_Links;
        internal LinksInfo(BarItemLinkCollection links) { m_Links = links; }
        public void AddRange(LinkPersistInfo[] infos) { foreach (var info in infos) m_Links.Add(info.Item, info.BeginGroup); }
    }

    public class BarItems : List<BarItem>
    {
        private readonly BarManager m_Manager;
        internal BarItems(BarManager manager) { m_Manager = manager; }
        public new void Add(BarItem item) { item.Manager = m_Manager; base.Add(item); }
        public void AddRange(BarItem[] items) { foreach (var item in items) Add(item); }
    }

    /// <summary>Style only: holds the bar's options.</summary>
    public class BarOptions
    {
        public bool AllowQuickCustomization { get; set; } = true;
        public BarAutoPopupMode AutoPopupMode { get; set; }
        public bool DisableClose { get; set; }
        public bool DisableCustomization { get; set; }
        public bool DrawDragBorder { get; set; } = true;
        public bool UseWholeRow { get; set; }
    }

    /// <summary>A toolbar: a ToolStrip of its links, docked in its manager's form when the manager's initialization ends.</summary>
    public class Bar : Component
    {
        private ToolStrip m_Strip;

        public Bar()
        {
            LinksPersistInfo = new LinksInfo(ItemLinks);
            Appearance.Changed += (sender, e) => { if (m_Strip != null) m_Strip.BackColor = Appearance.BackColor; };
        }

        public string BarName { get; set; }
        /// <summary>
        /// Held but never read: in this stub a bar cannot be dragged at all, since its grip is
        /// hidden, whereas DevExpress lets the user drag a bar to the sides this allows.
        /// </summary>
        public BarCanDockStyle CanDockStyle { get; set; } = BarCanDockStyle.All;
        /// <summary>
        /// DockCol and DockRow are held but never read: in this stub each bar's strip docks by
        /// plain WinForms docking in the order EndInit adds them, whereas DevExpress places each
        /// bar by its row and column.
        /// </summary>
        public int DockCol { get; set; }
        public int DockRow { get; set; }
        public BarDockStyle DockStyle { get; set; }
        public LinksInfo LinksPersistInfo { get; }
        public BarItemLinkCollection ItemLinks { get; } = new BarItemLinkCollection();
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public BarOptions OptionsBar { get; } = new BarOptions();
        public BarManager Manager { get; internal set; }

        internal void Show(Control form)
        {
            // In this stub a Standalone bar never shows, whereas DevExpress shows it in a
            // standalone dock control.
            if (m_Strip != null || form == null || DockStyle == BarDockStyle.None || DockStyle == BarDockStyle.Standalone) return;
            m_Strip = new ToolStrip
            {
                GripStyle = ToolStripGripStyle.Hidden,
                Dock = DockStyle == BarDockStyle.Left ? System.Windows.Forms.DockStyle.Left : DockStyle == BarDockStyle.Right ? System.Windows.Forms.DockStyle.Right
                     : DockStyle == BarDockStyle.Bottom ? System.Windows.Forms.DockStyle.Bottom : System.Windows.Forms.DockStyle.Top,
            };
            if (!Appearance.BackColor.IsEmpty) m_Strip.BackColor = Appearance.BackColor;
            ItemLinks.Show(m_Strip);
            // In this stub the strip goes straight onto Form, and the manager's DockControls never
            // hold a bar, whereas DevExpress places docked bars inside its bar dock controls.
            form.Controls.Add(m_Strip);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) m_Strip?.Dispose();
            base.Dispose(disposing);
        }
    }

    public class Bars : List<Bar>
    {
        private readonly BarManager m_Manager;
        internal Bars(BarManager manager) { m_Manager = manager; }
        public void AddRange(Bar[] bars) { foreach (var bar in bars) { bar.Manager = m_Manager; Add(bar); } }
    }

    /// <summary>Holds the bar items and dock controls; its bars dock in Form when its initialization ends, its menus show through PopupMenu.</summary>
    public class BarManager : Component, ISupportInitialize, IDXMenuManager
    {
        public BarManager() { Items = new BarItems(this); Bars = new Bars(this); }
        public BarManager(IContainer container) : this() { container.Add(this); }
        public List<BarDockControl> DockControls { get; } = new List<BarDockControl>();
        public Control Form { get; set; }
        public BarItems Items { get; }
        public Bars Bars { get; }
        public Bar MainMenu { get; set; }
        public RepositoryItemCollection RepositoryItems { get; } = new RepositoryItemCollection();
        public int MaxItemId { get; set; }
        public bool ShowScreenTipsInMenus { get; set; }
        /// <summary>
        /// AllowCustomization, UseAltKeyForMenu and UseF10KeyForMenu are held but never read: in
        /// this stub there is no customization, and Alt or F10 does not move to the main menu, as
        /// they do in DevExpress.
        /// </summary>
        public bool AllowCustomization { get; set; } = true;
        public bool UseAltKeyForMenu { get; set; } = true;
        public bool UseF10KeyForMenu { get; set; } = true;
        public DefaultBoolean RightToLeft { get; set; }
        public ToolTipController ToolTipController { get; set; }
        /// <summary>Raised after an item's own ItemClick, for every item of this manager.</summary>
        public event ItemClickEventHandler ItemClick;
        internal void OnItemClick(ItemClickEventArgs e) { ItemClick?.Invoke(this, e); }
        void ISupportInitialize.BeginInit() { }
        /// <summary>
        /// This is the only place bars are shown, and each bar only once, since Bar.Show returns at
        /// once when its strip exists. So in this stub a bar added after EndInit, or added when
        /// Form is still null, never shows, whereas DevExpress shows bars added at run time.
        /// </summary>
        void ISupportInitialize.EndInit() { foreach (var bar in Bars) bar.Show(Form); }
    }

    public class BarDockControl : Control
    {
        public BarManager Manager { get; set; }
    }

    /// <summary>A panel hidden until a menu shows it (an application menu's right pane).</summary>
    public class PopupControlContainer : PanelControl
    {
        public PopupControlContainer() { Visible = false; }
    }

    /// <summary>A context menu: ShowPopup raises BeforePopup, then shows the visible links as a ContextMenuStrip.</summary>
    public class PopupMenu : Component, ISupportInitialize
    {
        private ContextMenuStrip m_Strip;

        public PopupMenu() { LinksPersistInfo = new LinksInfo(ItemLinks); }
        public PopupMenu(IContainer container) : this() { container.Add(this); }
        public PopupMenu(BarManager manager) : this() { Manager = manager; }
        public LinksInfo LinksPersistInfo { get; }
        public BarItemLinkCollection ItemLinks { get; } = new BarItemLinkCollection();
        public BarManager Manager { get; set; }
        public string Name { get; set; }
        public event CancelEventHandler BeforePopup;

        public void ShowPopup(Point screenPoint) { Show(null, screenPoint); }
        internal void ShowPopup(Control control, Point position) { Show(control, position); }

        private void Show(Control control, Point position)
        {
            var args = new CancelEventArgs();
            BeforePopup?.Invoke(this, args);
            if (args.Cancel) return;
            if (m_Strip != null) ReleaseStrip(m_Strip);
            m_Strip = new ContextMenuStrip { ShowItemToolTips = Manager?.ShowScreenTipsInMenus ?? false };
            m_Strip.Items.AddRange(CreateStripItems(m_Strip.ShowItemToolTips));
            if (control == null) m_Strip.Show(position); else m_Strip.Show(control, position);
        }

        internal virtual ToolStripItem[] CreateStripItems(bool showTips) => ItemLinks.ToToolStripItems(showTips);
        internal virtual void ReleaseStrip(ContextMenuStrip strip) { strip.Dispose(); }

        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }

        protected override void Dispose(bool disposing)
        {
            if (disposing && m_Strip != null) ReleaseStrip(m_Strip);
            base.Dispose(disposing);
        }
    }
}

namespace DevExpress.XtraBars.Alerter { internal static class Placeholder { } }
namespace DevExpress.XtraBars.Localization { internal static class Placeholder { } }
