namespace Galtarix.Eclipse.JobsManagement.WorkflowSvc
{
    using System.ServiceModel;
    using Galtarix.Eclipse.DataContract;

    /// <summary>
    /// Contract of the capture server's workflow web service, which WorkflowServiceClient calls in
    /// the server modes. Standalone mode, the one the program runs in, does not call it.
    /// </summary>
    [ServiceContract(ConfigurationName = "WorkflowSvc.IWorkflowService")]
    public interface IWorkflowService
    {
        /// <summary>
        /// Moves a batch on to its next workflow step and returns its new header.
        /// </summary>
        [OperationContract]
        BatchHeader ProcessBatch(string connectionID, string jobName, string batchPath);

        /// <summary>
        /// Finds, and optionally locks, the next batch that matches the options; null when none.
        /// </summary>
        [OperationContract]
        BatchHeader FindNextBatch(string connectionID, FindNextBatchOptions options);

        [OperationContract]
        int AcquireJobID(string connectionID);

        /// <summary>
        /// Reserves docCount consecutive document ids and returns the first.
        /// </summary>
        [OperationContract]
        int AcquireDocumentIDs(string connectionID, int docCount);
    }
}
