namespace Galtarix.Eclipse.DataContract
{
    public class FaultData { }
}
