/*
 * Edits a searchable-PDF module's include-application flag and its list of OCR language ids. Load
 * sizes the form and starts a timer. On the timer's first tick, the code checks that the server
 * product is installed and fills a flat tree list with one row per available language,
 * pre-checking those already in the module. OK reads the checked rows back and writes both
 * settings to the module, setting OK only if no exception occurs. Cancel works through the
 * button's DialogResult alone.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

using CI_Build.Common;
using CI_Build.Common.Exceptions;
using CI_Build.Modules.WindowsMetaServer;

using CreateInstaller.Common;

namespace CreateInstaller.Modules.WindowsMetaServer
{
    /// <summary>
    /// Edits a WinMetaServerSearchablePdf module: whether to include the application and which OCR
    /// languages to bundle. The module changes only when OK succeeds.
    /// </summary>
    public class WinMetaServerSearchablePdfDialog : XtraForm
    {
        #region Private Member Variables

        /// <summary>
        /// Edited in place. Its Languages array is read when the list is filled and replaced as a
        /// whole on OK.
        /// </summary>
        private readonly WinMetaServerSearchablePdf m_Module = null;
        private readonly bool m_Create = false;

        private IContainer components;
        private TreeList lstLanguages;
        private TreeListColumn colLanguage;
        private TreeListColumn colSelected;
        private RepositoryItemCheckEdit chkSelect;
        private SimpleButton btnCancel;
        private SimpleButton btnOK;
        private Timer timerLoad;
        private TreeListColumn colLanguageId;
        private CheckEdit chkApplication;

        #endregion

        #region Constructors

        public WinMetaServerSearchablePdfDialog(WinMetaServerSearchablePdf module, string profileName, Guid profileId, bool create, string offlineFolder)
        {
            m_Module = module;
            m_Create = create;

            InitializeComponent();
        }

        #endregion

        #region Events

        #region Form Events

        private void WinMetaServerSearchablePdfDialog_Load(object sender, EventArgs e)
        {
            // Record the designer size as the minimum before the height changes below, so the
            // layout cannot be shrunk past it.
            MinimumClientSize = ClientSize;

            // The height is capped at 650 and kept 100 px under the working area. For example, a
            // 700 px area gives 600. Top then centres the form vertically.
            Height = Math.Min(650, Screen.FromControl(this).WorkingArea.Height - 100);
            Top = Screen.FromControl(this).WorkingArea.Top + (Screen.FromControl(this).WorkingArea.Height - Height) / 2;

            // The product check and language loading run on the first tick, once the form is
            // showing, so the error message has a visible owner.
            timerLoad.Start();
        }

        #region Timer

        private void timerLoad_Tick(object sender, EventArgs e)
        {
            // Stop first so the loading runs only once.
            timerLoad.Stop();

            // A null result means the product is not installed, and the dialog is closed without
            // loading anything.
            ProductInfo info = WinMetaServerServer.ProductInfo();

            if (null == info)
            {
                XtraMessageBox.Show(this, WinMetaServerServer.DisplayName + " is not installed on your system.", Text);
                // Cancel is set before Close so the caller's ShowDialog returns Cancel. The return
                // then skips loading, so the module is left unchanged.
                DialogResult = DialogResult.Cancel;
                Close();
                return;
            }

            chkApplication.Checked = m_Module.IncludeApplication;

            // Tracks whether a checked row has already taken focus, so that later checked rows do
            // not take it.
            bool first = false;

            var languages = Tesseract.Languages();
            foreach (var language in languages)
            {
                // Each entry holds the id at [0] and the display name at [1]. Node values follow
                // column order: selected, id, name.
                string id = language[0];
                // A row is pre-checked only when its id matches an entry in the module's array
                // exactly, by string equality.
                bool check = -1 != Array.IndexOf(m_Module.Languages, id);
                // Parent -1 adds each row at root level, so the list stays flat. The id column is
                // not visible but still holds the value that OK reads back.
                TreeListNode node = lstLanguages.AppendNode(new object[] { check, id, language[1] }, -1);
                // Focus only the first checked language. If none is checked, the focus is left as
                // it is.
                if (!first && check)
                {
                    lstLanguages.FocusedNode = node;
                    first = true;
                }
            }
        }

        #endregion

        #endregion

        #region Button Events

        private void btnOK_Click(object sender, EventArgs e)
        {
            // None keeps the dialog open if anything below throws. Only success sets OK.
            DialogResult = DialogResult.None;

            try
            {
                List<string> languages = new List<string>();
                // Nodes holds only root-level rows. That covers every row here, because loading
                // adds all of them at the root.
                foreach (TreeListNode node in lstLanguages.Nodes)
                {
                    // This cast relies on every node holding a bool, as set during loading.
                    if ((bool)node[colSelected])
                    {
                        languages.Add(node[colLanguageId] as string);
                    }
                }

                m_Module.IncludeApplication = chkApplication.Checked;
                // The new array follows the list's order rather than the module's earlier order.
                // It is empty when nothing is checked.
                m_Module.Languages = languages.ToArray();

                DialogResult = DialogResult.OK;
            }
            catch (NoMoreException ex)
            {
                // A NoMoreException shows only its message. Any other exception is passed whole to
                // RalritorMessageBox. In both cases the dialog stays open.
                XtraMessageBox.Show(ex.Message, Text);
            }
            catch(Exception ex)
            {
                RalritorMessageBox.Show(ex, Text);
            }
        }

        #endregion

        #endregion

        #region Designer

        protected override void Dispose(bool disposing)
        {
            // components owns the load timer, so disposing the form also disposes the timer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            this.lstLanguages = new TreeList();
            this.colSelected = new TreeListColumn();
            this.chkSelect = new RepositoryItemCheckEdit();
            this.colLanguageId = new TreeListColumn();
            this.colLanguage = new TreeListColumn();
            this.btnCancel = new SimpleButton();
            this.btnOK = new SimpleButton();
            this.timerLoad = new Timer(this.components);
            this.chkApplication = new CheckEdit();
            ((ISupportInitialize)(this.lstLanguages)).BeginInit();
            ((ISupportInitialize)(this.chkSelect)).BeginInit();
            ((ISupportInitialize)(this.chkApplication.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // lstLanguages
            // 
            this.lstLanguages.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom)
            | AnchorStyles.Left)
            | AnchorStyles.Right)));
            this.lstLanguages.Columns.AddRange(new TreeListColumn[] {
            this.colSelected,
            this.colLanguageId,
            this.colLanguage});
            this.lstLanguages.Location = new Point(12, 34);
            this.lstLanguages.Name = "lstLanguages";
            this.lstLanguages.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.lstLanguages.OptionsView.FocusRectStyle = DrawFocusRectStyle.None;
            this.lstLanguages.OptionsView.ShowHorzLines = false;
            this.lstLanguages.OptionsView.ShowIndicator = false;
            this.lstLanguages.OptionsView.ShowRoot = false;
            this.lstLanguages.OptionsView.ShowVertLines = false;
            this.lstLanguages.RepositoryItems.AddRange(new RepositoryItem[] {
            this.chkSelect});
            this.lstLanguages.Size = new Size(360, 307);
            this.lstLanguages.TabIndex = 1;
            // 
            // colSelected
            // 
            this.colSelected.ColumnEdit = this.chkSelect;
            this.colSelected.Name = "colSelected";
            this.colSelected.OptionsColumn.AllowSort = false;
            this.colSelected.OptionsColumn.FixedWidth = true;
            this.colSelected.OptionsFilter.AllowFilter = false;
            this.colSelected.Visible = true;
            this.colSelected.VisibleIndex = 0;
            this.colSelected.Width = 20;
            // 
            // chkSelect
            // 
            this.chkSelect.AutoHeight = false;
            this.chkSelect.Caption = "Check";
            this.chkSelect.Name = "chkSelect";
            // 
            // colLanguageId
            // 
            this.colLanguageId.Caption = "Id";
            this.colLanguageId.FieldName = "Id";
            this.colLanguageId.Name = "colLanguageId";
            this.colLanguageId.OptionsFilter.AllowFilter = false;
            // 
            // colLanguage
            // 
            this.colLanguage.Caption = "Language";
            this.colLanguage.FieldName = "Language";
            this.colLanguage.Name = "colLanguage";
            this.colLanguage.OptionsColumn.AllowFocus = false;
            this.colLanguage.OptionsColumn.AllowSort = false;
            this.colLanguage.OptionsColumn.ReadOnly = true;
            this.colLanguage.OptionsFilter.AllowFilter = false;
            this.colLanguage.Visible = true;
            this.colLanguage.VisibleIndex = 1;
            this.colLanguage.Width = 318;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(297, 353);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Cancel";
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.btnOK.Location = new Point(208, 353);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(75, 23);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "OK";
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            // 
            // timerLoad
            // 
            this.timerLoad.Tick += new EventHandler(this.timerLoad_Tick);
            // 
            // chkApplication
            // 
            this.chkApplication.Location = new Point(11, 8);
            this.chkApplication.Name = "chkApplication";
            this.chkApplication.Properties.Caption = "Include application";
            this.chkApplication.Size = new Size(127, 19);
            this.chkApplication.TabIndex = 0;
            // 
            // WinMetaServerSearchablePdfDialog
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(384, 388);
            this.Controls.Add(this.chkApplication);
            this.Controls.Add(this.lstLanguages);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "WinMetaServerSearchablePdfDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "MetaServer - Searchable PDF";
            this.Load += new EventHandler(this.WinMetaServerSearchablePdfDialog_Load);
            ((ISupportInitialize)(this.lstLanguages)).EndInit();
            ((ISupportInitialize)(this.chkSelect)).EndInit();
            ((ISupportInitialize)(this.chkApplication.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
