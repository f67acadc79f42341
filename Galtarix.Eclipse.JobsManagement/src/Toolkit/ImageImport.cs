using System;
using System.IO;
using Galtarix.Eclipse.Toolkit.Pages;

namespace Galtarix.Eclipse.Toolkit
{
    /// <summary>
    /// Imports image files into a batch's form: each page of each file becomes a single-page TIFF.
    /// </summary>
    public static class ImageImport
    {
        // Status of the whole import
        public const int StatusOK = 0;
        public const int StatusSomeFilesFailed = -1;
        public const int StatusCannotCreateFolder = -1001;
        public const int StatusAllFilesFailed = -1002;
        public const int StatusNoFiles = -1003;

        // Status of one file
        public const int StatusFileNotFound = -100;
        public const int StatusNotAnImage = -101;
        public const int StatusWriteFailed = -102;
        /// <summary>Set by the caller when an imported sheet could not be inserted.</summary>
        public const int StatusInsertFailed = -136;

        /// <summary>
        /// Writes every page of every file as a single-page TIFF into desDir, named
        /// "file index_page index.tif", and returns, in importedImages, one entry per file in the
        /// order given, each with one sheet (of one page) per page written. Returns StatusOK when
        /// all files were imported, StatusSomeFilesFailed or StatusAllFilesFailed when some or all
        /// failed (each file's Status tells why), StatusCannotCreateFolder or StatusNoFiles when
        /// nothing was tried.
        /// </summary>
        public static int ImportImage2SingleTif(string[] strFiles, string desDir, out ImportedImages[] importedImages)
        {
            importedImages = new ImportedImages[0];
            if (strFiles == null || strFiles.Length == 0)
            {
                return StatusNoFiles;
            }
            try
            {
                Directory.CreateDirectory(desDir);
            }
            catch (Exception)
            {
                return StatusCannotCreateFolder;
            }

            importedImages = new ImportedImages[strFiles.Length];
            int failed = 0;
            for (int i = 0; i < strFiles.Length; i++)
            {
                importedImages[i] = ImportFile(strFiles[i], desDir, i);
                if (importedImages[i].Status != StatusOK)
                {
                    failed++;
                }
            }
            if (failed == 0)
            {
                return StatusOK;
            }
            return failed == strFiles.Length ? StatusAllFilesFailed : StatusSomeFilesFailed;
        }

        private static ImportedImages ImportFile(string file, string desDir, int fileIndex)
        {
            ImportedImages imported = new ImportedImages();
            if (string.IsNullOrEmpty(file) || !File.Exists(file))
            {
                imported.Status = StatusFileNotFound;
                return imported;
            }
            int pageCount = Utils.GetPageCount(file);
            if (pageCount == 0)
            {
                imported.Status = StatusNotAnImage;
                return imported;
            }
            try
            {
                for (int page = 0; page < pageCount; page++)
                {
                    string pageFile = Path.Combine(desDir, string.Format("{0}_{1}.tif", fileIndex, page));
                    Utils.ConvertImage(file, page, pageFile, ColorMode.Undefined);
                    // Imported pages are neither a scanned front nor back: the importer hands them
                    // on as Starter pages, with the barcodes list keyed by that type.
                    imported.AddSheet(new Sheet(new Page(Page.Type.Starter, pageFile), null));
                }
                imported.Status = StatusOK;
            }
            catch (Exception)
            {
                imported = new ImportedImages();
                imported.Status = StatusWriteFailed;
            }
            return imported;
        }
    }
}
