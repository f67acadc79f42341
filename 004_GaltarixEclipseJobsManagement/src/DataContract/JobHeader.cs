namespace Galtarix.Eclipse.DataContract
{
    public class JobHeader { }
}
