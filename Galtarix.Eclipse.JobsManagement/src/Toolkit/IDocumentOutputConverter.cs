using Galtarix.Eclipse.JobsManagement;

namespace Galtarix.Eclipse.Toolkit
{
    /// <summary>
    /// Writes all pages of a document to one file. The JobsManager makes a fresh instance of the
    /// converter's type for each file, so a converter needs a public parameterless constructor.
    /// </summary>
    public interface IDocumentOutputConverter
    {
        void Convert(DiskDocument document, string outputFileName);
    }
}
