/*
 * Modal progress dialog that runs a DestFtpUpload with the settings given to its constructor. It
 * closes with OK on success, or with Cancel on failure or when the user cancels. The upload starts
 * from a timer tick after Load, ProgressChanged events drive the label and progress bar, and the
 * Cancel button calls Abort. Closing is refused until the upload has ended and m_CancelAllowed is
 * set; Folder then holds the server folder the files went to.
 */
using System;
using System.ComponentModel;
using System.Threading.Tasks;
using System.Windows.Forms;

using CB_ProductInfo;

namespace CreateInstaller.Dialogs
{
    public class WaitUploadDialog : DevExpress.XtraEditors.XtraForm
    {
        private readonly string m_Address;
        private readonly int m_Port;
        private readonly string m_UserName;
        private readonly string m_Password;
        private readonly int m_Security;
        private readonly string m_Folder;
        private readonly string[] m_FileNames;
        /// <summary>
        /// Shown when the upload ends: the given message on success, the error text on failure, and
        /// nothing after a cancel.
        /// </summary>
        private string m_Message;

        private bool m_CancelAllowed;

        private Destination.DestFtpUpload m_Upload;

        private IContainer components;
        private Timer timerLoad;
        private DevExpress.XtraEditors.ProgressBarControl txtPercentage;
        private DevExpress.XtraEditors.LabelControl txtProgress;
        private DevExpress.XtraEditors.SimpleButton btnCancel;

        public string Folder { get; private set; }

        public WaitUploadDialog(string caption, string address, int port, string userName, string password, int security, string folder, string[] fileNames, string message)
        {
            m_Address = address;
            m_Port = port;
            m_UserName = userName;
            m_Password = password;
            m_Security = security;
            m_Folder = folder;
            m_FileNames = fileNames;
            m_Message = message;

            InitializeComponent();

            Text = caption;
        }

        private void WaitUploadDialog_Load(object sender, EventArgs e)
        {
            MinimumClientSize = ClientSize;

            // Width may grow up to the screen width while the height stays fixed.
            MaximumClientSize = new System.Drawing.Size(Screen.FromControl(this).Bounds.Width, ClientSize.Height);

            timerLoad.Start();
        }

        /// <summary>
        /// Exceptions from the upload are caught here and turned into a DialogResult, with the
        /// message chosen by the kind of exception.
        /// </summary>
        private async void timerLoad_Tick(object sender, EventArgs e)
        {
            timerLoad.Stop();

            try
            {
                m_Upload = new Destination.DestFtpUpload();
                m_Upload.ProgressChanged += Uploading;

                Folder = await m_Upload.UploadFilesAsync(m_Address, m_Port, m_UserName, m_Password, m_Security, m_Folder, m_FileNames);

                DialogResult = DialogResult.OK;
            }
            catch (TaskCanceledException)
            {
                m_Message = string.Empty;

                DialogResult = DialogResult.Cancel;
            }
            catch (Exception ex)
            {
                m_Message = ex.Message;

                DialogResult = DialogResult.Cancel;
            }
            finally
            {
                m_Upload.ProgressChanged -= Uploading;
                m_Upload = null;

                // This cleanup runs in all cases: the button is disabled, any message is shown and
                // the progress is reset, and only then is closing allowed.
                btnCancel.Enabled = false;

                if (!string.IsNullOrEmpty(m_Message))
                {
                    DevExpress.XtraEditors.XtraMessageBox.Show(this, m_Message, MainForm.ProgramInfo.Name);
                }

                txtProgress.Text = "";
                txtPercentage.EditValue = 0;
                txtPercentage.Visible = false;

                m_CancelAllowed = true;
            }
        }

        private void Uploading(object sender, ProgressChangedEventArgs e)
        {
            if (e.UserState == null)
            {
                // A percentage update means a transfer is running, so Cancel and the control box
                // appear at that point unless cancelling has already started.
                if ("Cancelling" != txtProgress.Text) btnCancel.Enabled = ControlBox = btnCancel.Visible = txtPercentage.Visible = true;

                txtPercentage.EditValue = e.ProgressPercentage;
            }
            else
            {
                txtProgress.Text = (string)e.UserState;
            }
        }

        private void WaitUploadDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (!m_CancelAllowed)
            {
                // Closing during the upload acts as Cancel when the button is enabled, and the
                // close is refused until the upload ends.
                if (btnCancel.Enabled) btnCancel.PerformClick();

                e.Cancel = !m_CancelAllowed;
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Disabled at once so repeat clicks do not abort twice; the "Cancelling" text also
            // keeps Uploading from enabling it again.
            btnCancel.Enabled = false;

            // A local copy is taken because the finally block clears m_Upload when the upload
            // ends.
            var upload = m_Upload;

            if (upload != null)
            {
                txtProgress.Text = "Cancelling";
                upload.Abort();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
            timerLoad = new Timer(components);
            txtPercentage = new DevExpress.XtraEditors.ProgressBarControl();
            txtProgress = new DevExpress.XtraEditors.LabelControl();
            btnCancel = new DevExpress.XtraEditors.SimpleButton();
            ((ISupportInitialize)txtPercentage.Properties).BeginInit();
            SuspendLayout();

            timerLoad.Tick += timerLoad_Tick;

            txtPercentage.Anchor = AnchorStyles.Top;
            txtPercentage.Location = new System.Drawing.Point(142, 49);
            txtPercentage.Name = "txtPercentage";
            txtPercentage.Size = new System.Drawing.Size(200, 15);
            txtPercentage.TabIndex = 1;
            txtPercentage.Visible = false;

            txtProgress.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            txtProgress.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            txtProgress.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            txtProgress.AutoEllipsis = true;
            txtProgress.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            txtProgress.Location = new System.Drawing.Point(12, 21);
            txtProgress.Name = "txtProgress";
            txtProgress.Size = new System.Drawing.Size(460, 28);
            txtProgress.TabIndex = 0;
            txtProgress.UseMnemonic = false;

            btnCancel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            btnCancel.Enabled = false;
            btnCancel.Location = new System.Drawing.Point(397, 45);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new System.Drawing.Size(75, 23);
            btnCancel.TabIndex = 2;
            btnCancel.Text = "Cancel";
            btnCancel.Visible = false;
            btnCancel.Click += btnCancel_Click;

            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(484, 80);
            ControlBox = false;
            Controls.Add(btnCancel);
            Controls.Add(txtPercentage);
            Controls.Add(txtProgress);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "WaitUploadDialog";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Please Wait...";
            FormClosing += WaitUploadDialog_FormClosing;
            Load += WaitUploadDialog_Load;
            ((ISupportInitialize)txtPercentage.Properties).EndInit();
            ResumeLayout(false);
        }
    }
}
