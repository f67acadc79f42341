using System.Collections.Generic;
using System.Linq;
using Galtarix.Eclipse.JobsManagement;

namespace Galtarix.Eclipse.Toolkit
{
    /// <summary>
    /// A converter that writes the page images of a document, or a single page, to one file.
    /// </summary>
    public abstract class OutputConverter : IDocumentOutputConverter, IPageOutputConverter
    {
        public void Convert(DiskDocument document, string outputFileName)
        {
            Write(document.Pages.Select(p => p.OutputFileName).ToList(), outputFileName);
        }

        public void Convert(DiskPage page, string outputFileName)
        {
            Write(new List<string> { page.OutputFileName }, outputFileName);
        }

        /// <summary>
        /// Writes the first page of each image file, in order, to the output file.
        /// </summary>
        protected abstract void Write(IList<string> imageFiles, string outputFileName);
    }
}
