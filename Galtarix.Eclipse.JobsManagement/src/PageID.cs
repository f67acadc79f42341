using System;

namespace Galtarix.Eclipse.JobsManagement
{
    /// <summary>
    /// A page by its document number and its page number in that document; both start at 1, so
    /// the default (0, 0) names no page.
    /// </summary>
    [Serializable]
    public struct PageID
    {
        public PageID(int documentNumber, int pageNumber)
        {
            DocumentNumber = documentNumber;
            PageNumber = pageNumber;
        }

        public int DocumentNumber { get; set; }

        public int PageNumber { get; set; }
    }
}
