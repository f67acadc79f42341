using Galtarix.Eclipse.JobsManagement;

namespace Galtarix.Eclipse.Tools
{
    /// <summary>
    /// A run of pages from First to Last, each kept with its output file name. It is empty while
    /// either end is the empty page ID (0,0).
    /// </summary>
    internal class PageRange
    {
        public PageRange()
        {
            First = new PagePosition();
            Last = new PagePosition();
            SetEmpty();
        }

        public PagePosition First { get; set; }

        public PagePosition Last { get; set; }

        public bool IsEmpty()
        {
            return First.PageID.IsEmpty() || Last.PageID.IsEmpty();
        }

        public void SetEmpty()
        {
            First.SetValue(new PageID(0, 0), null);
            Last.SetValue(new PageID(0, 0), null);
        }
    }
}
