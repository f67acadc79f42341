namespace Galtarix.Eclipse.JobsManagement.KCECRelease
{
    public class KCECINFReader { }
}
