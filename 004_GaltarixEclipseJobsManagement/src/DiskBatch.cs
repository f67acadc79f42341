namespace Galtarix.Eclipse.JobsManagement
{
    public class DiskBatch { }
}
