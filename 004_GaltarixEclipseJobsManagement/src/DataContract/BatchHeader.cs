namespace Galtarix.Eclipse.DataContract
{
    public class BatchHeader { }
}
