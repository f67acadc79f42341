namespace Galtarix.Eclipse.EclipseStorage
{
    /// <summary>
    /// Packs a folder into one archive file and unpacks it again.
    /// </summary>
    public interface ICab
    {
        void CompressFolder(string archiveFile, string sourceFolder);
        void DecompressFolder(string archiveFile, string destinationFolder);
    }
}
