namespace Galtarix.Eclipse.DataContract
{
    public class ExportDataCollection { }
}
