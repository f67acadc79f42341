using System;
using System.Globalization;
using System.IO;

using Galtarix.Eclipse.EclipseTools;

namespace Galtarix.VRS.UI.Common.Tools
{
    /// <summary>
    /// Writes the application's log to Eclipse.log in the application data folder, one line per
    /// entry: time, level, source and message (an exception with its stack trace).
    /// </summary>
    public class LogManager
    {
        private const string LogFileName = "Eclipse.log";

        private static readonly Lazy<LogManager> Instance = new Lazy<LogManager>(() => new LogManager());

        private readonly object _fileLock = new object();

        public static LogManager GetInstance()
        {
            return Instance.Value;
        }

        private LogManager()
        {
            LogFilePath = Path.Combine(AppSettingsManager.DefaultAppDataPath, LogFileName);
        }

        public string LogFilePath { get; private set; }

        /// <summary>
        /// The source is named by the sender: a string as it is, any other object by its type.
        /// </summary>
        public void Log(object sender, string message, LogLevel2 level)
        {
            Write(sender, message, level);
        }

        public void Log(object sender, Exception exception, LogLevel2 level)
        {
            Write(sender, exception == null ? string.Empty : exception.ToString(), level);
        }

        /// <summary>
        /// Nothing is held open between entries, so there is nothing to release.
        /// </summary>
        public void Exit()
        {
        }

        /// <summary>
        /// A log that cannot be written must not stop the application, so write errors are
        /// ignored.
        /// </summary>
        private void Write(object sender, string message, LogLevel2 level)
        {
            string source = sender == null ? string.Empty : (sender as string ?? sender.GetType().Name);
            string line = string.Format(CultureInfo.InvariantCulture, "{0:yyyy-MM-dd HH:mm:ss.fff} [{1}] {2}: {3}{4}",
                DateTime.Now, level, source, message, Environment.NewLine);
            try
            {
                lock (_fileLock)
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(LogFilePath));
                    File.AppendAllText(LogFilePath, line);
                }
            }
            catch (IOException)
            {
            }
            catch (UnauthorizedAccessException)
            {
            }
        }
    }
}
