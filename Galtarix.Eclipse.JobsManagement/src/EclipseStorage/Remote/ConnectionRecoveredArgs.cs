using System;
using System.IO;

namespace Galtarix.Eclipse.EclipseStorage.Remote
{
    /// <summary>
    /// A capture server's notice that the connection came back, with the clients to reopen the
    /// job and batch through.
    /// </summary>
    public class ConnectionRecoveredArgs : EventArgs
    {
        public ConnectionRecoveredArgs(string connectionID, StorageConnection.JobClient jobClient, StorageConnection.BatchClient batchClient)
        {
            ConnectionID = connectionID;
            JobClient = jobClient;
            BatchClient = batchClient;
        }

        public string ConnectionID { get; private set; }

        public StorageConnection.JobClient JobClient { get; private set; }

        public StorageConnection.BatchClient BatchClient { get; private set; }
    }
}
