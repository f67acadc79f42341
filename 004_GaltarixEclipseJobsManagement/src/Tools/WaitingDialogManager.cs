namespace Galtarix.Eclipse.Tools
{
    public class WaitingDialogManager { }
}
