using Galtarix.Eclipse.JobsManagement;

namespace Galtarix.Eclipse.Toolkit
{
    /// <summary>
    /// Writes one page to a file. The JobsManager makes a fresh instance of the converter's type
    /// for each file, so a converter needs a public parameterless constructor.
    /// </summary>
    public interface IPageOutputConverter
    {
        void Convert(DiskPage page, string outputFileName);
    }
}
