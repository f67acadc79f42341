namespace Galtarix.Eclipse.Toolkit.Pages
{
    public static class VrsSettingsManager { }
}
