/*
 * Keeps its own copy of the given items, lets the user add, edit, remove and reorder them in a
 * one-column DevExpress tree list, and passes the final array on only when OK is clicked. Every
 * change is made to m_Items first, and then FillList rebuilds all nodes and focuses the changed
 * position, so row positions and list indexes always match. Subclasses supply the per-item dialog
 * (Edit), the copy used for cancellable edits (Copy), the text shown for each row (Source) and the
 * write-back (Apply).
 */
using System;
using System.Collections.Generic;

namespace CreateInstaller.Modules.InstallFiles {
    /// <summary>
    /// Edits a module's list of files or folders: each item is set up in its own dialog (Edit), the
    /// list shows its source and the module changes only when OK is pressed (Apply).
    /// </summary>
    public abstract class InstItemsDialog<T> : DevExpress.XtraEditors.XtraForm where T : new() {
        //***************************Fields***************************
        private readonly List<T> m_Items;
        private DevExpress.XtraTreeList.TreeList lstItems;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colSource;
        private DevExpress.XtraEditors.SimpleButton btnAdd;
        private DevExpress.XtraEditors.SimpleButton btnEdit;
        private DevExpress.XtraEditors.SimpleButton btnRemove;
        private DevExpress.XtraEditors.SimpleButton btnMoveUp;
        private DevExpress.XtraEditors.SimpleButton btnMoveDown;
        private DevExpress.XtraEditors.SimpleButton btnOK;
        private DevExpress.XtraEditors.SimpleButton btnCancel;

        //***************************Constructors***************************
        protected InstItemsDialog(IEnumerable<T> items, string name, string text, string listName, string sourceCaption) {
            // Copying into a new list means Add, Remove and Move never touch the caller's
            // collection.
            m_Items = new List<T>(items);
            InitializeComponent(name, text, listName, sourceCaption);
            FillList(0);
        }

        //***************************Event Handlers***************************
#pragma warning disable IDE1006 // Naming Styles
        private void btnAdd_Click(object sender, EventArgs e) {
#pragma warning restore IDE1006 // Naming Styles
            var item = new T();
            if(Edit(item)) {
                // The new item goes after the focused one, or at the end when none is
                // focused.
                int index = null == lstItems.FocusedNode ? m_Items.Count : 1 + lstItems.Nodes.IndexOf(lstItems.FocusedNode);
                // Example: with three items and the second one focused, IndexOf gives 1, so the
                // new item is inserted at index 2 and then focused.
                m_Items.Insert(index, item);
                FillList(index);
            }
        }

#pragma warning disable IDE1006 // Naming Styles
        private void btnEdit_Click(object sender, EventArgs e) {
#pragma warning restore IDE1006 // Naming Styles
            // -1 means no node is focused, for example when the list is empty, and the click then
            // does nothing.
            int index = FocusedIndex();
            if(-1 == index) {
                return;
            }
            // A copy is edited so that Cancel in either dialog leaves the module as it was.
            var item = Copy(m_Items[index]);
            if(Edit(item)) {
                m_Items[index] = item;
                FillList(index);
            }
        }

#pragma warning disable IDE1006 // Naming Styles
        private void btnRemove_Click(object sender, EventArgs e) {
#pragma warning restore IDE1006 // Naming Styles
            int index = FocusedIndex();
            if(-1 != index) {
                m_Items.RemoveAt(index);
                // Focus stays on the same row, or moves to the new last row when the last item was
                // removed; removing the only item gives Count - 1 = -1, and FillList then focuses
                // nothing.
                FillList(Math.Min(index, m_Items.Count - 1));
            }
        }

#pragma warning disable IDE1006 // Naming Styles
        private void btnMoveUp_Click(object sender, EventArgs e) {
#pragma warning restore IDE1006 // Naming Styles
            Move(-1);
        }

#pragma warning disable IDE1006 // Naming Styles
        private void btnMoveDown_Click(object sender, EventArgs e) {
#pragma warning restore IDE1006 // Naming Styles
            Move(1);
        }

#pragma warning disable IDE1006 // Naming Styles
        private void lstItems_MouseDoubleClick(object sender, System.Windows.Forms.MouseEventArgs e) {
#pragma warning restore IDE1006 // Naming Styles
            // Double-click goes through the Edit button, so it does nothing when no node is
            // focused.
            btnEdit.PerformClick();
        }

#pragma warning disable IDE1006 // Naming Styles
        private void btnOK_Click(object sender, EventArgs e) {
#pragma warning restore IDE1006 // Naming Styles
            // btnOK carries DialogResult.OK, so the form closes after Apply returns; Cancel closes
            // without Apply, and m_Items is dropped.
            Apply(m_Items.ToArray());
        }

        //***************************Methods***************************
        /// <summary>
        /// Sets up the item in its dialog; true when the user confirms with OK.
        /// </summary>
        protected abstract bool Edit(T item);

        /// <summary>
        /// Edit changes the returned object, so if it shares state with the original, a cancelled
        /// edit still changes the stored item.
        /// </summary>
        protected abstract T Copy(T item);

        protected abstract string Source(T item);

        /// <summary>
        /// Writes the edited list back to the module.
        /// </summary>
        protected abstract void Apply(T[] items);

        /// <summary>
        /// The node position equals the item index because FillList appends one root node per item,
        /// in list order.
        /// </summary>
        private int FocusedIndex() {
            return null == lstItems.FocusedNode ? -1 : lstItems.Nodes.IndexOf(lstItems.FocusedNode);
        }

        private void Move(int offset) {
            // Swaps the focused item with its neighbour; nothing moves past either end.
            int index = FocusedIndex();
            // Example: with three items, Move Down on index 2 targets index 3, which is not below
            // Count, so nothing moves.
            if(-1 == index || index + offset < 0 || index + offset >= m_Items.Count) {
                return;
            }
            var item = m_Items[index];
            m_Items[index] = m_Items[index + offset];
            m_Items[index + offset] = item;
            FillList(index + offset);
        }

        /// <summary>
        /// Appends one node per item in order, so the list always mirrors m_Items; a focus outside
        /// the node range, such as 0 on an empty list, is skipped.
        /// </summary>
        private void FillList(int focus) {
            lstItems.Nodes.Clear();
            foreach(var item in m_Items) {
                lstItems.AppendNode(new object[] { Source(item) }, -1);
            }
            if(0 <= focus && focus < lstItems.Nodes.Count) {
                lstItems.FocusedNode = lstItems.Nodes[focus];
            }
        }

        private void InitializeComponent(string name, string text, string listName, string sourceCaption) {
            lstItems = new DevExpress.XtraTreeList.TreeList();
            colSource = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            btnAdd = new DevExpress.XtraEditors.SimpleButton();
            btnEdit = new DevExpress.XtraEditors.SimpleButton();
            btnRemove = new DevExpress.XtraEditors.SimpleButton();
            btnMoveUp = new DevExpress.XtraEditors.SimpleButton();
            btnMoveDown = new DevExpress.XtraEditors.SimpleButton();
            btnOK = new DevExpress.XtraEditors.SimpleButton();
            btnCancel = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)lstItems).BeginInit();
            SuspendLayout();
            // 
            // lstItems
            // 
            lstItems.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            lstItems.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] { colSource });
            lstItems.Location = new System.Drawing.Point(12, 12);
            lstItems.Name = listName;
            lstItems.OptionsSelection.EnableAppearanceFocusedCell = false;
            lstItems.OptionsView.FocusRectStyle = DevExpress.XtraTreeList.DrawFocusRectStyle.None;
            lstItems.OptionsView.ShowColumns = false;
            lstItems.OptionsView.ShowHorzLines = false;
            lstItems.OptionsView.ShowIndicator = false;
            lstItems.OptionsView.ShowRoot = false;
            lstItems.OptionsView.ShowVertLines = false;
            lstItems.Size = new System.Drawing.Size(515, 247);
            lstItems.TabIndex = 0;
            lstItems.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(lstItems_MouseDoubleClick);
            // 
            // colSource
            // 
            colSource.Caption = sourceCaption;
            colSource.FieldName = "Source";
            colSource.Name = "colSource";
            colSource.OptionsColumn.AllowFocus = false;
            colSource.OptionsColumn.AllowSort = false;
            colSource.OptionsColumn.ReadOnly = true;
            colSource.OptionsFilter.AllowFilter = false;
            colSource.Visible = true;
            colSource.VisibleIndex = 0;
            // 
            // btnAdd
            // 
            btnAdd.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            btnAdd.Location = new System.Drawing.Point(533, 12);
            btnAdd.Name = "btnAdd";
            btnAdd.Size = new System.Drawing.Size(75, 23);
            btnAdd.TabIndex = 1;
            btnAdd.Text = "Add";
            btnAdd.Click += new EventHandler(btnAdd_Click);
            // 
            // btnEdit
            // 
            btnEdit.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            btnEdit.Location = new System.Drawing.Point(533, 41);
            btnEdit.Name = "btnEdit";
            btnEdit.Size = new System.Drawing.Size(75, 23);
            btnEdit.TabIndex = 2;
            btnEdit.Text = "Edit";
            btnEdit.Click += new EventHandler(btnEdit_Click);
            // 
            // btnRemove
            // 
            btnRemove.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            btnRemove.Location = new System.Drawing.Point(533, 70);
            btnRemove.Name = "btnRemove";
            btnRemove.Size = new System.Drawing.Size(75, 23);
            btnRemove.TabIndex = 3;
            btnRemove.Text = "Remove";
            btnRemove.Click += new EventHandler(btnRemove_Click);
            // 
            // btnMoveUp
            // 
            btnMoveUp.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            btnMoveUp.Location = new System.Drawing.Point(533, 111);
            btnMoveUp.Name = "btnMoveUp";
            btnMoveUp.Size = new System.Drawing.Size(75, 23);
            btnMoveUp.TabIndex = 4;
            btnMoveUp.Text = "Move Up";
            btnMoveUp.Click += new EventHandler(btnMoveUp_Click);
            // 
            // btnMoveDown
            // 
            btnMoveDown.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            btnMoveDown.Location = new System.Drawing.Point(533, 140);
            btnMoveDown.Name = "btnMoveDown";
            btnMoveDown.Size = new System.Drawing.Size(75, 23);
            btnMoveDown.TabIndex = 5;
            btnMoveDown.Text = "Move Down";
            btnMoveDown.Click += new EventHandler(btnMoveDown_Click);
            // 
            // btnOK
            // 
            btnOK.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            btnOK.Location = new System.Drawing.Point(444, 265);
            btnOK.Name = "btnOK";
            btnOK.Size = new System.Drawing.Size(75, 23);
            btnOK.TabIndex = 6;
            btnOK.Text = "OK";
            btnOK.Click += new EventHandler(btnOK_Click);
            // 
            // btnCancel
            // 
            btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            btnCancel.Location = new System.Drawing.Point(533, 265);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new System.Drawing.Size(75, 23);
            btnCancel.TabIndex = 7;
            btnCancel.Text = "Cancel";
            // 
            // InstItemsDialog
            // 
            AcceptButton = btnOK;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            CancelButton = btnCancel;
            ClientSize = new System.Drawing.Size(620, 300);
            Controls.Add(lstItems);
            Controls.Add(btnAdd);
            Controls.Add(btnEdit);
            Controls.Add(btnRemove);
            Controls.Add(btnMoveUp);
            Controls.Add(btnMoveDown);
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = name;
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = text;
            ((System.ComponentModel.ISupportInitialize)lstItems).EndInit();
            ResumeLayout(false);
        }
    }
}
