/*
 * Runs one remote job against the installer server while showing progress. With no installers
 * given it lists installer folders; otherwise it archives the given ones and prunes stale folders.
 * Load starts a timer so the work begins from the message loop once the form is up, and the tick
 * awaits the job on a thread-pool thread. Reports come back through WaitRedirect and a
 * Progress<string[]> built on the UI thread into ReportProgress. FormClosing rejects every close
 * until the job has ended and m_CancelAllowed is set.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using CI_Build;
using CI_Build.Common.Exceptions;
using CreateInstaller.Common;
using CreateInstaller.Destination;
using DevExpress.XtraEditors;

namespace CreateInstaller.Dialogs
{
    public partial class WaitLinksDialog : XtraForm
    {
        private readonly string m_Address;
        private readonly int m_Port;
        private readonly string m_UserName;
        private readonly string m_Password;
        /// <summary>
        /// Security level: 2 or higher selects SFTP. Lower values select FTPS, with any non-zero
        /// value passed as true.
        /// </summary>
        private readonly int m_Security;

        /// <summary>
        /// Null selects the listing job; a non-null array selects the archive job for those
        /// entries.
        /// </summary>
        private readonly DestFile[] m_ArchiveInstallers;

        /// <summary>
        /// Stays false until the job has finished, so FormClosing cancels any earlier close.
        /// </summary>
        private bool m_CancelAllowed;

        /// <summary>
        /// Starts empty and is replaced only by the listing job, so after an archive run or a
        /// failure it stays empty.
        /// </summary>
        public DestFile[] Installers { get; private set; }

        public WaitLinksDialog(string address, int port, string userName, string password, int security, DestFile[] archiveInstallers = null)
        {
            m_Address = address;
            m_Port = port;
            m_UserName = userName;
            m_Password = password;
            m_Security = security;

            m_ArchiveInstallers = archiveInstallers;

            Installers = new DestFile[0];

            InitializeComponent();
        }

        private void WaitListLinksDialog_Load(object sender, EventArgs e)
        {
            // Locks the height to the designed value while letting the width range from the
            // designed width up to the screen width.
            MinimumClientSize = ClientSize;
            MaximumClientSize = new System.Drawing.Size(Screen.FromControl(this).Bounds.Width, ClientSize.Height);

            timerLoad.Start();
        }

        private async void timerLoad_Tick(object sender, EventArgs e)
        {
            // Stopped first so the one-shot job is not started again by a later tick.
            timerLoad.Stop();

            try
            {
                if (m_ArchiveInstallers == null)
                    await ListAsync(m_Address, m_Port, m_UserName, m_Password, m_Security, new Progress<string[]>(ReportProgress));
                else
                    await ArchiveAsync(m_Address, m_Port, m_UserName, m_Password, m_Security, m_ArchiveInstallers, new Progress<string[]>(ReportProgress));

                DialogResult = DialogResult.OK;
            }
            catch (NoMoreException ex)
            {
                // NoMoreException shows only its message, while any other exception is passed
                // whole to RalritorMessageBox; both return Cancel.
                XtraMessageBox.Show(ex.Message, MainForm.ProgramInfo.Name);

                DialogResult = DialogResult.Cancel;
            }
            catch (Exception ex)
            {
                RalritorMessageBox.Show(ex, MainForm.ProgramInfo.Name);

                DialogResult = DialogResult.Cancel;
            }

            m_CancelAllowed = true;
        }

        private void ReportProgress(string[] values)
        {
            try
            {
                // values[0] is the tag WaitRedirect puts first. Tags other than Progress and
                // Percentage, such as Profile, are ignored. A malformed entry, for example a
                // non-numeric percentage, is dropped by the catch.
                switch (values[0])
                {
                    case "Progress":
                        txtProgress.Text = values[1];
                        txtPercentage.EditValue = 0;
                        txtPercentage.Visible = false;
                        break;

                    case "Percentage":
                        txtPercentage.Visible = true;
                        txtPercentage.EditValue = Convert.ToInt32(values[1]);
                        break;
                }
            }
            catch (Exception)
            {
                // ignored
            }
        }

        private async Task ListAsync(string address, int port, string userName, string password, int security, IProgress<string[]> progress)
        {
            await Task.Run(() =>
            {
                using (WaitRedirect dlg = new WaitRedirect(progress))
                {
                    dlg.Progress = "Retrieving list of installers";

                    string logFile= string.Empty;

                    IDestinationWithFolders destination = 2 <= m_Security ? (IDestinationWithFolders)new DestRebexSftp(address, port, userName, password, logFile) : new DestRebexFtps(address, port, userName, password, security != 0, logFile);

                    try
                    {
                        List<DestFile> installers = new List<DestFile>();
                        
                        foreach (DestFolder folder in destination.GetFolders(new DestFolder("/installers", "", DateTime.Now)))
                        {
                            // The extension match ignores case, so SETUP.EXE counts. The break
                            // keeps only the first match, and a folder with no .exe adds nothing.
                            // For example, a folder holding setup.exe and readme.txt yields one
                            // entry named setup, built with that folder.
                            foreach (var file in destination.GetFiles(folder.Path).Where(file => string.Compare(".exe", Path.GetExtension(file.Name), StringComparison.CurrentCultureIgnoreCase) == 0))
                            {
                                installers.Add(new DestFile(Path.GetFileNameWithoutExtension(file.Name), file.Date, file.Size, folder));
                                break;
                            }
                        }

                        // Assigned from the worker thread; callers read it after the dialog
                        // returns.
                        Installers = installers.ToArray();
                    }
                    finally
                    {
                        destination?.Dispose();
                    }
                }
            });
        }

        private async Task ArchiveAsync(string address, int port, string userName, string password, int security, DestFile[] archiveInstallers, IProgress<string[]> progress)
        {
            await Task.Run(() =>
            {
                using (WaitRedirect dlg = new WaitRedirect(progress))
                {
                    dlg.Progress = "Archiving expired installers";

                    string logFile = string.Empty;

                    IDestinationWithFolders destination = 2 <= m_Security ? (IDestinationWithFolders)new DestRebexSftp(address, port, userName, password, logFile) : new DestRebexFtps(address, port, userName, password, security != 0, logFile);

                    try
                    {
                        foreach (var installer in archiveInstallers)
                        {
                            // Each entry's Tag must hold a DestFolder, or the cast throws and the
                            // job fails.
                            DestFolder folder = (DestFolder)installer.Tag;

                            // Moves the folder under 00000_Archive, renamed to the installer text,
                            // an underscore and the path without leading slashes. For example,
                            // text App and path /42 give App_42.
                            destination.MoveFolder(folder.Path, "00000_Archive", installer?.ToString() + "_" + folder.Path.TrimStart('/'));
                        }

                        foreach (var folder in destination.GetFolders(new DestFolder("/installers", "", DateTime.Now)))
                        {
                            // In this second pass, the archive folder itself, folders no more than
                            // 24 hours old and folders still holding an .exe are skipped. The rest
                            // have every file deleted, then the folder. For example, a folder 30
                            // hours old holding only a log file is removed, while one 20 hours old
                            // is kept.
                            if (string.Compare(folder.Name, "00000_Archive", StringComparison.CurrentCultureIgnoreCase) == 0)
                                continue;

                            if (DateTime.Now - folder.Date <= new TimeSpan(24, 0, 0)) // 1 day in hours
                                continue;

                            DestFile[] files = destination.GetFiles(folder.Path);

                            if (files.Any(file => string.Compare(".exe", Path.GetExtension(file.Name), StringComparison.CurrentCultureIgnoreCase) == 0))
                                continue;

                            foreach (var file in files)
                                destination.DeleteFile(file.Name);

                            destination.DeleteFolder(folder);
                        }
                    }
                    finally
                    {
                        destination?.Dispose();
                    }
                }
            });
        }

        private void WaitListLinksDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            e.Cancel = !m_CancelAllowed;
        }
    }
}
