/*
 * Progress window driven through IWaitDialog. Setting Progress shows a status line and hides and
 * resets the bar, and setting ProgressPercentage shows the bar with that value. Each setter calls
 * Update so the change paints at once. The constructor records the parent's bounds and Load
 * centers the dialog on them.
 */
using System;
using System.Drawing;
using DevExpress.XtraEditors;

namespace CreateInstaller.Dialogs
{
	public partial class WaitDialog : XtraForm, Common.IWaitDialog
    {
        private readonly Rectangle ParentWindow;

        public string Progress
        {
            set
            {
                txtProgress.Text = value;
                txtPercentage.EditValue = 0;
                txtPercentage.Visible = false;
                Update();
            }
        }

        public int ProgressPercentage
        {
            set
            {
                txtPercentage.Visible = true;
                txtPercentage.EditValue = value;
                Update();
            }
        }

        public void Show(XtraForm form)
        {
            base.Show(form);
        }

        public WaitDialog(XtraForm parent)
		{
            ParentWindow = new Rectangle(parent.Location, parent.Size);
			InitializeComponent();
		}

		public WaitDialog(XtraForm parent, string caption) : this (parent)
		{
			Text = caption;
		}

        void Common.IWaitDialog.Close()
        {
            Close();
        }

        private void WaitDialog_Load(object sender, EventArgs e)
		{
            // Centers on the parent bounds recorded at construction. For example, parent Top 100
            // and Height 400 with a dialog Height of 100 gives Top 100 + 150 = 250.
            Top = ParentWindow.Top + (ParentWindow.Height - Height) / 2;
            Left = ParentWindow.Left + (ParentWindow.Width - Width) / 2;
        }
    }
}
