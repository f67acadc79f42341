/*
 * Uploads a list of local files to an FTP, FTPS or SFTP server through Rebex, and reports status
 * text and percentages through ProgressChanged. UploadFilesAsync opens the connection, stores it
 * in m_Ftp and resolves the target folder. It then sends each file under a ".part" name and
 * renames it into place. The helper methods below all act on that stored connection. Abort sets a
 * flag checked before each file and interrupts the current transfer; on cancellation the files
 * already sent are deleted and the call ends with TaskCanceledException.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Threading.Tasks;

using Rebex.Net;

namespace CreateInstaller.Destination
{
    internal class DestFtpUpload
    {
        private IFtp m_Ftp;
        /// <summary>
        /// Set by Abort and read before each file in the upload loop.
        /// </summary>
        private bool m_Abort;

        public event EventHandler<ProgressChangedEventArgs> ProgressChanged;

        internal async Task<string> UploadFilesAsync(string host, int port, string userName, string password, int security, string folder, string[] fileNames)
        {
            // A security value of 2 or more selects SFTP; below that it is FTP, with explicit TLS
            // when security is 1.
            using (IFtp thisFtp = 2 <= security ? (IFtp)new Sftp() : new Ftp())
            {
                m_Ftp = thisFtp;

                int i = 0;
                // An empty folder means a fresh, randomly named directory is created and returned;
                // only such a directory is removed again on cancel.
                bool newDirectory = string.IsNullOrEmpty(folder);

                try
                {
                    thisFtp.TransferProgressChanged += TransferProgressChanged;

                    if (thisFtp is Ftp)
                    {
                        var ftp = (Ftp)thisFtp;
                        ftp.Options |= FtpOptions.UseLargeBuffers;
                        OnProgressChanged("Connecting");
                        await ftp.ConnectAsync(host, port, 1 <= security ? SslMode.Explicit : SslMode.None);
                    }
                    else
                    {
                        var sftp = (Sftp)thisFtp;
                        sftp.Options |= SftpOptions.UseLargeBuffers;
                        OnProgressChanged("Connecting");
                        await sftp.ConnectAsync(host, port, SslMode.None);
                    }

                    await thisFtp.LoginAsync(userName, password);

                    if (newDirectory)
                    {
                        folder = NewDirectory();
                    }
                    else
                    {
                        // A folder outside the login directory is placed under it, so root
                        // "/home/u" and folder "/setup" give "/home/u/setup"; when the root is
                        // just "/" the folder is kept as given.
                        var root = GetRoot();
                        if (1 < root.Length && !folder.StartsWith(root))
                            folder = root.TrimEnd('/') + folder;
                    }

                    while (i < fileNames.Length)
                    {
                        if (m_Abort) throw new TaskCanceledException();

                        // A null status with 0 percent, which WaitUploadDialog treats as a
                        // percentage update, resets its bar before the next file.
                        OnProgressChanged(null);

                        string fileName = fileNames[i];

                        // Backslashes become slashes and doubled slashes collapse, so folder "/"
                        // and file "a.exe" yield "/a.exe" rather than "//a.exe".
                        string destinationFileName = (folder + "/" + Path.GetFileName(fileName)).Replace('\\', '/').Replace("//", "/");
                        string destinationTempName = destinationFileName + ".part";

                        // With one file the count placeholders go unused; with three files, the
                        // second one of 1.5 MB reads "Uploading file 2 of 3   (1.50 MB)".
                        OnProgressChanged(string.Format(1 == fileNames.Length ? "Uploading file ({2:0.00} MB)" : "Uploading file {0} of {1}   ({2:0.00} MB)", i + 1, fileNames.Length, new FileInfo(fileName).Length / 1024.0 / 1024.0));
                        // Writing to the ".part" name first means the final name is replaced only
                        // after the whole file has arrived.
                        await thisFtp.PutFileAsync(fileName, destinationTempName);

                        // Any older file with the final name is removed so the rename can take its
                        // place.
                        DeleteFile(destinationFileName);
                        await thisFtp.RenameAsync(destinationTempName, destinationFileName);

                        i++;
                    }

                    await thisFtp.DisconnectAsync();
                }
                catch (TaskCanceledException)
                {
                    // Only TaskCanceledException gets this cleanup; other exceptions pass to the
                    // caller and leave uploaded files in place.
                    try
                    {
                        // Deletes both the final and the ".part" name, from the interrupted file
                        // (the last one when all had finished) back to the first one.
                        i = Math.Min(i, fileNames.Length - 1);
                        while (0 <= i)
                        {
                            string fileName = fileNames[i];

                            string destinationFileName = (folder + "/" + Path.GetFileName(fileName)).Replace('\\', '/').Replace("//", "/");
                            string destinationTempName = destinationFileName + ".part";

                            DeleteFile(destinationFileName);
                            DeleteFile(destinationTempName);

                            i--;
                        }

                        // The directory is removed only if this call created it, and any failure
                        // during cleanup is swallowed so the cancellation is still reported.
                        if (newDirectory) DeleteDirectory(folder);
                    }
                    catch (Exception) { }

                    throw new TaskCanceledException("Transfer cancelled");
                }
                finally
                {
                    // Unhooks the progress handler before the using block disposes the client.
                    thisFtp.TransferProgressChanged -= TransferProgressChanged;
                }
            }

            // Returns the folder actually used, which may be the new random directory or the
            // root-prefixed path.
            return folder;
        }

        /// <summary>
        /// Gives the connection's current directory after login, or "/" when it is empty or cannot
        /// be read.
        /// </summary>
        public string GetRoot()
        {
            try
            {
                string path = m_Ftp.GetCurrentDirectory();
                if (!string.IsNullOrEmpty(path)) return path;
            }
            catch (Exception) { }

            return "/";
        }

        /// <summary>
        /// Sets the flag checked before the next file and interrupts any active transfer with the
        /// call each client type offers; when no connection exists yet, only the flag is set.
        /// </summary>
        internal void Abort()
        {
            m_Abort = true;

            var thisFtp = m_Ftp;

            if (thisFtp != null)
            {
                if (thisFtp is Ftp) ((Ftp)thisFtp).Abort();
                else ((Sftp)thisFtp).AbortTransfer();
            }
        }

        private void TransferProgressChanged(object sender, Rebex.IO.TransferProgressChangedEventArgs e)
        {
            // Only data-block events carry progress; other transfer states are ignored.
            if (Rebex.IO.TransferProgressState.DataBlockProcessed == e.TransferState)
            {
                OnProgressChanged(null, (int)e.ProgressPercentage);
            }
        }

        /// <summary>
        /// Callers pass either a status string with 0 percent or a null status with a percentage.
        /// </summary>
        private void OnProgressChanged(object status, int progressPercentage = 0)
        {
            ProgressChanged?.Invoke(this, new ProgressChangedEventArgs(progressPercentage, status));
        }

        #region Methods

        public bool FileExists(string fileName)
        {
            return m_Ftp.FileExists(fileName);
        }

        public void DeleteFile(string fileName)
        {
            // Deletes only when the file is present, so a missing file raises no error here.
            if (m_Ftp.FileExists(fileName)) m_Ftp.DeleteFile(fileName);
        }

        private bool DirectoryExists(string directory)
        {
            return m_Ftp.DirectoryExists(directory);
        }

        /// <summary>
        /// Returns true only when it made the directory, and false when the directory already
        /// existed.
        /// </summary>
        private bool CreateDirectory(string directory)
        {
            if (!DirectoryExists(directory))
            {
                m_Ftp.CreateDirectory(directory);
                return true;
            }

            return false;
        }

        public string NewDirectory()
        {
            string folder;
            do
            {
                // Builds a name from 20 hex characters of a GUID with dashes removed, starting at
                // its second character. With root "/" the trimmed root is empty, giving "/" plus
                // those characters. The loop retries until a name not yet taken is created.
                folder = GetRoot().TrimEnd('/') + "/" + Guid.NewGuid().ToString().Replace("-", "").Substring(1, 20);
            }
            while (!CreateDirectory(folder));

            return folder;
        }

        public void DeleteDirectory(string directory)
        {
            m_Ftp.RemoveDirectory(directory);
        }

        #endregion
    }
}
