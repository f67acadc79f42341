using System.Collections.Generic;
using Galtarix.Eclipse.Toolkit.Pages;

namespace Galtarix.Eclipse.Toolkit
{
    /// <summary>
    /// What ImageImport made of one file: its status (0 when imported) and one single-page sheet
    /// per page of the file.
    /// </summary>
    public class ImportedImages
    {
        private readonly List<Sheet> m_OutputSheets = new List<Sheet>();

        public int Status { get; set; }

        public IEnumerable<Sheet> OutputSheets
        {
            get { return m_OutputSheets; }
        }

        internal void AddSheet(Sheet sheet)
        {
            m_OutputSheets.Add(sheet);
        }
    }
}
