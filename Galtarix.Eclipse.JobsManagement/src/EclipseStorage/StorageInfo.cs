using System;
using System.IO;

namespace Galtarix.Eclipse.EclipseStorage
{
    /// <summary>
    /// The folders of the storage, all under the user's application data folder.
    /// </summary>
    public class StorageInfo
    {
        public StorageInfo(string rootPath)
        {
            RootPath = rootPath;
        }

        public string RootPath { get; private set; }

        public string JobsPath { get { return Path.Combine(RootPath, "Jobs"); } }

        public string TemplatesPath { get { return Path.Combine(RootPath, "Templates"); } }

        public string BatchesPath { get { return Path.Combine(RootPath, "Batches"); } }

        public string ScriptsPath { get { return Path.Combine(RootPath, "Scripts"); } }

        public string TempPath { get { return Path.Combine(RootPath, "Temp"); } }

        public string ConnectorsPath { get { return Path.Combine(RootPath, "Connectors"); } }

        /// <summary>
        /// The folder the program keeps its data in: Galtarix/Eclipse under the user's
        /// application data folder.
        /// </summary>
        public static string DefaultRootPath
        {
            get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Galtarix", "Eclipse"); }
        }
    }
}
