/*
 * Pairs a page's document and page number with its output file name, so a range endpoint can be
 * found again by name; ToString prints only the numbers as [document,page].
 */
using System;
namespace Galtarix.Eclipse.JobsManagement
{
    class PagePosition
    {
        public PageID PageID { get; set; }
        public string OutputFileName { get; set; }

        public void SetValue(PageID pageID, string outputFileName)
        {
            PageID = pageID;
            OutputFileName = outputFileName;
        }

        public override string ToString()
        {
            return String.Format("[{0},{1}]", PageID.DocumentNumber, PageID.PageNumber);
        }
    }
}
