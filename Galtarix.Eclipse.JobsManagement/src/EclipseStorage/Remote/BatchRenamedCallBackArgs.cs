using System;
using Galtarix.Eclipse.DataContract;

namespace Galtarix.Eclipse.EclipseStorage.Remote
{
    /// <summary>
    /// A capture server's notice that a batch was renamed.
    /// </summary>
    public class BatchRenamedCallBackArgs : EventArgs
    {
        public BatchRenamedCallBackArgs(BatchHeader oldBatch, BatchHeader batch)
        {
            OldBatch = oldBatch;
            Batch = batch;
        }

        public BatchHeader OldBatch { get; private set; }

        public BatchHeader Batch { get; private set; }
    }
}
