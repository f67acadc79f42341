namespace Galtarix.Eclipse.KCEC.Adapter
{
    public class ReleaseSetupDataAdapter { }
}
