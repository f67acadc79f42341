using System;

namespace Galtarix.Eclipse.EclipseTools
{
    /// <summary>
    /// The command line switches the application reads besides /job=, /batch= and the create
    /// batch ones.
    /// </summary>
    public static class CommandLineArgs
    {
        /// <summary>
        /// /disableexportconfirmation=1 turns the export confirmation off, =0 brings it back.
        /// </summary>
        public const string DisableExportConfirmation = "/disableexportconfirmation=";

        public static EnumDisableExportConfirmation GetDisableExportConfirmationByArgument(string[] args)
        {
            foreach (string arg in args)
            {
                if (!arg.StartsWith(DisableExportConfirmation, StringComparison.OrdinalIgnoreCase))
                    continue;
                string value = arg.Substring(DisableExportConfirmation.Length).Trim();
                if (value == "1")
                    return EnumDisableExportConfirmation.Disable;
                if (value == "0")
                    return EnumDisableExportConfirmation.ResetDisableOption;
            }
            return EnumDisableExportConfirmation.NotSpecified;
        }
    }
}
