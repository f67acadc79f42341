using System;
using System.Collections.Generic;
using Galtarix.Eclipse.JobsManagement;

namespace Galtarix.Eclipse.Toolkit.Pages
{
    /// <summary>
    /// The result of a move: where the first moved page now stands, and for each moved page, in
    /// order, the place it came from, so that the move can be taken back.
    /// </summary>
    [Serializable]
    public class MovedPages
    {
        public MovedPages(PageID source, List<PageID> origins)
        {
            Source = source;
            Origins = origins;
        }

        public PageID Source { get; private set; }

        internal List<PageID> Origins { get; private set; }
    }
}
