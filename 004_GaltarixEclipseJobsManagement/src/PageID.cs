namespace Galtarix.Eclipse.JobsManagement
{
    public class PageID { }
}
