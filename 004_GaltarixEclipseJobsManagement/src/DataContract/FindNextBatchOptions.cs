namespace Galtarix.Eclipse.DataContract
{
    public class FindNextBatchOptions { }
}
