using System;
using Galtarix.Eclipse.Toolkit;
using Galtarix.Eclipse.Toolkit.Pages;

namespace Galtarix.Eclipse.EclipseScanManagement
{
    /// <summary>
    /// An image of a page was changed (or, for a preview, shown); Page is null when there is none.
    /// </summary>
    public class ImageUpdatedEventArgs : EventArgs
    {
        public ImageUpdatedEventArgs(Page page, ImageStatus status, ECGMIDs id)
        {
            Page = page;
            Status = status;
            Id = id;
        }

        public Page Page { get; private set; }

        public ImageStatus Status { get; private set; }

        public ECGMIDs Id { get; private set; }
    }
}
