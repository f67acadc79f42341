using System;
using System.Collections.Generic;
using Galtarix.Eclipse.JobsManagement;

namespace Galtarix.Eclipse.Toolkit.Pages
{
    /// <summary>
    /// A move request: the pages to move, by document number, and the page before which they go.
    /// </summary>
    [Serializable]
    public class MovingPages
    {
        public MovingPages(SortedList<int, List<int>> sources, PageID destination)
        {
            Sources = sources;
            Destination = destination;
        }

        public SortedList<int, List<int>> Sources { get; private set; }

        public PageID Destination { get; private set; }
    }
}
