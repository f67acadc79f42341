using System;

namespace Galtarix.Eclipse.EclipseStorage.Metadata
{
    /// <summary>
    /// A barcode's place: its 1-based position among the barcodes of a page, and the 1-based page.
    /// </summary>
    [Serializable]
    public struct PositionOnPage
    {
        public PositionOnPage(int position, int page)
        {
            Position = position;
            Page = page;
        }

        public int Position { get; private set; }

        public int Page { get; private set; }
    }
}
