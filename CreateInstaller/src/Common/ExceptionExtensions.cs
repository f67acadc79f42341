using System;

namespace CreateInstaller.Common
{
    internal static class ExceptionExtensions
    {
        /// <summary>
        /// Shows the exception in RalritorMessageBox, with "More..." for the details.
        /// </summary>
        internal static void Show(this Exception exc, string caption)
        {
            RalritorMessageBox.Show(exc, caption);
        }
    }
}
