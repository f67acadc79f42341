namespace CreateInstaller.Dialogs
{
    partial class WaitLinksDialog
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
            this.timerLoad = new System.Windows.Forms.Timer();
            this.txtPercentage = new DevExpress.XtraEditors.ProgressBarControl();
            this.txtProgress = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.txtPercentage.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // timerLoad
            // 
            this.timerLoad.Tick += new System.EventHandler(this.timerLoad_Tick);
            // 
            // txtPercentage
            // 
            this.txtPercentage.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.txtPercentage.Location = new System.Drawing.Point(142, 49);
            this.txtPercentage.Name = "txtPercentage";
            this.txtPercentage.Size = new System.Drawing.Size(200, 14);
            this.txtPercentage.TabIndex = 1;
            this.txtPercentage.Visible = false;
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
            this.txtProgress.Size = new System.Drawing.Size(460, 28);
            this.txtProgress.TabIndex = 0;
            this.txtProgress.UseMnemonic = false;
            // 
            // WaitLinksDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(484, 72);
            this.ControlBox = false;
            this.Controls.Add(this.txtPercentage);
            this.Controls.Add(this.txtProgress);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "WaitLinksDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Please Wait...";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.WaitListLinksDialog_FormClosing);
            this.Load += new System.EventHandler(this.WaitListLinksDialog_Load);
            ((System.ComponentModel.ISupportInitialize)(this.txtPercentage.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Timer timerLoad;
        private DevExpress.XtraEditors.ProgressBarControl txtPercentage;
        private DevExpress.XtraEditors.LabelControl txtProgress;
    }
}
