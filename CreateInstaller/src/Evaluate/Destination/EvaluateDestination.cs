/*
 * Evaluates a destination formula to a Windows path, adding folder choices to the standard
 * EvaluateText options. Evaluate saves the user and computer names for preview, builds the option
 * menu on the first call only, then defers to the base Evaluate. OptionValue lets the base class
 * answer first; when the base throws NotAStandardOptionException, this class validates or resolves
 * its own folder codes, returning null for validation and for codes it does not recognise.
 */
using CreateInstaller.Common;
using CreateInstaller.Common.Exceptions;
using System;
using System.Collections.Generic;
using System.IO;

namespace CreateInstaller.Evaluate.Destination
{
    public class EvaluateDestination : EvaluateText
    {
        /// <summary>
        /// Null until the first Evaluate(userName, computerName) call, so Options() returns null
        /// before then.
        /// </summary>
        private EvaluateOption[] m_EvaluateOptions;

        internal override string Label()
        {
            return "Destination";
        }

        internal override EvaluateOption[] Options()
        {
            return m_EvaluateOptions;
        }

        public EvaluateDestination(string[] normalized = null, Syntax syntax = Syntax.WindowsPath) : base(normalized, syntax) { }

        public string Evaluate(string userName, string computerName)
        {
            // The names are saved on every call, before the menu is built and the formula
            // evaluated.
            SaveStandardPreviewSettings(userName, computerName);
            // The menu is built once and reused by later calls.
            if (Options() is null)
                m_EvaluateOptions = FinalizeMenu(EvaluateOptions(), new Dictionary<Guid, string>());
            return Evaluate();
        }

        private EvaluateOption[] EvaluateOptions()
        {
            return new EvaluateOption[]
            {
                OptionClear, OptionSeparator,
                OptionLevelSeparator,
                OptionMyText,OptionSeparator,
                OptionPathApplicationData,
                OptionPathCDorreNia,
                OptionPathDorreNiaFolderScan,
                OptionPathDesktop,
                OptionPathDesktopDorreNia,
                OptionPathCDropBoxInstallers,
                OptionPathDocuments,
                OptionPathGaltarixExpressBin,
                OptionPathGaltarixExpressProgramData,
                OptionPathProgramFiles
            };
        }

        internal override string OptionValue(string[] parameters, OptionValueMode mode)
        {
            try
            {
                // Standard codes are handled by the base class; any other code arrives here
                // through NotAStandardOptionException.
                return base.OptionValue(parameters, mode);
            }
            catch (NotAStandardOptionException)
            {
                switch (mode)
                {
                    case OptionValueMode.ValidateParameters:
                        // Reading element 0 makes an empty parameter array fail with
                        // IndexOutOfRangeException before ValidateParametersNone runs.
                        string _ = parameters[0];
                        ValidateParametersNone(parameters);
                        break;
                    case OptionValueMode.Evaluate:
                        // Each folder code maps to a path, for example "FPDC" gives the desktop
                        // folder joined with "DorreNia"; a code not listed breaks out and returns
                        // null.
                        switch (parameters[0])
                        {
                            case "FPAD":
                                // CommonApplicationData is the all-users application data folder,
                                // not the per-user one.
                                return Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
                            case "FPDt":
                                return Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
                            case "FPDC":
                                return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory), "DorreNia");
                            case "FPDc":
                                // SpecialFolder.Personal is the user's Documents folder.
                                return Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                            case "FPKB":
                                return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles), @"Galtarix\Galtarix Express\bin");
                            case "FPKD":
                                return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), @"Galtarix\Galtarix Express");
                            case "FPPF":
                                return Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles);
                        }
                        break;
                }
            }
            // Reached after validation and for any unmatched folder code.
            return null;
        }
    }
}
