/*
 * Builds a read-only summary of a publish for confirmation. It lists the product details when
 * there are any, then an Installers heading with one line per published installer. Publish returns
 * OK and is both the default button and the control that starts with focus.
 */
using System.Linq;
using System.Windows.Forms;
using CI_Build.Common;
using DevExpress.XtraEditors;

namespace CreateInstaller.Dialogs
{
    /// <summary>
    /// Shows what is about to be published: the product and the installers. OK publishes.
    /// </summary>
    public class PublishDialog : XtraForm
    {
        private MemoEdit txtSummary;
        private SimpleButton btnPublish;
        private SimpleButton btnCancel;

        public PublishDialog(string description, ProductInfo productInfo, string[] publishedInstallers)
        {
            InitializeComponent();

            Text = "Publish - " + description;

            // A packed profile has no product info: only its installers are listed.
            var product = productInfo == null ? new string[0] : new[] { "Product: " + productInfo.Name, "Version: " + productInfo.Version, "Category: " + productInfo.Category, "Targets: " + string.Join(", ", productInfo.Targets), "" };
            // Example: targets x86 and x64 give "Targets: x86, x64", and the empty string adds a
            // blank line between the product block and the Installers heading.
            txtSummary.Lines = product.Concat(new[] { "Installers:" }).Concat(publishedInstallers).ToArray();
            ActiveControl = btnPublish;
        }

        private void InitializeComponent()
        {
            txtSummary = new MemoEdit();
            btnPublish = new SimpleButton();
            btnCancel = new SimpleButton();
            SuspendLayout();

            txtSummary.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            txtSummary.Location = new System.Drawing.Point(12, 12);
            txtSummary.Name = "txtSummary";
            txtSummary.Properties.ReadOnly = true;
            txtSummary.Size = new System.Drawing.Size(560, 170);
            txtSummary.TabIndex = 0;

            btnPublish.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnPublish.DialogResult = DialogResult.OK;
            btnPublish.Location = new System.Drawing.Point(416, 192);
            btnPublish.Name = "btnPublish";
            btnPublish.Size = new System.Drawing.Size(75, 23);
            btnPublish.TabIndex = 1;
            btnPublish.Text = "Publish";

            btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new System.Drawing.Point(497, 192);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new System.Drawing.Size(75, 23);
            btnCancel.TabIndex = 2;
            btnCancel.Text = "Cancel";

            AcceptButton = btnPublish;
            CancelButton = btnCancel;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(584, 227);
            Controls.Add(txtSummary);
            Controls.Add(btnPublish);
            Controls.Add(btnCancel);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "PublishDialog";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Publish";
            ResumeLayout(false);
        }
    }
}
