namespace Galtarix.Eclipse.EclipseTools
{
    public class AppSettingsManager { }
}
