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

    /// <summary>
    /// The parts of a ribbon item's supertip: Content is its text, Tail a line below it, and
    /// STP_Normal the text as a whole (Content, then Tail).
    /// </summary>
    public enum SupertipType
    {
        STP_Normal,
        Content,
        Tail
    }
}
