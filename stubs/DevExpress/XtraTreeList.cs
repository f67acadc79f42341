// Plain stand-in for DevExpress (a WinForms UI library not served by any registry here), built on
// WinForms: TreeList is a control that draws its own rows, one per shown node, children indented
// under an expand box, one value per column, check box cells for RepositoryItemCheckEdit. Only the
// members CreateInstaller uses.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Data;
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTreeList
{
    public enum DrawFocusRectStyle { None, CellFocus, RowFocus, RowFullFocus }
    public enum TreeListState { Regular, Editing }
    public enum HitInfoType { None, Empty, Cell, Button, Column }

    public class TreeListHitInfo
    {
        internal TreeListHitInfo(HitInfoType type, TreeListNode node, TreeListColumn column) { HitInfoType = type; Node = node; Column = column; }
        public HitInfoType HitInfoType { get; }
        public TreeListNode Node { get; }
        public TreeListColumn Column { get; }
    }

    public class TreeListOptionsView
    {
        public bool ShowColumns { get; set; } = true;
        public bool ShowHorzLines { get; set; } = true;
        public bool ShowVertLines { get; set; } = true;
        public bool ShowIndicator { get; set; } = true;
        public bool ShowRoot { get; set; } = true;
        public DrawFocusRectStyle FocusRectStyle { get; set; }
    }

    public class TreeListOptionsSelection
    {
        public bool EnableAppearanceFocusedCell { get; set; } = true;
    }

    public class TreeListOptionsBehavior
    {
        public bool AllowExpandOnDblClick { get; set; } = true;
    }

    public class FocusedNodeChangedEventArgs : EventArgs
    {
        public FocusedNodeChangedEventArgs(TreeListNode oldNode, TreeListNode node) { OldNode = oldNode; Node = node; }
        public TreeListNode OldNode { get; }
        public TreeListNode Node { get; }
    }

    public delegate void FocusedNodeChangedEventHandler(object sender, FocusedNodeChangedEventArgs e);

    public class GetCustomNodeCellEditEventArgs : EventArgs
    {
        internal GetCustomNodeCellEditEventArgs(TreeListNode node, TreeListColumn column, RepositoryItem item) { Node = node; Column = column; RepositoryItem = item; }
        public TreeListNode Node { get; }
        public TreeListColumn Column { get; }
        public RepositoryItem RepositoryItem { get; set; }
    }

    public delegate void GetCustomNodeCellEditEventHandler(object sender, GetCustomNodeCellEditEventArgs e);

    /// <summary>
    /// These arguments carry only the node and have no CanExpand flag. So in this stub a
    /// BeforeExpand handler can load children but can never stop the node from expanding, unlike
    /// DevExpress, where setting CanExpand to false cancels the expand.
    /// </summary>
    public class BeforeExpandEventArgs : EventArgs
    {
        internal BeforeExpandEventArgs(TreeListNode node) { Node = node; }
        public TreeListNode Node { get; }
    }

    public delegate void BeforeExpandEventHandler(object sender, BeforeExpandEventArgs e);

    /// <summary>
    /// The tree: Nodes hold the values, the shown rows are the visible nodes in tree order (siblings
    /// sorted by a column with a SortOrder), the children of expanded nodes indented below them.
    /// There is always a focused node once there are rows, until FocusedNode is set to null.
    /// </summary>
    public class TreeList : Control, ISupportInitialize
    {
        private const int Indent = 16;
        private readonly VScrollBar m_Scroll = new VScrollBar { Dock = DockStyle.Right, Visible = false };
        private List<TreeListNode> m_Rows = new List<TreeListNode>();
        private TreeListNode m_Focused;
        private ToolTipController m_ToolTipController;
        private int m_Top, m_LoadCount;
        internal int m_NextId;

        public TreeList()
        {
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.Selectable | ControlStyles.StandardDoubleClick, true);
            BackColor = SystemColors.Window;
            Columns = new TreeListColumnCollection(this);
            Nodes = new TreeListNodes(this, null);
            m_Scroll.Scroll += (sender, e) => { m_Top = m_Scroll.Value; Invalidate(); };
            Controls.Add(m_Scroll);
        }

        public TreeListColumnCollection Columns { get; }
        public TreeListNodes Nodes { get; }
        public List<RepositoryItem> RepositoryItems { get; } = new List<RepositoryItem>();
        public TreeListOptionsView OptionsView { get; } = new TreeListOptionsView();
        public TreeListOptionsSelection OptionsSelection { get; } = new TreeListOptionsSelection();
        public TreeListOptionsBehavior OptionsBehavior { get; } = new TreeListOptionsBehavior();
        public object RootValue { get; set; } = 0;
        /// <summary>
        /// State is always Regular in this stub, because it never opens an in-place editor: text
        /// cells cannot be edited, and a check box cell is flipped straight away on mouse down.
        /// DevExpress reports Editing while a cell editor is open.
        /// </summary>
        public TreeListState State => TreeListState.Regular;
        public ToolTipController ToolTipController { get { return m_ToolTipController; } set { m_ToolTipController = value; value?.Attach(this); } }
        public event FocusedNodeChangedEventHandler FocusedNodeChanged;
        public event GetCustomNodeCellEditEventHandler CustomNodeCellEdit;
        public event BeforeExpandEventHandler BeforeExpand;

        public TreeListNode FocusedNode
        {
            get { return m_Focused; }
            set
            {
                if (value == m_Focused) return;
                var old = m_Focused;
                m_Focused = value;
                for (var parent = value?.ParentNode; parent != null; parent = parent.ParentNode) parent.m_Expanded = true;
                RefreshRows();
                var row = m_Rows.IndexOf(value);
                if (row >= 0 && row < m_Top) SetTop(row);
                else if (row >= m_Top + VisibleRowCount) SetTop(row - VisibleRowCount + 1);
                FocusedNodeChanged?.Invoke(this, new FocusedNodeChangedEventArgs(old, value));
            }
        }

        public TreeListNode AppendNode(object nodeData, int parentNodeId) => AppendNode(nodeData, parentNodeId, null);
        public TreeListNode AppendNode(object nodeData, int parentNodeId, object tag) => AppendNode(nodeData, parentNodeId < 0 ? null : FindNode(Nodes, parentNodeId), tag);
        public TreeListNode AppendNode(object nodeData, TreeListNode parentNode) => AppendNode(nodeData, parentNode, null);

        public TreeListNode AppendNode(object nodeData, TreeListNode parentNode, object tag)
        {
            var node = (parentNode?.Nodes ?? Nodes).Append(nodeData as object[], tag);
            StructureChanged();
            return node;
        }

        public void DeleteNode(TreeListNode node) { node.Owner.Remove(node); }
        public void ClearNodes() { Nodes.Clear(); }
        public void BeginUnboundLoad() { m_LoadCount++; }
        public void EndUnboundLoad() { if (--m_LoadCount == 0) StructureChanged(); }

        private static TreeListNode FindNode(TreeListNodes nodes, int id)
        {
            foreach (var node in nodes)
            {
                var found = node.Id == id ? node : FindNode(node.Nodes, id);
                if (found != null) return found;
            }
            return null;
        }

        public TreeListHitInfo CalcHitInfo(Point point)
        {
            var columns = ColumnLayout();
            var column = columns.FirstOrDefault(c => point.X >= c.Item2 && point.X < c.Item2 + c.Item3)?.Item1;
            if (HeaderHeight > point.Y) return new TreeListHitInfo(column != null ? HitInfoType.Column : HitInfoType.None, null, column);
            var row = m_Top + (point.Y - HeaderHeight) / RowHeight;
            if (row >= m_Rows.Count) return new TreeListHitInfo(HitInfoType.Empty, null, null);
            var node = m_Rows[row];
            var depth = Depth(node);
            if (column != null && column == columns[0].Item1 && node.HasChildren && depth > 0 && point.X >= columns[0].Item2 + (depth - 1) * Indent && point.X < columns[0].Item2 + depth * Indent)
                return new TreeListHitInfo(HitInfoType.Button, node, column);
            return new TreeListHitInfo(column != null ? HitInfoType.Cell : HitInfoType.Empty, node, column);
        }

        /// <summary>The editor of a cell: the column's, unless CustomNodeCellEdit picks another.</summary>
        private RepositoryItem Editor(TreeListNode node, TreeListColumn column)
        {
            var args = new GetCustomNodeCellEditEventArgs(node, column, column.ColumnEdit);
            CustomNodeCellEdit?.Invoke(this, args);
            return args.RepositoryItem;
        }

        internal void RaiseBeforeExpand(BeforeExpandEventArgs e) { BeforeExpand?.Invoke(this, e); }

        /// <summary>After nodes were added, removed, shown, hidden, expanded or collapsed.</summary>
        internal void StructureChanged()
        {
            if (m_LoadCount != 0) return;
            var focusedRow = m_Rows.IndexOf(m_Focused);
            RefreshRows();
            if (m_Focused != null && !m_Rows.Contains(m_Focused))
            {
                // A node hidden under a collapsed parent gives the focus to that parent; a removed
                // one to the row that took its place.
                var parent = m_Focused.ParentNode;
                while (parent != null && !m_Rows.Contains(parent)) parent = parent.ParentNode;
                FocusedNode = Attached(m_Focused) && parent != null ? parent : m_Rows.Count == 0 ? null : m_Rows[Math.Max(0, Math.Min(focusedRow, m_Rows.Count - 1))];
            }
            else if (m_Focused == null && m_Rows.Count != 0)
                FocusedNode = m_Rows[0];
        }

        private static bool Attached(TreeListNode node)
        {
            for (; node != null; node = node.ParentNode)
                if (node.Owner.IndexOf(node) < 0) return false;
            return true;
        }

        private void RefreshRows()
        {
            var rows = new List<TreeListNode>();
            AddRows(rows, Nodes);
            m_Rows = rows;
            SetTop(m_Top);
        }

        private void AddRows(List<TreeListNode> rows, TreeListNodes nodes)
        {
            IEnumerable<TreeListNode> ordered = nodes;
            var sortColumn = Columns.FirstOrDefault(c => c.SortOrder != SortOrder.None);
            if (sortColumn != null)
            {
                // Siblings are sorted by the text of their values, compared with the current
                // culture and ignoring case. So the numbers 9 and 10 sort as "10" before "9".
                // DevExpress compares the values themselves, which puts 9 before 10.
                Func<TreeListNode, string> key = node => Convert.ToString(node[sortColumn]);
                ordered = sortColumn.SortOrder == SortOrder.Ascending ? nodes.OrderBy(key, StringComparer.CurrentCultureIgnoreCase) : nodes.OrderByDescending(key, StringComparer.CurrentCultureIgnoreCase);
            }
            foreach (var node in ordered.Where(n => n.Visible))
            {
                rows.Add(node);
                if (node.Expanded) AddRows(rows, node.Nodes);
            }
        }

        private int HeaderHeight => OptionsView.ShowColumns ? RowHeight + 2 : 0;
        private int RowHeight => Math.Max(18, Font.Height + 4);
        private int VisibleRowCount => Math.Max(1, (ClientSize.Height - HeaderHeight) / RowHeight);
        private int Depth(TreeListNode node) => node.Level + (OptionsView.ShowRoot ? 1 : 0);

        private void SetTop(int top)
        {
            m_Top = Math.Max(0, Math.Min(top, m_Rows.Count - VisibleRowCount));
            m_Scroll.Visible = m_Rows.Count > VisibleRowCount;
            m_Scroll.Maximum = Math.Max(0, m_Rows.Count - 1);
            m_Scroll.LargeChange = VisibleRowCount;
            m_Scroll.Value = m_Top;
            Invalidate();
        }

        /// <summary>The shown columns with their left edge and width: fixed widths kept, the others sharing the rest.</summary>
        private List<Tuple<TreeListColumn, int, int>> ColumnLayout()
        {
            var columns = Columns.Where(c => c.Visible).OrderBy(c => c.VisibleIndex).ToList();
            var width = ClientSize.Width - (m_Scroll.Visible ? m_Scroll.Width : 0);
            var fixedWidth = columns.Where(c => c.OptionsColumn.FixedWidth).Sum(c => c.Width);
            var freeWidth = columns.Where(c => !c.OptionsColumn.FixedWidth).Sum(c => c.Width);
            var result = new List<Tuple<TreeListColumn, int, int>>();
            var x = 0;
            foreach (var column in columns)
            {
                var w = column.OptionsColumn.FixedWidth || freeWidth == 0 ? column.Width : Math.Max(0, (width - fixedWidth) * column.Width / freeWidth);
                result.Add(Tuple.Create(column, x, w));
                x += w;
            }
            return result;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            var g = e.Graphics;
            var columns = ColumnLayout();
            var lines = SystemColors.ControlLight;
            if (OptionsView.ShowColumns)
            {
                foreach (var c in columns)
                {
                    var rect = new Rectangle(c.Item2, 0, c.Item3, HeaderHeight);
                    g.FillRectangle(SystemBrushes.Control, rect);
                    ControlPaint.DrawBorder3D(g, rect, Border3DStyle.Etched);
                    DrawText(g, c.Item1.Caption, Font, rect, SystemColors.ControlText, c.Item1.AppearanceHeader.TextOptions.HAlignment);
                }
            }
            for (var row = m_Top; row < m_Rows.Count && HeaderHeight + (row - m_Top) * RowHeight < ClientSize.Height; row++)
            {
                var node = m_Rows[row];
                var y = HeaderHeight + (row - m_Top) * RowHeight;
                var focused = node == m_Focused;
                var foreColor = focused ? SystemColors.HighlightText : ForeColor;
                if (focused) g.FillRectangle(SystemBrushes.Highlight, 0, y, columns.Sum(c => c.Item3), RowHeight);
                for (var i = 0; i < columns.Count; i++)
                {
                    var column = columns[i].Item1;
                    var rect = new Rectangle(columns[i].Item2, y, columns[i].Item3, RowHeight);
                    if (i == 0)
                    {
                        var depth = Depth(node);
                        if (node.HasChildren && depth > 0)
                        {
                            var box = new Rectangle(rect.X + (depth - 1) * Indent + 3, y + RowHeight / 2 - 5, 9, 9);
                            using (var pen = new Pen(foreColor))
                            {
                                g.DrawRectangle(pen, box);
                                g.DrawLine(pen, box.X + 2, box.Y + 4, box.Right - 2, box.Y + 4);
                                if (!node.Expanded) g.DrawLine(pen, box.X + 4, box.Y + 2, box.X + 4, box.Bottom - 2);
                            }
                        }
                        rect = new Rectangle(rect.X + depth * Indent, y, Math.Max(0, rect.Width - depth * Indent), RowHeight);
                    }
                    var value = node[column];
                    var editor = Editor(node, column);
                    if (editor is RepositoryItemCheckEdit)
                        ControlPaint.DrawCheckBox(g, rect.X + (rect.Width - 13) / 2, y + (RowHeight - 13) / 2, 13, 13, value is bool b && b ? ButtonState.Checked | ButtonState.Flat : ButtonState.Flat);
                    else if (value is Image image)
                        g.DrawImage(image, rect.X + (rect.Width - image.Width) / 2, y + (RowHeight - image.Height) / 2);
                    else
                        DrawText(g, editor is RepositoryItemPictureEdit ? editor.NullText : Convert.ToString(value), Font, rect, foreColor, column.AppearanceCell.TextOptions.HAlignment);
                    using (var pen = new Pen(lines))
                    {
                        if (OptionsView.ShowVertLines) g.DrawLine(pen, columns[i].Item2 + columns[i].Item3 - 1, y, columns[i].Item2 + columns[i].Item3 - 1, y + RowHeight - 1);
                        if (OptionsView.ShowHorzLines) g.DrawLine(pen, columns[i].Item2, y + RowHeight - 1, columns[i].Item2 + columns[i].Item3 - 1, y + RowHeight - 1);
                    }
                }
            }
        }

        private static void DrawText(Graphics g, string text, Font font, Rectangle rect, Color color, HorzAlignment alignment)
        {
            var flags = TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix
                        | (alignment == HorzAlignment.Center ? TextFormatFlags.HorizontalCenter : alignment == HorzAlignment.Far ? TextFormatFlags.Right : TextFormatFlags.Left);
            TextRenderer.DrawText(g, text, font, Rectangle.Inflate(rect, -2, 0), color, flags);
        }

        /// <summary>A left click focuses the row, opens or closes at the expand box, and turns over an editable check box cell.</summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            Focus();
            if (e.Button == MouseButtons.Left)
            {
                var hit = CalcHitInfo(e.Location);
                if (hit.HitInfoType == HitInfoType.Button)
                    hit.Node.Expanded = !hit.Node.Expanded;
                else if (hit.HitInfoType == HitInfoType.Cell)
                {
                    FocusedNode = hit.Node;
                    var editor = Editor(hit.Node, hit.Column) as RepositoryItemCheckEdit;
                    var options = hit.Column.OptionsColumn;
                    if (editor != null && options.AllowEdit && !options.ReadOnly && !editor.ReadOnly)
                    {
                        var value = !(hit.Node[hit.Column] is bool b && b);
                        // The editor reports the change before the node takes the value.
                        using (var checkEdit = new CheckEdit { Checked = value })
                            editor.RaiseCheckedChanged(checkEdit);
                        hit.Node[hit.Column] = value;
                    }
                }
            }
            base.OnMouseDown(e);
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            var hit = CalcHitInfo(e.Location);
            if (OptionsBehavior.AllowExpandOnDblClick && hit.HitInfoType == HitInfoType.Cell && hit.Node.HasChildren) hit.Node.Expanded = !hit.Node.Expanded;
            base.OnMouseDoubleClick(e);
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            SetTop(m_Top - Math.Sign(e.Delta) * 3);
            base.OnMouseWheel(e);
        }

        protected override bool IsInputKey(Keys keyData)
        {
            var key = keyData & Keys.KeyCode;
            return key == Keys.Up || key == Keys.Down || key == Keys.Left || key == Keys.Right || key == Keys.Home || key == Keys.End || base.IsInputKey(keyData);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            var row = m_Rows.IndexOf(m_Focused);
            if (m_Rows.Count != 0)
            {
                if (e.KeyCode == Keys.Up) FocusedNode = m_Rows[Math.Max(0, row - 1)];
                else if (e.KeyCode == Keys.Down) FocusedNode = m_Rows[Math.Min(m_Rows.Count - 1, row + 1)];
                else if (e.KeyCode == Keys.Home) FocusedNode = m_Rows[0];
                else if (e.KeyCode == Keys.End) FocusedNode = m_Rows[m_Rows.Count - 1];
                else if (m_Focused != null && e.KeyCode == Keys.Right && m_Focused.HasChildren) m_Focused.Expanded = true;
                else if (m_Focused != null && e.KeyCode == Keys.Left && m_Focused.Expanded) m_Focused.Expanded = false;
                else if (m_Focused?.ParentNode != null && e.KeyCode == Keys.Left) FocusedNode = m_Focused.ParentNode;
            }
            base.OnKeyDown(e);
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            SetTop(m_Top);
        }

        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }
}

namespace DevExpress.XtraTreeList.Columns
{
    public class OptionsColumn
    {
        public bool AllowEdit { get; set; } = true;
        public bool AllowFocus { get; set; } = true;
        public bool AllowMove { get; set; } = true;
        public bool AllowMoveToCustomizationForm { get; set; } = true;
        public bool AllowSort { get; set; } = true;
        public bool FixedWidth { get; set; }
        public bool ReadOnly { get; set; }
    }

    public class OptionsColumnFilter
    {
        public bool AllowFilter { get; set; } = true;
    }

    /// <summary>A column: its index in Columns is where nodes keep its value; shown when Visible, in VisibleIndex order.</summary>
    public class TreeListColumn
    {
        private bool m_Visible;
        private int m_VisibleIndex = -1, m_Width = 75;
        private string m_Caption;
        internal TreeList TreeList;

        public string Name { get; set; }
        public string FieldName { get; set; }
        public string Caption { get { return m_Caption; } set { m_Caption = value; TreeList?.Invalidate(); } }
        public bool Visible { get { return m_Visible; } set { m_Visible = value; TreeList?.Invalidate(); } }
        public int VisibleIndex { get { return m_VisibleIndex; } set { m_VisibleIndex = value; TreeList?.Invalidate(); } }
        public int Width { get { return m_Width; } set { m_Width = value; TreeList?.Invalidate(); } }
        public int AbsoluteIndex { get; internal set; }
        public RepositoryItem ColumnEdit { get; set; }
        public OptionsColumn OptionsColumn { get; } = new OptionsColumn();
        public OptionsColumnFilter OptionsFilter { get; } = new OptionsColumnFilter();
        public AppearanceObject AppearanceCell { get; } = new AppearanceObject();
        public AppearanceObject AppearanceHeader { get; } = new AppearanceObject();
        public SortOrder SortOrder { get; set; }
        public UnboundColumnType UnboundType { get; set; }
    }

    public class TreeListColumnCollection : IEnumerable<TreeListColumn>
    {
        private readonly List<TreeListColumn> m_Columns = new List<TreeListColumn>();
        private readonly TreeList m_TreeList;
        internal TreeListColumnCollection(TreeList treeList) { m_TreeList = treeList; }
        public void AddRange(TreeListColumn[] columns)
        {
            foreach (var column in columns)
            {
                column.TreeList = m_TreeList;
                column.AbsoluteIndex = m_Columns.Count;
                m_Columns.Add(column);
            }
            m_TreeList.Invalidate();
        }

        /// <summary>Where a node keeps the value of a column given as a column, an index or a field name.</summary>
        internal int IndexOf(object columnId)
        {
            return columnId is TreeListColumn column ? column.AbsoluteIndex : columnId is int index ? index : m_Columns.FindIndex(c => c.FieldName == (string)columnId);
        }

        public IEnumerator<TreeListColumn> GetEnumerator() => m_Columns.GetEnumerator();
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();
    }
}

namespace DevExpress.XtraTreeList.Nodes
{
    public class TreeListNode
    {
        private readonly List<object> m_Values;
        private bool m_Visible = true, m_HasChildren;
        internal bool m_Expanded;

        internal TreeListNode(TreeList treeList, TreeListNodes owner, object[] values, object tag)
        {
            TreeList = treeList;
            Owner = owner;
            Id = treeList.m_NextId++;
            m_Values = new List<object>(values ?? new object[0]);
            Tag = tag;
            Nodes = new TreeListNodes(treeList, this);
        }

        internal TreeListNodes Owner { get; set; }
        public TreeList TreeList { get; }
        public TreeListNodes Nodes { get; }
        public TreeListNode ParentNode => Owner.ParentNode;
        public int Id { get; }
        public object Tag { get; set; }
        public int Level => ParentNode == null ? 0 : ParentNode.Level + 1;
        public bool Visible { get { return m_Visible; } set { m_Visible = value; TreeList.StructureChanged(); } }
        public bool HasChildren { get { return m_HasChildren || Nodes.Count != 0; } set { m_HasChildren = value; TreeList.Invalidate(); } }
        public TreeListNode PrevNode { get { var index = Owner.IndexOf(this); return index > 0 ? Owner[index - 1] : null; } }
        public TreeListNode NextNode { get { var index = Owner.IndexOf(this); return index >= 0 && index + 1 < Owner.Count ? Owner[index + 1] : null; } }

        /// <summary>Expanding raises BeforeExpand first, where the children may be loaded.</summary>
        public bool Expanded
        {
            get { return m_Expanded; }
            set
            {
                if (value == m_Expanded) return;
                if (value) TreeList.RaiseBeforeExpand(new BeforeExpandEventArgs(this));
                m_Expanded = value;
                TreeList.StructureChanged();
            }
        }

        public object this[object columnId]
        {
            get
            {
                var index = TreeList.Columns.IndexOf(columnId);
                return index >= 0 && index < m_Values.Count ? m_Values[index] : null;
            }
            set
            {
                var index = TreeList.Columns.IndexOf(columnId);
                while (m_Values.Count <= index) m_Values.Add(null);
                m_Values[index] = value;
                TreeList.Invalidate();
            }
        }
    }

    public class TreeListNodes : IEnumerable<TreeListNode>
    {
        private readonly List<TreeListNode> m_Nodes = new List<TreeListNode>();
        private readonly TreeList m_TreeList;

        internal TreeListNodes(TreeList treeList, TreeListNode parentNode) { m_TreeList = treeList; ParentNode = parentNode; }
        public TreeListNode ParentNode { get; }
        public int Count => m_Nodes.Count;
        public TreeListNode this[int index] => m_Nodes[index];
        public int IndexOf(TreeListNode node) => m_Nodes.IndexOf(node);

        internal TreeListNode Append(object[] values, object tag)
        {
            var node = new TreeListNode(m_TreeList, this, values, tag);
            m_Nodes.Add(node);
            return node;
        }

        public void Remove(TreeListNode node) { if (m_Nodes.Remove(node)) m_TreeList.StructureChanged(); }
        public void RemoveAt(int index) { m_Nodes.RemoveAt(index); m_TreeList.StructureChanged(); }

        public void Clear()
        {
            m_Nodes.Clear();
            if (ParentNode == null) m_TreeList.m_NextId = 0;
            m_TreeList.StructureChanged();
        }

        public IEnumerator<TreeListNode> GetEnumerator() => m_Nodes.GetEnumerator();
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();
    }
}

namespace DevExpress.XtraTreeList.ViewInfo
{
    public class TreeListCellToolTipInfo
    {
        public TreeListCellToolTipInfo(TreeListNode node, TreeListColumn column, object @object) { Node = node; Column = column; Object = @object; }
        public TreeListNode Node { get; }
        public TreeListColumn Column { get; }
        public object Object { get; }
        public override bool Equals(object obj) => obj is TreeListCellToolTipInfo other && other.Node == Node && other.Column == Column;
        public override int GetHashCode() => (Node?.GetHashCode() ?? 0) ^ (Column?.GetHashCode() ?? 0);
    }
}

namespace DevExpress.XtraTreeList.Data
{
    public enum UnboundColumnType { Bound, Integer, Decimal, DateTime, String, Boolean, Object }
}

namespace DevExpress.XtraTreeList.Menu { internal static class Placeholder { } }
