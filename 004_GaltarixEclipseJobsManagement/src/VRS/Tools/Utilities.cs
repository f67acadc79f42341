namespace Galtarix.VRS.UI.Common.Tools
{
    public static class Utilities { }
}
