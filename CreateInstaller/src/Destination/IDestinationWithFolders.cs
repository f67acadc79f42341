namespace CreateInstaller.Destination
{
    /// <summary>
    /// A destination whose folders and files can be listed, moved, downloaded and deleted.
    /// </summary>
    public interface IDestinationWithFolders : IDestination
    {
        string GetRoot();
        DestFolder[] GetFolders(DestFolder folder);
        DestFile[] GetFiles(string subFolder);
        void MoveFolder(string sourceFolder, string destinationFolder, string destinationSubFolder);
        void DeleteFile(string fileName);
        void DownloadFile(string sourceFileName, string destinationFolder);
    }
}
