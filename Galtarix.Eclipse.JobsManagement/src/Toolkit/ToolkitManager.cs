using System;
using System.IO;

namespace Galtarix.Eclipse.Toolkit
{
    /// <summary>
    /// The toolkit's shared state: the licence manager and licence level, the folder scanner's
    /// default folder, and the texts of the image import status codes.
    /// </summary>
    public static class ToolkitManager
    {
        private static readonly object s_Lock = new object();
        private static GaltarixLicenseManager s_LicenseManager;
        private static string s_FolderScanFolderPath;

        public static GaltarixLicenseManager TheLicenseManager
        {
            get
            {
                lock (s_Lock)
                {
                    if (s_LicenseManager == null)
                    {
                        s_LicenseManager = new GaltarixLicenseManager();
                    }
                    return s_LicenseManager;
                }
            }
        }

        /// <summary>
        /// Lets the licence manager go when the application ends.
        /// </summary>
        public static void TerminateToolkit()
        {
            lock (s_Lock)
            {
                s_LicenseManager = null;
            }
        }

        public static bool UsingSoftwareLicense
        {
            get { return TheLicenseManager.HasSoftwareLicense; }
        }

        /// <summary>
        /// The folder the folder scanner feeds when a job names none: FolderScan in the user's
        /// documents folder, unless set otherwise.
        /// </summary>
        public static string FolderScanFolderPath
        {
            get
            {
                if (string.IsNullOrEmpty(s_FolderScanFolderPath))
                {
                    return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), "FolderScan");
                }
                return s_FolderScanFolderPath;
            }
            set
            {
                s_FolderScanFolderPath = value;
            }
        }

        /// <summary>
        /// The licence level the program runs at; with refresh, the licence is asked for again
        /// first.
        /// </summary>
        public static EclipseLicenseLevel GetLicenseLevel(bool refresh)
        {
            if (refresh)
            {
                TheLicenseManager.Refresh();
            }
            return TheLicenseManager.LicenseLevel;
        }

        public static string AboutBoxLicenseLevel()
        {
            return GetLicenseLevel(false).ToString();
        }

        public static string AboutBoxLicenseState()
        {
            return UsingSoftwareLicense ? "Licensed" : "Not licensed";
        }

        /// <summary>
        /// The text of a status code of ImageImport, for the whole import or for one file.
        /// </summary>
        public static string StatusToErrorText(int status)
        {
            switch (status)
            {
                case ImageImport.StatusOK:
                    return string.Empty;
                case ImageImport.StatusSomeFilesFailed:
                    return "Some of the files could not be imported.";
                case ImageImport.StatusFileNotFound:
                    return "The file does not exist.";
                case ImageImport.StatusNotAnImage:
                    return "The file is not an image that can be read.";
                case ImageImport.StatusWriteFailed:
                    return "The image could not be converted.";
                case ImageImport.StatusInsertFailed:
                    return "The image could not be inserted into the batch.";
                case ImageImport.StatusCannotCreateFolder:
                    return "The output folder could not be created.";
                case ImageImport.StatusAllFilesFailed:
                    return "None of the files could be imported.";
                case ImageImport.StatusNoFiles:
                    return "No files were given.";
                default:
                    return string.Format("Unknown error (status {0}).", status);
            }
        }
    }
}
