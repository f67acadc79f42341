namespace Galtarix.Eclipse.Tools
{
    public class ReleaseManager { }
}
