namespace Galtarix.Eclipse.Tools
{
    public class PageRange { }
}
