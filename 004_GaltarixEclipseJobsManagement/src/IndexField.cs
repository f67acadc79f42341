namespace Galtarix.Eclipse.JobsManagement
{
    public class IndexField { }
}
