namespace Galtarix.Eclipse.EclipseStorage
{
    public class JobScanSettings { }
}
