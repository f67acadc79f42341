namespace Galtarix.Eclipse.DataContract
{
    public class ExportResult { }
}
