using System;
using System.ComponentModel;

namespace CreateInstaller.Destination
{
    /// <summary>
    /// A connected place installers are uploaded to; disposing it closes the connection.
    /// </summary>
    public interface IDestination : IDisposable
    {
        event EventHandler<ProgressChangedEventArgs> ProgressChanged;

        /// <summary>
        /// overwriteMode is an OverwriteDestinations value.
        /// </summary>
        void UploadFile(string sourceFileName, string destinationFileName, int overwriteMode, bool download);

        /// <summary>
        /// An empty string when the user cancels.
        /// </summary>
        string BrowseForFolder(bool showTip, string folder);

        void DeleteFolder(DestFolder folder);
    }
}
