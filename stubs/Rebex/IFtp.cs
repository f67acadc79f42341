// Stand-in for Rebex (a paid library, not to be used): the session interface and the small types
// of Rebex.Net that CreateInstaller names. Ftp hands the work on to FluentFTP, Sftp to SSH.NET.
using System;
using System.Threading;
using System.Threading.Tasks;
using Rebex.IO;

namespace Rebex.Net
{
    /// <summary>
    /// What Ftp and Sftp have in common.
    /// </summary>
    public interface IFtp : IDisposable
    {
        event EventHandler<TransferProgressChangedEventArgs> TransferProgressChanged;

        Task LoginAsync(string userName, string password);
        Task<long> PutFileAsync(string localPath, string remotePath);
        Task RenameAsync(string fromPath, string toPath);
        Task DisconnectAsync();

        string GetCurrentDirectory();
        bool FileExists(string remotePath);
        bool DirectoryExists(string remotePath);
        void DeleteFile(string remotePath);
        void CreateDirectory(string remotePath);
        void RemoveDirectory(string remotePath);
    }

    public enum SslMode
    {
        None,
        Explicit
    }

    public enum FtpSecurity
    {
        Explicit
    }

    /// <summary>
    /// The name the server's certificate must carry. The certificate is checked against the host
    /// name connected to, which is what the callers set here.
    /// </summary>
    public class TlsParameters
    {
        public string CommonName { get; set; }
    }

    /// <summary>
    /// Held only: the buffer sizes are the libraries' own.
    /// </summary>
    [Flags]
    public enum FtpOptions
    {
        UseLargeBuffers = 1
    }

    /// <summary>
    /// Held only: the buffer sizes are the libraries' own.
    /// </summary>
    [Flags]
    public enum SftpOptions
    {
        UseLargeBuffers = 1
    }

    public class FtpTransferProgressChangedEventArgs : TransferProgressChangedEventArgs
    {
        internal FtpTransferProgressChangedEventArgs(TransferProgressState transferState, double progressPercentage)
            : base(transferState, progressPercentage)
        {
        }
    }

    public class SftpTransferProgressChangedEventArgs : TransferProgressChangedEventArgs
    {
        internal SftpTransferProgressChangedEventArgs(TransferProgressState transferState, double progressPercentage)
            : base(transferState, progressPercentage)
        {
        }
    }

    /// <summary>
    /// Runs a session's async calls on the thread pool, one call at a time as the callers await
    /// them, and raises the events of such a call on the caller's context (the window's thread).
    /// </summary>
    internal sealed class CallerContext
    {
        private SynchronizationContext m_Context;

        internal Task<T> Run<T>(Func<T> function)
        {
            var context = SynchronizationContext.Current;
            return Task.Run(() =>
            {
                m_Context = context;
                try
                {
                    return function();
                }
                finally
                {
                    m_Context = null;
                }
            });
        }

        internal Task Run(Action action)
        {
            return Run(() =>
            {
                action();
                return 0;
            });
        }

        internal void Raise(Action raise)
        {
            var context = m_Context;
            if (context != null)
                context.Post(state => raise(), null);
            else
                raise();
        }
    }
}
