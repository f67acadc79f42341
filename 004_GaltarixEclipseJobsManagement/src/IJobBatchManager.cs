namespace Galtarix.Eclipse.JobsManagement
{
    public interface IJobBatchManager { }
}
