namespace Galtarix.Eclipse.JobsManagement
{
    public class JobBatchManager { }
}
