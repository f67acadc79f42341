namespace Galtarix.Eclipse.EclipseStorage.Remote
{
    /// <summary>
    /// Names the job, or the batch of a job, that remote actions are aimed at. An empty batch path
    /// means the whole job.
    /// </summary>
    public class ActionTarget
    {
        public ActionTarget(string jobName)
            : this(jobName, string.Empty)
        {
        }

        public ActionTarget(string jobName, string batchPath)
        {
            JobName = jobName;
            BatchPath = batchPath ?? string.Empty;
        }

        public string JobName { get; private set; }

        public string BatchPath { get; private set; }
    }
}
