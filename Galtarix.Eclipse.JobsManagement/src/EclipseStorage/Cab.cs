/*
 * Packs a folder into a ZIP file and unpacks a ZIP file into a folder. Both paths first have their
 * backslashes turned into this system's separator.
 */
using System.IO;
using System.IO.Compression;

namespace Galtarix.Eclipse.EclipseStorage
{
    /// <summary>
    /// Packs folders as ZIP archives. Paths written with Windows separators are taken as written
    /// with this system's.
    /// </summary>
    public class Cab : ICab
    {
        public void CompressFolder(string archiveFile, string sourceFolder)
        {
            archiveFile = LocalPath(archiveFile);
            sourceFolder = LocalPath(sourceFolder);
            // A missing source folder makes compression do nothing, and any old archive stays in
            // place.
            if (!Directory.Exists(sourceFolder))
                return;
            // An existing archive is deleted first, since ZipFile.CreateFromDirectory throws when
            // the archive file already exists.
            if (File.Exists(archiveFile))
                File.Delete(archiveFile);
            ZipFile.CreateFromDirectory(sourceFolder, archiveFile);
        }

        public void DecompressFolder(string archiveFile, string destinationFolder)
        {
            archiveFile = LocalPath(archiveFile);
            destinationFolder = LocalPath(destinationFolder);
            // The destination and all its contents are deleted first, so the result holds only the
            // archive's files and extraction finds no existing file in its way.
            if (Directory.Exists(destinationFolder))
                Directory.Delete(destinationFolder, true);
            ZipFile.ExtractToDirectory(archiveFile, destinationFolder);
        }

        internal static string LocalPath(string path)
        {
            // For example Jobs\A becomes Jobs/A where the separator is '/', and stays unchanged on
            // Windows.
            return path.Replace('\\', Path.DirectorySeparatorChar);
        }
    }
}
