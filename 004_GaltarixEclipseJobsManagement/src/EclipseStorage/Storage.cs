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

        public static IJobStorage GetJob(StorageMode mode) { return DiskStorage; }

        public static IBatchStorage GetBatch(StorageMode mode) { return DiskStorage; }

        public static IImageStorage GetImage(StorageMode mode) { return DiskStorage; }

        public static IExportConnectorStorage GetConnector(StorageMode mode) { return DiskStorage; }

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
