namespace Galtarix.Eclipse.EclipseScanManagement
{
    public class EclipseScanManager { }
}
