// Plain stand-in for DevExpress (a WinForms UI library not served by any registry here), built on
// WinForms: the ribbon is a panel docked at the top, a strip with the application button and the
// quick access toolbar above a TabControl whose tabs are the pages; each page shows its groups as
// ToolStrips of their links, captioned below; the status bar is a StatusStrip of its links.
// Only the members the Eclipse main form uses.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraBars
{
    /// <summary>Style only: a gallery item shows as a plain button.</summary>
    public class RibbonGalleryBarItem : BarItem { }

    public class SkinRibbonGalleryBarItem : RibbonGalleryBarItem { }
}

namespace DevExpress.XtraBars.Ribbon
{
    public class RibbonForm : XtraForm
    {
        public RibbonControl Ribbon { get; set; }
        public RibbonStatusBar StatusBar { get; set; }
    }

    public enum RibbonQuickAccessToolbarLocation { Default, Above, Below, Hidden }
    public class RibbonQuickAccessToolbar
    {
        internal RibbonQuickAccessToolbar() { }
        public BarItemLinkCollection ItemLinks { get; } = new BarItemLinkCollection();
    }

    /// <summary>
    /// The ribbon: its items belong to its own bar manager. The application button drops down
    /// ApplicationButtonDropDownControl when it is a menu; Minimized only holds its value.
    /// </summary>
    public class RibbonControl : Control, ISupportInitialize
    {
        private readonly ToolStrip m_Header = new ToolStrip { Dock = DockStyle.Top, GripStyle = ToolStripGripStyle.Hidden };
        private readonly ToolStripButton m_ApplicationButton = new ToolStripButton("File");
        private readonly TabControl m_Tabs = new TabControl { Dock = DockStyle.Fill };
        private Bitmap m_ApplicationIcon;
        private bool m_Arranging;

        public RibbonControl()
        {
            Manager = new BarManager();
            Pages = new RibbonPageCollection(this);
            Dock = DockStyle.Top;
            Height = 160;
            Controls.Add(m_Tabs);
            Controls.Add(m_Header);
            Toolbar.ItemLinks.Show(m_Header, m_ApplicationButton, new ToolStripSeparator());
            m_ApplicationButton.Click += (sender, e) =>
            {
                if (ApplicationButtonDropDownControl is PopupMenu menu)
                    menu.ShowPopup(m_Header, new Point(m_ApplicationButton.Bounds.Left, m_ApplicationButton.Bounds.Bottom));
            };
            m_Tabs.SelectedIndexChanged += (sender, e) => { if (!m_Arranging) SelectedPageChanged?.Invoke(this, EventArgs.Empty); };
        }

        public BarManager Manager { get; }
        public BarItems Items => Manager.Items;
        public RepositoryItemCollection RepositoryItems => Manager.RepositoryItems;
        public int MaxItemId { get { return Manager.MaxItemId; } set { Manager.MaxItemId = value; } }
        public ToolTipController ToolTipController { get { return Manager.ToolTipController; } set { Manager.ToolTipController = value; } }
        public RibbonPageCollection Pages { get; }
        public RibbonQuickAccessToolbar Toolbar { get; } = new RibbonQuickAccessToolbar();
        public RibbonStatusBar StatusBar { get; set; }
        public object ApplicationButtonDropDownControl { get; set; }
        public string ApplicationButtonText { get { return m_ApplicationButton.Text; } set { m_ApplicationButton.Text = value; } }
        public bool Minimized { get; set; }
        public RibbonQuickAccessToolbarLocation ToolbarLocation { get; set; }
        public event EventHandler SelectedPageChanged;
        /// <summary>Raised after an item's own ItemClick, for every item of the ribbon.</summary>
        public event ItemClickEventHandler ItemClick { add { Manager.ItemClick += value; } remove { Manager.ItemClick -= value; } }

        public Bitmap ApplicationIcon
        {
            get { return m_ApplicationIcon; }
            set
            {
                m_ApplicationIcon = value;
                m_ApplicationButton.Image = value;
                m_ApplicationButton.DisplayStyle = value == null ? ToolStripItemDisplayStyle.Text : ToolStripItemDisplayStyle.ImageAndText;
            }
        }

        public RibbonPage SelectedPage
        {
            get { return m_Tabs.SelectedTab?.Tag as RibbonPage; }
            set { if (value != null && m_Tabs.TabPages.Contains(value.TabPage)) m_Tabs.SelectedTab = value.TabPage; }
        }

        /// <summary>Shows a tab for each visible page, in page order, keeping the selected one if it stays.</summary>
        internal void ArrangePages()
        {
            var wanted = Pages.Where(page => page.Visible).Select(page => page.TabPage).ToArray();
            if (m_Tabs.TabPages.Cast<TabPage>().SequenceEqual(wanted)) return;
            var selected = SelectedPage;
            m_Arranging = true;
            try
            {
                m_Tabs.TabPages.Clear();
                m_Tabs.TabPages.AddRange(wanted);
                if (selected != null && wanted.Contains(selected.TabPage)) m_Tabs.SelectedTab = selected.TabPage;
            }
            finally { m_Arranging = false; }
            if (SelectedPage != selected) SelectedPageChanged?.Invoke(this, EventArgs.Empty);
        }

        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                foreach (var page in Pages.ToArray()) page.Dispose();
                Manager.Dispose();
            }
            base.Dispose(disposing);
        }
    }

    public class RibbonPageCollection : IEnumerable<RibbonPage>
    {
        private readonly RibbonControl m_Ribbon;
        private readonly List<RibbonPage> m_Pages = new List<RibbonPage>();
        internal RibbonPageCollection(RibbonControl ribbon) { m_Ribbon = ribbon; }

        public void Add(RibbonPage page)
        {
            page.Ribbon = m_Ribbon;
            m_Pages.Add(page);
            m_Ribbon.ArrangePages();
        }

        public void AddRange(RibbonPage[] pages) { foreach (var page in pages) Add(page); }

        public void Remove(RibbonPage page)
        {
            if (!m_Pages.Remove(page)) return;
            page.Ribbon = null;
            m_Ribbon.ArrangePages();
        }

        public IEnumerator<RibbonPage> GetEnumerator() => m_Pages.GetEnumerator();
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();
    }

    /// <summary>A tab of the ribbon: its groups side by side, wrapping to further rows, scrolling when they do not fit.</summary>
    public class RibbonPage : Component
    {
        private readonly FlowLayoutPanel m_Groups = new FlowLayoutPanel { Dock = DockStyle.Fill, AutoScroll = true };
        private bool m_Visible = true;
        internal readonly TabPage TabPage = new TabPage();
        internal RibbonControl Ribbon;

        public RibbonPage()
        {
            Groups = new RibbonPageGroupCollection(m_Groups);
            TabPage.Tag = this;
            TabPage.Controls.Add(m_Groups);
        }

        public string Name { get; set; }
        public string Text { get { return TabPage.Text; } set { TabPage.Text = value; } }
        public bool Visible { get { return m_Visible; } set { m_Visible = value; Ribbon?.ArrangePages(); } }
        public RibbonPageGroupCollection Groups { get; }

        protected override void Dispose(bool disposing)
        {
            if (disposing) TabPage.Dispose();
            base.Dispose(disposing);
        }
    }

    public class RibbonPageGroupCollection : IEnumerable<RibbonPageGroup>
    {
        private readonly Control m_Panel;
        private readonly List<RibbonPageGroup> m_Groups = new List<RibbonPageGroup>();
        internal RibbonPageGroupCollection(Control panel) { m_Panel = panel; }

        public void Add(RibbonPageGroup group)
        {
            m_Groups.Add(group);
            m_Panel.Controls.Add(group.Control);
        }

        public void AddRange(RibbonPageGroup[] groups) { foreach (var group in groups) Add(group); }
        public IEnumerator<RibbonPageGroup> GetEnumerator() => m_Groups.GetEnumerator();
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();
    }

    /// <summary>A group of a page: a ToolStrip of its links with its caption below; the caption button and clipping only hold their value.</summary>
    public class RibbonPageGroup : Component
    {
        private readonly FlowLayoutPanel m_Box = new FlowLayoutPanel { FlowDirection = FlowDirection.TopDown, WrapContents = false, AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink, BorderStyle = BorderStyle.FixedSingle };
        private readonly ToolStrip m_Strip = new ToolStrip { Dock = DockStyle.None, GripStyle = ToolStripGripStyle.Hidden, AutoSize = true, CanOverflow = false };
        private readonly Label m_Caption = new Label { AutoSize = true, Anchor = AnchorStyles.None };

        public RibbonPageGroup()
        {
            m_Box.Controls.Add(m_Strip);
            m_Box.Controls.Add(m_Caption);
            ItemLinks.Show(m_Strip);
        }

        public string Name { get; set; }
        public string Text { get { return m_Caption.Text; } set { m_Caption.Text = value; } }
        public bool Visible { get { return m_Box.Visible; } set { m_Box.Visible = value; } }
        public BarItemLinkCollection ItemLinks { get; } = new BarItemLinkCollection();
        public bool ShowCaptionButton { get; set; } = true;
        public bool AllowTextClipping { get; set; } = true;
        internal Control Control => m_Box;

        protected override void Dispose(bool disposing)
        {
            if (disposing) m_Box.Dispose();
            base.Dispose(disposing);
        }
    }

    /// <summary>The menu of the application button; its right pane, when shown, comes below the links.</summary>
    public class ApplicationMenu : PopupMenu
    {
        private ToolStripControlHost m_PaneHost;

        public ApplicationMenu() { }
        public ApplicationMenu(IContainer container) : base(container) { }
        public RibbonControl Ribbon { get; set; }
        public MenuDrawMode MenuDrawMode { get; set; }
        public bool ShowRightPane { get; set; }
        public PopupControlContainer RightPaneControlContainer { get; set; }

        internal override ToolStripItem[] CreateStripItems(bool showTips)
        {
            var items = base.CreateStripItems(showTips);
            var pane = RightPaneControlContainer;
            if (!ShowRightPane || pane == null) return items;
            if (m_PaneHost == null || m_PaneHost.Control != pane) m_PaneHost = new ControlHost(pane) { AutoSize = false, Size = pane.Size };
            pane.Visible = true;
            return items.Concat(new ToolStripItem[] { new ToolStripSeparator(), m_PaneHost }).ToArray();
        }

        /// <summary>The pane stays for the next showing: it leaves the strip before the strip goes.</summary>
        internal override void ReleaseStrip(ContextMenuStrip strip)
        {
            if (m_PaneHost != null) strip.Items.Remove(m_PaneHost);
            base.ReleaseStrip(strip);
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            if (disposing) m_PaneHost?.Dispose();
        }
    }

    /// <summary>The status bar: a StatusStrip of its links.</summary>
    public class RibbonStatusBar : StatusStrip
    {
        public RibbonStatusBar() { ItemLinks.Show(this); }
        public BarItemLinkCollection ItemLinks { get; } = new BarItemLinkCollection();
        public RibbonControl Ribbon { get; set; }
    }
}
