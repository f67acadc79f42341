namespace Galtarix.Eclipse.EclipseStorage.Metadata
{
    public class IndexFieldInfo { public enum Type { StringValue, ChoiceList, DbLookup, ODBC, REGEX, Database } }
}
