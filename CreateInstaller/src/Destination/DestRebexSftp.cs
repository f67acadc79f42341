/*
 * Uploads files to an SFTP server through a Rebex Sftp session that the constructor connects and
 * logs into, and also browses, lists, deletes, downloads and moves remote folders. Each upload
 * goes to a ".part" name, is renamed over the destination and can be verified by a download and a
 * byte comparison. Uploaded paths and newly made directories are recorded so that Close(false) can
 * remove them through DestRebexFtps.DeleteCreated before disconnecting. Transfer progress is
 * forwarded as ProgressChanged only while a transfer runs, and the listing and delete methods move
 * the session's current directory, which GetRoot reports.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CI_Build.Common;
using Rebex;
using Rebex.Net;
using File = System.IO.File;

namespace CreateInstaller.Destination
{
    /// <summary>
    /// Keeps one SFTP session for its lifetime; Close or Dispose is needed to disconnect it.
    /// </summary>
    public class DestRebexSftp : IDestinationWithFolders
    {
        /// <summary>
        /// Session used by all methods; GetFiles, GetFolders and DeleteFolder move its current
        /// directory.
        /// </summary>
        private readonly Sftp m_Ftp;
        private bool m_DeleteFiles;
        /// <summary>
        /// Normalized paths uploaded or accepted as unchanged here; used by FileExists and by
        /// rollback.
        /// </summary>
        private readonly List<string> m_FilesCreated;
        /// <summary>
        /// Directories created by CreatePath, newest and deepest first.
        /// </summary>
        private readonly List<string> m_DirectoriesCreated;
        /// <summary>
        /// Cache of paths known to be present, so each level is checked on the server at most once.
        /// </summary>
        private readonly List<string> m_ExistingDirectories;
        private bool disposed;

        public event EventHandler<ProgressChangedEventArgs> ProgressChanged;

        /// <summary>
        /// Connection and login happen here, so failures surface as exceptions from construction;
        /// no TLS choice applies to this protocol.
        /// </summary>
        public DestRebexSftp(string host, int port, string userName, string password, string logFile)
        {
            m_Ftp = new Sftp();
            m_Ftp.Options |= (SftpOptions)4;
            if (!string.IsNullOrEmpty(logFile))
                m_Ftp.LogWriter = new FileLogWriter(logFile, LogLevel.Info);

            m_Ftp.Connect(host, port);
            m_Ftp.Login(userName, password);
            
            m_DeleteFiles = true;

            m_FilesCreated = new List<string>();
            m_DirectoriesCreated = new List<string>();
            m_ExistingDirectories = new List<string>();
        }

        public bool FileExists(string destinationFileName)
        {
            destinationFileName = destinationFileName.Replace('\\', '/').Replace("//", "/");
            // Entries from this session are found without a server call.
            return m_FilesCreated.Contains(destinationFileName) || m_Ftp.FileExists(destinationFileName);
        }

        public void UploadFile(string sourceFileName, string destinationFileName, int overwriteMode, bool download)
        {
            var sourceFileInfo = new FileInfo(sourceFileName);
            var sourceFileLength = sourceFileInfo.Length;

            destinationFileName = destinationFileName.Replace('\\', '/').Replace("//", "/");
            // A root-level file gives "/" here, which produces no segments in CreatePath.
            CreatePath(Path.GetDirectoryName(destinationFileName).Replace('\\', '/'));

            var tempDestinationFileName = destinationFileName + ".part";
            // Asked of the server, so files left by earlier runs are subject to overwriteMode.
            var fileExists = m_Ftp.FileExists(destinationFileName);
            if (fileExists)
            {
                switch ((OverwriteDestinations)overwriteMode)
                {
                    case OverwriteDestinations.DoNotOverwrite:
                        throw new Exception("File already exists.");
                    case OverwriteDestinations.OverwriteIfDifferent:
                        // A length match alone counts as unchanged; the path is then recorded and
                        // would be removed by Close(false).
                        if (sourceFileLength == m_Ftp.GetFileLength(destinationFileName))
                        {
                            m_FilesCreated.Add(destinationFileName);
                            return;
                        }
                        break;
                }
            }
            var tempDownloadFile = sourceFileName + ".tmp";

            try
            {
                m_Ftp.TransferProgressChanged += Uploading;
                // The destination keeps its old content until this ".part" upload is renamed over
                // it.
                var result = m_Ftp.PutFile(sourceFileName, tempDestinationFileName);
                if (sourceFileLength == 0)
                    throw new Exception("Trying to send an empty file.");
                // A byte count that differs from the local size stops the upload before the
                // existing file is deleted.
                if (result != sourceFileLength)
                    throw new Exception($"File transfer failed. File size: {sourceFileLength} bytes, {result} bytes sent.");
                if (fileExists)
                    m_Ftp.DeleteFile(destinationFileName);
                m_Ftp.Rename(tempDestinationFileName, destinationFileName);

                // The verify copy is written beside the source as ".tmp" and deleted in finally on
                // success or failure.
                if (download)
                {
                    try
                    {
                        var result2 = m_Ftp.GetFile(destinationFileName, tempDownloadFile);
                        if (result2 != sourceFileLength)
                            throw new Exception($"File transfer check failed. File size: {sourceFileLength} bytes, {result2} bytes received.");
                        if (!FilesAreEqual(sourceFileInfo, new FileInfo(tempDownloadFile)))
                            throw new Exception("File transfer check failed. Download file is different.");
                    }
                    finally
                    {
                        Utilities.DeleteFile(tempDownloadFile, false);
                    }
                }
                // Only reached when upload, rename and any check all succeeded.
                m_FilesCreated.Add(destinationFileName);
            }
            finally
            {
                // Unsubscribing here keeps handlers from piling up across calls.
                m_Ftp.TransferProgressChanged -= Uploading;
            }
        }

        /// <summary>
        /// Converts the library's progress to ProgressChanged with no user state.
        /// </summary>
        private void Uploading(object sender, SftpTransferProgressChangedEventArgs e)
        {
            ProgressChanged?.Invoke(this, new ProgressChangedEventArgs((int)e.ProgressPercentage, null));
        }

        private static bool FilesAreEqual(FileInfo file1, FileInfo file2)
        {
            // Files of different sizes are unequal without any read.
            if (file1.Length != file2.Length)
                return false;

            const int Length = 8096;
            var bytes1 = new byte[Length];
            var bytes2 = new byte[Length];
            using (var stream1 = file1.OpenRead())
            {
                using (var stream2 = file2.OpenRead())
                {
                    while (true)
                    {
                        var length = stream1.Read(bytes1, 0, Length);
                        if (length != stream2.Read(bytes2, 0, Length))
                            return false;
                        if (length == 0)
                            return true;
                        // Number of 8-byte words in the chunk, rounded up; a full 8096-byte chunk
                        // gives 1012.
                        var count = (int)Math.Ceiling(((double)length) / 8);
                        for (var i = 0; i < count; i++)
                        {
                            if (BitConverter.ToInt64(bytes1, i * 8) != BitConverter.ToInt64(bytes2, i * 8))
                                return false;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Cancel returns an empty string; otherwise the folder gets exactly one leading slash,
        /// e.g. "/x/" becomes "/x".
        /// </summary>
        public string BrowseForFolder(bool showTip, string folder)
        {
            var form = new DestinationBrowseFolderDialog(this, showTip) { Folder = folder };
            if (DialogResult.OK != form.ShowDialog())
                return string.Empty;
            return "/" + form.Folder.Trim('/');
        }

        /// <summary>
        /// Any failure yields an empty array rather than an exception; the results are sorted by
        /// name.
        /// </summary>
        public DestFile[] GetFiles(string subFolder)
        {
            var files = new List<DestFile>();
            try
            {
                m_Ftp.ChangeDirectory(subFolder);
                foreach (SftpItem item in m_Ftp.GetList())
                {
                    if (item.IsFile)
                        files.Add(new DestFile(item.Name, item.LastWriteTime, item.Size, null));
                }
            }
            catch (Exception)
            {
                // Ignore errors and return an empty list of files
            }
            return files.OrderBy(file => file.Name).ToArray();
        }

        /// <summary>
        /// Removes folder.Name after changing to the directory part of folder.Path; exceptions
        /// propagate.
        /// </summary>
        public void DeleteFolder(DestFolder folder)
        {
            m_Ftp.ChangeDirectory(Path.GetDirectoryName(folder.Path).Replace("\\", "/"));
            m_Ftp.RemoveDirectory(folder.Name);
        }

        /// <summary>
        /// E.g. "/a/b" changes to "/a" and removes "b".
        /// </summary>
        public void DeleteFolder(string folderName)
        {
            m_Ftp.ChangeDirectory(Path.GetDirectoryName(folderName).Replace("\\", "/"));
            m_Ftp.RemoveDirectory(Path.GetFileName(folderName));
        }

        public void DeleteFile(string fileName)
        {
            m_Ftp.DeleteFile(fileName);
        }

        /// <summary>
        /// Progress is reported through the same handler as uploads.
        /// </summary>
        public void DownloadFile(string sourceFileName, string destinationFolder)
        {
            try
            {
                m_Ftp.TransferProgressChanged += Uploading;
                m_Ftp.Download(sourceFileName, destinationFolder);
            }
            finally
            {
                m_Ftp.TransferProgressChanged -= Uploading;
            }
        }

        /// <summary>
        /// On failure the recorded files and directories are deleted before disconnecting; a
        /// success leaves them in place.
        /// </summary>
        public void Close(bool succeeded)
        {
            m_DeleteFiles = !succeeded;
            if (m_DeleteFiles && !disposed)
                DestRebexFtps.DeleteCreated(m_Ftp, m_FilesCreated, m_DirectoriesCreated);
            Dispose();
        }

        /// <summary>
        /// Sets only the disposed flag; disconnecting is left to Dispose.
        /// </summary>
        ~DestRebexSftp()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Repeated calls are harmless because of the disposed check.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposed)
            {
                if (disposing)
                    CloseFtp();
                disposed = true;
            }
        }

        /// <summary>
        /// Reports where the session currently is, or "/" if that cannot be read or is empty.
        /// </summary>
        public string GetRoot()
        {
            try
            {
                var currentDirectory = m_Ftp.GetCurrentDirectory();
                if (!string.IsNullOrEmpty(currentDirectory))
                    return currentDirectory;
            }
            catch (Exception)
            {
                // Ignore errors.
            }
            return "/";
        }

        /// <summary>
        /// Directories only, sorted by name; an unreadable folder gives an empty array.
        /// </summary>
        public DestFolder[] GetFolders(DestFolder folder)
        {
            var list = new List<DestFolder>();
            try
            {
                m_Ftp.ChangeDirectory(folder.Path);
                foreach (SftpItem item in m_Ftp.GetList())
                {
                    if (item.IsDirectory)
                        list.Add(new DestFolder(item.Name, folder.Path, item.Modified));
                }
            }
            catch (Exception)
            {
                // Ignore errors and return an empty list of folders.
            }
            return list.OrderBy(item => item.Name).ToArray();
        }

        private void CloseFtp()
        {
            m_Ftp.Disconnect();
        }

        /// <summary>
        /// Builds each prefix, e.g. "/a" and then "/a/b", and creates only the levels the server
        /// lacks.
        /// </summary>
        private void CreatePath(string directory)
        {
            if (!m_ExistingDirectories.Contains(directory))
            {
                var path = string.Empty;
                var folders = directory.Split('/');
                foreach (var folder in folders)
                {
                    if (string.Empty != folder)
                    {
                        path = path + "/" + folder;
                        if (!m_ExistingDirectories.Contains(path))
                        {
                            if (!DirectoryExists(path))
                            {
                                CreateDirectory(path);
                                // Front insertion lets rollback remove children before their
                                // parents.
                                m_DirectoriesCreated.Insert(0, path);
                            }
                            m_ExistingDirectories.Insert(0, path);
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Creates "/installers/" plus destinationFolder if it is absent, then renames the source
        /// into it with "installers/" removed from destinationSubFolder.
        /// </summary>
        public void MoveFolder(string sourceFolder, string destinationFolder, string destinationSubFolder)
        {
            if (!m_Ftp.DirectoryExists("/installers/" + destinationFolder))
            {
                m_Ftp.CreateDirectory("/installers/" + destinationFolder);
            }
            m_Ftp.Rename(sourceFolder, $"/installers/{destinationFolder}/{destinationSubFolder.Replace("installers/", "")}");
        }

        private void CreateDirectory(string directory)
        {
            m_Ftp.CreateDirectory(directory);
        }

        private bool DirectoryExists(string directory)
        {
            return m_Ftp.DirectoryExists(directory);
        }
    }
}
