// Plain stand-in for DevExpress (a WinForms UI library not served by any registry here), built on
// WinForms: a dock panel is a Panel docked at a side of its form, its caption above its control
// container; an auto-hidden panel shrinks to its caption, which a click opens and closes.
// Only the members the Eclipse main form uses.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace DevExpress.XtraBars.Docking
{
    public enum DockingStyle { Float, Top, Bottom, Left, Right, Fill }
    public enum DockVisibility { Visible, Hidden, AutoHide }

    /// <summary>Holds the form's dock panels; the designer adds the panels to the form itself.</summary>
    public class DockManager : Component, ISupportInitialize
    {
        public DockManager() { }
        public DockManager(IContainer container) : this() { container.Add(this); }
        public ContainerControl Form { get; set; }
        public DockPanelCollection RootPanels { get; } = new DockPanelCollection();
        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }

    public class DockPanelCollection : List<DockPanel> { }

    /// <summary>The panel that holds a dock panel's controls; it fills the panel below the caption.</summary>
    public class ControlContainer : Panel
    {
        public ControlContainer() { Dock = System.Windows.Forms.DockStyle.Fill; }
    }

    /// <summary>
    /// A panel docked at a side of its form with its caption on top. Visibility Hidden hides it;
    /// AutoHide shrinks it to its caption, and a click on the caption opens it to OriginalSize and
    /// closes it again.
    /// </summary>
    public class DockPanel : Panel
    {
        private readonly Label m_Caption = new Label { Dock = System.Windows.Forms.DockStyle.Top, Height = 20, TextAlign = ContentAlignment.MiddleLeft, BorderStyle = BorderStyle.FixedSingle };
        private DockingStyle m_Dock = DockingStyle.Left;
        private DockVisibility m_Visibility;
        private bool m_Open;

        public DockPanel()
        {
            base.Dock = System.Windows.Forms.DockStyle.Left;
            Width = 200;
            Controls.Add(m_Caption);
            m_Caption.Click += (sender, e) =>
            {
                if (m_Visibility != DockVisibility.AutoHide) return;
                m_Open = !m_Open;
                Arrange();
            };
        }

        public Size OriginalSize { get; set; }
        public ControlContainer ControlContainer => Controls.OfType<ControlContainer>().FirstOrDefault();
        public override string Text { get { return base.Text; } set { base.Text = value; m_Caption.Text = value; } }

        public new DockingStyle Dock
        {
            get { return m_Dock; }
            set
            {
                m_Dock = value;
                base.Dock = value == DockingStyle.Top ? System.Windows.Forms.DockStyle.Top : value == DockingStyle.Bottom ? System.Windows.Forms.DockStyle.Bottom
                          : value == DockingStyle.Right ? System.Windows.Forms.DockStyle.Right : value == DockingStyle.Fill ? System.Windows.Forms.DockStyle.Fill
                          : value == DockingStyle.Float ? System.Windows.Forms.DockStyle.None : System.Windows.Forms.DockStyle.Left;
            }
        }

        public DockVisibility Visibility
        {
            get { return m_Visibility; }
            set
            {
                m_Visibility = value;
                m_Open = false;
                Arrange();
            }
        }

        private bool Collapsed => m_Visibility == DockVisibility.AutoHide && !m_Open;
        private bool Sideways => m_Dock == DockingStyle.Left || m_Dock == DockingStyle.Right;

        private void Arrange()
        {
            Visible = m_Visibility != DockVisibility.Hidden;
            foreach (Control control in Controls)
                if (control != m_Caption) control.Visible = !Collapsed;
            if (Collapsed)
            {
                if (Size.Width > m_Caption.Height && Size.Height > m_Caption.Height) OriginalSize = Size;
                if (Sideways) Width = m_Caption.Height; else Height = m_Caption.Height;
            }
            else if (!OriginalSize.IsEmpty)
            {
                if (Sideways) Width = OriginalSize.Width; else Height = OriginalSize.Height;
            }
        }

        /// <summary>The caption docks first, so that a filling control takes the room below it.</summary>
        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            if (e.Control == m_Caption) return;
            m_Caption.SendToBack();
            if (Collapsed) e.Control.Visible = false;
        }
    }
}
