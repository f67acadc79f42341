using System;
using System.IO;

namespace Galtarix.Eclipse.EclipseStorage.Remote
{
    /// <summary>
    /// Plain stand-in for the connection to a capture server, which the program uses in its
    /// server modes (Capture and others) and which can't be had here. The program runs in
    /// Standalone mode, where nothing connects: no event is raised and the clients refuse.
    /// </summary>
    public class StorageConnection
    {
        public event EventHandler<BatchCallBackArgs> BatchCreated;
        public event EventHandler<BatchCallBackArgs> BatchDeleted;
        public event EventHandler<BatchCallBackArgs> BatchUpdated;
        public event EventHandler<BatchRenamedCallBackArgs> BatchRenamed;
        public event EventHandler<ConnectionRecoveredArgs> ConnectionRecovered;
        public event EventHandler<ConnectionIncompatibleArgs> ConnectionIncompatible;

        /// <summary>
        /// The server's job service.
        /// </summary>
        public class JobClient
        {
            public void OpenJob(string connectionID, string jobName)
            {
                throw new NotSupportedException("No capture server is connected.");
            }
        }

        /// <summary>
        /// The server's batch service.
        /// </summary>
        public class BatchClient
        {
            public void GetBatchMetaData(string batchPath, string connectionID, string jobName, int type, out Stream batchHeaderXml)
            {
                throw new NotSupportedException("No capture server is connected.");
            }

            public void Restore(string connectionID, string jobName, string batchPath)
            {
                throw new NotSupportedException("No capture server is connected.");
            }

            public void Open(string connectionID, string jobName, string batchPath)
            {
                throw new NotSupportedException("No capture server is connected.");
            }
        }
    }
}
