namespace Galtarix.Eclipse.JobsManagement.Properties
{
    public class Resources { }
}
