using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Runtime.Serialization;
using Galtarix.Eclipse.EclipseScanManagement;

namespace Galtarix.Eclipse.Toolkit.Pages
{
    /// <summary>
    /// One side of a scanned or imported sheet: its master image (as scanned), its output image
    /// (after corrections) and its thumbnail, each kept as an image file, with what the scan
    /// found on it.
    /// </summary>
    [Serializable]
    public class Page
    {
        public enum Type { Frontside, Backside, Starter }

        [NonSerialized]
        private object _tag;

        [NonSerialized]
        private object _syncRoot = new object();

        public Page(Type type, string imageFile)
        {
            TypeOf = type;
            MasterImage = new PageImage(imageFile);
            MasterImage.ReadImageInfo();
            OutputImage = MasterImage.Clone();
            ThumbnailImage = new PageImage(imageFile);
            VrsResults = new VrsResults(imageFile);
            VrsCmdSettings = new VrsCmdSettings();
            Status = ImageStatus.OK;
            EclipseLicenseLevel = ToolkitManager.GetLicenseLevel(false);
        }

        public Type TypeOf { get; set; }

        public int SheetNumber { get; set; }

        /// <summary>
        /// The DiskPage that holds this page in a batch.
        /// </summary>
        public object Tag { get { return _tag; } set { _tag = value; } }

        /// <summary>
        /// The file the page was fed from, and its 1-based page in that file.
        /// </summary>
        public string InputFilePath { get; set; }

        public int InputFilePageNumber { get; set; }

        public object SyncRoot { get { return _syncRoot; } }

        public PageImage MasterImage { get; set; }

        public PageImage OutputImage { get; set; }

        public PageImage ThumbnailImage { get; set; }

        public VrsResults VrsResults { get; set; }

        public VrsCmdSettings VrsCmdSettings { get; set; }

        public ImageStatus Status { get; set; }

        public EclipseLicenseLevel EclipseLicenseLevel { get; set; }

        /// <summary>
        /// A copy with its own image objects, pointing at the same files.
        /// </summary>
        public Page Clone()
        {
            Page clone = (Page)MemberwiseClone();
            clone._tag = null;
            clone._syncRoot = new object();
            clone.MasterImage = MasterImage == null ? null : MasterImage.Clone();
            clone.OutputImage = OutputImage == null ? null : OutputImage.Clone();
            clone.ThumbnailImage = ThumbnailImage == null ? null : ThumbnailImage.Clone();
            clone.VrsCmdSettings = VrsCmdSettings.Clone();
            return clone;
        }

        [OnDeserialized]
        private void OnDeserialized(StreamingContext context)
        {
            _syncRoot = new object();
        }
    }

    /// <summary>
    /// An image of a page, kept in a file.
    /// </summary>
    [Serializable]
    public class PageImage
    {
        [NonSerialized]
        private Bitmap _bitmap;

        public PageImage(string filename)
        {
            Filename = filename;
        }

        public string Filename { get; set; }

        public ColorMode ColorMode { get; set; }

        public Size SizeInPixels { get; set; }

        public bool IsSaved { get; set; }

        public object LicenseValidator { get; set; }

        /// <summary>
        /// The image, read from its file when first asked for.
        /// </summary>
        public Bitmap Bitmap
        {
            get
            {
                if (_bitmap == null && File.Exists(Filename))
                {
                    using (Image image = Image.FromFile(Filename))
                        _bitmap = new Bitmap(image);
                }
                return _bitmap;
            }
        }

        /// <summary>
        /// Lets go of the image Bitmap read; it is read again when next asked for.
        /// </summary>
        public void ReleaseBitmap()
        {
            if (_bitmap != null)
                _bitmap.Dispose();
            _bitmap = null;
        }

        /// <summary>
        /// Moves the image file to a new name.
        /// </summary>
        public void Rename(string newFilename)
        {
            if (File.Exists(newFilename))
                File.Delete(newFilename);
            File.Move(Filename, newFilename);
            Filename = newFilename;
        }

        public PageImage Clone()
        {
            PageImage clone = (PageImage)MemberwiseClone();
            clone._bitmap = null;
            return clone;
        }

        /// <summary>
        /// Takes the size and colour mode from the file, when there is one.
        /// </summary>
        public void ReadImageInfo()
        {
            _bitmap = null;
            if (!File.Exists(Filename))
                return;
            using (Image image = Image.FromFile(Filename))
                SizeInPixels = image.Size;
            ColorMode = Galtarix.Eclipse.Toolkit.Storage.ImageStorage.ColorModeOf(Filename);
        }
    }

    /// <summary>
    /// What the scan read from a page: barcodes, patch code, imprinted text and resolution.
    /// </summary>
    [Serializable]
    public class VrsResults
    {
        public VrsResults(string imageFile)
        {
            BarcodesDetected = new BarcodeDetected[0];
            ImprintedText = String.Empty;
            ImageHDPI = ImageVDPI = 200;
            if (File.Exists(imageFile))
            {
                using (Image image = Image.FromFile(imageFile))
                {
                    // A file that tells no resolution keeps the default.
                    if (image.HorizontalResolution > 0 && image.VerticalResolution > 0)
                    {
                        ImageHDPI = (int)image.HorizontalResolution;
                        ImageVDPI = (int)image.VerticalResolution;
                    }
                }
            }
        }

        public BarcodeDetected[] BarcodesDetected { get; set; }

        public int BarcodeNumFound { get { return BarcodesDetected.Length; } }

        public PatchCodeType PatchCode { get; set; }

        public string ImprintedText { get; set; }

        public int ImageHDPI { get; set; }

        public int ImageVDPI { get; set; }
    }

    /// <summary>
    /// The correction commands applied to a page's output image: the colour mode (1 keeps the
    /// scanned colour) and the rotation of each side (0: none, 1: 90, 2: 180, 3: 270 degrees).
    /// </summary>
    [Serializable]
    public class VrsCmdSettings
    {
        public int ColorMode { get; set; } = 1;

        public int RotateFront { get; set; }

        public int RotateBack { get; set; }

        public VrsCmdSettings Clone()
        {
            return (VrsCmdSettings)MemberwiseClone();
        }
    }
}
