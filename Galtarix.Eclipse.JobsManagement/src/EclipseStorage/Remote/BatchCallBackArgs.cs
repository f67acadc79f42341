using System;
using Galtarix.Eclipse.DataContract;

namespace Galtarix.Eclipse.EclipseStorage.Remote
{
    /// <summary>
    /// A capture server's notice that a batch was created, changed or deleted.
    /// </summary>
    public class BatchCallBackArgs : EventArgs
    {
        public BatchCallBackArgs(BatchHeader batch)
        {
            Batch = batch;
        }

        public BatchHeader Batch { get; private set; }
    }
}
