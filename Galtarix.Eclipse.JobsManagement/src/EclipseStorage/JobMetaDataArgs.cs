namespace Galtarix.Eclipse.EclipseStorage
{
    /// <summary>
    /// Names the job metadata to read or write: the job, whether it is a template, the parts, the
    /// workstation whose session is meant, and a snapshot or validation script when one is.
    /// </summary>
    public class JobMetaDataArgs
    {
        public JobMetaDataArgs(string jobName, bool isTemplate)
        {
            JobName = jobName;
            IsTemplate = isTemplate;
        }

        public string JobName { get; private set; }

        public bool IsTemplate { get; private set; }

        public JobMetaData Type { get; set; }

        public string WorkStation { get; set; }

        public string SnapShot { get; set; }

        public string ScriptID { get; set; }
    }
}
