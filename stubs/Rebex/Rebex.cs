// Stand-in for Rebex (a paid library, not to be used): the log writer and the transfer progress
// types that CreateInstaller names. The transfers themselves are handed on to FluentFTP and
// SSH.NET (see Ftp.cs and Sftp.cs).
using System;
using System.IO;
using System.Threading.Tasks;

namespace Rebex
{
    public enum LogLevel
    {
        Info
    }

    /// <summary>
    /// Appends the session's log lines, each with its time, to a file.
    /// </summary>
    public class FileLogWriter
    {
        private readonly string m_FileName;

        public FileLogWriter(string fileName, LogLevel level)
        {
            m_FileName = fileName;
            Level = level;
        }

        public LogLevel Level { get; set; }

        internal void Write(string message)
        {
            lock (this)
                File.AppendAllText(m_FileName, $"{DateTime.Now:yyyy-MM-dd HH:mm:ss.fff} {Level} {message}{Environment.NewLine}");
        }
    }
}

namespace Rebex.IO
{
    public enum TransferProgressState
    {
        DataBlockProcessed
    }

    public class TransferProgressChangedEventArgs : EventArgs
    {
        internal TransferProgressChangedEventArgs(TransferProgressState transferState, double progressPercentage)
        {
            TransferState = transferState;
            ProgressPercentage = progressPercentage;
        }

        public TransferProgressState TransferState { get; }

        /// <summary>
        /// From 0 to 100.
        /// </summary>
        public double ProgressPercentage { get; }
    }

    /// <summary>
    /// Wraps the local file of one transfer: counts the bytes the library reads or writes,
    /// reports each block as a percentage of the file's length, and stops the transfer at the
    /// next block once aborted.
    /// </summary>
    internal sealed class TransferStream : Stream
    {
        private readonly Stream m_Stream;
        private readonly long m_Length;
        private readonly Action<double> m_Progress;

        internal volatile bool Aborted;

        internal TransferStream(Stream stream, long length, Action<double> progress)
        {
            m_Stream = stream;
            m_Length = length;
            m_Progress = progress;
        }

        /// <summary>
        /// The bytes passed through so far.
        /// </summary>
        internal long Count { get; private set; }

        public override int Read(byte[] buffer, int offset, int count)
        {
            CheckAborted();
            int read = m_Stream.Read(buffer, offset, count);
            if (0 < read) Processed(read);
            return read;
        }

        public override void Write(byte[] buffer, int offset, int count)
        {
            CheckAborted();
            m_Stream.Write(buffer, offset, count);
            if (0 < count) Processed(count);
        }

        private void CheckAborted()
        {
            if (Aborted) throw new TaskCanceledException("Transfer aborted.");
        }

        private void Processed(int count)
        {
            Count += count;
            m_Progress(0 < m_Length ? Math.Min(100.0, Count * 100.0 / m_Length) : 100.0);
        }

        public override bool CanRead => m_Stream.CanRead;
        public override bool CanSeek => m_Stream.CanSeek;
        public override bool CanWrite => m_Stream.CanWrite;
        public override long Length => m_Stream.Length;

        public override long Position
        {
            get => m_Stream.Position;
            set => m_Stream.Position = value;
        }

        public override void Flush() => m_Stream.Flush();
        public override long Seek(long offset, SeekOrigin origin) => m_Stream.Seek(offset, origin);
        public override void SetLength(long value) => m_Stream.SetLength(value);

        protected override void Dispose(bool disposing)
        {
            if (disposing) m_Stream.Dispose();
            base.Dispose(disposing);
        }
    }
}
