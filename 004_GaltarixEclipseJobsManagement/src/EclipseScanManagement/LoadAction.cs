namespace Galtarix.Eclipse.EclipseScanManagement
{
    public class LoadAction { }
}
