/*
 * Evaluates a file-name formula, offering profile name, description and version on top of the
 * standard EvaluateText options. The profile values start as placeholder text and are replaced
 * through write-only properties, which OptionValue reads when the formula is evaluated. Evaluate
 * saves the preview names, builds the option menu on the first call, then defers to the base
 * Evaluate. EvaluateFileNamePreview redirects each property set to also refresh a FormulaControl
 * preview.
 */
using CB_ProductInfo;
using CreateInstaller.Common;
using CreateInstaller.Common.Exceptions;
using CreateInstaller.Controls;
using System;
using System.Collections.Generic;

namespace CreateInstaller.Evaluate.FileName
{
    public class EvaluateFileName : EvaluateText
    {
        /// <summary>
        /// Placeholders let a formula be evaluated and previewed before any profile has been
        /// assigned.
        /// </summary>
        private string m_ProfileName = "Profile";
        private string m_ProfileDescription = "Description";
        private string m_ProfileVersion = "1.0";
        /// <summary>
        /// Null until the first Evaluate call builds it; later calls reuse it.
        /// </summary>
        private EvaluateOption[] m_EvaluateOptions;

        internal override string Label()
        {
            return "File Name";
        }

        internal override EvaluateOption[] Options()
        {
            return m_EvaluateOptions;
        }

        public EvaluateFileName(string[] normalized = null, Syntax syntax = Syntax.WindowsPath) : base(normalized, syntax) { }

        public string Evaluate(string userName, string computerName)
        {
            SaveStandardPreviewSettings(userName, computerName);
            if (Options() is null)
                m_EvaluateOptions = FinalizeMenu(EvaluateOptions(), new Dictionary<Guid, string>());
            return Evaluate();
        }

        /// <summary>
        /// Write-only; the stored values are read only by OptionValue during evaluation.
        /// </summary>
        internal string ProfileName { set { m_ProfileName = value; } }

        internal string ProfileDescription { set { m_ProfileDescription = value; } }

        internal string ProfileVersion { set { m_ProfileVersion = value; } }

        private EvaluateOption[] EvaluateOptions()
        {
            return new EvaluateOption[]
            {
                OptionClear, OptionSeparator,
                OptionLevelSeparator,
                OptionMyText, OptionSeparator,OptionSeparator,
                OptionProfileName,
                OptionProfileDescription,
                OptionProfileVersionFull,
                OptionProfileVersionGlobal,
            };
        }
        internal override string OptionValue(string[] parameters, OptionValueMode mode)
        {
            try
            {
                // Profile codes are not standard, so the base throws NotAStandardOptionException
                // and the catch below handles them.
                return base.OptionValue(parameters, mode);
            }
            catch (NotAStandardOptionException)
            {
                switch (mode)
                {
                    case OptionValueMode.ValidateParameters:
                        // "PrVe" goes through ValidateParameters0To1Int32 with bounds 0 and 1;
                        // every other code goes through ValidateParametersNone.
                        if (parameters[0] == "PrVe")
                            ValidateParameters0To1Int32(parameters, 0, 1);
                        else
                            ValidateParametersNone(parameters);
                        break;
                    case OptionValueMode.Evaluate:
                        switch (parameters[0])
                        {
                            case "PrNa":
                                return m_ProfileName;
                            case "PrDe":
                                return m_ProfileDescription;
                            case "PrVe":
                                // With no argument, "0" is passed to ConvertVersion along with the
                                // stored version string.
                                return ConvertVersion(1 < parameters.Length ? parameters[1] : "0", m_ProfileVersion);
                        }
                        break;
                }
            }
            // Returned after validation and for codes not matched above.
            return null;
        }
    }

    /// <summary>
    /// The setters below hide, rather than override, the base ones, so the preview refresh only
    /// happens when the object is set through an EvaluateFileNamePreview reference.
    /// </summary>
    internal class EvaluateFileNamePreview : EvaluateFileName
    {
        private readonly FormulaControl m_Ui;

        public EvaluateFileNamePreview(FormulaControl ui) : base(null, Syntax.WindowsPath) { m_Ui = ui; }

        internal new string ProfileName
        {
            set
            {
                base.ProfileName = value;
                // The value is stored first, then the control is asked to refresh its preview.
                m_Ui.ShowPreview();
            }
        }

        internal new string ProfileDescription
        {
            set
            {
                base.ProfileDescription = value;
                m_Ui.ShowPreview();
            }
        }

        internal new string ProfileVersion
        {
            set
            {
                base.ProfileVersion = value;
                m_Ui.ShowPreview();
            }
        }
    }
}
