using System;

namespace CreateInstaller.Common.Exceptions
{
    /// <summary>
    /// Thrown by EvaluateText.OptionValue for an option name it does not handle, so a derived
    /// evaluator handles it.
    /// </summary>
    public class NotAStandardOptionException : Exception
    {
    }
}
