namespace Galtarix.Eclipse.JobsManagement
{
    public class DiskPage { }
}
