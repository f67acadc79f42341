namespace Galtarix.VRS.UI.Common.DatabaseLookup.Entities.Data
{
    public enum LoadTableType { Local }
}
