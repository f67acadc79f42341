namespace Galtarix.Eclipse.Tools
{
    public class KCECReleaseManager { }
}
