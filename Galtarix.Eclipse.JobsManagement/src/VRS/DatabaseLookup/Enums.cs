namespace Galtarix.VRS.UI.Common.DatabaseLookup.Entities.Data
{
    /// <summary>
    /// How a lookup table is read: Local loads the whole table once and looks values up in that
    /// copy; Remote asks the data source for each value.
    /// </summary>
    public enum LoadTableType { Local, Remote }
}
