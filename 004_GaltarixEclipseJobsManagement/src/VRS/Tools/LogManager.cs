namespace Galtarix.VRS.UI.Common.Tools
{
    public class LogManager { }
}
