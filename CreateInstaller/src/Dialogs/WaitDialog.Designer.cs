namespace CreateInstaller.Dialogs
{
    partial class WaitDialog
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.txtProgress = new DevExpress.XtraEditors.LabelControl();
            this.txtPercentage = new DevExpress.XtraEditors.ProgressBarControl();
            ((System.ComponentModel.ISupportInitialize)(this.txtPercentage.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // txtProgress
            // 
            this.txtProgress.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtProgress.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.txtProgress.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.txtProgress.AutoEllipsis = true;
            this.txtProgress.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.txtProgress.Location = new System.Drawing.Point(12, 21);
            this.txtProgress.Name = "txtProgress";
            this.txtProgress.Size = new System.Drawing.Size(460, 18);
            this.txtProgress.TabIndex = 0;
            this.txtProgress.UseMnemonic = false;
            // 
            // txtPercentage
            // 
            this.txtPercentage.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtPercentage.Location = new System.Drawing.Point(142, 42);
            this.txtPercentage.Name = "txtPercentage";
            this.txtPercentage.Size = new System.Drawing.Size(200, 13);
            this.txtPercentage.TabIndex = 1;
            this.txtPercentage.Visible = false;
            // 
            // WaitDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(484, 62);
            this.ControlBox = false;
            this.Controls.Add(this.txtPercentage);
            this.Controls.Add(this.txtProgress);
            this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "WaitDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Please Wait...";
            this.Load += new System.EventHandler(this.WaitDialog_Load);
            ((System.ComponentModel.ISupportInitialize)(this.txtPercentage.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        private DevExpress.XtraEditors.LabelControl txtProgress;
        private DevExpress.XtraEditors.ProgressBarControl txtPercentage;
    }
}
