using System;
using System.IO;
using Galtarix.Eclipse.EclipseStorage.Metadata;
using Galtarix.Eclipse.EclipseStorage.Remote;
using Galtarix.Eclipse.Toolkit.Pages;
using Galtarix.Eclipse.Toolkit.Storage;

namespace Galtarix.Eclipse.EclipseStorage
{
    /// <summary>
    /// Entry point to the program's storage: jobs, batches and page images kept on disk under the
    /// application data folder. Every storage mode is served by the same disk storage.
    /// </summary>
    public static class Storage
    {
        private static DiskStorage _diskStorage;

        public static AppMode AppMode { get; private set; } = AppMode.Standalone;

        public static StorageInfo StorageInfo { get; private set; }

        public static StorageConnection Connection { get; private set; }

        public static string UserName { get { return Environment.UserName; } }

        /// <summary>
        /// Opens the storage in the given folder (by default Galtarix/Eclipse under the user's
        /// application data folder) for the mode the program runs in.
        /// </summary>
        public static void Initialize(AppMode appMode, string rootPath = null)
        {
            AppMode = appMode;
            StorageInfo = new StorageInfo(rootPath ?? StorageInfo.DefaultRootPath);
            _diskStorage = new DiskStorage(StorageInfo);
            Connection = new StorageConnection();
        }

        /// <summary>
        /// Closes the storage; the temporary files it made go with it.
        /// </summary>
        public static void Terminate()
        {
            if (StorageInfo != null && Directory.Exists(StorageInfo.TempPath))
            {
                try
                {
                    Directory.Delete(StorageInfo.TempPath, true);
                }
                catch (IOException)
                {
                }
            }
            _diskStorage = null;
        }

        /// <summary>
        /// The capture server's notices go nowhere once the program ends.
        /// </summary>
        public static void UnregisterCallBacks()
        {
            Connection = new StorageConnection();
        }

        public static IJobStorage GetJob(StorageMode mode) { return DiskStorage; }

        public static IBatchStorage GetBatch(StorageMode mode) { return DiskStorage; }

        public static IImageStorage GetImage(StorageMode mode) { return DiskStorage; }

        public static IExportConnectorStorage GetConnector(StorageMode mode) { return DiskStorage; }

        /// <summary>
        /// Deletes the image files of a page that no batch keeps any more.
        /// </summary>
        public static void DeletePageImages(Page page, string jobName, string batchPath)
        {
            if (page == null)
                return;
            foreach (PageImage image in new[] { page.MasterImage, page.OutputImage })
            {
                if (image == null || !File.Exists(image.Filename))
                    continue;
                File.Delete(image.Filename);
                if (batchPath != null)
                {
                    string thumbnail = DiskStorage.GetPageImagePath(jobName, batchPath, Path.GetFileName(image.Filename), PageMetaData.Thumbnail);
                    if (File.Exists(thumbnail))
                        File.Delete(thumbnail);
                }
            }
        }

        private static DiskStorage DiskStorage
        {
            get
            {
                if (_diskStorage == null)
                    throw new InvalidOperationException("Storage is not initialized.");
                return _diskStorage;
            }
        }
    }
}
