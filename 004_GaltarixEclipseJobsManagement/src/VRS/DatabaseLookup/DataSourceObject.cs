namespace Galtarix.VRS.UI.Common.DatabaseLookup.Entities.Data
{
    public class DataSourceObject { }
}
