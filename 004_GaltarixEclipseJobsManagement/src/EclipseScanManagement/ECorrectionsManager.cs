namespace Galtarix.Eclipse.EclipseScanManagement
{
    public class ECorrectionsManager { }
}
