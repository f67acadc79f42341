namespace Galtarix.VRS.UI.Common.Tools
{
    public enum LogLevel2 { Error }
}
