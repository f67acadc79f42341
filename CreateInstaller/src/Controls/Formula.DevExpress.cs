/*
 * Implements a formula editor: a combo box where the user types an expression and a label beneath
 * it that shows the evaluated result. Text and Value pass through an EvaluateMenu, which localizes
 * stored values into editor text and normalizes editor text back. Every edit runs ShowPreview,
 * which rewrites the text to suit the current Syntax, evaluates it and shows prefix, result and
 * postfix; if that throws, the editor text turns red, and IsValid reads that colour. The option
 * popup menu is built from Manager on first use, and a chosen option inserts its text at the
 * caret. FormulaControl supplies do-nothing defaults.
 */
using DevExpress.Utils.Menu;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using CreateInstaller.Common;

namespace CreateInstaller.Controls
{
    public partial class Formula : FormulaControl
    {
        public event EventHandler EditValueChanged;
        private readonly Color m_ValidForeColor;
        private PopupMenu m_PopupMenu;
        private DXSubMenuItem m_PopupMenuRightClick;

        [Browsable(false)]
        public override string Text
        {
            // Reading Text returns the preview label, including prefix and postfix, not the text
            // that was set.
            get { return txtPreview.Text; }
            set { txtValue.Text = m_Menu.Localize(new[] { value }); }
        }

        [Browsable(false)]
        public override bool AutoSize { get; set; }
        [Browsable(false)]
        public string[] Value
        {
            // Value is the editor text normalized by the menu into a string array; the setter
            // localizes an array back into editor text.
            get { return m_Menu.Normalize(txtValue.Text); }
            set { txtValue.Text = m_Menu.Localize(value); }
        }

        [Category("Usual")]
        public BarManager Manager { get; set; }
        [Category("Usual")]
        public EvaluateText.Syntax Syntax
        {
            get { return m_Syntax; }
            set
            {
                m_Syntax = value;
                if (Evaluator != null) Evaluator.m_Syntax = value;
                // Assigning the prefix and postfix to themselves reruns ValidateSyntax on them
                // under the new syntax before the menu captions and preview are refreshed.
                PreviewPrefix = PreviewPrefix;
                PreviewPostfix = PreviewPostfix;
                ValidateSyntaxMenu();
                ShowPreview();
            }
        }
        private EvaluateText.Syntax m_Syntax;


        [Category("Usual"), DefaultValue(typeof(bool), "true")]
        public bool Preview
        {
            get { return m_Preview; }
            set { txtPreview.Visible = txtPreview.Enabled = m_Preview = value; Invalidate(); }
        }
        private bool m_Preview;

        [Category("Usual"), DefaultValue(typeof(string), ".../")]
        public string PreviewPrefix
        {
            get { return m_PreviewPrefix; }
            set { m_PreviewPrefix = EvaluateText.ValidateSyntax(value, m_Syntax); ShowPreview(); }
        }
        private string m_PreviewPrefix;

        [Category("Usual"), DefaultValue(typeof(string), "")]
        public string PreviewPostfix
        {
            get { return m_PreviewPostfix; }
            set { m_PreviewPostfix = EvaluateText.ValidateSyntax(value, m_Syntax); ShowPreview(); }
        }
        private string m_PreviewPostfix;

        internal override bool IsValid
        {
            // ShowPreview sets the editor colour to red when evaluation throws, so a red editor
            // means the current text did not evaluate.
            get { return txtValue.Properties.Appearance.ForeColor != Color.Red; }
        }


        private readonly EvaluateMenu m_Menu = new EvaluateMenu();
        /// <summary>
        /// The setter copies this control's Syntax into the new evaluator before handing it to the
        /// menu, so the value must not be null.
        /// </summary>
        internal EvaluateText Evaluator { get { return m_Menu.Evaluator; } set { value.m_Syntax = Syntax; m_Menu.Evaluator = value; } }


        public Formula()
        {
            InitializeComponent();
            // Syntax is set first so the prefix and postfix are validated against it; m_Preview
            // stays false until the last line, so the ShowPreview calls above leave the preview
            // label untouched.
            Syntax = EvaluateText.Syntax.Text;
            PreviewPrefix = ".../";
            PreviewPostfix = "";
            m_ValidForeColor = txtValue.Properties.Appearance.ForeColor;
            m_Preview = true;
        }
        private void CreatePopupMenu()
        {
            // The popup menu is null until it is built here, which needs Manager to have been set.
            m_PopupMenu = m_Menu.CreatePopupMenu(Manager, Menu_ItemClick, OnMenu_Click, out m_PopupMenuRightClick, Syntax, new List<string[]>());
            ValidateSyntaxMenu();
        }
        private void ValidateSyntaxMenu()
        {
            if (m_PopupMenu is null) return;
            foreach (var item in m_PopupMenu.ItemLinks)
            {
                if (item is BarButtonItemLink bar) bar.Caption = EvaluateText.ValidateSyntax(bar.Caption, m_Syntax);
            }
        }
        internal void Menu_ItemClick(object sender, ItemClickEventArgs e) { ApplyMenuOption((EvaluateOption)e.Item.Tag); }
        internal void OnMenu_Click(object sender, EventArgs e) { ApplyMenuOption((EvaluateOption)((DXMenuItem)sender).Tag); }
        private void ApplyMenuOption(EvaluateOption option)
        {
            // An option without a value name inserts its Parameters as they are; otherwise "Tag"
            // or "Tag,Parameters" (e.g. Tag "Date", Parameters "yyyy" gives "Date,yyyy") is
            // localized as the middle of three elements.
            var parameters = string.IsNullOrEmpty(option.ValueName) ? option.Parameters : m_Menu.Localize(new[] { "", string.Format(string.IsNullOrEmpty(option.Parameters) ? "{0}" : "{0},{1}", option.Tag, option.Parameters), "" });
            // Empty inserted text clears the editor; Replace always clears it, Path clears it
            // unless the caret is at the start, and Normal keeps this empty check.
            var clear = string.IsNullOrEmpty(parameters);
            switch (option.Typing)
            {
                case EvaluateOption.TypingMode.Replace:
                    clear = true;
                    break;
                case EvaluateOption.TypingMode.Path:
                    clear = txtValue.SelectionStart != 0;
                    break;
            }
            if (clear) txtValue.Text = string.Empty;
            // SelectedText replaces the current selection, or inserts at the caret when nothing is
            // selected.
            txtValue.SelectedText = EvaluateText.ValidateSyntax(parameters, m_Syntax);
        }

        private void txtValue_EditValueChanged(object sender, EventArgs e)
        {
            ShowPreview();
            EditValueChanged?.Invoke(this, e);
        }
        internal override void ShowPreview()
        {
            try
            {
                var text = EvaluateText.ValidateSyntax(txtValue.Text, m_Syntax);
                // The text is written back only when it differs, since setting it raises
                // EditValueChanged, which calls ShowPreview again.
                if (string.Compare(text, txtValue.Text) != 0) txtValue.Text = text;

                var evaluated = m_Menu.Evaluate(txtValue.Text);
                // A blank result shows an empty label, not the prefix and postfix alone.
                if (m_Preview) txtPreview.Text = string.IsNullOrWhiteSpace(evaluated) ? string.Empty : (PreviewPrefix + evaluated + PreviewPostfix);

                txtValue.Properties.Appearance.ForeColor = m_ValidForeColor;
            }
            catch (Exception)
            {
                if (m_Preview) txtPreview.Text = string.Empty;
                txtValue.Properties.Appearance.ForeColor = Color.Red;
            }
        }
        private bool m_MenuUpdated;
        private void txtValue_Properties_BeforeShowMenu(object sender, BeforeShowMenuEventArgs e)
        {
            // The right-click submenu is added only on the first context-menu showing.
            if (!m_MenuUpdated)
            {
                m_MenuUpdated = true;
                CreatePopupMenu();
                e.Menu.Items.Add(m_PopupMenuRightClick);
            }
        }
        private void txtValue_Properties_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            // The plus button (index 1) opens the option menu under the editor; the menu is built
            // on first use, when Manager has been set.
            if (1 != e.Button.Index) return;
            // A build that yielded null is retried on the next click.
            if (m_PopupMenu is null) CreatePopupMenu();
            m_PopupMenu?.ShowPopup(txtValue.PointToScreen(new Point(0, txtValue.Height)));
        }
    }

    public class FormulaControl : XtraUserControl
    {
        internal virtual bool IsValid { get { return true; } }
        internal virtual void ShowPreview() { }
    }
}
