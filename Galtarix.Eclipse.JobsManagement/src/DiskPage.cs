using System;
using System.Collections.Generic;
using System.Drawing;

using System.IO;
using Galtarix.Eclipse.EclipseStorage;
using Galtarix.Eclipse.EclipseStorage.Metadata;
using Galtarix.Eclipse.EclipseScanManagement;
using Galtarix.Eclipse.Toolkit;
using Galtarix.Eclipse.Toolkit.Pages;
using Galtarix.Eclipse.Toolkit.ScannerSetting;

namespace Galtarix.Eclipse.JobsManagement
{
    /// <summary>
    /// A page of a document in a batch. Its data is a PageInfo, which the document stores; its
    /// images are TIFF files in the batch folder, named after the page's sequence number in the
    /// batch.
    /// </summary>
    public class DiskPage : MarshalByRefObject, IPage
    {
        public static readonly string DefaultSeparator = ";";

        private PageInfo _pageInfo;
        private DiskDocument _ofDocument;
        private bool _marked;

        /// <summary>
        /// A page brought in by a scan or an import: its images are stored in the batch folder.
        /// </summary>
        internal DiskPage(DiskDocument document, Page page, int pageNumber, int pageSeqNumber, SaveMasterImage saveMasterImage, List<BarcodeDetected> barcodes, string scanProfile)
        {
            _ofDocument = document;
            _pageInfo = new PageInfo();
            _pageInfo.Number = pageNumber;
            _pageInfo.SheetNumber = page.SheetNumber;
            _pageInfo.CreationDateTime = DateTime.Now;
            SetPage(page, pageSeqNumber, saveMasterImage, barcodes, scanProfile, true);
        }

        /// <summary>
        /// A page read back from its stored data.
        /// </summary>
        internal DiskPage(DiskDocument document, PageInfo pageInfo)
        {
            _ofDocument = document;
            _pageInfo = pageInfo;
            if (_pageInfo.Page != null)
                _pageInfo.Page.Tag = this;
        }

        public PageInfo PageInfo { get { return _pageInfo; } }

        public Page Page { get { return _pageInfo.Page; } }

        public DiskDocument OfDocument { get { return _ofDocument; } set { _ofDocument = value; } }

        public DiskBatch OfBatch { get { return _ofDocument == null ? null : _ofDocument.OfBatch; } }

        public int Number { get { return _pageInfo.Number; } set { _pageInfo.Number = value; } }

        public int SheetNumber { get { return _pageInfo.SheetNumber; } set { _pageInfo.SheetNumber = value; } }

        public int PageSeqNumber { get { return _pageInfo.PageSeqNumber; } set { _pageInfo.PageSeqNumber = value; } }

        public bool Selected { get { return _pageInfo.Selected; } set { _pageInfo.Selected = value; } }

        public bool Marked { get { return _marked; } set { _marked = value; } }

        public bool IsCropped { get { return _pageInfo.IsCropped; } set { _pageInfo.IsCropped = value; } }

        public DateTime CreationDateTime { get { return _pageInfo.CreationDateTime; } }

        public string ScanProfile { get { return _pageInfo.ScanProfile; } }

        public IList<BarCodeResult> BarCodes { get { return _pageInfo.BarCodes; } }

        public string OutputFileName { get { return _pageInfo.OutputFileName; } }

        public ColorMode OutputImageColorMode { get { return Page.OutputImage.ColorMode; } }

        public object SyncRoot { get { return Page.SyncRoot; } }

        /// <summary>
        /// The job and batch folder whose files the page's images are, kept for the clean-up of
        /// images that an undo step no longer needs.
        /// </summary>
        public string CleanupTagJobName { get; private set; }

        public string CleanupTagBatchPath { get; private set; }

        public static object GetSyncRoot(Page page)
        {
            return page.SyncRoot;
        }

        /// <summary>
        /// Replaces the page's images by those of a rescanned page. With storeImages set the new
        /// images are stored in the batch folder under the new sequence number, so the old files
        /// stay for an undo; otherwise they are already there.
        /// </summary>
        internal void Rescan(Page page, int pageSeqNumber, SaveMasterImage saveMasterImage, List<BarcodeDetected> barcodes, string scanProfile, bool storeImages)
        {
            page.SheetNumber = SheetNumber;
            SetPage(page, pageSeqNumber, saveMasterImage, barcodes, scanProfile, storeImages);
        }

        internal void Rescan(Page page, int pageSeqNumber, SaveMasterImage saveMasterImage, IList<BarCodeResult> barcodes, string scanProfile, bool storeImages)
        {
            page.SheetNumber = SheetNumber;
            SetPage(page, pageSeqNumber, saveMasterImage, null, scanProfile, storeImages);
            _pageInfo.BarCodes = new List<BarCodeResult>(barcodes);
        }

        private void SetPage(Page page, int pageSeqNumber, SaveMasterImage saveMasterImage, List<BarcodeDetected> barcodes, string scanProfile, bool storeImages)
        {
            _pageInfo.Page = page;
            _pageInfo.PageSeqNumber = pageSeqNumber;
            _pageInfo.ScanProfile = scanProfile;
            _pageInfo.BarCodes = new List<BarCodeResult>();
            if (barcodes != null)
            {
                foreach (BarcodeDetected barcode in barcodes)
                    _pageInfo.BarCodes.Add(new BarCodeResult(barcode.Value, barcode.BarcodeType));
            }
            page.Tag = this;
            if (storeImages)
                StoreImages(page, saveMasterImage == SaveMasterImage.Yes);
            _pageInfo.OutputFileName = page.OutputImage.Filename;
        }

        /// <summary>
        /// Writes the page's master and output images into the batch folder as TIFF files.
        /// </summary>
        private void StoreImages(Page page, bool saveMasterImage)
        {
            string folder = ImagesFolder;
            Directory.CreateDirectory(folder);
            string master = Path.Combine(folder, MasterFileName(PageSeqNumber));
            string output = Path.Combine(folder, OutputFileNameOf(PageSeqNumber));
            string masterSource = page.MasterImage != null ? page.MasterImage.Filename : page.OutputImage.Filename;
            SaveAsTiff(masterSource, master);
            SaveAsTiff(page.OutputImage.Filename, output);

            PageImage masterImage = (page.MasterImage ?? page.OutputImage).Clone();
            masterImage.Filename = master;
            masterImage.IsSaved = saveMasterImage;
            page.MasterImage = masterImage;
            page.OutputImage.Filename = output;
            page.ThumbnailImage = new PageImage(output);
            CleanupTagJobName = OfBatch.OfJob.Name;
            CleanupTagBatchPath = OfBatch.BatchPath;
        }

        private string ImagesFolder { get { return DiskBatch.ImagesFolder(OfBatch.BatchPath); } }

        private static string MasterFileName(int pageSeqNumber) { return String.Format("{0:D6}M.tif", pageSeqNumber); }

        private static string OutputFileNameOf(int pageSeqNumber) { return String.Format("{0:D6}.tif", pageSeqNumber); }

        internal static void SaveAsTiff(string source, string destination)
        {
            if (String.Equals(source, destination, StringComparison.Ordinal))
                return;
            string extension = Path.GetExtension(source).ToLowerInvariant();
            if (extension == ".tif" || extension == ".tiff")
            {
                File.Copy(source, destination, true);
                return;
            }
            using (Image image = Image.FromFile(source))
                image.Save(destination, System.Drawing.Imaging.ImageFormat.Tiff);
        }

        /// <summary>
        /// Gives the page's images the names its sequence number calls for in its batch folder,
        /// moving them there when they come from elsewhere (a clipboard copy or another batch).
        /// </summary>
        internal void CorrectFileNames()
        {
            string folder = ImagesFolder;
            Directory.CreateDirectory(folder);
            string master = Path.Combine(folder, MasterFileName(PageSeqNumber));
            string output = Path.Combine(folder, OutputFileNameOf(PageSeqNumber));
            MoveImage(Page.MasterImage, master);
            MoveImage(Page.OutputImage, output);
            Page.ThumbnailImage = new PageImage(output);
            _pageInfo.OutputFileName = output;
            CleanupTagJobName = OfBatch.OfJob.Name;
            CleanupTagBatchPath = OfBatch.BatchPath;
        }

        private static void MoveImage(PageImage image, string destination)
        {
            if (image == null || String.Equals(image.Filename, destination, StringComparison.Ordinal))
                return;
            image.Rename(destination);
        }

        /// <summary>
        /// A copy of the page, with copies of its image files in the storage's temporary folder,
        /// detached from any document.
        /// </summary>
        public DiskPage Clone()
        {
            PageInfo info = _pageInfo.Clone();
            string folder = Storage.StorageInfo.TempPath;
            Directory.CreateDirectory(folder);
            string stem = Guid.NewGuid().ToString("N");
            CopyImage(info.Page.MasterImage, Path.Combine(folder, stem + "M.tif"));
            CopyImage(info.Page.OutputImage, Path.Combine(folder, stem + ".tif"));
            info.Page.ThumbnailImage = new PageImage(info.Page.OutputImage.Filename);
            info.OutputFileName = info.Page.OutputImage.Filename;
            info.Selected = false;
            DiskPage clone = new DiskPage(null, info);
            clone.CleanupTagJobName = CleanupTagJobName;
            clone.CleanupTagBatchPath = CleanupTagBatchPath;
            return clone;
        }

        private static void CopyImage(PageImage image, string destination)
        {
            if (image == null || !File.Exists(image.Filename))
                return;
            File.Copy(image.Filename, destination, true);
            image.Filename = destination;
        }

        /// <summary>
        /// Deletes the page's image files.
        /// </summary>
        public void DeleteImages()
        {
            Storage.DeletePageImages(Page, CleanupTagJobName, CleanupTagBatchPath);
        }

        internal void RotatePage(CorrectionsSettingsID rotateAngle)
        {
            JobsManager.GetInstance().Rotate(this, rotateAngle);
        }

        internal VrsCorrectionData AutoRotatePage()
        {
            return JobsManager.GetInstance().AutoRotate(this, null);
        }

        internal bool SetOutputColor(ColorMode newColorMode)
        {
            return JobsManager.GetInstance().SetOutputColor(this, newColorMode);
        }

        /// <summary>
        /// Makes the page's thumbnail again from its output image.
        /// </summary>
        internal bool RefreshThumbnail()
        {
            if (!File.Exists(OutputFileName))
                return false;
            Page.OutputImage.ReadImageInfo();
            Page.ThumbnailImage = new PageImage(OutputFileName);
            ThumbDbManager.Instance.RefreshThumbnail(this);
            return true;
        }

        /// <summary>
        /// The output image scaled to fit a square of the given size.
        /// </summary>
        internal Bitmap GetThumbnail(int thumbnailSize)
        {
            if (!File.Exists(OutputFileName))
                return null;
            using (Image image = Image.FromFile(OutputFileName))
            {
                double scale = Math.Min((double)thumbnailSize / image.Width, (double)thumbnailSize / image.Height);
                int width = Math.Max(1, (int)(image.Width * scale));
                int height = Math.Max(1, (int)(image.Height * scale));
                return new Bitmap(image, width, height);
            }
        }

        /// <summary>
        /// Links the page read back from storage to its document, and its image names to the
        /// batch folder where they are now.
        /// </summary>
        internal void InitAfterDeserialize(DiskDocument document, System.Runtime.Serialization.IFormatter formatter, Stream stream)
        {
            _ofDocument = document;
            Page.Tag = this;
            string folder = ImagesFolder;
            if (Page.MasterImage != null)
                Page.MasterImage.Filename = Path.Combine(folder, Path.GetFileName(Page.MasterImage.Filename));
            Page.OutputImage.Filename = Path.Combine(folder, Path.GetFileName(Page.OutputImage.Filename));
            Page.ThumbnailImage = new PageImage(Page.OutputImage.Filename);
            _pageInfo.OutputFileName = Page.OutputImage.Filename;
            CleanupTagJobName = OfBatch.OfJob.Name;
            CleanupTagBatchPath = OfBatch.BatchPath;
        }

        public void DeinitAfterSerialize()
        {
            _ofDocument = null;
        }

        public override object InitializeLifetimeService()
        {
            return null;
        }
    }
}
