namespace Galtarix.Eclipse.DataContract
{
    public class TransactionInfo { }
}
