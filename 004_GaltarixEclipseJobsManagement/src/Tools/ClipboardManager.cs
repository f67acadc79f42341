namespace Galtarix.Eclipse.Tools
{
    public class ClipboardManager { }
}
