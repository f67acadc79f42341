/*
 * Edits one InstFolder in a modal form: the constructor fills the controls from the folder, and
 * only an OK click that passes validation writes the source, target formula and error mode back to
 * it. The source combo offers preset folders and a folder browser, and every source edit copies
 * its text into the target Formula control. That control's evaluator previews the formula for the
 * current user and computer. The caller reads the outcome from DialogResult, which stays None
 * after a failed check, so the form stays open for correction.
 */
using System;
using System.IO;
using DevExpress.XtraEditors.Controls;
using CI_Build.Common.Exceptions;
using CI_Build.Modules.InstallFolders;
using CreateInstaller.Evaluate.Destination;
using CreateInstaller.Common;

namespace CreateInstaller.Modules.InstallFolders {
    public class InstFolderDialog : DevExpress.XtraEditors.XtraForm {
        //***************************Fields***************************
        private readonly InstFolder m_InstFolder;
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.LabelControl lblError;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.SimpleButton btnOK;
        private DevExpress.XtraEditors.ComboBoxEdit lstError;
        private DevExpress.XtraBars.BarManager barManagerPopupMenu;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private CreateInstaller.Controls.Formula txtDestination1;
        private DevExpress.XtraEditors.LabelControl lblDestination1;
        private DevExpress.XtraEditors.ComboBoxEdit txtSource;
        private DevExpress.XtraEditors.LabelControl lblSource;
        private DevExpress.Utils.ToolTipController toolTipControllerPopupMenu;

        //***************************Constructors***************************
        public InstFolderDialog(InstFolder folder) {
            // The constructor only reads the folder, and only btnOK_Click writes to it, so Cancel
            // leaves it unchanged.
            m_InstFolder = folder;
            InitializeComponent();
            // These are only suggestions; any typed path is accepted here and is checked with
            // Directory.Exists on OK.
            txtSource.Properties.Items.AddRange(new object[] {
                Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
                @"C:\DorreNia", @"C:\DorreNia\Express\FolderScan",
                Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory),
                Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory), @"DorreNia"), @"C:\DropBox\Installers",
                Environment.GetFolderPath(Environment.SpecialFolder.Personal),
                Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles), @"Galtarix\Galtarix Express\bin"),
                Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), @"Galtarix\Galtarix Express"),
                Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles),
            });
            // The evaluator resolves destination formulas against the current user and computer
            // names for preview.
            txtDestination1.Evaluator = new EvaluateDestination(null, EvaluateText.Syntax.WindowsPath);
            ((EvaluateDestination)txtDestination1.Evaluator).Evaluate(CI_Build.Common.Utilities.UserName, CI_Build.Common.Utilities.ComputerName);
            // Setting Text raises EditValueChanged, which overwrites the target with the source,
            // so the stored target Value has to be assigned afterwards or it would be lost.
            txtSource.Text = folder.Source;
            txtDestination1.Value = folder.Destination1;
            // The error mode maps by position onto the two entries "Replace target" and "Merge",
            // so the enum order must match that list.
            lstError.SelectedIndex = (int)folder.Error;
        }

        //***************************Event Handlers***************************
#pragma warning disable IDE1006 // Naming Styles
        private void InstFolderDialog_Load(object sender, EventArgs e) {
#pragma warning restore IDE1006 // Naming Styles
            // The width may grow to the screen width but the height stays fixed at its designed
            // size.
            MinimumClientSize = ClientSize;
            // Screen.FromControl picks the monitor that shows the form, so the width limit is that
            // monitor's width.
            MaximumClientSize = new System.Drawing.Size(System.Windows.Forms.Screen.FromControl(this).Bounds.Width, ClientSize.Height);
        }

#pragma warning disable IDE1006 // Naming Styles
        private void txtSource_ButtonClick(object sender, ButtonPressedEventArgs e) {
#pragma warning restore IDE1006 // Naming Styles
            // Button 0 is the drop-down arrow; only button 1, the ellipsis, opens the folder
            // browser.
            if(1 == e.Button.Index) {
                // The browser starts at the typed path, and the source text changes only when the
                // browser returns OK.
                using(var browser = new System.Windows.Forms.FolderBrowserDialog { SelectedPath = txtSource.Text }) {
                    if(System.Windows.Forms.DialogResult.OK == browser.ShowDialog()) {
                        txtSource.Text = browser.SelectedPath;
                    }
                }
            }
        }

#pragma warning disable IDE1006 // Naming Styles
        private void txtSource_EditValueChanged(object sender, EventArgs e) {
#pragma warning restore IDE1006 // Naming Styles
            // Each edit of the source overwrites the target folder with the source folder itself,
            // so a source change after the target is set discards the typed target.
            txtDestination1.Text = txtSource.Text;
        }

#pragma warning disable IDE1006 // Naming Styles
        private void btnOK_Click(object sender, EventArgs e) {
#pragma warning restore IDE1006 // Naming Styles
            // Resetting to None keeps the form open on any validation failure; only the end of a
            // successful pass sets OK and closes it.
            DialogResult = System.Windows.Forms.DialogResult.None;
            // Each failed check focuses the field at fault before throwing, so the user is on that
            // field after closing the message.
            try {
                var name = txtSource.Text.Trim();
                if(!Directory.Exists(name)) {
                    txtSource.Focus();
                    throw new NoMoreException("Directory not found: " + name);
                }
                name = txtDestination1.Text.Trim();
                // Because of Trim, a target made only of spaces counts as empty.
                if(0 == name.Length) {
                    txtDestination1.Focus();
                    throw new NoMoreException("Invalid destination.");
                }
                // Only characters are checked here, not whether the target exists; name[index] is
                // the first invalid character, so only that one is reported even when there are
                // several.
                int index = name.IndexOfAny(Path.GetInvalidPathChars());
                if(-1 != index) {
                    txtDestination1.Focus();
                    throw new NoMoreException(string.Format("{0} may not be used in the name.", name[index]));
                }
                // The fields are written only after every check has passed, so a failed OK never
                // leaves the folder partly updated.
                m_InstFolder.Source = txtSource.Text;
                m_InstFolder.Destination1 = txtDestination1.Value;
                m_InstFolder.Error = (InstFolder.ErrorMode)lstError.SelectedIndex;
                DialogResult = System.Windows.Forms.DialogResult.OK;
            } catch(CI_Build.Common.Exceptions.NoMoreException nex) {
                // Validation messages are shown plainly; any other exception goes to the detailed
                // message box.
                DevExpress.XtraEditors.XtraMessageBox.Show(nex.Message, Text);
            } catch(Exception ex) {
                RalritorMessageBox.Show(ex, Text);
            }
        }

        //***************************Methods***************************
        protected override void Dispose(bool disposing) {
            if(disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the source, target and error-mode rows above OK and Cancel. OK has no
        /// DialogResult of its own, so btnOK_Click decides whether the form closes, while Cancel
        /// closes it directly. The bar manager and its dock controls serve as the menu manager for
        /// lstError and for the Formula control.
        /// </summary>
        private void InitializeComponent() {
            var superToolTip1 = new DevExpress.Utils.SuperToolTip();
            var toolTipItem2 = new DevExpress.Utils.ToolTipItem();
            var serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            lblError = new DevExpress.XtraEditors.LabelControl();
            btnCancel = new DevExpress.XtraEditors.SimpleButton();
            btnOK = new DevExpress.XtraEditors.SimpleButton();
            lstError = new DevExpress.XtraEditors.ComboBoxEdit();
            barManagerPopupMenu = new DevExpress.XtraBars.BarManager();
            barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            toolTipControllerPopupMenu = new DevExpress.Utils.ToolTipController();
            txtDestination1 = new CreateInstaller.Controls.Formula();
            txtSource = new DevExpress.XtraEditors.ComboBoxEdit();
            lblDestination1 = new DevExpress.XtraEditors.LabelControl();
            lblSource = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)lstError.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)barManagerPopupMenu).BeginInit();
            ((System.ComponentModel.ISupportInitialize)txtSource.Properties).BeginInit();
            SuspendLayout();
            // 
            // lblError
            // 
            lblError.Location = new System.Drawing.Point(12, 88);
            lblError.Name = "lblError";
            lblError.Size = new System.Drawing.Size(96, 13);
            lblError.TabIndex = 4;
            lblError.Text = "When target exists:";
            // 
            // btnCancel
            // 
            btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            btnCancel.Location = new System.Drawing.Point(647, 117);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new System.Drawing.Size(75, 23);
            btnCancel.TabIndex = 7;
            btnCancel.Text = "Cancel";
            // 
            // btnOK
            // 
            btnOK.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            btnOK.Location = new System.Drawing.Point(558, 117);
            btnOK.Name = "btnOK";
            btnOK.Size = new System.Drawing.Size(75, 23);
            btnOK.TabIndex = 6;
            btnOK.Text = "OK";
            btnOK.Click += new EventHandler(btnOK_Click);
            // 
            // lstError
            // 
            lstError.Location = new System.Drawing.Point(142, 85);
            lstError.MenuManager = barManagerPopupMenu;
            lstError.Name = "lstError";
            lstError.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            lstError.Properties.Items.AddRange(new object[] { "Replace target", "Merge" });
            lstError.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            lstError.Size = new System.Drawing.Size(175, 20);
            lstError.TabIndex = 5;
            // 
            // barManagerPopupMenu
            // 
            barManagerPopupMenu.DockControls.Add(barDockControlTop);
            barManagerPopupMenu.DockControls.Add(barDockControlBottom);
            barManagerPopupMenu.DockControls.Add(barDockControlLeft);
            barManagerPopupMenu.DockControls.Add(barDockControlRight);
            barManagerPopupMenu.Form = this;
            barManagerPopupMenu.MaxItemId = 37;
            barManagerPopupMenu.ToolTipController = toolTipControllerPopupMenu;
            // 
            // barDockControlTop
            // 
            barDockControlTop.CausesValidation = false;
            barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            barDockControlTop.Location = new System.Drawing.Point(0, 0);
            barDockControlTop.Size = new System.Drawing.Size(734, 0);
            // 
            // barDockControlBottom
            // 
            barDockControlBottom.CausesValidation = false;
            barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            barDockControlBottom.Location = new System.Drawing.Point(0, 152);
            barDockControlBottom.Size = new System.Drawing.Size(734, 0);
            // 
            // barDockControlLeft
            // 
            barDockControlLeft.CausesValidation = false;
            barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            barDockControlLeft.Location = new System.Drawing.Point(0, 0);
            barDockControlLeft.Size = new System.Drawing.Size(0, 152);
            // 
            // barDockControlRight
            // 
            barDockControlRight.CausesValidation = false;
            barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            barDockControlRight.Location = new System.Drawing.Point(734, 0);
            barDockControlRight.Size = new System.Drawing.Size(0, 152);
            // 
            // toolTipControllerPopupMenu
            // 
            toolTipControllerPopupMenu.AutoPopDelay = 60000;
            // 
            // txtDestination1
            // 
            txtDestination1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            txtDestination1.Appearance.BackColor = System.Drawing.Color.Transparent;
            txtDestination1.Appearance.Options.UseBackColor = true;
            txtDestination1.Location = new System.Drawing.Point(142, 38);
            txtDestination1.Manager = barManagerPopupMenu;
            txtDestination1.Name = "txtDestination1";
            txtDestination1.PreviewPrefix = "";
            txtDestination1.Size = new System.Drawing.Size(580, 41);
            txtDestination1.Syntax = Common.EvaluateText.Syntax.WindowsPath;
            txtDestination1.TabIndex = 3;
            txtDestination1.Value = new string[0];
            // 
            // txtSource
            // 
            txtSource.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            txtSource.Location = new System.Drawing.Point(142, 12);
            txtSource.Name = "txtSource";
            toolTipItem2.Text = "Browse";
            superToolTip1.Items.Add(toolTipItem2);
            txtSource.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo), new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Ellipsis, "", -1, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, "", null, superToolTip1, true) });
            txtSource.Properties.DropDownRows = 15;
            txtSource.Size = new System.Drawing.Size(580, 20);
            txtSource.TabIndex = 1;
            txtSource.ButtonClick += new ButtonPressedEventHandler(txtSource_ButtonClick);
            txtSource.EditValueChanged += new EventHandler(txtSource_EditValueChanged);
            // 
            // lblDestination1
            // 
            lblDestination1.Location = new System.Drawing.Point(12, 41);
            lblDestination1.Name = "lblDestination1";
            lblDestination1.Size = new System.Drawing.Size(67, 13);
            lblDestination1.TabIndex = 2;
            lblDestination1.Text = "Target folder:";
            // 
            // lblSource
            // 
            lblSource.Location = new System.Drawing.Point(12, 15);
            lblSource.Name = "lblSource";
            lblSource.Size = new System.Drawing.Size(68, 13);
            lblSource.TabIndex = 0;
            lblSource.Text = "Source folder:";
            // 
            // InstFolderDialog
            // 
            AcceptButton = btnOK;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            CancelButton = btnCancel;
            ClientSize = new System.Drawing.Size(734, 152);
            Controls.Add(txtDestination1);
            Controls.Add(lblDestination1);
            Controls.Add(lstError);
            Controls.Add(lblError);
            Controls.Add(btnCancel);
            Controls.Add(btnOK);
            Controls.Add(txtSource);
            Controls.Add(lblSource);
            Controls.Add(barDockControlLeft);
            Controls.Add(barDockControlRight);
            Controls.Add(barDockControlBottom);
            Controls.Add(barDockControlTop);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "InstFolderDialog";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = "Folder - Setup";
            Load += new EventHandler(InstFolderDialog_Load);
            ((System.ComponentModel.ISupportInitialize)lstError.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)barManagerPopupMenu).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtSource.Properties).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
