namespace Galtarix.Eclipse.JobsManagement
{
    public class ExportDataItem { }
}
