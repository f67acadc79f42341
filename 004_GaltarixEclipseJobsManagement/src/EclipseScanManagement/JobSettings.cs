namespace Galtarix.Eclipse.EclipseScanManagement
{
    public class JobSettings { }
}
