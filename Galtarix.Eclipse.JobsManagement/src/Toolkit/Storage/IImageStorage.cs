using Galtarix.Eclipse.EclipseStorage;

namespace Galtarix.Eclipse.Toolkit.Storage
{
    /// <summary>
    /// Keeps the image files of a batch's pages in the batch folder.
    /// </summary>
    public interface IImageStorage
    {
        string GetPageImage(string jobName, string batchPath, string fileName, PageMetaData type);
        string GetPageImagePath(string jobName, string batchPath, string fileName, PageMetaData type);
        string SavePageImage(string sourceFile, string jobName, string batchPath, string fileName, bool overwrite, PageMetaData type);
        string CreateOutputFromMaster(string jobName, string batchPath, string fileName);
    }
}
