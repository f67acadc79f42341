namespace Galtarix.Eclipse.EclipseTools
{
    public class WaitingDialogInfo : ICallbackResult { }
}
