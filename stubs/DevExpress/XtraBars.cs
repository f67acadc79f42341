// Plain stand-in for DevExpress (a WinForms UI library not served by any registry here), built on
// WinForms: bar items are shown as ToolStrip menu items, a PopupMenu as a ContextMenuStrip built
// anew from its links each time it shows. Only the members CreateInstaller uses.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Menu;

namespace DevExpress.XtraBars
{
    public enum BarItemVisibility { Always, Never, OnlyInCustomizing, OnlyInRuntime }

    public class ItemClickEventArgs : EventArgs
    {
        public ItemClickEventArgs(BarItem item, BarItemLink link) { Item = item; Link = link; }
        public BarItem Item { get; }
        public BarItemLink Link { get; }
    }

    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

    public class BarItem : Component
    {
        public BarItem() { }
        internal BarItem(BarManager manager, string caption) { Caption = caption; manager?.Items.Add(this); }
        public string Caption { get; set; }
        public int Id { get; set; }
        public string Name { get; set; }
        public bool Enabled { get; set; } = true;
        public BarItemVisibility Visibility { get; set; }
        public object Tag { get; set; }
        public string Hint { get; set; }
        public SuperToolTip SuperTip { get; set; }
        public BarManager Manager { get; set; }
        public event ItemClickEventHandler ItemClick;
        public void PerformClick() { OnClick(null); }
        internal virtual void OnClick(BarItemLink link) { ItemClick?.Invoke(this, new ItemClickEventArgs(this, link)); }
    }

    public class BarButtonItem : BarItem
    {
        public BarButtonItem() { }
        public BarButtonItem(BarManager manager, string caption) : base(manager, caption) { }
    }

    public class BarSubItem : BarItem
    {
        public BarSubItem() { LinksPersistInfo = new LinksInfo(ItemLinks); }
        public BarSubItem(BarManager manager, string caption) : base(manager, caption) { LinksPersistInfo = new LinksInfo(ItemLinks); }
        public LinksInfo LinksPersistInfo { get; }
        public BarItemLinkCollection ItemLinks { get; } = new BarItemLinkCollection();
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
                CheckedChanged?.Invoke(this, new ItemClickEventArgs(this, null));
            }
        }

        internal override void OnClick(BarItemLink link)
        {
            Checked = !Checked;
            base.OnClick(link);
        }
    }

    public class BarItemLink
    {
        private string m_Caption;
        internal BarItemLink(BarItem item, bool beginGroup) { Item = item; BeginGroup = beginGroup; }
        public BarItem Item { get; }
        public bool BeginGroup { get; set; }
        public string Caption { get { return m_Caption ?? Item.Caption; } set { m_Caption = value; } }
    }

    public class BarButtonItemLink : BarItemLink
    {
        internal BarButtonItemLink(BarItem item, bool beginGroup) : base(item, beginGroup) { }
    }

    public class BarItemLinkCollection : IEnumerable<BarItemLink>
    {
        private readonly List<BarItemLink> m_Links = new List<BarItemLink>();

        public BarItemLink Add(BarItem item, bool beginGroup)
        {
            var link = item is BarButtonItem ? new BarButtonItemLink(item, beginGroup) : new BarItemLink(item, beginGroup);
            m_Links.Add(link);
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
                var item = link.Item;
                if (item.Visibility == BarItemVisibility.Never) continue;
                if (link.BeginGroup && result.Count != 0) result.Add(new ToolStripSeparator());
                var menuItem = new ToolStripMenuItem(link.Caption) { Enabled = item.Enabled, ToolTipText = item.SuperTip?.ToString() ?? item.Hint };
                if (item is BarSubItem subItem)
                {
                    menuItem.DropDownItems.AddRange(subItem.ItemLinks.ToToolStripItems(showTips));
                    menuItem.DropDown.ShowItemToolTips = showTips;
                }
                else
                {
                    menuItem.Checked = (item as BarCheckItem)?.Checked ?? false;
                    menuItem.Click += (sender, e) => item.OnClick(link);
                }
                result.Add(menuItem);
            }
            return result.ToArray();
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

    /// <summary>Holds the bar items and dock controls; its menus show through PopupMenu.</summary>
    public class BarManager : Component, ISupportInitialize, IDXMenuManager
    {
        public BarManager() { Items = new BarItems(this); }
        public BarManager(IContainer container) : this() { container.Add(this); }
        public List<BarDockControl> DockControls { get; } = new List<BarDockControl>();
        public Control Form { get; set; }
        public BarItems Items { get; }
        public int MaxItemId { get; set; }
        public bool ShowScreenTipsInMenus { get; set; }
        public ToolTipController ToolTipController { get; set; }
        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }

    public class BarDockControl : Control
    {
        public BarManager Manager { get; set; }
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
            m_Strip?.Dispose();
            m_Strip = new ContextMenuStrip { ShowItemToolTips = Manager?.ShowScreenTipsInMenus ?? false };
            m_Strip.Items.AddRange(ItemLinks.ToToolStripItems(m_Strip.ShowItemToolTips));
            if (control == null) m_Strip.Show(position); else m_Strip.Show(control, position);
        }

        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }

        protected override void Dispose(bool disposing)
        {
            if (disposing) m_Strip?.Dispose();
            base.Dispose(disposing);
        }
    }
}

namespace DevExpress.XtraBars.Alerter { internal static class Placeholder { } }
namespace DevExpress.XtraBars.Docking { internal static class Placeholder { } }
namespace DevExpress.XtraBars.Ribbon { internal static class Placeholder { } }
