namespace Galtarix.VRS.UI.Common.DatabaseLookup.Utils
{
    public static class DataHelper { }
}
