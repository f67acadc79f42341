/*
 * Uploads files to an FTP or explicit-TLS FTPS server through a Rebex Ftp session that the
 * constructor opens and logs into, and lets callers browse, list, delete, download and move remote
 * folders. An upload goes to a ".part" name, is renamed into place and can be checked by
 * downloading it back and comparing bytes. Each uploaded path and each directory created on the
 * way is recorded, and Close(false) uses those records to delete what this session added before
 * disconnecting. The library's transfer progress is re-raised as ProgressChanged only while an
 * upload or download runs. Listing and delete methods change the session's current directory,
 * which GetRoot reads.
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
    /// Holds one connected session for its whole life; Close or Dispose must be called to
    /// disconnect it, since the finalizer does not.
    /// </summary>
    public class DestRebexFtps : IDestinationWithFolders
    {
        /// <summary>
        /// Session shared by every method; its current directory moves as methods run.
        /// </summary>
        private readonly Ftp m_Ftp;
        /// <summary>
        /// Set from Close's argument and read only there.
        /// </summary>
        private bool m_DeleteFiles;
        /// <summary>
        /// Normalized destination paths uploaded, or accepted as unchanged, in this session;
        /// FileExists looks here before asking the server, and DeleteCreated removes these on
        /// failure.
        /// </summary>
        private readonly List<string> m_FilesCreated;
        /// <summary>
        /// Directories that CreatePath made on the server, newest first.
        /// </summary>
        private readonly List<string> m_DirectoriesCreated;
        /// <summary>
        /// Full paths known to exist, both found and created, so CreatePath skips repeated
        /// DirectoryExists calls.
        /// </summary>
        private readonly List<string> m_ExistingDirectories;
        private bool disposed;

        public event EventHandler<ProgressChangedEventArgs> ProgressChanged;

        /// <summary>
        /// Connects and logs in at once, so a bad host or bad credentials make construction throw,
        /// and a built object is ready to use.
        /// </summary>
        public DestRebexFtps(string host, int port, string userName, string password, bool secure, string logFile)
        {
            m_Ftp = new Ftp();
            m_Ftp.Options |= (FtpOptions)16384;
            // The library log is written to logFile at Info level only when a name is given.
            if (!string.IsNullOrEmpty(logFile))
                m_Ftp.LogWriter = new FileLogWriter(logFile, LogLevel.Info);

            if (secure)
            {
                // Explicit security starts on the plain control connection and then switches to
                // TLS; CommonName is set to host, the name the server certificate is expected to
                // carry.
                var parameters = new TlsParameters
                {
                    CommonName = host
                };
                m_Ftp.Connect(host, port, parameters, FtpSecurity.Explicit);
            }
            else
                m_Ftp.Connect(host, port);
            m_Ftp.Login(userName, password);
            
            m_DeleteFiles = true;

            m_FilesCreated = new List<string>();
            m_DirectoriesCreated = new List<string>();
            m_ExistingDirectories = new List<string>();
        }

        public bool FileExists(string destinationFileName)
        {
            // Turns backslashes into slashes and then halves doubled slashes in one pass, e.g.
            // \a\\b.txt becomes /a//b.txt and then /a/b.txt; UploadFile normalizes the same way,
            // so the list entries match.
            destinationFileName = destinationFileName.Replace('\\', '/').Replace("//", "/");
            // The local list answers first, which saves a server round trip for files this session
            // uploaded.
            return m_FilesCreated.Contains(destinationFileName) || m_Ftp.FileExists(destinationFileName);
        }

        /// <summary>
        /// The order matters: parent directories first, then the overwrite decision on the real
        /// name, then the upload to a temporary name, then the replace, then the optional check.
        /// </summary>
        public void UploadFile(string sourceFileName, string destinationFileName, int overwriteMode, bool download)
        {
            var sourceFileInfo = new FileInfo(sourceFileName);
            var sourceFileLength = sourceFileInfo.Length;

            destinationFileName = destinationFileName.Replace('\\', '/').Replace("//", "/");
            // Path.GetDirectoryName can return backslashes on Windows, hence the second replace; a
            // file at the root gives "/", for which CreatePath creates nothing.
            CreatePath(Path.GetDirectoryName(destinationFileName).Replace('\\', '/'));

            var tempDestinationFileName = destinationFileName + ".part";
            // Existence is asked of the server, not of m_FilesCreated, so the overwrite mode also
            // applies to files from earlier runs.
            var fileExists = m_Ftp.FileExists(destinationFileName);
            if (fileExists)
            {
                // Modes other than the two handled here fall through and replace an existing file.
                switch ((OverwriteDestinations)overwriteMode)
                {
                    case OverwriteDestinations.DoNotOverwrite:
                        throw new Exception("File already exists.");
                    case OverwriteDestinations.OverwriteIfDifferent:
                        // Only lengths are compared: 1024 bytes locally and 1024 remotely skips
                        // the upload even if the contents differ, and the path is still recorded,
                        // so Close(false) deletes it.
                        if (sourceFileLength == m_Ftp.GetFileLength(destinationFileName))
                        {
                            m_FilesCreated.Add(destinationFileName);
                            return;
                        }
                        break;
                }
            }
            // Local path for the check copy, placed next to the source file.
            var tempDownloadFile = sourceFileName + ".tmp";

            try
            {
                // Subscribed only for this transfer and removed in finally, so repeated calls
                // never stack handlers.
                m_Ftp.TransferProgressChanged += Uploading;
                // Writing to the ".part" name leaves any existing destination untouched until the
                // transfer is known to be complete.
                var result = m_Ftp.PutFile(sourceFileName, tempDestinationFileName);
                if (sourceFileLength == 0)
                    throw new Exception("Trying to send an empty file.");
                // PutFile returns the bytes sent; any difference from the local length aborts
                // before the destination is touched.
                if (result != sourceFileLength)
                    throw new Exception($"File transfer failed. File size: {sourceFileLength} bytes, {result} bytes sent.");
                // The old file is removed first so the rename has a free target name.
                if (fileExists)
                    m_Ftp.DeleteFile(destinationFileName);
                m_Ftp.Rename(tempDestinationFileName, destinationFileName);

                // The check downloads the renamed file, compares the byte count and then the
                // content, and the local copy is deleted whether or not the check passes.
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
                // Recorded only after every step succeeded.
                m_FilesCreated.Add(destinationFileName);
            }
            finally
            {
                m_Ftp.TransferProgressChanged -= Uploading;
            }
        }

        /// <summary>
        /// Re-raises the library's progress as ProgressChanged, with this object as sender and no
        /// user state.
        /// </summary>
        private void Uploading(object sender, FtpTransferProgressChangedEventArgs e)
        {
            ProgressChanged?.Invoke(this, new ProgressChangedEventArgs((int)e.ProgressPercentage, null));
        }

        /// <summary>
        /// Compares two local files chunk by chunk, eight bytes at a time as Int64 values.
        /// </summary>
        private static bool FilesAreEqual(FileInfo file1, FileInfo file2)
        {
            if (file1.Length != file2.Length)
                return false;

            // 8096 bytes is 1012 longs, so the last ToInt64, at offset 8088, ends exactly at the
            // end of the buffer.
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
                        // Both reads must return the same count; a shorter read on one side ends
                        // the comparison as unequal.
                        if (length != stream2.Read(bytes2, 0, Length))
                            return false;
                        if (length == 0)
                            return true;
                        // Rounds up to whole longs, e.g. a final chunk of 10 bytes gives count 2,
                        // which covers buffer bytes 0 to 15.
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
        /// Returns an empty string on cancel; otherwise one leading slash and no trailing slash,
        /// e.g. "a/b/" becomes "/a/b" and an empty selection becomes "/".
        /// </summary>
        public string BrowseForFolder(bool showTip, string folder)
        {
            var form = new DestinationBrowseFolderDialog(this, showTip) { Folder = folder };
            if (DialogResult.OK != form.ShowDialog())
                return string.Empty;
            return "/" + form.Folder.Trim('/');
        }

        /// <summary>
        /// Lists files only, sorted by name; any error, such as a missing folder, gives an empty
        /// array. It leaves the session's current directory at subFolder.
        /// </summary>
        public DestFile[] GetFiles(string subFolder)
        {
            var files = new List<DestFile>();
            try
            {
                m_Ftp.ChangeDirectory(subFolder);
                foreach (FtpItem item in m_Ftp.GetList())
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
        /// Changes to the parent taken from folder.Path and removes folder.Name relative to it;
        /// errors are not caught.
        /// </summary>
        public void DeleteFolder(DestFolder folder)
        {
            m_Ftp.ChangeDirectory(Path.GetDirectoryName(folder.Path).Replace("\\", "/"));
            m_Ftp.RemoveDirectory(folder.Name);
        }

        /// <summary>
        /// E.g. "/a/b/c" changes to "/a/b" and removes "c".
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
        /// Reuses the upload handler for progress and removes it afterwards, even on failure.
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
        /// Close(false) rolls back this session's uploads and directories before disconnecting;
        /// after an earlier Dispose nothing is deleted.
        /// </summary>
        public void Close(bool succeeded)
        {
            m_DeleteFiles = !succeeded;
            if (m_DeleteFiles && !disposed)
                DeleteCreated(m_Ftp, m_FilesCreated, m_DirectoriesCreated);
            Dispose();
        }

        /// <summary>
        /// Also used by DestRebexSftp, whose session keeps the same lists.
        /// </summary>
        internal static void DeleteCreated(IFtp ftp, List<string> filesCreated, List<string> directoriesCreated)
        {
            // Files go first, so the directories are emptied before they are removed; each failure
            // is ignored so that one missing item does not stop the rest.
            foreach (var file in filesCreated)
            {
                try { ftp.DeleteFile(file); }
                catch (Exception) { /* Ignore errors. */ }
            }
            // The list is deepest-first, so children are removed before their parents.
            foreach (var directory in directoriesCreated)
            {
                try { ftp.RemoveDirectory(directory); }
                catch (Exception) { /* Ignore errors. */ }
            }
        }

        /// <summary>
        /// Only marks the object disposed; the session is not touched from the finalizer, because
        /// other managed objects may already be finalized.
        /// </summary>
        ~DestRebexFtps()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The disposed flag makes every call after the first do nothing.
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
        /// Returns the session's current directory, or "/" on error or an empty answer; GetFiles,
        /// GetFolders and DeleteFolder change that directory, so the result depends on what ran
        /// before.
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
        /// Same pattern as GetFiles, but it keeps directories and passes folder.Path as each
        /// entry's second argument.
        /// </summary>
        public DestFolder[] GetFolders(DestFolder folder)
        {
            var list = new List<DestFolder>();
            try
            {
                m_Ftp.ChangeDirectory(folder.Path);
                foreach (FtpItem item in m_Ftp.GetList())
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
        /// Walks the path from the root one segment at a time and creates missing levels; e.g. for
        /// "/a/b" where /a exists it checks /a, then creates /a/b and puts it at the front of
        /// m_DirectoriesCreated.
        /// </summary>
        private void CreatePath(string directory)
        {
            if (!m_ExistingDirectories.Contains(directory))
            {
                var path = string.Empty;
                // Leading or doubled slashes give empty segments, which are skipped; a relative
                // input still produces rooted paths.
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
                                // Inserting at 0 keeps the newest, deepest directory first for
                                // DeleteCreated.
                                m_DirectoriesCreated.Insert(0, path);
                            }
                            // Found and created levels both enter the cache, so a later upload
                            // into the same tree makes no server calls for them.
                            m_ExistingDirectories.Insert(0, path);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds the target under the fixed "/installers" root and creates only the
        /// destinationFolder level; every "installers/" in destinationSubFolder is removed, e.g.
        /// ("rel", "installers/v1") renames the source to "/installers/rel/v1".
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
