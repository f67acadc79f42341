namespace Galtarix.Eclipse.EclipseScanManagement
{
    public class ECorrectionsSettingsUndoData { }
}
