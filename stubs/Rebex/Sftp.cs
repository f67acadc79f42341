// Stand-in for Rebex (a paid library, not to be used): the SFTP session CreateInstaller calls,
// handing the work on to SSH.NET.
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Rebex.IO;
using Renci.SshNet;
using Renci.SshNet.Sftp;

namespace Rebex.Net
{
    /// <summary>
    /// The server's host key is accepted as it is: the callers do not check it.
    /// </summary>
    public class Sftp : IFtp
    {
        private readonly CallerContext m_Caller = new CallerContext();
        private string m_Host;
        private int m_Port;
        private SftpClient m_Client;
        private TransferStream m_Transfer;
        private EventHandler<TransferProgressChangedEventArgs> m_TransferProgressChanged;

        public event EventHandler<SftpTransferProgressChangedEventArgs> TransferProgressChanged;

        event EventHandler<TransferProgressChangedEventArgs> IFtp.TransferProgressChanged
        {
            add { m_TransferProgressChanged += value; }
            remove { m_TransferProgressChanged -= value; }
        }

        public SftpOptions Options { get; set; }

        public FileLogWriter LogWriter { get; set; }

        /// <summary>
        /// Only takes the server: SSH.NET connects and logs in as one step, which Login makes.
        /// </summary>
        public void Connect(string serverName, int serverPort)
        {
            m_Host = serverName;
            m_Port = serverPort;
        }

        /// <summary>
        /// SSH brings its own encryption, so the SSL mode is not used.
        /// </summary>
        public Task ConnectAsync(string serverName, int serverPort, SslMode security)
        {
            return m_Caller.Run(() => Connect(serverName, serverPort));
        }

        public void Login(string userName, string password)
        {
            var client = new SftpClient(m_Host, m_Port, userName, password);
            client.Connect();
            m_Client = client;
            Log($"Logged in to {m_Host}:{m_Port} as {userName}, in {client.WorkingDirectory}");
        }

        public Task LoginAsync(string userName, string password)
        {
            return m_Caller.Run(() => Login(userName, password));
        }

        /// <summary>
        /// Uploads, replacing a file of that name, and returns the bytes sent.
        /// </summary>
        public long PutFile(string localPath, string remotePath)
        {
            Log($"Uploading {localPath} to {remotePath}");
            var file = File.OpenRead(localPath);
            return Transfer(file, file.Length, stream => m_Client.UploadFile(stream, remotePath, true, null));
        }

        public Task<long> PutFileAsync(string localPath, string remotePath)
        {
            return m_Caller.Run(() => PutFile(localPath, remotePath));
        }

        /// <summary>
        /// Downloads, replacing a local file of that name, and returns the bytes received.
        /// </summary>
        public long GetFile(string remotePath, string localPath)
        {
            Log($"Downloading {remotePath} to {localPath}");
            var length = m_Client.GetAttributes(remotePath).Size;
            return Transfer(File.Create(localPath), length, stream => m_Client.DownloadFile(remotePath, stream, null));
        }

        /// <summary>
        /// Downloads a file into a local folder, under its own name.
        /// </summary>
        public void Download(string remotePath, string localDirectory)
        {
            GetFile(remotePath, Path.Combine(localDirectory, Path.GetFileName(remotePath)));
        }

        private long Transfer(Stream file, long length, Action<Stream> transfer)
        {
            using (var stream = new TransferStream(file, length, OnTransferProgressChanged))
            {
                m_Transfer = stream;
                try
                {
                    transfer(stream);
                }
                catch (Exception) when (stream.Aborted)
                {
                    // Only the transfer ends: the session stays open.
                    throw new TaskCanceledException("Transfer aborted.");
                }
                finally
                {
                    m_Transfer = null;
                }
                return stream.Count;
            }
        }

        private void OnTransferProgressChanged(double progressPercentage)
        {
            var e = new SftpTransferProgressChangedEventArgs(TransferProgressState.DataBlockProcessed, progressPercentage);
            var handler = TransferProgressChanged;
            var interfaceHandler = m_TransferProgressChanged;
            m_Caller.Raise(() =>
            {
                handler?.Invoke(this, e);
                interfaceHandler?.Invoke(this, e);
            });
        }

        /// <summary>
        /// Stops a running transfer at its next data block, which then throws
        /// TaskCanceledException.
        /// </summary>
        public void AbortTransfer()
        {
            var transfer = m_Transfer;
            if (transfer != null)
                transfer.Aborted = true;
        }

        /// <summary>
        /// The items of the current directory, without "." and "..".
        /// </summary>
        public SftpItem[] GetList()
        {
            return m_Client.ListDirectory(m_Client.WorkingDirectory).Where(item => "." != item.Name && ".." != item.Name).Select(item => new SftpItem(item)).ToArray();
        }

        public string GetCurrentDirectory()
        {
            return m_Client.WorkingDirectory;
        }

        public void ChangeDirectory(string remotePath)
        {
            m_Client.ChangeDirectory(remotePath);
        }

        public bool FileExists(string remotePath)
        {
            return m_Client.Exists(remotePath) && m_Client.GetAttributes(remotePath).IsRegularFile;
        }

        public bool DirectoryExists(string remotePath)
        {
            return m_Client.Exists(remotePath) && m_Client.GetAttributes(remotePath).IsDirectory;
        }

        public long GetFileLength(string remotePath)
        {
            return m_Client.GetAttributes(remotePath).Size;
        }

        public void DeleteFile(string remotePath)
        {
            m_Client.DeleteFile(remotePath);
        }

        /// <summary>
        /// Creates one directory; its parent must exist.
        /// </summary>
        public void CreateDirectory(string remotePath)
        {
            m_Client.CreateDirectory(remotePath);
        }

        /// <summary>
        /// Removes an empty directory.
        /// </summary>
        public void RemoveDirectory(string remotePath)
        {
            m_Client.DeleteDirectory(remotePath);
        }

        public void Rename(string fromPath, string toPath)
        {
            m_Client.RenameFile(fromPath, toPath);
        }

        public Task RenameAsync(string fromPath, string toPath)
        {
            return m_Caller.Run(() => Rename(fromPath, toPath));
        }

        public void Disconnect()
        {
            m_Client.Disconnect();
            Log("Disconnected");
        }

        public Task DisconnectAsync()
        {
            return m_Caller.Run(Disconnect);
        }

        public void Dispose()
        {
            m_Client?.Dispose();
        }

        private void Log(string message)
        {
            LogWriter?.Write(message);
        }
    }

    public class SftpItem
    {
        internal SftpItem(ISftpFile item)
        {
            Name = item.Name;
            IsFile = item.IsRegularFile;
            IsDirectory = item.IsDirectory;
            Size = item.Length;
            Modified = item.LastWriteTime;
        }

        public string Name { get; }
        public bool IsFile { get; }
        public bool IsDirectory { get; }
        public long Size { get; }
        public DateTime Modified { get; }
        public DateTime? LastWriteTime => Modified;
    }
}
