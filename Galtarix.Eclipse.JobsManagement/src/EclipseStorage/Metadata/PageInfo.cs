using System;
using System.Collections.Generic;
using Galtarix.Eclipse.Toolkit.Pages;

namespace Galtarix.Eclipse.EclipseStorage.Metadata
{
    /// <summary>
    /// The stored data of a page of a document: its page with its images, its place in the
    /// document and in the batch's scan sequence, and what was read from it.
    /// </summary>
    [Serializable]
    public class PageInfo
    {
        public Page Page { get; set; }

        public int Number { get; set; }

        public int SheetNumber { get; set; }

        public int PageSeqNumber { get; set; }

        public bool Selected { get; set; }

        public bool IsCropped { get; set; }

        public DateTime CreationDateTime { get; set; }

        public string ScanProfile { get; set; }

        public string OutputFileName { get; set; }

        public List<BarCodeResult> BarCodes { get; set; } = new List<BarCodeResult>();

        public PageInfo Clone()
        {
            PageInfo clone = (PageInfo)MemberwiseClone();
            clone.Page = Page == null ? null : Page.Clone();
            clone.BarCodes = new List<BarCodeResult>(BarCodes);
            return clone;
        }
    }
}
