using System.Collections.Generic;

namespace Galtarix.Eclipse.Toolkit.Pages
{
    /// <summary>
    /// A sheet as it leaves the scanner: its front page and, when both sides are scanned, its
    /// back page.
    /// </summary>
    public class Sheet
    {
        public Sheet(Page front, Page back)
        {
            Front = front;
            Back = back;
        }

        public Page Front { get; private set; }

        public Page Back { get; private set; }

        public Page[] Pages
        {
            get
            {
                List<Page> pages = new List<Page>();
                if (Front != null) pages.Add(Front);
                if (Back != null) pages.Add(Back);
                return pages.ToArray();
            }
        }
    }
}
