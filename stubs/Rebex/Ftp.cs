// Stand-in for Rebex (a paid library, not to be used): the FTP and FTPS session CreateInstaller
// calls, handing the work on to FluentFTP.
using System;
using System.IO;
using System.Linq;
using System.Net.Security;
using System.Threading.Tasks;
using FluentFTP;
using FluentFTP.Exceptions;
using Rebex.IO;

namespace Rebex.Net
{
    public class Ftp : IFtp
    {
        private readonly CallerContext m_Caller = new CallerContext();
        private string m_Host;
        private int m_Port;
        private FtpEncryptionMode m_Encryption;
        private FtpClient m_Client;
        private TransferStream m_Transfer;
        private EventHandler<TransferProgressChangedEventArgs> m_TransferProgressChanged;

        public event EventHandler<FtpTransferProgressChangedEventArgs> TransferProgressChanged;

        event EventHandler<TransferProgressChangedEventArgs> IFtp.TransferProgressChanged
        {
            add { m_TransferProgressChanged += value; }
            remove { m_TransferProgressChanged -= value; }
        }

        public FtpOptions Options { get; set; }

        public FileLogWriter LogWriter { get; set; }

        /// <summary>
        /// Only takes the server: FluentFTP connects and logs in as one step, which Login makes.
        /// </summary>
        public void Connect(string serverName, int serverPort)
        {
            Connect(serverName, serverPort, SslMode.None);
        }

        /// <summary>
        /// Explicit TLS: the plain connection is upgraded by AUTH TLS.
        /// </summary>
        public void Connect(string serverName, int serverPort, TlsParameters parameters, FtpSecurity security)
        {
            Connect(serverName, serverPort, SslMode.Explicit);
        }

        private void Connect(string serverName, int serverPort, SslMode security)
        {
            m_Host = serverName;
            m_Port = serverPort;
            m_Encryption = SslMode.Explicit == security ? FtpEncryptionMode.Explicit : FtpEncryptionMode.None;
        }

        public Task ConnectAsync(string serverName, int serverPort, SslMode security)
        {
            return m_Caller.Run(() => Connect(serverName, serverPort, security));
        }

        /// <summary>
        /// Connects and logs in. A TLS certificate is accepted only when the system trusts it and
        /// it is made out to the host name.
        /// </summary>
        public void Login(string userName, string password)
        {
            var client = new FtpClient(m_Host, userName, password, m_Port);
            client.Config.EncryptionMode = m_Encryption;
            client.ValidateCertificate += (control, e) => e.Accept = SslPolicyErrors.None == e.PolicyErrors;
            var logWriter = LogWriter;
            if (logWriter != null)
                client.LegacyLogger = (level, message) => logWriter.Write(message);
            client.Connect();
            m_Client = client;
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
            var file = File.OpenRead(localPath);
            return Transfer(file, file.Length, stream =>
            {
                if (FtpStatus.Failed == m_Client.UploadStream(stream, remotePath, FtpRemoteExists.Overwrite, false))
                    throw new IOException($"Upload of '{remotePath}' failed.");
            });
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
            var length = m_Client.GetFileSize(remotePath);
            return Transfer(File.Create(localPath), length, stream =>
            {
                if (!m_Client.DownloadStream(stream, remotePath))
                    throw new IOException($"Download of '{remotePath}' failed.");
            });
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
                    // An aborted FTP session is closed as a whole.
                    m_Client.Disconnect();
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
            var e = new FtpTransferProgressChangedEventArgs(TransferProgressState.DataBlockProcessed, progressPercentage);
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
        /// TaskCanceledException, and closes the session.
        /// </summary>
        public void Abort()
        {
            var transfer = m_Transfer;
            if (transfer != null)
                transfer.Aborted = true;
            else
                m_Client?.Disconnect();
        }

        /// <summary>
        /// The items of the current directory.
        /// </summary>
        public FtpItem[] GetList()
        {
            return m_Client.GetListing().Select(item => new FtpItem(item)).ToArray();
        }

        public string GetCurrentDirectory()
        {
            return m_Client.GetWorkingDirectory();
        }

        public void ChangeDirectory(string remotePath)
        {
            m_Client.SetWorkingDirectory(remotePath);
        }

        public bool FileExists(string remotePath)
        {
            return m_Client.FileExists(remotePath);
        }

        public bool DirectoryExists(string remotePath)
        {
            return m_Client.DirectoryExists(remotePath);
        }

        /// <summary>
        /// The server's SIZE answer, or -1 when it gives none.
        /// </summary>
        public long GetFileLength(string remotePath)
        {
            return m_Client.GetFileSize(remotePath);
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
            Command("MKD " + remotePath);
        }

        /// <summary>
        /// Removes an empty directory.
        /// </summary>
        public void RemoveDirectory(string remotePath)
        {
            Command("RMD " + remotePath);
        }

        private void Command(string command)
        {
            var reply = m_Client.Execute(command);
            if (!reply.Success)
                throw new FtpCommandException(reply);
        }

        public void Rename(string fromPath, string toPath)
        {
            m_Client.Rename(fromPath, toPath);
        }

        public Task RenameAsync(string fromPath, string toPath)
        {
            return m_Caller.Run(() => Rename(fromPath, toPath));
        }

        public void Disconnect()
        {
            m_Client.Disconnect();
        }

        public Task DisconnectAsync()
        {
            return m_Caller.Run(Disconnect);
        }

        public void Dispose()
        {
            m_Client?.Dispose();
        }
    }

    public class FtpItem
    {
        internal FtpItem(FtpListItem item)
        {
            Name = item.Name;
            IsFile = FtpObjectType.File == item.Type;
            IsDirectory = FtpObjectType.Directory == item.Type;
            Size = item.Size;
            Modified = item.Modified;
        }

        public string Name { get; }
        public bool IsFile { get; }
        public bool IsDirectory { get; }
        public long Size { get; }

        /// <summary>
        /// DateTime.MinValue when the listing gives no time.
        /// </summary>
        public DateTime Modified { get; }

        /// <summary>
        /// Null when the listing gives no time.
        /// </summary>
        public DateTime? LastWriteTime => DateTime.MinValue == Modified ? (DateTime?)null : Modified;
    }
}
