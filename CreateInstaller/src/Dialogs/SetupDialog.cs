/*
 * A settings dialog that loads an AppSettings object into its editors, lets the user change them,
 * and writes them back only when OK succeeds. The constructor sets up preview evaluators for the
 * three installer-name formulas, then fills every editor from the stored values. Load shows the
 * master panel only when MainForm.OfflinePath exists, and it fixes the height limits that Collapse
 * and the expand handler later swap between. The SharePoint test and FTP folder browse connect
 * with the current, unsaved field values. btnOK_Click validates the folders and names first, then
 * copies every editor into AppSettings; any exception keeps the dialog open.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using CI_Build.Common;
using CI_Build.Common.Exceptions;
using CI_Build;
using System.Linq;
using CreateInstaller.Common;
using CreateInstaller.Controls;
using CreateInstaller.Destination;
using CreateInstaller.Evaluate.FileName;
using CreateInstaller.Evaluate.MasterFilename;
using CreateInstaller.Database;
using DevExpress.Utils.Menu;
using CreateInstaller.Properties;
using static CreateInstaller.Common.EvaluateText;

namespace CreateInstaller.Dialogs
{
	/// <summary>
	/// Dialog settings - used for store settings.
	/// </summary>
	public class SetupDialog : XtraForm
	{
		/// <summary>
		/// A working copy of the master flag. It is written back to AppSettings only in
		/// btnOK_Click, so Cancel leaves the stored setting unchanged.
		/// </summary>
		private bool m_MasterUser = false;
		/// <summary>
		/// Client size recorded at the end of Load. Collapse and the expand handler use its Width
		/// as the minimum width.
		/// </summary>
		private Size m_ClientSize;
		/// <summary>
		/// Client height with the master panel shown. It is measured only when the offline path
		/// exists; otherwise it stays 0, and the buttons that would use it are hidden and disabled.
		/// </summary>
		private int m_ExpandedHeight;
		/// <summary>
		/// Client height without the master panel. It is set at the same time as m_ExpandedHeight
		/// and under the same condition.
		/// </summary>
		private int m_CollapsedHeight;

		/// <summary>
		/// Application settings.
		/// </summary>
		internal AppSettings AppSettings
		{
			// Set once in the constructor. btnOK_Click writes the edited values into this object.
			get;
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="appSettings"></param>
		/// <param name="profileDefinition"></param>
		/// <param name="productInfo"></param>
		public SetupDialog(AppSettings appSettings, ProfileDefinition profileDefinition, ProductInfo productInfo)
		{
			// Backup
			m_MasterUser = appSettings.MasterUser;

			//
			InitializeComponent();

			// Set default setup preview before settings has been updated.
			txtBuildInstaller.Evaluator = new EvaluateFileNamePreview(txtBuildInstaller);
			((EvaluateFileNamePreview)txtBuildInstaller.Evaluator).Evaluate(Utilities.UserName, Utilities.ComputerName);
			// Previews are evaluated with the current user and computer before any stored value is
			// loaded. When no profile or product is given, placeholder profile values fill the
			// preview.
			txtCopyInstaller.Evaluator = new EvaluateMasterFileNamePreview(txtCopyInstaller);
			((EvaluateMasterFileNamePreview)txtCopyInstaller.Evaluator).Evaluate(Utilities.UserName, Utilities.ComputerName);
			// The base installer uses the same master evaluator type as the copy installer, so
			// only these two receive ProfileCategory below. The category keeps only the first
			// comma-separated entry, so "Tools,Setup" gives "Tools".
			txtBaseInstaller.Evaluator = new EvaluateMasterFileNamePreview(txtBaseInstaller);
			((EvaluateMasterFileNamePreview)txtBaseInstaller.Evaluator).Evaluate(Utilities.UserName, Utilities.ComputerName);
			((EvaluateFileNamePreview)txtBuildInstaller.Evaluator).ProfileName =
				((EvaluateMasterFileNamePreview)txtCopyInstaller.Evaluator).ProfileName =
				((EvaluateMasterFileNamePreview)txtBaseInstaller.Evaluator).ProfileName = profileDefinition == null ? "Profile Name" : profileDefinition.Name;
			((EvaluateFileNamePreview)txtBuildInstaller.Evaluator).ProfileDescription =
				((EvaluateMasterFileNamePreview)txtCopyInstaller.Evaluator).ProfileDescription =
				((EvaluateMasterFileNamePreview)txtBaseInstaller.Evaluator).ProfileDescription = profileDefinition == null ? "Profile Description" : profileDefinition.Description;
			((EvaluateFileNamePreview)txtBuildInstaller.Evaluator).ProfileVersion =
				((EvaluateMasterFileNamePreview)txtCopyInstaller.Evaluator).ProfileVersion =
				((EvaluateMasterFileNamePreview)txtBaseInstaller.Evaluator).ProfileVersion = profileDefinition == null ? "3.3(0)" : profileDefinition.Version;
			((EvaluateMasterFileNamePreview)txtCopyInstaller.Evaluator).ProfileCategory =
				((EvaluateMasterFileNamePreview)txtBaseInstaller.Evaluator).ProfileCategory = productInfo == null ? "Profile Category" : productInfo.Category.Split(',')[0];

			// Keep settings object
			AppSettings = appSettings;

			// Build and setup
			txtBuildFolder.Text = appSettings.BuildFolder.Trim();
			// Values are assigned after the evaluators, so the first preview already uses them.
			txtBuildInstaller.Value = appSettings.BuildInstaller;
			// The published folder is loaded in both modes, even when the master panel is hidden.
			txtPublishedFolder.Text = appSettings.PublishedFolder.Trim();
			// Formula values are assigned as stored, without trimming.
			txtCopyInstaller.Value = appSettings.CopyInstaller;
			txtBaseInstaller.Value = appSettings.BaseInstaller;

			// SharePoint
			txtSpServerAddress.Text = appSettings.SpAddress.Trim();
			// The address and user name are trimmed. The password editor masks its text with '#'
			// until its eye button is held down.
			txtSpUserName.Text = appSettings.SpUserName.Trim();
			txtSpPassword.Text = appSettings.SpPassword.Trim();

			// FTP
			txtFtpServerAddress.Text = appSettings.FtpAddress.Trim();
			// Stored as the raw combo index, 0 to 2. See Connect for the meaning of each index.
			lstFtpSecurity.SelectedIndex = appSettings.FtpSecurity;
			// The port is shown as text. The editor's numeric mask "#####" allows up to five
			// digits.
			txtFtpPort.Text = Convert.ToString(appSettings.FtpPort);
			txtFtpUserName.Text = appSettings.FtpUserName.Trim();
			txtFtpPassword.Text = appSettings.FtpPassword.Trim();
			// The folder is set as free text in the combo, not selected from its items.
			lstFtpFolder.Text = appSettings.FtpFolder.Trim();

			// Sign
			txtSignProgramDisk.Text = appSettings.SignProgramDisk.Trim();
			// All three program paths are loaded, although lstCertificate_SelectedIndexChanged
			// shows only one of them.
			txtSignProgramUsb.Text = appSettings.SignProgramUsb.Trim();
			txtSignProgramOnline.Text = appSettings.SignProgramOnline.Trim();
			// The cast relies on the Utilities.Certificate values matching the item order: disk,
			// USB, command line. Setting SelectedIndex raises SelectedIndexChanged, so the Sign
			// tab fields are shown or hidden from the start.
			lstSignPfxCertificate.SelectedIndex = (int)appSettings.SignPfxCertificate;
			// Loaded even when the disk method is not selected, so switching methods in the dialog
			// keeps the value.
			txtSignPfxFileName.Text = appSettings.SignPfxFileName.Trim();
			txtSignPfxPassword.Text = appSettings.SignPfxPassword.Trim();
			// Lines are copied directly from the stored arrays and are not trimmed.
			txtSignCommandLineUsb.Lines = appSettings.SignCommandLineUsb;
			// The online command lines are loaded for every method, even though they are shown
			// only for the command-line one.
			txtSignCommandLineOnline.Lines = appSettings.SignCommandLineOnline;
			txtSignDescription.Text = appSettings.SignDescription.Trim();
			txtSignUrl.Text = appSettings.SignUrl.Trim();
		}

		/// <summary>
		/// Runs after the constructor, so the editors already hold the stored values when the
		/// layout is decided.
		/// </summary>
		private void SetupDialog_Load(object sender, EventArgs e)
		{
			// Only show button(s) when master build
			if (Directory.Exists(MainForm.OfflinePath))
			{
				// Both heights are measured while the master panel is still shown. The collapsed
				// height is the full height minus the panel.
				m_ExpandedHeight = ClientSize.Height;
				// At design size the client height is 511 and the panel is 389, so the collapsed
				// height is 511 - 389 = 122.
				m_CollapsedHeight = ClientSize.Height - panelExpand.Height;
				// The expand button takes the collapse button's place, so the two can swap in the
				// same spot.
				btnExpand.Top = btnCollapse.Top;
				// The stored master flag decides the starting state. A non-master user starts
				// collapsed.
				if (!m_MasterUser)
				{
					// Collapse also sets m_MasterUser to false, which it already is on this path.
					Collapse();
				}
			}
			else
			{
				// Hide user interface.
				foreach (Control control in new Control[] { btnExpand, btnCollapse, panelExpand })
				{
					// The chained assignment hides and disables each control. m_MasterUser keeps
					// its stored value in this branch, because no button is left that can change
					// it.
					control.Visible = control.Enabled = false;
				}

				// Resize dialog height.
				Height -= panelExpand.Height;
			}

			// Set minimum and maximum.
			MinimumClientSize = m_ClientSize = ClientSize;
			// The maximum width is the screen width and the height stays fixed, so the user can
			// only resize horizontally.
			MaximumClientSize = new Size(Screen.FromControl(this).Bounds.Width, ClientSize.Height);
		}

		/// <summary>
		/// Collapse also runs from Load, so it is kept separate from this handler.
		/// </summary>
		private void btnCollapse_MouseDown(object sender, MouseEventArgs e)
		{
			Collapse();
		}

		/// <summary>
		/// This handler and its counterpart are hooked to MouseDown, not Click. AllowFocus is false
		/// on both buttons, so they never take focus from the editors.
		/// </summary>
		private void Collapse()
		{
			// The chained assignment sets all six properties to false: the collapse button, the
			// master panel and the master tip.
			btnCollapse.Visible = btnCollapse.Enabled =
				panelExpand.Visible = panelExpand.Enabled =
				tipMaster.Visible = tipMaster.Enabled = false;

			btnExpand.Visible = btnExpand.Enabled = true;

			// Set minimum and maximum.
			MinimumClientSize = new Size(m_ClientSize.Width, m_CollapsedHeight);
			// The minimum and maximum heights are equal, so the height stays at the collapsed
			// value. The width can still range from m_ClientSize.Width to the screen width.
			MaximumClientSize = new Size(Screen.FromControl(this).Bounds.Width, m_CollapsedHeight);

			// Prevent the button flickering.
			btnExpand.Size = new Size(0, 0);
			// After this, the expand button has the OK button's size, 75 by 23 at design time.
			btnExpand.Size = btnOK.Size;

			// Just in case.
			m_MasterUser = false;
		}

		/// <summary>
		/// Mirrors Collapse. It shows the master panel and sets the master flag, which btnOK_Click
		/// later saves.
		/// </summary>
		private void btnExpand_MouseDown(object sender, MouseEventArgs e)
		{
			btnExpand.Visible = btnExpand.Enabled = false;

			// The chained assignment makes the collapse button, panel and tip visible and enabled
			// again.
			btnCollapse.Visible = btnCollapse.Enabled =
				panelExpand.Visible = panelExpand.Enabled =
				tipMaster.Visible = tipMaster.Enabled = true;

			// Set minimum and maximum.
			MinimumClientSize = new Size(m_ClientSize.Width, m_ExpandedHeight);
			// The height is fixed at the expanded value. The width keeps the same range as in
			// Collapse.
			MaximumClientSize = new Size(Screen.FromControl(this).Bounds.Width, m_ExpandedHeight);

			// Prevent the button flickering.
			btnCollapse.Size = new Size(0, 0);
			btnCollapse.Size = btnOK.Size;

			// Just in case.
			m_MasterUser = true;
		}

		/// <summary>
		/// Tests SharePoint with the current text of the three fields. Nothing is saved to
		/// AppSettings.
		/// </summary>
		private void btnTest_Click(object sender, EventArgs e)
		{
			try
			{
				// The wait cursor is disposed when the using block ends, including when Connect
				// throws.
				using (new WaitCursor(this))
				{
					// new Uri throws on an empty or relative address, and the general handler
					// reports it. The wait cursor is dropped before any message box appears.
					DorreNiaProductsDb.Connect(new Uri(txtSpServerAddress.Text.Trim()), txtSpUserName.Text.Trim(), txtSpPassword.Text.Trim());
				}
				// Reached only when Connect returns without throwing.
				XtraMessageBox.Show(this, "Connection successful.", Text);
			}
			catch (NoMoreException ex)
			{
				// A NoMoreException shows only its message text. Every other exception is passed
				// whole to RalritorMessageBox.
				XtraMessageBox.Show(ex.Message, Text);
			}
			catch (Exception ex)
			{
				RalritorMessageBox.Show(ex, Text);
			}
		}

		/// <summary>
		/// Set the folder.
		/// </summary>
		private void txtBuildFolder_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
		{
			// Button 1 is the ellipsis (browse) button. Button 0 is the combo arrow, which is
			// hidden.
			if (1 == e.Button.Index)
			{
				// Only the build folder editor is changed. The stored setting changes only in
				// btnOK_Click.
				BrowseFolder(txtBuildFolder);
			}
		}

		/// <summary>
		/// Set the folder.
		/// </summary>
		private static void BrowseFolder(DevExpress.XtraEditors.ComboBoxEdit txt)
		{
			// The current text seeds the browser. If the user cancels, the text is left unchanged.
			using (FolderBrowserDialog dlg = new FolderBrowserDialog() { SelectedPath = txt.Text.Trim() })
			{
				// If the user cancels, the editor text stays as it was.
				if (DialogResult.OK == dlg.ShowDialog())
				{
					txt.Text = dlg.SelectedPath;
				}
			}
		}

		/// <summary>
		/// Set the folder.
		/// </summary>
		private void txtBuildFolderCopy_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
		{
			// The published folder editor is wired to this handler, despite its name.
			if (1 == e.Button.Index)
			{
				BrowseFolder(txtPublishedFolder);
			}
		}

		/// <summary>
		/// BrowseForFolder.
		/// </summary>
		private void lstFtpFolder_Properties_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
		{
			// Index 1 is the ellipsis button. The combo arrow at index 0 does nothing here.
			if (1 == e.Button.Index)
			{
				// Connect returns null after any failure, and using tolerates a null resource.
				// Passing true suppresses the success message, so only errors interrupt the
				// browse.
				using (IDestination destination = Connect(true))
				{
					if (destination != null)
					{
						// A null or empty result means the browse was cancelled, so the current
						// folder text is kept.
						string path = destination.BrowseForFolder(false, lstFtpFolder.Text.Trim());
						// The browse starts from the trimmed folder text and works on the
						// connection opened above, which the using block disposes afterwards.
						if (!string.IsNullOrEmpty(path))
						{
							lstFtpFolder.Text = path;
						}
					}
				}
			}
		}

		/// <summary>
		/// Builds an FTP, FTPS or SFTP destination from the current field values. Pass false for a
		/// "Successfully connected." message, or true to stay silent, as the folder browse does.
		/// </summary>
		private IDestination Connect(bool noSuccessMessage)
		{
			IDestination destination = null;

			try
			{
				// An empty log file name is passed to both destination constructors.
				string logFile = string.Empty;

				using (new WaitCursor(this))
				{
					// Runs before any connection is made. It throws a plain Exception, so the
					// general handler below reports it.
					CheckConnectionSettings();
					// An index of 2 or higher (SFTP) selects the SFTP destination. Indexes 0 (FTP)
					// and 1 (FTPS) both use the FTPS class, and the flag "0 != index" turns on TLS
					// only for FTPS. The item order in lstFtpSecurity must stay FTP, FTPS, SFTP.
					// An empty port makes Convert.ToInt32 throw, and the general handler below
					// reports it.
					destination = 2 <= lstFtpSecurity.SelectedIndex
						? (IDestination)new DestRebexSftp(txtFtpServerAddress.Text.Trim(), Convert.ToInt32(txtFtpPort.Text.Trim()), txtFtpUserName.Text.Trim(), txtFtpPassword.Text.Trim(), logFile)
						: new DestRebexFtps(txtFtpServerAddress.Text.Trim(), Convert.ToInt32(txtFtpPort.Text.Trim()), txtFtpUserName.Text.Trim(), txtFtpPassword.Text.Trim(), 0 != lstFtpSecurity.SelectedIndex, logFile);

					// Tell user.
					if (!noSuccessMessage)
					{
						// Success is reported by throwing, so the general handler shows the
						// message. destination is assigned before the throw, so the open
						// connection is still returned to the caller.
						throw new Exception("Successfully connected.");
					}
				}
			}
			catch (NoMoreException ex)
			{
				// Messages from NoMoreException are shown as plain text.
				XtraMessageBox.Show(ex.Message, Text);
			}
			catch (Exception ex)
			{
				// This also shows the success message thrown above. With validation failures, the
				// exception keeps destination null.
				RalritorMessageBox.Show(ex, Text);
			}

			// Null when validation or the connection failed. The caller owns the returned
			// destination and must dispose it.
			return destination;
		}

		/// <summary>
		/// Throws with focus on the offending field. Only the address and user name are checked;
		/// password and port are not.
		/// </summary>
		private void CheckConnectionSettings()
		{
			// The text is trimmed first, so an address of only spaces counts as empty.
			if (string.IsNullOrEmpty(txtFtpServerAddress.Text.Trim()))
			{
				txtFtpServerAddress.Focus();
				// Throwing stops Connect before a destination is created. Focus stays on the empty
				// field.
				throw new Exception("Please provide a Server address.");
			}

			if (string.IsNullOrEmpty(txtFtpUserName.Text.Trim()))
			{
				txtFtpUserName.Focus();
				// The password and port are not checked here. An empty port fails later in
				// Convert.ToInt32.
				throw new Exception("Please enter a valid User name.");
			}
		}

		/// <summary>
		/// Picks a PFX file through an open-file dialog, starting from the folder and name of the
		/// current text.
		/// </summary>
		private void txtSignPfxFileName_Properties_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
		{
			if (1 == e.Button.Index)
			{
				using (OpenFileDialog ofd = new OpenFileDialog())
				{
					ofd.Filter = "Pfx Files (.pfx)|*.pfx|All Files (*.*)|*.*";
					// FilterIndex counts from 1, so 1 selects the "Pfx Files" filter.
					ofd.FilterIndex = 1;

					try
					{
						// Path methods throw on invalid characters. In that case the dialog opens
						// with its default folder and name.
						ofd.InitialDirectory = Path.GetDirectoryName(txtSignPfxFileName.Text);
						ofd.FileName = Path.GetFileName(txtSignPfxFileName.Text);
					}
					catch (Exception)
					{
						// Just in case
					}

					if (DialogResult.OK == ofd.ShowDialog())
					{
						// The full chosen path replaces the text as returned, without trimming.
						txtSignPfxFileName.Text = ofd.FileName;
					}
				}
			}
		}

		/// <summary>
		/// The current UI as created by the user have been accepted.
		/// </summary>
		private void btnOK_Click(object sender, EventArgs e)
		{
			// Do not close
			DialogResult = DialogResult.None;

			// DialogResult was set to None first, so any exception in this block keeps the dialog
			// open with the message shown.
			try
			{
				string text;
				int index;

				// The checks run in order: build folder, build installer name, then the published
				// folder in master mode. The first failure throws and skips the rest, so nothing
				// is saved.
				text = txtBuildFolder.Text.Trim();
				if (0 == text.Length)
				{
					txtBuildFolder.Focus();
					// NoMoreException is used so the handler below shows a plain message, not an
					// exception report.
					throw new NoMoreException("Invalid folder.");
				}
				// Only path characters are checked, so characters such as '*' or '?' pass. The
				// first invalid character found is named in the message.
				index = text.IndexOfAny(Path.GetInvalidPathChars());
				if (-1 != index)
				{
					txtBuildFolder.Focus();
					// For example, a folder containing '|' gives the message "| may not be used in
					// the folder."
					throw new NoMoreException(string.Format("{0} may not be used in the folder.", text[index]));
				}

				// The check reads the formula control's displayed Text, while its Value is what
				// gets saved below.
				text = txtBuildInstaller.Text.Trim();
				if (0 == text.Length)
				{
					txtBuildInstaller.Focus();
					throw new NoMoreException("Invalid file name.");
				}
				// Same invalid-character rule as for the folder, with the message naming the name
				// field.
				index = text.IndexOfAny(Path.GetInvalidPathChars());
				if (-1 != index)
				{
					txtBuildInstaller.Focus();
					throw new NoMoreException(string.Format("{0} may not be used in the name.", text[index]));
				}

				// The published folder is validated only in master mode, but it is saved below in
				// either mode.
				if (m_MasterUser)
				{
					// Same empty and invalid-character checks as for the build folder.
					text = txtPublishedFolder.Text.Trim();
					if (0 == text.Length)
					{
						txtPublishedFolder.Focus();
						throw new NoMoreException("Invalid folder.");
					}
					index = text.IndexOfAny(Path.GetInvalidPathChars());
					if (-1 != index)
					{
						txtPublishedFolder.Focus();
						throw new NoMoreException(string.Format("{0} may not be used in the folder.", text[index]));
					}
				}

				// Build and setup
				AppSettings.BuildFolder = txtBuildFolder.Text.Trim();
				// Formula values are stored as they stand and are not trimmed, unlike the plain
				// text boxes.
				AppSettings.BuildInstaller = txtBuildInstaller.Value;
				// Saves the flag as Collapse or the expand handler last left it.
				AppSettings.MasterUser = m_MasterUser;
				AppSettings.PublishedFolder = txtPublishedFolder.Text.Trim();
				AppSettings.CopyInstaller = txtCopyInstaller.Value;
				AppSettings.BaseInstaller = txtBaseInstaller.Value;

				// SharePoint
				AppSettings.SpAddress = txtSpServerAddress.Text.Trim();
				AppSettings.SpUserName = txtSpUserName.Text.Trim();
				AppSettings.SpPassword = txtSpPassword.Text.Trim();

				// FTP
				AppSettings.FtpAddress = txtFtpServerAddress.Text.Trim();
				// Stored as the raw index 0, 1 or 2, in the order FTP, FTPS, SFTP.
				AppSettings.FtpSecurity = lstFtpSecurity.SelectedIndex;
				// An empty port box makes this throw a FormatException. The general handler
				// reports it and the dialog stays open. Settings assigned above this line have
				// already been changed by then.
				AppSettings.FtpPort = Convert.ToInt32(txtFtpPort.Text.Trim());
				AppSettings.FtpUserName = txtFtpUserName.Text.Trim();
				AppSettings.FtpPassword = txtFtpPassword.Text.Trim();
				AppSettings.FtpFolder = lstFtpFolder.Text.Trim();

				// Sign
				AppSettings.SignProgramDisk = txtSignProgramDisk.Text.Trim();
				// All three program paths are saved, whichever certificate method is selected.
				AppSettings.SignProgramUsb = txtSignProgramUsb.Text.Trim();
				AppSettings.SignProgramOnline = txtSignProgramOnline.Text.Trim();
				// Same ordering rule as in the constructor. Reordering the combo items changes
				// which certificate kind is saved.
				AppSettings.SignPfxCertificate = (Utilities.Certificate)lstSignPfxCertificate.SelectedIndex;
				// The PFX file and password are saved even when the disk method is not selected.
				AppSettings.SignPfxFileName = txtSignPfxFileName.Text.Trim();
				AppSettings.SignPfxPassword = txtSignPfxPassword.Text.Trim();
				// Memo lines are saved as string arrays without trimming, matching how the
				// constructor loads them.
				AppSettings.SignCommandLineUsb = txtSignCommandLineUsb.Lines;
				AppSettings.SignCommandLineOnline = txtSignCommandLineOnline.Lines;
				AppSettings.SignDescription = txtSignDescription.Text.Trim();
				// DialogResult is set to OK only after every assignment has succeeded. That closes
				// the modal dialog.
				AppSettings.SignUrl = txtSignUrl.Text.Trim();

				// Close
				DialogResult = DialogResult.OK;
			}
			catch (NoMoreException ex)
			{
				// The dialog stays open because DialogResult is still None. Focus was moved to the
				// failing field before the throw.
				XtraMessageBox.Show(ex.Message, Text);
			}
			catch (Exception ex)
			{
				RalritorMessageBox.Show(ex, Text);
			}
		}

		/// <summary>
		/// The combo button on this editor is hidden and disabled, so only the eye glyph can raise
		/// ButtonPressed.
		/// </summary>
		private void txtSpPassword_Properties_ButtonPressed(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
		{
			// The password is revealed only while the eye button is held down. MouseUp masks it
			// again.
			txtSpPassword.Properties.PasswordChar = '\0';
		}

		private void txtSpPassword_Properties_MouseUp(object sender, MouseEventArgs e)
		{
			// Restores '#', the same mask the designer sets at start.
			txtSpPassword.Properties.PasswordChar = '#';
		}

		private void txtFtpPassword_Properties_ButtonPressed(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
		{
			// Same reveal pattern as the SharePoint password, here for the FTP password.
			txtFtpPassword.Properties.PasswordChar = '\0';
		}

		private void txtFtpPassword_Properties_MouseUp(object sender, MouseEventArgs e)
		{
			txtFtpPassword.Properties.PasswordChar = '#';
		}

		private void txtSignPfxPassword_Properties_ButtonPressed(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
		{
			// Same reveal pattern, here for the PFX password.
			txtSignPfxPassword.Properties.PasswordChar = '\0';
		}

		private void txtSignPfxPassword_Properties_MouseUp(object sender, MouseEventArgs e)
		{
			txtSignPfxPassword.Properties.PasswordChar = '#';
		}

		private void txtValue_Properties_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
		{
		}

		private void txtValue_Properties_BeforeShowMenu(object sender, DevExpress.XtraEditors.Controls.BeforeShowMenuEventArgs e)
		{
		}

		/// <summary>
		/// Also runs when the constructor sets SelectedIndex, so the first layout matches the
		/// stored method.
		/// </summary>
		private void lstCertificate_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Index 0 is the PFX file on disk, 1 is the USB key and 2 is the command line. The
			// program box at the same position is the only one shown, since all three share one
			// spot on the tab.
			for (int index = 0; index < 3; index++)
			{
				Control c = new TextEdit[] { txtSignProgramDisk, txtSignProgramUsb, txtSignProgramOnline }[index];
				// For example, index 1 shows only the USB program box and hides the disk and
				// online boxes.
				c.Visible = c.Enabled = index == lstSignPfxCertificate.SelectedIndex;
			}

			// With index 2 (command line), the description and URL fields and their labels are
			// hidden.
			foreach (Control c in new Control[] { lblSignDescription, txtSignDescription, lblSignUrl, txtSignUrl })
			{
				// Description and URL apply to the disk and USB methods, but not to the command
				// line.
				c.Visible = c.Enabled = (int)Utilities.Certificate.CommandLine != lstSignPfxCertificate.SelectedIndex;
			}

			// With index 0, the PFX file and password fields become visible and enabled.
			foreach (Control c in new Control[] { lblSignPfxFileName, txtSignPfxFileName, lblSignPfxPassword, txtSignPfxPassword })
			{
				// The PFX file and password fields apply only to the disk method.
				c.Visible = c.Enabled = (int)Utilities.Certificate.Disk == lstSignPfxCertificate.SelectedIndex;
			}

			// The USB memo sits at the same spot as the PFX file fields, so only one group shows
			// at a time.
			foreach (Control c in new Control[] { lblSignCommandLineUsb, txtSignCommandLineUsb })
			{
				// The USB and command-line memos share space with other fields, so each is shown
				// only for its own method.
				c.Visible = c.Enabled = (int)Utilities.Certificate.Usb == lstSignPfxCertificate.SelectedIndex;
			}

			foreach (Control c in new Control[] { lblSignCommandLineOnline, txtSignCommandLineOnline })
			{
				// The online memo overlaps the description and URL fields, which are hidden for
				// this same index.
				c.Visible = c.Enabled = (int)Utilities.Certificate.CommandLine == lstSignPfxCertificate.SelectedIndex;
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			// components holds the bar manager and tooltip controller that InitializeComponent
			// creates.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			DevExpress.XtraEditors.Controls.EditorButtonImageOptions editorButtonImageOptions1 = new DevExpress.XtraEditors.Controls.EditorButtonImageOptions();
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject2 = new DevExpress.Utils.SerializableAppearanceObject();
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject3 = new DevExpress.Utils.SerializableAppearanceObject();
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject4 = new DevExpress.Utils.SerializableAppearanceObject();
			DevExpress.XtraEditors.Controls.EditorButtonImageOptions editorButtonImageOptions2 = new DevExpress.XtraEditors.Controls.EditorButtonImageOptions();
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject5 = new DevExpress.Utils.SerializableAppearanceObject();
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject6 = new DevExpress.Utils.SerializableAppearanceObject();
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject7 = new DevExpress.Utils.SerializableAppearanceObject();
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject8 = new DevExpress.Utils.SerializableAppearanceObject();
			DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipItem toolTipItem1 = new DevExpress.Utils.ToolTipItem();
			DevExpress.XtraEditors.Controls.EditorButtonImageOptions editorButtonImageOptions3 = new DevExpress.XtraEditors.Controls.EditorButtonImageOptions();
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject9 = new DevExpress.Utils.SerializableAppearanceObject();
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject10 = new DevExpress.Utils.SerializableAppearanceObject();
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject11 = new DevExpress.Utils.SerializableAppearanceObject();
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject12 = new DevExpress.Utils.SerializableAppearanceObject();
			DevExpress.XtraEditors.Controls.EditorButtonImageOptions editorButtonImageOptions4 = new DevExpress.XtraEditors.Controls.EditorButtonImageOptions();
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject13 = new DevExpress.Utils.SerializableAppearanceObject();
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject14 = new DevExpress.Utils.SerializableAppearanceObject();
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject15 = new DevExpress.Utils.SerializableAppearanceObject();
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject16 = new DevExpress.Utils.SerializableAppearanceObject();
			DevExpress.Utils.SuperToolTip superToolTip2 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipItem toolTipItem2 = new DevExpress.Utils.ToolTipItem();
			DevExpress.XtraEditors.Controls.EditorButtonImageOptions editorButtonImageOptions5 = new DevExpress.XtraEditors.Controls.EditorButtonImageOptions();
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject17 = new DevExpress.Utils.SerializableAppearanceObject();
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject18 = new DevExpress.Utils.SerializableAppearanceObject();
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject19 = new DevExpress.Utils.SerializableAppearanceObject();
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject20 = new DevExpress.Utils.SerializableAppearanceObject();
			DevExpress.XtraEditors.Controls.EditorButtonImageOptions editorButtonImageOptions6 = new DevExpress.XtraEditors.Controls.EditorButtonImageOptions();
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject21 = new DevExpress.Utils.SerializableAppearanceObject();
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject22 = new DevExpress.Utils.SerializableAppearanceObject();
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject23 = new DevExpress.Utils.SerializableAppearanceObject();
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject24 = new DevExpress.Utils.SerializableAppearanceObject();
			DevExpress.Utils.SuperToolTip superToolTip3 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipItem toolTipItem3 = new DevExpress.Utils.ToolTipItem();
			DevExpress.Utils.SuperToolTip superToolTip4 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipItem toolTipItem4 = new DevExpress.Utils.ToolTipItem();
			DevExpress.XtraEditors.Controls.EditorButtonImageOptions editorButtonImageOptions7 = new DevExpress.XtraEditors.Controls.EditorButtonImageOptions();
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject25 = new DevExpress.Utils.SerializableAppearanceObject();
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject26 = new DevExpress.Utils.SerializableAppearanceObject();
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject27 = new DevExpress.Utils.SerializableAppearanceObject();
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject28 = new DevExpress.Utils.SerializableAppearanceObject();
			DevExpress.XtraEditors.Controls.EditorButtonImageOptions editorButtonImageOptions8 = new DevExpress.XtraEditors.Controls.EditorButtonImageOptions();
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject29 = new DevExpress.Utils.SerializableAppearanceObject();
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject30 = new DevExpress.Utils.SerializableAppearanceObject();
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject31 = new DevExpress.Utils.SerializableAppearanceObject();
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject32 = new DevExpress.Utils.SerializableAppearanceObject();
			DevExpress.Utils.SuperToolTip superToolTip5 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.SuperToolTip superToolTip6 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipItem toolTipItem5 = new DevExpress.Utils.ToolTipItem();
			DevExpress.XtraEditors.Controls.EditorButtonImageOptions editorButtonImageOptions9 = new DevExpress.XtraEditors.Controls.EditorButtonImageOptions();
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject33 = new DevExpress.Utils.SerializableAppearanceObject();
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject34 = new DevExpress.Utils.SerializableAppearanceObject();
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject35 = new DevExpress.Utils.SerializableAppearanceObject();
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject36 = new DevExpress.Utils.SerializableAppearanceObject();
			DevExpress.XtraEditors.Controls.EditorButtonImageOptions editorButtonImageOptions10 = new DevExpress.XtraEditors.Controls.EditorButtonImageOptions();
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject37 = new DevExpress.Utils.SerializableAppearanceObject();
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject38 = new DevExpress.Utils.SerializableAppearanceObject();
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject39 = new DevExpress.Utils.SerializableAppearanceObject();
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject40 = new DevExpress.Utils.SerializableAppearanceObject();
			DevExpress.Utils.SuperToolTip superToolTip7 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.SuperToolTip superToolTip8 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipItem toolTipItem6 = new DevExpress.Utils.ToolTipItem();
			DevExpress.XtraEditors.Controls.EditorButtonImageOptions editorButtonImageOptions11 = new DevExpress.XtraEditors.Controls.EditorButtonImageOptions();
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject41 = new DevExpress.Utils.SerializableAppearanceObject();
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject42 = new DevExpress.Utils.SerializableAppearanceObject();
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject43 = new DevExpress.Utils.SerializableAppearanceObject();
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject44 = new DevExpress.Utils.SerializableAppearanceObject();
			DevExpress.XtraEditors.Controls.EditorButtonImageOptions editorButtonImageOptions12 = new DevExpress.XtraEditors.Controls.EditorButtonImageOptions();
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject45 = new DevExpress.Utils.SerializableAppearanceObject();
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject46 = new DevExpress.Utils.SerializableAppearanceObject();
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject47 = new DevExpress.Utils.SerializableAppearanceObject();
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject48 = new DevExpress.Utils.SerializableAppearanceObject();
			DevExpress.XtraEditors.Controls.EditorButtonImageOptions editorButtonImageOptions13 = new DevExpress.XtraEditors.Controls.EditorButtonImageOptions();
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject49 = new DevExpress.Utils.SerializableAppearanceObject();
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject50 = new DevExpress.Utils.SerializableAppearanceObject();
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject51 = new DevExpress.Utils.SerializableAppearanceObject();
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject52 = new DevExpress.Utils.SerializableAppearanceObject();
			DevExpress.Utils.SuperToolTip superToolTip9 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.SuperToolTip superToolTip10 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipItem toolTipItem7 = new DevExpress.Utils.ToolTipItem();
			DevExpress.XtraEditors.Controls.EditorButtonImageOptions editorButtonImageOptions14 = new DevExpress.XtraEditors.Controls.EditorButtonImageOptions();
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject53 = new DevExpress.Utils.SerializableAppearanceObject();
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject54 = new DevExpress.Utils.SerializableAppearanceObject();
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject55 = new DevExpress.Utils.SerializableAppearanceObject();
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject56 = new DevExpress.Utils.SerializableAppearanceObject();
			DevExpress.XtraEditors.Controls.EditorButtonImageOptions editorButtonImageOptions15 = new DevExpress.XtraEditors.Controls.EditorButtonImageOptions();
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject57 = new DevExpress.Utils.SerializableAppearanceObject();
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject58 = new DevExpress.Utils.SerializableAppearanceObject();
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject59 = new DevExpress.Utils.SerializableAppearanceObject();
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject60 = new DevExpress.Utils.SerializableAppearanceObject();
			DevExpress.Utils.SuperToolTip superToolTip11 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipItem toolTipItem8 = new DevExpress.Utils.ToolTipItem();
			DevExpress.Utils.SuperToolTip superToolTip12 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipItem toolTipItem9 = new DevExpress.Utils.ToolTipItem();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SetupDialog));
			this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
			this.btnOK = new DevExpress.XtraEditors.SimpleButton();
			this.barManagerPopupMenu = new DevExpress.XtraBars.BarManager(this.components);
			this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
			this.toolTipControllerPopupMenu = new DevExpress.Utils.ToolTipController(this.components);
			this.lblBuild = new DevExpress.XtraEditors.LabelControl();
			this.txtBuildFolder = new DevExpress.XtraEditors.ComboBoxEdit();
			this.txtBuildInstaller = new CreateInstaller.Controls.Formula();
			this.lblBuildInstaller = new DevExpress.XtraEditors.LabelControl();
			this.lblBuildFolder = new DevExpress.XtraEditors.LabelControl();
			this.btnCollapse = new DevExpress.XtraEditors.SimpleButton();
			this.btnExpand = new DevExpress.XtraEditors.SimpleButton();
			this.txtPublishedFolder = new DevExpress.XtraEditors.ComboBoxEdit();
			this.txtBaseInstaller = new CreateInstaller.Controls.Formula();
			this.lblBaseInstaller = new DevExpress.XtraEditors.LabelControl();
			this.lblPublished = new DevExpress.XtraEditors.LabelControl();
			this.txtFtpServerAddress = new DevExpress.XtraEditors.TextEdit();
			this.lblFtpServerAddress = new DevExpress.XtraEditors.LabelControl();
			this.txtFtpUserName = new DevExpress.XtraEditors.TextEdit();
			this.txtFtpPort = new DevExpress.XtraEditors.TextEdit();
			this.lblFtpPassword = new DevExpress.XtraEditors.LabelControl();
			this.lstFtpSecurity = new DevExpress.XtraEditors.ComboBoxEdit();
			this.lblFtpSecurity = new DevExpress.XtraEditors.LabelControl();
			this.lblFtpUserName = new DevExpress.XtraEditors.LabelControl();
			this.lblFtpPort = new DevExpress.XtraEditors.LabelControl();
			this.btnFtpTest = new DevExpress.XtraEditors.SimpleButton();
			this.btnFtpProxy = new DevExpress.XtraEditors.SimpleButton();
			this.lstFtpFolder = new DevExpress.XtraEditors.ComboBoxEdit();
			this.lblFtpFolder = new DevExpress.XtraEditors.LabelControl();
			this.panelExpand = new DevExpress.XtraEditors.PanelControl();
			this.tipPublishing = new DevExpress.XtraEditors.PictureEdit();
			this.lblPublishedFolder = new DevExpress.XtraEditors.LabelControl();
			this.txtCopyInstaller = new CreateInstaller.Controls.Formula();
			this.lblExtraInstaller = new DevExpress.XtraEditors.LabelControl();
			this.tabConnections = new DevExpress.XtraTab.XtraTabControl();
			this.tabSharePoint = new DevExpress.XtraTab.XtraTabPage();
			this.txtSpPassword = new DevExpress.XtraEditors.ComboBoxEdit();
			this.btnTest = new DevExpress.XtraEditors.SimpleButton();
			this.lblSpServerAddress = new DevExpress.XtraEditors.LabelControl();
			this.lblSpUserName = new DevExpress.XtraEditors.LabelControl();
			this.txtSpServerAddress = new DevExpress.XtraEditors.TextEdit();
			this.txtSpUserName = new DevExpress.XtraEditors.TextEdit();
			this.lblSpPassword = new DevExpress.XtraEditors.LabelControl();
			this.tabFtp = new DevExpress.XtraTab.XtraTabPage();
			this.txtFtpPassword = new DevExpress.XtraEditors.ComboBoxEdit();
			this.tabSign = new DevExpress.XtraTab.XtraTabPage();
			this.lstSignPfxCertificate = new DevExpress.XtraEditors.ComboBoxEdit();
			this.lblSignPfxCertificate = new DevExpress.XtraEditors.LabelControl();
			this.txtSignPfxPassword = new DevExpress.XtraEditors.ComboBoxEdit();
			this.lblSignProgram = new DevExpress.XtraEditors.LabelControl();
			this.txtSignProgramDisk = new DevExpress.XtraEditors.TextEdit();
			this.txtSignPfxFileName = new DevExpress.XtraEditors.ComboBoxEdit();
			this.lblSignDescription = new DevExpress.XtraEditors.LabelControl();
			this.lblSignUrl = new DevExpress.XtraEditors.LabelControl();
			this.txtSignDescription = new DevExpress.XtraEditors.TextEdit();
			this.lblSignPfxFileName = new DevExpress.XtraEditors.LabelControl();
			this.txtSignUrl = new DevExpress.XtraEditors.TextEdit();
			this.lblSignPfxPassword = new DevExpress.XtraEditors.LabelControl();
			this.lblSignCommandLineOnline = new DevExpress.XtraEditors.LabelControl();
			this.lblSignCommandLineUsb = new DevExpress.XtraEditors.LabelControl();
			this.txtSignCommandLineUsb = new DevExpress.XtraEditors.MemoEdit();
			this.txtSignCommandLineOnline = new DevExpress.XtraEditors.MemoEdit();
			this.tipMaster = new DevExpress.XtraEditors.PictureEdit();
			this.txtSignProgramUsb = new DevExpress.XtraEditors.TextEdit();
			this.txtSignProgramOnline = new DevExpress.XtraEditors.TextEdit();
			((System.ComponentModel.ISupportInitialize)(this.barManagerPopupMenu)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtBuildFolder.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtPublishedFolder.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtFtpServerAddress.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtFtpUserName.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtFtpPort.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lstFtpSecurity.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lstFtpFolder.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.panelExpand)).BeginInit();
			this.panelExpand.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.tipPublishing.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tabConnections)).BeginInit();
			this.tabConnections.SuspendLayout();
			this.tabSharePoint.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.txtSpPassword.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtSpServerAddress.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtSpUserName.Properties)).BeginInit();
			this.tabFtp.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.txtFtpPassword.Properties)).BeginInit();
			this.tabSign.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.lstSignPfxCertificate.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtSignPfxPassword.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtSignProgramDisk.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtSignPfxFileName.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtSignDescription.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtSignUrl.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtSignCommandLineUsb.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtSignCommandLineOnline.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tipMaster.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtSignProgramUsb.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtSignProgramOnline.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(597, 476);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 9;
			this.btnCancel.Text = "Cancel";
			// 
			// btnOK
			// 
			this.btnOK.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.btnOK.Location = new System.Drawing.Point(508, 476);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 23);
			this.btnOK.TabIndex = 8;
			this.btnOK.Text = "OK";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// barManagerPopupMenu
			// 
			this.barManagerPopupMenu.DockControls.Add(this.barDockControlTop);
			this.barManagerPopupMenu.DockControls.Add(this.barDockControlBottom);
			this.barManagerPopupMenu.DockControls.Add(this.barDockControlLeft);
			this.barManagerPopupMenu.DockControls.Add(this.barDockControlRight);
			this.barManagerPopupMenu.Form = this;
			this.barManagerPopupMenu.MaxItemId = 37;
			this.barManagerPopupMenu.ToolTipController = this.toolTipControllerPopupMenu;
			// 
			// barDockControlTop
			// 
			this.barDockControlTop.CausesValidation = false;
			this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
			this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
			this.barDockControlTop.Manager = this.barManagerPopupMenu;
			this.barDockControlTop.Size = new System.Drawing.Size(684, 0);
			// 
			// barDockControlBottom
			// 
			this.barDockControlBottom.CausesValidation = false;
			this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.barDockControlBottom.Location = new System.Drawing.Point(0, 511);
			this.barDockControlBottom.Manager = this.barManagerPopupMenu;
			this.barDockControlBottom.Size = new System.Drawing.Size(684, 0);
			// 
			// barDockControlLeft
			// 
			this.barDockControlLeft.CausesValidation = false;
			this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
			this.barDockControlLeft.Location = new System.Drawing.Point(0, 0);
			this.barDockControlLeft.Manager = this.barManagerPopupMenu;
			this.barDockControlLeft.Size = new System.Drawing.Size(0, 511);
			// 
			// barDockControlRight
			// 
			this.barDockControlRight.CausesValidation = false;
			this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
			this.barDockControlRight.Location = new System.Drawing.Point(684, 0);
			this.barDockControlRight.Manager = this.barManagerPopupMenu;
			this.barDockControlRight.Size = new System.Drawing.Size(0, 511);
			// 
			// toolTipControllerPopupMenu
			// 
			this.toolTipControllerPopupMenu.AutoPopDelay = 60000;
			// 
			// lblBuild
			// 
			this.lblBuild.Location = new System.Drawing.Point(12, 12);
			this.lblBuild.Name = "lblBuild";
			this.lblBuild.Size = new System.Drawing.Size(48, 13);
			this.lblBuild.TabIndex = 0;
			this.lblBuild.Text = "Installers:";
			// 
			// txtBuildFolder
			// 
			this.txtBuildFolder.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.txtBuildFolder.Location = new System.Drawing.Point(210, 9);
			this.txtBuildFolder.Name = "txtBuildFolder";
			toolTipItem1.Text = "Browse";
			superToolTip1.Items.Add(toolTipItem1);
			this.txtBuildFolder.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo, "", -1, false, false, false, editorButtonImageOptions1, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, serializableAppearanceObject2, serializableAppearanceObject3, serializableAppearanceObject4, "", null, null, DevExpress.Utils.ToolTipAnchor.Default),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Ellipsis, "", -1, true, true, false, editorButtonImageOptions2, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject5, serializableAppearanceObject6, serializableAppearanceObject7, serializableAppearanceObject8, "", null, superToolTip1, DevExpress.Utils.ToolTipAnchor.Default)});
			this.txtBuildFolder.Properties.DropDownRows = 15;
			this.txtBuildFolder.Size = new System.Drawing.Size(453, 20);
			this.txtBuildFolder.TabIndex = 2;
			this.txtBuildFolder.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.txtBuildFolder_ButtonClick);
			// 
			// txtBuildInstaller
			// 
			this.txtBuildInstaller.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.txtBuildInstaller.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.txtBuildInstaller.Appearance.Options.UseBackColor = true;
			this.txtBuildInstaller.Location = new System.Drawing.Point(210, 35);
			this.txtBuildInstaller.Manager = this.barManagerPopupMenu;
			this.txtBuildInstaller.Name = "txtBuildInstaller";
			this.txtBuildInstaller.PreviewPostfix = ".exe";
			this.txtBuildInstaller.PreviewPrefix = "";
			this.txtBuildInstaller.Size = new System.Drawing.Size(453, 41);
			this.txtBuildInstaller.Syntax = CreateInstaller.Common.EvaluateText.Syntax.WindowsPath;
			this.txtBuildInstaller.TabIndex = 4;
			this.txtBuildInstaller.Value = new string[0];
			// 
			// lblBuildInstaller
			// 
			this.lblBuildInstaller.Location = new System.Drawing.Point(125, 38);
			this.lblBuildInstaller.Name = "lblBuildInstaller";
			this.lblBuildInstaller.Size = new System.Drawing.Size(31, 13);
			this.lblBuildInstaller.TabIndex = 3;
			this.lblBuildInstaller.Text = "Name:";
			// 
			// lblBuildFolder
			// 
			this.lblBuildFolder.Location = new System.Drawing.Point(125, 12);
			this.lblBuildFolder.Name = "lblBuildFolder";
			this.lblBuildFolder.Size = new System.Drawing.Size(34, 13);
			this.lblBuildFolder.TabIndex = 1;
			this.lblBuildFolder.Text = "Folder:";
			// 
			// btnCollapse
			// 
			this.btnCollapse.AllowFocus = false;
			this.btnCollapse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnCollapse.ImageOptions.Image = global::CreateInstaller.Properties.Resources.Collapse;
			this.btnCollapse.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleRight;
			this.btnCollapse.Location = new System.Drawing.Point(12, 476);
			this.btnCollapse.Name = "btnCollapse";
			this.btnCollapse.Size = new System.Drawing.Size(75, 23);
			this.btnCollapse.TabIndex = 7;
			this.btnCollapse.Text = "Standard";
			this.btnCollapse.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnCollapse_MouseDown);
			// 
			// btnExpand
			// 
			this.btnExpand.AllowFocus = false;
			this.btnExpand.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnExpand.Enabled = false;
			this.btnExpand.ImageOptions.Image = global::CreateInstaller.Properties.Resources.Expand;
			this.btnExpand.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleRight;
			this.btnExpand.Location = new System.Drawing.Point(12, 203);
			this.btnExpand.Name = "btnExpand";
			this.btnExpand.Size = new System.Drawing.Size(75, 23);
			this.btnExpand.TabIndex = 5;
			this.btnExpand.Text = "Master";
			this.btnExpand.Visible = false;
			this.btnExpand.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnExpand_MouseDown);
			// 
			// txtPublishedFolder
			// 
			this.txtPublishedFolder.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.txtPublishedFolder.Location = new System.Drawing.Point(210, 6);
			this.txtPublishedFolder.Name = "txtPublishedFolder";
			toolTipItem2.Text = "Browse";
			superToolTip2.Items.Add(toolTipItem2);
			this.txtPublishedFolder.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo, "", -1, false, false, false, editorButtonImageOptions3, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject9, serializableAppearanceObject10, serializableAppearanceObject11, serializableAppearanceObject12, "", null, null, DevExpress.Utils.ToolTipAnchor.Default),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Ellipsis, "", -1, true, true, false, editorButtonImageOptions4, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject13, serializableAppearanceObject14, serializableAppearanceObject15, serializableAppearanceObject16, "", null, superToolTip2, DevExpress.Utils.ToolTipAnchor.Default)});
			this.txtPublishedFolder.Properties.DropDownRows = 15;
			this.txtPublishedFolder.Size = new System.Drawing.Size(453, 20);
			this.txtPublishedFolder.TabIndex = 2;
			this.txtPublishedFolder.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.txtBuildFolderCopy_ButtonClick);
			// 
			// txtBaseInstaller
			// 
			this.txtBaseInstaller.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.txtBaseInstaller.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.txtBaseInstaller.Appearance.Options.UseBackColor = true;
			this.txtBaseInstaller.Location = new System.Drawing.Point(210, 79);
			this.txtBaseInstaller.Manager = this.barManagerPopupMenu;
			this.txtBaseInstaller.Name = "txtBaseInstaller";
			this.txtBaseInstaller.PreviewPostfix = ".exe";
			this.txtBaseInstaller.PreviewPrefix = "";
			this.txtBaseInstaller.Size = new System.Drawing.Size(453, 41);
			this.txtBaseInstaller.Syntax = CreateInstaller.Common.EvaluateText.Syntax.WindowsPath;
			this.txtBaseInstaller.TabIndex = 6;
			this.txtBaseInstaller.Value = new string[0];
			// 
			// lblBaseInstaller
			// 
			this.lblBaseInstaller.Location = new System.Drawing.Point(125, 82);
			this.lblBaseInstaller.Name = "lblBaseInstaller";
			this.lblBaseInstaller.Size = new System.Drawing.Size(67, 13);
			this.lblBaseInstaller.TabIndex = 5;
			this.lblBaseInstaller.Text = "Base installer:";
			// 
			// lblPublished
			// 
			this.lblPublished.Location = new System.Drawing.Point(12, 9);
			this.lblPublished.Name = "lblPublished";
			this.lblPublished.Size = new System.Drawing.Size(94, 13);
			this.lblPublished.TabIndex = 0;
			this.lblPublished.Text = "Published installers:";
			// 
			// txtFtpServerAddress
			// 
			this.txtFtpServerAddress.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.txtFtpServerAddress.Location = new System.Drawing.Point(90, 9);
			this.txtFtpServerAddress.Name = "txtFtpServerAddress";
			this.txtFtpServerAddress.Size = new System.Drawing.Size(322, 20);
			this.txtFtpServerAddress.TabIndex = 1;
			// 
			// lblFtpServerAddress
			// 
			this.lblFtpServerAddress.Location = new System.Drawing.Point(8, 12);
			this.lblFtpServerAddress.Name = "lblFtpServerAddress";
			this.lblFtpServerAddress.Size = new System.Drawing.Size(43, 13);
			this.lblFtpServerAddress.TabIndex = 0;
			this.lblFtpServerAddress.Text = "Address:";
			// 
			// txtFtpUserName
			// 
			this.txtFtpUserName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.txtFtpUserName.Location = new System.Drawing.Point(90, 35);
			this.txtFtpUserName.Name = "txtFtpUserName";
			this.txtFtpUserName.Size = new System.Drawing.Size(322, 20);
			this.txtFtpUserName.TabIndex = 7;
			// 
			// txtFtpPort
			// 
			this.txtFtpPort.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.txtFtpPort.Location = new System.Drawing.Point(605, 9);
			this.txtFtpPort.Name = "txtFtpPort";
			this.txtFtpPort.Properties.Appearance.Options.UseTextOptions = true;
			this.txtFtpPort.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.txtFtpPort.Properties.Mask.EditMask = "#####";
			this.txtFtpPort.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
			this.txtFtpPort.Size = new System.Drawing.Size(45, 20);
			this.txtFtpPort.TabIndex = 5;
			// 
			// lblFtpPassword
			// 
			this.lblFtpPassword.Location = new System.Drawing.Point(8, 64);
			this.lblFtpPassword.Name = "lblFtpPassword";
			this.lblFtpPassword.Size = new System.Drawing.Size(50, 13);
			this.lblFtpPassword.TabIndex = 8;
			this.lblFtpPassword.Text = "Password:";
			// 
			// lstFtpSecurity
			// 
			this.lstFtpSecurity.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.lstFtpSecurity.Location = new System.Drawing.Point(486, 9);
			this.lstFtpSecurity.Name = "lstFtpSecurity";
			this.lstFtpSecurity.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.lstFtpSecurity.Properties.Items.AddRange(new object[] {
            "FTP",
            "FTPS",
            "SFTP"});
			this.lstFtpSecurity.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.lstFtpSecurity.Size = new System.Drawing.Size(49, 20);
			this.lstFtpSecurity.TabIndex = 3;
			// 
			// lblFtpSecurity
			// 
			this.lblFtpSecurity.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.lblFtpSecurity.Location = new System.Drawing.Point(424, 12);
			this.lblFtpSecurity.Name = "lblFtpSecurity";
			this.lblFtpSecurity.Size = new System.Drawing.Size(43, 13);
			this.lblFtpSecurity.TabIndex = 2;
			this.lblFtpSecurity.Text = "Protocol:";
			// 
			// lblFtpUserName
			// 
			this.lblFtpUserName.Location = new System.Drawing.Point(8, 38);
			this.lblFtpUserName.Name = "lblFtpUserName";
			this.lblFtpUserName.Size = new System.Drawing.Size(55, 13);
			this.lblFtpUserName.TabIndex = 6;
			this.lblFtpUserName.Text = "User name:";
			// 
			// lblFtpPort
			// 
			this.lblFtpPort.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.lblFtpPort.Location = new System.Drawing.Point(566, 12);
			this.lblFtpPort.Name = "lblFtpPort";
			this.lblFtpPort.Size = new System.Drawing.Size(24, 13);
			this.lblFtpPort.TabIndex = 4;
			this.lblFtpPort.Text = "Port:";
			// 
			// btnFtpTest
			// 
			this.btnFtpTest.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnFtpTest.Enabled = false;
			this.btnFtpTest.Location = new System.Drawing.Point(575, 59);
			this.btnFtpTest.Name = "btnFtpTest";
			this.btnFtpTest.Size = new System.Drawing.Size(75, 23);
			this.btnFtpTest.TabIndex = 11;
			this.btnFtpTest.Text = "Test";
			this.btnFtpTest.Visible = false;
			// 
			// btnFtpProxy
			// 
			this.btnFtpProxy.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnFtpProxy.Enabled = false;
			this.btnFtpProxy.Location = new System.Drawing.Point(486, 59);
			this.btnFtpProxy.Name = "btnFtpProxy";
			this.btnFtpProxy.Size = new System.Drawing.Size(75, 23);
			this.btnFtpProxy.TabIndex = 10;
			this.btnFtpProxy.Text = "Proxy...";
			this.btnFtpProxy.Visible = false;
			// 
			// lstFtpFolder
			// 
			this.lstFtpFolder.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.lstFtpFolder.Location = new System.Drawing.Point(90, 87);
			this.lstFtpFolder.Name = "lstFtpFolder";
			toolTipItem3.Text = "Browse";
			superToolTip3.Items.Add(toolTipItem3);
			this.lstFtpFolder.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo, "", -1, true, false, false, editorButtonImageOptions5, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject17, serializableAppearanceObject18, serializableAppearanceObject19, serializableAppearanceObject20, "", null, null, DevExpress.Utils.ToolTipAnchor.Default),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Ellipsis, "", -1, true, true, false, editorButtonImageOptions6, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject21, serializableAppearanceObject22, serializableAppearanceObject23, serializableAppearanceObject24, "", null, superToolTip3, DevExpress.Utils.ToolTipAnchor.Default)});
			this.lstFtpFolder.Properties.DropDownRows = 15;
			this.lstFtpFolder.Properties.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.lstFtpFolder_Properties_ButtonClick);
			this.lstFtpFolder.Size = new System.Drawing.Size(560, 20);
			this.lstFtpFolder.TabIndex = 13;
			// 
			// lblFtpFolder
			// 
			this.lblFtpFolder.Location = new System.Drawing.Point(8, 90);
			this.lblFtpFolder.Name = "lblFtpFolder";
			this.lblFtpFolder.Size = new System.Drawing.Size(34, 13);
			this.lblFtpFolder.TabIndex = 12;
			this.lblFtpFolder.Text = "Folder:";
			// 
			// panelExpand
			// 
			this.panelExpand.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.panelExpand.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelExpand.Controls.Add(this.tipPublishing);
			this.panelExpand.Controls.Add(this.lblPublishedFolder);
			this.panelExpand.Controls.Add(this.txtCopyInstaller);
			this.panelExpand.Controls.Add(this.lblExtraInstaller);
			this.panelExpand.Controls.Add(this.txtPublishedFolder);
			this.panelExpand.Controls.Add(this.lblPublished);
			this.panelExpand.Controls.Add(this.txtBaseInstaller);
			this.panelExpand.Controls.Add(this.lblBaseInstaller);
			this.panelExpand.Controls.Add(this.tabConnections);
			this.panelExpand.Location = new System.Drawing.Point(0, 79);
			this.panelExpand.Name = "panelExpand";
			this.panelExpand.Size = new System.Drawing.Size(684, 389);
			this.panelExpand.TabIndex = 0;
			// 
			// tipPublishing
			// 
			this.tipPublishing.EditValue = global::CreateInstaller.Properties.Resources.Info;
			this.tipPublishing.Location = new System.Drawing.Point(12, 28);
			this.tipPublishing.Name = "tipPublishing";
			this.tipPublishing.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.tipPublishing.Properties.Appearance.Options.UseBackColor = true;
			this.tipPublishing.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.tipPublishing.Size = new System.Drawing.Size(24, 23);
			toolTipItem4.Text = resources.GetString("toolTipItem3.Text");
			superToolTip4.Items.Add(toolTipItem4);
			this.tipPublishing.SuperTip = superToolTip4;
			this.tipPublishing.TabIndex = 14;
			this.tipPublishing.ToolTipController = this.toolTipControllerPopupMenu;
			// 
			// lblPublishedFolder
			// 
			this.lblPublishedFolder.Location = new System.Drawing.Point(125, 9);
			this.lblPublishedFolder.Name = "lblPublishedFolder";
			this.lblPublishedFolder.Size = new System.Drawing.Size(34, 13);
			this.lblPublishedFolder.TabIndex = 1;
			this.lblPublishedFolder.Text = "Folder:";
			// 
			// txtCopyInstaller
			// 
			this.txtCopyInstaller.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.txtCopyInstaller.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.txtCopyInstaller.Appearance.Options.UseBackColor = true;
			this.txtCopyInstaller.Location = new System.Drawing.Point(210, 32);
			this.txtCopyInstaller.Manager = this.barManagerPopupMenu;
			this.txtCopyInstaller.Name = "txtCopyInstaller";
			this.txtCopyInstaller.PreviewPostfix = ".exe";
			this.txtCopyInstaller.PreviewPrefix = "";
			this.txtCopyInstaller.Size = new System.Drawing.Size(453, 41);
			this.txtCopyInstaller.Syntax = CreateInstaller.Common.EvaluateText.Syntax.WindowsPath;
			this.txtCopyInstaller.TabIndex = 4;
			this.txtCopyInstaller.Value = new string[0];
			// 
			// lblExtraInstaller
			// 
			this.lblExtraInstaller.Location = new System.Drawing.Point(125, 35);
			this.lblExtraInstaller.Name = "lblExtraInstaller";
			this.lblExtraInstaller.Size = new System.Drawing.Size(31, 13);
			this.lblExtraInstaller.TabIndex = 3;
			this.lblExtraInstaller.Text = "Name:";
			// 
			// tabConnections
			// 
			this.tabConnections.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.tabConnections.Location = new System.Drawing.Point(12, 123);
			this.tabConnections.Name = "tabConnections";
			this.tabConnections.SelectedTabPage = this.tabSharePoint;
			this.tabConnections.Size = new System.Drawing.Size(660, 260);
			this.tabConnections.TabIndex = 10;
			this.tabConnections.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tabSharePoint,
            this.tabFtp,
            this.tabSign});
			// 
			// tabSharePoint
			// 
			this.tabSharePoint.Controls.Add(this.txtSpPassword);
			this.tabSharePoint.Controls.Add(this.btnTest);
			this.tabSharePoint.Controls.Add(this.lblSpServerAddress);
			this.tabSharePoint.Controls.Add(this.lblSpUserName);
			this.tabSharePoint.Controls.Add(this.txtSpServerAddress);
			this.tabSharePoint.Controls.Add(this.txtSpUserName);
			this.tabSharePoint.Controls.Add(this.lblSpPassword);
			this.tabSharePoint.Name = "tabSharePoint";
			this.tabSharePoint.Size = new System.Drawing.Size(658, 235);
			this.tabSharePoint.Text = "SharePoint";
			// 
			// txtSpPassword
			// 
			this.txtSpPassword.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.txtSpPassword.Location = new System.Drawing.Point(90, 61);
			this.txtSpPassword.Name = "txtSpPassword";
			editorButtonImageOptions8.Image = CreateInstaller.Properties.Resources.PasswordView_14;
			this.txtSpPassword.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo, "", -1, false, false, false, editorButtonImageOptions7, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject25, serializableAppearanceObject26, serializableAppearanceObject27, serializableAppearanceObject28, "", null, null, DevExpress.Utils.ToolTipAnchor.Default),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "", -1, true, true, false, editorButtonImageOptions8, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject29, serializableAppearanceObject30, serializableAppearanceObject31, serializableAppearanceObject32, "", null, superToolTip5, DevExpress.Utils.ToolTipAnchor.Default)});
			this.txtSpPassword.Properties.DropDownRows = 15;
			this.txtSpPassword.Properties.PasswordChar = '#';
			this.txtSpPassword.Properties.ButtonPressed += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.txtSpPassword_Properties_ButtonPressed);
			this.txtSpPassword.Properties.MouseUp += new System.Windows.Forms.MouseEventHandler(this.txtSpPassword_Properties_MouseUp);
			this.txtSpPassword.Size = new System.Drawing.Size(560, 20);
			toolTipItem5.Text = "Show password";
			superToolTip6.Items.Add(toolTipItem5);
			this.txtSpPassword.SuperTip = superToolTip6;
			this.txtSpPassword.TabIndex = 5;
			// 
			// btnTest
			// 
			this.btnTest.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnTest.Location = new System.Drawing.Point(584, 87);
			this.btnTest.Name = "btnTest";
			this.btnTest.Size = new System.Drawing.Size(66, 23);
			this.btnTest.TabIndex = 6;
			this.btnTest.Text = "Test";
			this.btnTest.Click += new System.EventHandler(this.btnTest_Click);
			// 
			// lblSpServerAddress
			// 
			this.lblSpServerAddress.Location = new System.Drawing.Point(8, 12);
			this.lblSpServerAddress.Name = "lblSpServerAddress";
			this.lblSpServerAddress.Size = new System.Drawing.Size(43, 13);
			this.lblSpServerAddress.TabIndex = 0;
			this.lblSpServerAddress.Text = "Address:";
			// 
			// lblSpUserName
			// 
			this.lblSpUserName.Location = new System.Drawing.Point(8, 38);
			this.lblSpUserName.Name = "lblSpUserName";
			this.lblSpUserName.Size = new System.Drawing.Size(55, 13);
			this.lblSpUserName.TabIndex = 2;
			this.lblSpUserName.Text = "User name:";
			// 
			// txtSpServerAddress
			// 
			this.txtSpServerAddress.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.txtSpServerAddress.Location = new System.Drawing.Point(90, 9);
			this.txtSpServerAddress.Name = "txtSpServerAddress";
			this.txtSpServerAddress.Size = new System.Drawing.Size(560, 20);
			this.txtSpServerAddress.TabIndex = 1;
			// 
			// txtSpUserName
			// 
			this.txtSpUserName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.txtSpUserName.Location = new System.Drawing.Point(90, 35);
			this.txtSpUserName.Name = "txtSpUserName";
			this.txtSpUserName.Size = new System.Drawing.Size(560, 20);
			this.txtSpUserName.TabIndex = 3;
			// 
			// lblSpPassword
			// 
			this.lblSpPassword.Location = new System.Drawing.Point(8, 64);
			this.lblSpPassword.Name = "lblSpPassword";
			this.lblSpPassword.Size = new System.Drawing.Size(50, 13);
			this.lblSpPassword.TabIndex = 4;
			this.lblSpPassword.Text = "Password:";
			// 
			// tabFtp
			// 
			this.tabFtp.Controls.Add(this.txtFtpPassword);
			this.tabFtp.Controls.Add(this.lstFtpFolder);
			this.tabFtp.Controls.Add(this.lblFtpServerAddress);
			this.tabFtp.Controls.Add(this.lblFtpUserName);
			this.tabFtp.Controls.Add(this.txtFtpServerAddress);
			this.tabFtp.Controls.Add(this.lblFtpFolder);
			this.tabFtp.Controls.Add(this.btnFtpTest);
			this.tabFtp.Controls.Add(this.lblFtpSecurity);
			this.tabFtp.Controls.Add(this.txtFtpUserName);
			this.tabFtp.Controls.Add(this.btnFtpProxy);
			this.tabFtp.Controls.Add(this.txtFtpPort);
			this.tabFtp.Controls.Add(this.lblFtpPassword);
			this.tabFtp.Controls.Add(this.lstFtpSecurity);
			this.tabFtp.Controls.Add(this.lblFtpPort);
			this.tabFtp.Name = "tabFtp";
			this.tabFtp.Size = new System.Drawing.Size(658, 235);
			this.tabFtp.Text = "FTP";
			// 
			// txtFtpPassword
			// 
			this.txtFtpPassword.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.txtFtpPassword.Location = new System.Drawing.Point(90, 61);
			this.txtFtpPassword.Name = "txtFtpPassword";
			editorButtonImageOptions10.Image = CreateInstaller.Properties.Resources.PasswordView_14;
			this.txtFtpPassword.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo, "", -1, false, false, false, editorButtonImageOptions9, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject33, serializableAppearanceObject34, serializableAppearanceObject35, serializableAppearanceObject36, "", null, null, DevExpress.Utils.ToolTipAnchor.Default),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "", -1, true, true, false, editorButtonImageOptions10, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject37, serializableAppearanceObject38, serializableAppearanceObject39, serializableAppearanceObject40, "", null, superToolTip7, DevExpress.Utils.ToolTipAnchor.Default)});
			this.txtFtpPassword.Properties.DropDownRows = 15;
			this.txtFtpPassword.Properties.PasswordChar = '#';
			this.txtFtpPassword.Properties.ButtonPressed += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.txtFtpPassword_Properties_ButtonPressed);
			this.txtFtpPassword.Properties.MouseUp += new System.Windows.Forms.MouseEventHandler(this.txtFtpPassword_Properties_MouseUp);
			this.txtFtpPassword.Size = new System.Drawing.Size(322, 20);
			toolTipItem6.Text = "Show password";
			superToolTip8.Items.Add(toolTipItem6);
			this.txtFtpPassword.SuperTip = superToolTip8;
			this.txtFtpPassword.TabIndex = 9;
			// 
			// tabSign
			// 
			this.tabSign.Controls.Add(this.txtSignProgramOnline);
			this.tabSign.Controls.Add(this.txtSignProgramUsb);
			this.tabSign.Controls.Add(this.lstSignPfxCertificate);
			this.tabSign.Controls.Add(this.lblSignPfxCertificate);
			this.tabSign.Controls.Add(this.txtSignPfxPassword);
			this.tabSign.Controls.Add(this.lblSignProgram);
			this.tabSign.Controls.Add(this.txtSignProgramDisk);
			this.tabSign.Controls.Add(this.txtSignPfxFileName);
			this.tabSign.Controls.Add(this.lblSignDescription);
			this.tabSign.Controls.Add(this.lblSignUrl);
			this.tabSign.Controls.Add(this.txtSignDescription);
			this.tabSign.Controls.Add(this.lblSignPfxFileName);
			this.tabSign.Controls.Add(this.txtSignUrl);
			this.tabSign.Controls.Add(this.lblSignPfxPassword);
			this.tabSign.Controls.Add(this.lblSignCommandLineOnline);
			this.tabSign.Controls.Add(this.lblSignCommandLineUsb);
			this.tabSign.Controls.Add(this.txtSignCommandLineUsb);
			this.tabSign.Controls.Add(this.txtSignCommandLineOnline);
			this.tabSign.Name = "tabSign";
			this.tabSign.Size = new System.Drawing.Size(658, 235);
			this.tabSign.Text = "Sign";
			// 
			// lstSignPfxCertificate
			// 
			this.lstSignPfxCertificate.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.lstSignPfxCertificate.Location = new System.Drawing.Point(90, 9);
			this.lstSignPfxCertificate.Name = "lstSignPfxCertificate";
			this.lstSignPfxCertificate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo, "", -1, true, false, false, editorButtonImageOptions11, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject41, serializableAppearanceObject42, serializableAppearanceObject43, serializableAppearanceObject44, "", null, null, DevExpress.Utils.ToolTipAnchor.Default),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Plus)});
			this.lstSignPfxCertificate.Properties.DropDownRows = 15;
			this.lstSignPfxCertificate.Properties.Items.AddRange(new object[] {
            "In PFX file on disk",
            "On USB key",
            "Use command line"});
			this.lstSignPfxCertificate.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.lstSignPfxCertificate.Properties.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.txtValue_Properties_ButtonClick);
			this.lstSignPfxCertificate.Properties.BeforeShowMenu += new DevExpress.XtraEditors.Controls.BeforeShowMenuEventHandler(this.txtValue_Properties_BeforeShowMenu);
			this.lstSignPfxCertificate.Size = new System.Drawing.Size(560, 20);
			this.lstSignPfxCertificate.TabIndex = 1;
			this.lstSignPfxCertificate.SelectedIndexChanged += new System.EventHandler(this.lstCertificate_SelectedIndexChanged);
			// 
			// lblSignPfxCertificate
			// 
			this.lblSignPfxCertificate.Location = new System.Drawing.Point(8, 12);
			this.lblSignPfxCertificate.Name = "lblSignPfxCertificate";
			this.lblSignPfxCertificate.Size = new System.Drawing.Size(54, 13);
			this.lblSignPfxCertificate.TabIndex = 0;
			this.lblSignPfxCertificate.Text = "Certificate:";
			// 
			// txtSignPfxPassword
			// 
			this.txtSignPfxPassword.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.txtSignPfxPassword.Enabled = false;
			this.txtSignPfxPassword.Location = new System.Drawing.Point(90, 139);
			this.txtSignPfxPassword.Name = "txtSignPfxPassword";
			editorButtonImageOptions13.Image = CreateInstaller.Properties.Resources.PasswordView_14;
			this.txtSignPfxPassword.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo, "", -1, false, false, false, editorButtonImageOptions12, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject45, serializableAppearanceObject46, serializableAppearanceObject47, serializableAppearanceObject48, "", null, null, DevExpress.Utils.ToolTipAnchor.Default),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "", -1, true, true, false, editorButtonImageOptions13, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject49, serializableAppearanceObject50, serializableAppearanceObject51, serializableAppearanceObject52, "", null, superToolTip9, DevExpress.Utils.ToolTipAnchor.Default)});
			this.txtSignPfxPassword.Properties.DropDownRows = 15;
			this.txtSignPfxPassword.Properties.PasswordChar = '#';
			this.txtSignPfxPassword.Properties.ButtonPressed += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.txtSignPfxPassword_Properties_ButtonPressed);
			this.txtSignPfxPassword.Properties.MouseUp += new System.Windows.Forms.MouseEventHandler(this.txtSignPfxPassword_Properties_MouseUp);
			this.txtSignPfxPassword.Size = new System.Drawing.Size(560, 20);
			toolTipItem7.Text = "Show password";
			superToolTip10.Items.Add(toolTipItem7);
			this.txtSignPfxPassword.SuperTip = superToolTip10;
			this.txtSignPfxPassword.TabIndex = 17;
			// 
			// lblSignProgram
			// 
			this.lblSignProgram.Location = new System.Drawing.Point(8, 38);
			this.lblSignProgram.Name = "lblSignProgram";
			this.lblSignProgram.Size = new System.Drawing.Size(44, 13);
			this.lblSignProgram.TabIndex = 2;
			this.lblSignProgram.Text = "Program:";
			// 
			// txtSignProgramDisk
			// 
			this.txtSignProgramDisk.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.txtSignProgramDisk.Location = new System.Drawing.Point(90, 35);
			this.txtSignProgramDisk.Name = "txtSignProgramDisk";
			this.txtSignProgramDisk.Size = new System.Drawing.Size(560, 20);
			this.txtSignProgramDisk.TabIndex = 3;
			// 
			// txtSignPfxFileName
			// 
			this.txtSignPfxFileName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.txtSignPfxFileName.Enabled = false;
			this.txtSignPfxFileName.Location = new System.Drawing.Point(90, 113);
			this.txtSignPfxFileName.Name = "txtSignPfxFileName";
			toolTipItem8.Text = "Browse";
			superToolTip11.Items.Add(toolTipItem8);
			this.txtSignPfxFileName.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo, "", -1, true, false, false, editorButtonImageOptions14, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject53, serializableAppearanceObject54, serializableAppearanceObject55, serializableAppearanceObject56, "", null, null, DevExpress.Utils.ToolTipAnchor.Default),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Ellipsis, "", -1, true, true, false, editorButtonImageOptions15, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject57, serializableAppearanceObject58, serializableAppearanceObject59, serializableAppearanceObject60, "", null, superToolTip11, DevExpress.Utils.ToolTipAnchor.Default)});
			this.txtSignPfxFileName.Properties.DropDownRows = 15;
			this.txtSignPfxFileName.Properties.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.txtSignPfxFileName_Properties_ButtonClick);
			this.txtSignPfxFileName.Size = new System.Drawing.Size(560, 20);
			this.txtSignPfxFileName.TabIndex = 13;
			// 
			// lblSignDescription
			// 
			this.lblSignDescription.Location = new System.Drawing.Point(8, 64);
			this.lblSignDescription.Name = "lblSignDescription";
			this.lblSignDescription.Size = new System.Drawing.Size(57, 13);
			this.lblSignDescription.TabIndex = 6;
			this.lblSignDescription.Text = "Description:";
			// 
			// lblSignUrl
			// 
			this.lblSignUrl.Location = new System.Drawing.Point(8, 90);
			this.lblSignUrl.Name = "lblSignUrl";
			this.lblSignUrl.Size = new System.Drawing.Size(17, 13);
			this.lblSignUrl.TabIndex = 10;
			this.lblSignUrl.Text = "Url:";
			// 
			// txtSignDescription
			// 
			this.txtSignDescription.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.txtSignDescription.Location = new System.Drawing.Point(90, 61);
			this.txtSignDescription.Name = "txtSignDescription";
			this.txtSignDescription.Size = new System.Drawing.Size(560, 20);
			this.txtSignDescription.TabIndex = 7;
			// 
			// lblSignPfxFileName
			// 
			this.lblSignPfxFileName.Enabled = false;
			this.lblSignPfxFileName.Location = new System.Drawing.Point(8, 116);
			this.lblSignPfxFileName.Name = "lblSignPfxFileName";
			this.lblSignPfxFileName.Size = new System.Drawing.Size(39, 13);
			this.lblSignPfxFileName.TabIndex = 12;
			this.lblSignPfxFileName.Text = "PFX file:";
			// 
			// txtSignUrl
			// 
			this.txtSignUrl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.txtSignUrl.Location = new System.Drawing.Point(90, 87);
			this.txtSignUrl.Name = "txtSignUrl";
			this.txtSignUrl.Size = new System.Drawing.Size(560, 20);
			this.txtSignUrl.TabIndex = 11;
			// 
			// lblSignPfxPassword
			// 
			this.lblSignPfxPassword.Enabled = false;
			this.lblSignPfxPassword.Location = new System.Drawing.Point(8, 142);
			this.lblSignPfxPassword.Name = "lblSignPfxPassword";
			this.lblSignPfxPassword.Size = new System.Drawing.Size(71, 13);
			this.lblSignPfxPassword.TabIndex = 16;
			this.lblSignPfxPassword.Text = "PFX password:";
			// 
			// lblSignCommandLineOnline
			// 
			this.lblSignCommandLineOnline.Enabled = false;
			this.lblSignCommandLineOnline.Location = new System.Drawing.Point(8, 64);
			this.lblSignCommandLineOnline.Name = "lblSignCommandLineOnline";
			this.lblSignCommandLineOnline.Size = new System.Drawing.Size(70, 13);
			this.lblSignCommandLineOnline.TabIndex = 8;
			this.lblSignCommandLineOnline.Text = "Command line:";
			// 
			// lblSignCommandLineUsb
			// 
			this.lblSignCommandLineUsb.Enabled = false;
			this.lblSignCommandLineUsb.Location = new System.Drawing.Point(8, 116);
			this.lblSignCommandLineUsb.Name = "lblSignCommandLineUsb";
			this.lblSignCommandLineUsb.Size = new System.Drawing.Size(70, 13);
			this.lblSignCommandLineUsb.TabIndex = 14;
			this.lblSignCommandLineUsb.Text = "Command line:";
			// 
			// txtSignCommandLineUsb
			// 
			this.txtSignCommandLineUsb.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.txtSignCommandLineUsb.EditValue = "";
			this.txtSignCommandLineUsb.Enabled = false;
			this.txtSignCommandLineUsb.Location = new System.Drawing.Point(90, 113);
			this.txtSignCommandLineUsb.MenuManager = this.barManagerPopupMenu;
			this.txtSignCommandLineUsb.Name = "txtSignCommandLineUsb";
			this.txtSignCommandLineUsb.Size = new System.Drawing.Size(560, 115);
			this.txtSignCommandLineUsb.TabIndex = 15;
			// 
			// txtSignCommandLineOnline
			// 
			this.txtSignCommandLineOnline.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.txtSignCommandLineOnline.EditValue = "";
			this.txtSignCommandLineOnline.Enabled = false;
			this.txtSignCommandLineOnline.Location = new System.Drawing.Point(90, 61);
			this.txtSignCommandLineOnline.MenuManager = this.barManagerPopupMenu;
			this.txtSignCommandLineOnline.Name = "txtSignCommandLineOnline";
			this.txtSignCommandLineOnline.Size = new System.Drawing.Size(560, 167);
			this.txtSignCommandLineOnline.TabIndex = 9;
			// 
			// tipMaster
			// 
			this.tipMaster.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.tipMaster.EditValue = global::CreateInstaller.Properties.Resources.Info;
			this.tipMaster.Location = new System.Drawing.Point(93, 476);
			this.tipMaster.Name = "tipMaster";
			this.tipMaster.Properties.AllowFocused = false;
			this.tipMaster.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.tipMaster.Properties.Appearance.Options.UseBackColor = true;
			this.tipMaster.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.tipMaster.Size = new System.Drawing.Size(24, 23);
			toolTipItem9.Text = resources.GetString("toolTipItem1.Text");
			superToolTip12.Items.Add(toolTipItem9);
			this.tipMaster.SuperTip = superToolTip12;
			this.tipMaster.TabIndex = 15;
			this.tipMaster.ToolTipController = this.toolTipControllerPopupMenu;
			this.tipMaster.Visible = false;
			// 
			// txtSignProgramUsb
			// 
			this.txtSignProgramUsb.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.txtSignProgramUsb.Location = new System.Drawing.Point(90, 35);
			this.txtSignProgramUsb.Name = "txtSignProgramUsb";
			this.txtSignProgramUsb.Size = new System.Drawing.Size(560, 20);
			this.txtSignProgramUsb.TabIndex = 4;
			// 
			// txtSignProgramOnline
			// 
			this.txtSignProgramOnline.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.txtSignProgramOnline.Location = new System.Drawing.Point(90, 35);
			this.txtSignProgramOnline.Name = "txtSignProgramOnline";
			this.txtSignProgramOnline.Size = new System.Drawing.Size(560, 20);
			this.txtSignProgramOnline.TabIndex = 5;
			// 
			// SetupDialog
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(684, 511);
			this.Controls.Add(this.tipMaster);
			this.Controls.Add(this.btnExpand);
			this.Controls.Add(this.btnCollapse);
			this.Controls.Add(this.lblBuild);
			this.Controls.Add(this.txtBuildFolder);
			this.Controls.Add(this.txtBuildInstaller);
			this.Controls.Add(this.lblBuildInstaller);
			this.Controls.Add(this.lblBuildFolder);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.panelExpand);
			this.Controls.Add(this.barDockControlLeft);
			this.Controls.Add(this.barDockControlRight);
			this.Controls.Add(this.barDockControlBottom);
			this.Controls.Add(this.barDockControlTop);
			this.IconOptions.ShowIcon = false;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SetupDialog";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Create Installer - Setup";
			this.Load += new System.EventHandler(this.SetupDialog_Load);
			((System.ComponentModel.ISupportInitialize)(this.barManagerPopupMenu)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtBuildFolder.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtPublishedFolder.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtFtpServerAddress.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtFtpUserName.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtFtpPort.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lstFtpSecurity.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lstFtpFolder.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.panelExpand)).EndInit();
			this.panelExpand.ResumeLayout(false);
			this.panelExpand.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.tipPublishing.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tabConnections)).EndInit();
			this.tabConnections.ResumeLayout(false);
			this.tabSharePoint.ResumeLayout(false);
			this.tabSharePoint.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.txtSpPassword.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtSpServerAddress.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtSpUserName.Properties)).EndInit();
			this.tabFtp.ResumeLayout(false);
			this.tabFtp.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.txtFtpPassword.Properties)).EndInit();
			this.tabSign.ResumeLayout(false);
			this.tabSign.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.lstSignPfxCertificate.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtSignPfxPassword.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtSignProgramDisk.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtSignPfxFileName.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtSignDescription.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtSignUrl.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtSignCommandLineUsb.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtSignCommandLineOnline.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tipMaster.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtSignProgramUsb.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtSignProgramOnline.Properties)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		/// <summary>
		/// Container created in InitializeComponent and disposed in Dispose.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private DevExpress.XtraEditors.SimpleButton btnCancel;
		private DevExpress.XtraEditors.SimpleButton btnOK;
		private DevExpress.XtraBars.BarManager barManagerPopupMenu;
		private DevExpress.XtraBars.BarDockControl barDockControlTop;
		private DevExpress.XtraBars.BarDockControl barDockControlBottom;
		private DevExpress.XtraBars.BarDockControl barDockControlLeft;
		private DevExpress.XtraBars.BarDockControl barDockControlRight;
		private DevExpress.Utils.ToolTipController toolTipControllerPopupMenu;
		private DevExpress.XtraEditors.SimpleButton btnCollapse;
		private DevExpress.XtraEditors.LabelControl lblBuild;
		private DevExpress.XtraEditors.ComboBoxEdit txtBuildFolder;
		/// <summary>
		/// Formula editor whose preview evaluator the constructor sets before assigning its Value.
		/// </summary>
		private CreateInstaller.Controls.Formula txtBuildInstaller;
		private DevExpress.XtraEditors.LabelControl lblBuildInstaller;
		private DevExpress.XtraEditors.LabelControl lblBuildFolder;
		/// <summary>
		/// Starts hidden and disabled in the designer. It becomes usable only through Collapse.
		/// </summary>
		private DevExpress.XtraEditors.SimpleButton btnExpand;
		private DevExpress.XtraEditors.ComboBoxEdit txtPublishedFolder;
		private CreateInstaller.Controls.Formula txtBaseInstaller;
		private DevExpress.XtraEditors.LabelControl lblBaseInstaller;
		private DevExpress.XtraEditors.LabelControl lblPublished;
		private DevExpress.XtraEditors.ComboBoxEdit lstFtpFolder;
		private DevExpress.XtraEditors.LabelControl lblFtpUserName;
		private DevExpress.XtraEditors.LabelControl lblFtpFolder;
		private DevExpress.XtraEditors.LabelControl lblFtpSecurity;
		private DevExpress.XtraEditors.TextEdit txtFtpPort;
		/// <summary>
		/// The item order FTP, FTPS, SFTP is relied on by Connect and by the saved FtpSecurity
		/// index.
		/// </summary>
		private DevExpress.XtraEditors.ComboBoxEdit lstFtpSecurity;
		private DevExpress.XtraEditors.LabelControl lblFtpPort;
		private DevExpress.XtraEditors.LabelControl lblFtpPassword;
		private DevExpress.XtraEditors.SimpleButton btnFtpProxy;
		private DevExpress.XtraEditors.TextEdit txtFtpUserName;
		private DevExpress.XtraEditors.SimpleButton btnFtpTest;
		private DevExpress.XtraEditors.LabelControl lblFtpServerAddress;
		private DevExpress.XtraEditors.TextEdit txtFtpServerAddress;
		/// <summary>
		/// Holds the master-only fields and tabs. Its height is what Load subtracts to get the
		/// collapsed height.
		/// </summary>
		private DevExpress.XtraEditors.PanelControl panelExpand;
		private CreateInstaller.Controls.Formula txtCopyInstaller;
		private DevExpress.XtraEditors.LabelControl lblExtraInstaller;
		private DevExpress.XtraEditors.LabelControl lblPublishedFolder;
		private DevExpress.XtraTab.XtraTabControl tabConnections;
		private DevExpress.XtraTab.XtraTabPage tabSharePoint;
		private DevExpress.XtraTab.XtraTabPage tabFtp;
		private DevExpress.XtraEditors.LabelControl lblSpServerAddress;
		private DevExpress.XtraEditors.LabelControl lblSpUserName;
		private DevExpress.XtraEditors.TextEdit txtSpServerAddress;
		private DevExpress.XtraEditors.TextEdit txtSpUserName;
		private DevExpress.XtraEditors.LabelControl lblSpPassword;
		private DevExpress.XtraEditors.SimpleButton btnTest;
		private DevExpress.XtraEditors.PictureEdit tipPublishing;
		/// <summary>
		/// Master tip, shown and hidden together with the master panel.
		/// </summary>
		private DevExpress.XtraEditors.PictureEdit tipMaster;
		private DevExpress.XtraTab.XtraTabPage tabSign;
		private DevExpress.XtraEditors.ComboBoxEdit txtSignPfxFileName;
		private DevExpress.XtraEditors.LabelControl lblSignDescription;
		private DevExpress.XtraEditors.LabelControl lblSignUrl;
		private DevExpress.XtraEditors.TextEdit txtSignDescription;
		private DevExpress.XtraEditors.LabelControl lblSignPfxFileName;
		private DevExpress.XtraEditors.TextEdit txtSignUrl;
		private DevExpress.XtraEditors.LabelControl lblSignPfxPassword;
		private DevExpress.XtraEditors.LabelControl lblSignProgram;
		private DevExpress.XtraEditors.TextEdit txtSignProgramDisk;
		private DevExpress.XtraEditors.ComboBoxEdit txtSpPassword;
		private DevExpress.XtraEditors.ComboBoxEdit txtFtpPassword;
		private DevExpress.XtraEditors.ComboBoxEdit txtSignPfxPassword;
		private DevExpress.XtraEditors.LabelControl lblSignPfxCertificate;
		/// <summary>
		/// The item order disk, USB, command line must match the Utilities.Certificate values that
		/// the constructor and btnOK_Click cast to and from.
		/// </summary>
		private DevExpress.XtraEditors.ComboBoxEdit lstSignPfxCertificate;
		private DevExpress.XtraEditors.LabelControl lblSignCommandLineUsb;
		private DevExpress.XtraEditors.MemoEdit txtSignCommandLineUsb;
		private DevExpress.XtraEditors.LabelControl lblSignCommandLineOnline;
		private DevExpress.XtraEditors.MemoEdit txtSignCommandLineOnline;
		/// <summary>
		/// Shares one spot on the Sign tab with the disk and USB program boxes. Only the one for
		/// the selected method is visible.
		/// </summary>
		private DevExpress.XtraEditors.TextEdit txtSignProgramOnline;
		private DevExpress.XtraEditors.TextEdit txtSignProgramUsb;
	}
}
