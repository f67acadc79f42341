using System.Collections.Generic;
using System.Drawing;

namespace Galtarix.Eclipse.Toolkit.Pages
{
    /// <summary>
    /// One side of a scanned or imported sheet: its master image (as scanned), its output image
    /// (after corrections) and its thumbnail, each kept as an image file.
    /// </summary>
    public class Page
    {
        public enum Type { Frontside, Backside, Starter }

        public Page(Type type, string imageFile)
        {
            TypeOf = type;
            MasterImage = new PageImage(imageFile);
            OutputImage = new PageImage(imageFile);
            ThumbnailImage = new PageImage(imageFile);
        }

        public Type TypeOf { get; set; }

        public int SheetNumber { get; set; }

        public object Tag { get; set; }

        public PageImage MasterImage { get; set; }

        public PageImage OutputImage { get; set; }

        public PageImage ThumbnailImage { get; set; }

        public readonly object SyncRoot = new object();
    }

    /// <summary>
    /// An image of a page, kept in a file.
    /// </summary>
    public class PageImage
    {
        public PageImage(string filename)
        {
            Filename = filename;
        }

        public string Filename { get; set; }
    }
}
