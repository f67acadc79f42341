/*
 * Evaluates a master file-name formula. It offers the same profile name, description and version
 * codes as the file-name evaluator, plus a profile category code "PrCa". Evaluate saves the
 * preview names, builds the option menu once, then defers to the base Evaluate. OptionValue falls
 * back to these profile codes when the base class throws NotAStandardOptionException.
 * EvaluateMasterFileNamePreview hides each setter so that setting a profile value through it also
 * refreshes the preview on a FormulaControl.
 */
using CB_ProductInfo;
using CreateInstaller.Common;
using CreateInstaller.Common.Exceptions;
using CreateInstaller.Controls;
using System;
using System.Collections.Generic;

namespace CreateInstaller.Evaluate.MasterFilename
{
    public class EvaluateMasterFileName : EvaluateText
    {
        /// <summary>
        /// Placeholder values stand in until the caller sets the matching properties, so evaluation
        /// never lacks text for these codes.
        /// </summary>
        private string m_ProfileName = "Profile";
        private string m_ProfileDescription = "Description";
        private string m_ProfileVersion = "1.0";
        private string m_ProfileCategory = "Category";
        /// <summary>
        /// Null until the first Evaluate(userName, computerName) call, then reused.
        /// </summary>
        private EvaluateOption[] m_EvaluateOptions;

        internal override string Label()
        {
            return "Master File Name";
        }

        internal override EvaluateOption[] Options()
        {
            return m_EvaluateOptions;
        }

        public EvaluateMasterFileName(string[] normalized = null, Syntax syntax = Syntax.WindowsPath) : base(normalized, syntax) { }

        public string Evaluate(string userName, string computerName)
        {
            SaveStandardPreviewSettings(userName, computerName);
            // Built only on the first call; the saved names are refreshed on every call.
            if (Options() is null)
                m_EvaluateOptions = FinalizeMenu(EvaluateOptions(), new Dictionary<Guid, string>());
            return Evaluate();
        }

        internal string ProfileName { set { m_ProfileName = value; } }

        internal string ProfileDescription { set { m_ProfileDescription = value; } }

        internal string ProfileVersion { set { m_ProfileVersion = value; } }

        /// <summary>
        /// Write-only like the other profile properties; only OptionValue reads the field, for code
        /// "PrCa".
        /// </summary>
        internal string ProfileCategory { set { m_ProfileCategory = value; } }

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
                OptionProfileCategory
            };
        }

        internal override string OptionValue(string[] parameters, OptionValueMode mode)
        {
            try
            {
                // Standard codes return here; anything else raises NotAStandardOptionException and
                // is handled in the catch.
                return base.OptionValue(parameters, mode);
            }
            catch (NotAStandardOptionException)
            {
                switch (mode)
                {
                    case OptionValueMode.ValidateParameters:
                        // Only "PrVe" is checked with ValidateParameters0To1Int32 and bounds 0 and
                        // 1; "PrCa" and the other codes take no parameters.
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
                                // When no argument follows the code, "0" is passed to
                                // ConvertVersion with the stored version.
                                return ConvertVersion(1 < parameters.Length ? parameters[1] : "0", m_ProfileVersion);
                            case "PrCa":
                                return m_ProfileCategory;
                        }
                        break;
                }
            }
            // Null is returned after validation and for any unmatched code.
            return null;
        }
    }

    /// <summary>
    /// Because the properties are declared with new, setting them through an EvaluateMasterFileName
    /// reference stores the value without refreshing the preview.
    /// </summary>
    internal class EvaluateMasterFileNamePreview : EvaluateMasterFileName
    {
        private readonly FormulaControl m_Ui;

        public EvaluateMasterFileNamePreview(FormulaControl ui) : base(null, Syntax.WindowsPath) { m_Ui = ui; }

        internal new string ProfileName
        {
            set
            {
                base.ProfileName = value;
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

        internal new string ProfileCategory
        {
            set
            {
                // The category is stored before ShowPreview is called.
                base.ProfileCategory = value;
                m_Ui.ShowPreview();
            }
        }
    }
}
