// Plain stand-in for DevExpress (a WinForms UI library not served by any registry here), built on
// WinForms: the tab control and its pages are TabControl and TabPage. Only the members
// CreateInstaller uses.
using System.ComponentModel;
using System.Windows.Forms;

namespace DevExpress.XtraTab
{
    public class XtraTabControl : TabControl, ISupportInitialize
    {
        public XtraTabPage SelectedTabPage { get { return SelectedTab as XtraTabPage; } set { SelectedTab = value; } }
        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }

    public class XtraTabPage : TabPage { }
}

namespace DevExpress.XtraTab.ViewInfo { internal static class Placeholder { } }
