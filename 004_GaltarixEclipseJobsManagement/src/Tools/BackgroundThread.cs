namespace Galtarix.Eclipse.Tools
{
    public class BackgroundThread { }
}
