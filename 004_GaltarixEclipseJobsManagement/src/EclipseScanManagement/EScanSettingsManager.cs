namespace Galtarix.Eclipse.EclipseScanManagement
{
    public class EScanSettingsManager { }
}
