namespace Galtarix.Eclipse.EclipseScanManagement
{
    public class EBackgroundCorrectionsManager { }
}
