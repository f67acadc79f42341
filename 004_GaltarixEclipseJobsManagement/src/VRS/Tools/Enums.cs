namespace Galtarix.VRS.UI.Common.Tools
{
    /// <summary>
    /// The level a log line is written with, from the most to the least severe.
    /// </summary>
    public enum LogLevel2
    {
        Critical,
        Error,
        Warning,
        Info,
        Public
    }
}
