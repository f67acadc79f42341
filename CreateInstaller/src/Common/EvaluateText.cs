/*
 * Turns formula text with brace-delimited placeholders into a normalized token array, turns that
 * array back into localized text, and evaluates it to a final string. Tokens alternate strictly
 * between fixed text at even positions and placeholder specs at odd positions, where a spec is a
 * tag followed by comma-separated parameters. Normalize, Localize, Formula, Evaluate and
 * ContainsTag all walk this alternation with an isFixed toggle. Derived classes supply Label and
 * Options and override OptionValue, which the base answers only for the user-name and
 * computer-name tags. The syntax mode decides three things: whether special folders become path
 * tags on normalize and turn back on localize, whether evaluated values have invalid characters
 * replaced with underscores, and whether separators are unified.
 */
using CreateInstaller.Common.Exceptions;
using CreateInstaller.Properties;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace CreateInstaller.Common
{
    abstract public class EvaluateText
    {
        /// <summary>
        /// Text leaves evaluated values untouched, while both path modes filter invalid characters,
        /// unify separators and trim the result.
        /// </summary>
        public enum Syntax
        {
            Text,
            WindowsPath,
            UnixPath,
        }

        internal Syntax m_Syntax;
        /// <summary>
        /// Parsed form of the constructor's normalized array, read only by the parameterless
        /// Evaluate; each entry is either a one-element fixed-text array or a split placeholder
        /// spec.
        /// </summary>
        private readonly IEnumerable<string[]> m_Formula;

        /// <summary>
        /// Returned for the UsNa tag; it stays null until SaveStandardPreviewSettings runs, so
        /// FinalizeMenu throws for a menu option with that tag before then.
        /// </summary>
        private string m_UserName;
        private string m_ComputerName;

        /// <summary>
        /// Marker for an escaped "{{" during splitting; Normalize rejects input that already
        /// contains 0x01 or 0x02, so these markers cannot collide with typed text.
        /// </summary>
        private static readonly string DoubleCtrlA = new string(new[] { '\x01', '\x01' });
        private static readonly string DoubleCtrlB = new string(new[] { '\x02', '\x02' });

        /// <summary>
        /// Used only to name the menu in FinalizeMenu's error message.
        /// </summary>
        internal abstract String Label();
        /// <summary>
        /// Menu list searched by name and tag in Normalize, Localize, TagPath and ExpandPathTag.
        /// </summary>
        internal abstract EvaluateOption[] Options();

        /// <summary>
        /// The three phases in which OptionValue is called: before a normalized spec is localized,
        /// after a typed spec is normalized (the override may rewrite parameters in place), and
        /// when producing a value.
        /// </summary>
        internal enum OptionValueMode
        {
            LocalizeParameters,
            ValidateParameters,
            Evaluate
        }

        /// <summary>
        /// In this base, every mode ends by throwing unless Evaluate is asked for UsNa or CoNa.
        /// NotAStandardOptionException marks a tag as unknown here, which lets an override tell
        /// "not a base tag" apart from a real error.
        /// </summary>
        internal virtual string OptionValue(string[] parameters, OptionValueMode mode)
        {
            switch (mode)
            {
                case OptionValueMode.LocalizeParameters:
                    {
                        string optionName = parameters[0];
                        throw new NotAStandardOptionException();
                    }
                case OptionValueMode.ValidateParameters:
                    if ("" == parameters[0]) throw new Exception("Missing parameter name.");
                    throw new NotAStandardOptionException();
                case OptionValueMode.Evaluate:
                    switch (parameters[0])
                    {
                        // Both UsNa and CoNa are null until SaveStandardPreviewSettings runs.
                        case "UsNa": return m_UserName;
                        case "CoNa": return m_ComputerName;
                        case "": throw new Exception("Missing parameter name.");
                        default: throw new NotAStandardOptionException();
                    }
                default:
                    throw new Exception("OptionValue: Unexpected mode: " + mode);
            }
        }

        internal EvaluateOption OptionSeparator = new EvaluateOption();
        /// <summary>
        /// Built with an empty tag, so FinalizeMenu never test-evaluates it and TagPath never picks
        /// it.
        /// </summary>
        internal EvaluateOption OptionClear = new EvaluateOption(null, Resources.Evaluate_Menu_00001_Clear, "", EvaluateOption.TypingMode.Replace);
        /// <summary>
        /// FinalizeMenu removes this entry from menus whose syntax is Text.
        /// </summary>
        internal EvaluateOption OptionLevelSeparator = new EvaluateOption(null, Resources.Evaluate_Menu_00002_LevelSeparator, EvaluateOption.TypingMode.Normal);
        internal EvaluateOption OptionMyText = new EvaluateOption(null, Resources.Evaluate_Menu_00003_MyText, EvaluateOption.TypingMode.Normal);
        internal EvaluateOption OptionBraces = new EvaluateOption(null, Resources.Evaluate_Menu_00004_Braces, EvaluateOption.TypingMode.Normal);
        /// <summary>
        /// Path-typed options with a tag are the candidates that TagPath and ExpandPathTag match
        /// against special folders. The tags FPAD, FPDt, FPDC, FPDc, FPKB, FPKD and FPPF are also
        /// the ones Evaluate filters as paths rather than as file names.
        /// </summary>
        internal EvaluateOption OptionPathApplicationData = new EvaluateOption(new[] { Resources.Evaluate_Menu_0000D_Path }, Resources.Evaluate_Menu_000D1_PathApplicationData, "FPAD", EvaluateOption.TypingMode.Path);
        internal EvaluateOption OptionPathCDorreNia = new EvaluateOption(new[] { Resources.Evaluate_Menu_0000D_Path }, Resources.Evaluate_Menu_000D2_PathCDorreNia, EvaluateOption.TypingMode.Path);
        internal EvaluateOption OptionPathDorreNiaFolderScan = new EvaluateOption(new[] { Resources.Evaluate_Menu_0000D_Path }, Resources.Evaluate_Menu_000D3_PathDorreNiaFolderScan, EvaluateOption.TypingMode.Path);
        internal EvaluateOption OptionPathCDropBoxInstallers = new EvaluateOption(new[] { Resources.Evaluate_Menu_0000D_Path }, Resources.Evaluate_Menu_000D4_PathCDropBowInstallers, EvaluateOption.TypingMode.Path);
        internal EvaluateOption OptionPathDesktop = new EvaluateOption(new[] { Resources.Evaluate_Menu_0000D_Path }, Resources.Evaluate_Menu_000D5_PathDesktop, "FPDt", EvaluateOption.TypingMode.Path);
        internal EvaluateOption OptionPathDesktopDorreNia = new EvaluateOption(new[] { Resources.Evaluate_Menu_0000D_Path }, Resources.Evaluate_Menu_000D6_PathDesktopDorreNia, "FPDC", EvaluateOption.TypingMode.Path);
        internal EvaluateOption OptionPathDocuments = new EvaluateOption(new[] { Resources.Evaluate_Menu_0000D_Path }, Resources.Evaluate_Menu_000D7_PathDocuments, "FPDc", EvaluateOption.TypingMode.Path);
        internal EvaluateOption OptionPathGaltarixExpressBin = new EvaluateOption(new[] { Resources.Evaluate_Menu_0000D_Path }, Resources.Evaluate_Menu_000D8_PathGaltarixExpressBin, "FPKB", EvaluateOption.TypingMode.Path);
        internal EvaluateOption OptionPathGaltarixExpressProgramData = new EvaluateOption(new[] { Resources.Evaluate_Menu_0000D_Path }, Resources.Evaluate_Menu_000D9_PathGaltarixExpressProgramData, "FPKD", EvaluateOption.TypingMode.Path);
        internal EvaluateOption OptionPathProgramFiles = new EvaluateOption(new[] { Resources.Evaluate_Menu_0000D_Path }, Resources.Evaluate_Menu_000DA_PathProgramFiles, "FPPF", EvaluateOption.TypingMode.Path);

        internal EvaluateOption OptionProfileName = new EvaluateOption(new[] { Resources.Evaluate_Menu_00006_Profile }, Resources.Evaluate_Menu_00061_ProfileName, "PrNa", EvaluateOption.TypingMode.Normal);
        internal EvaluateOption OptionProfileDescription = new EvaluateOption(new[] { Resources.Evaluate_Menu_00006_Profile }, Resources.Evaluate_Menu_00062_ProfileDescription, "PrDe", EvaluateOption.TypingMode.Normal);
        /// <summary>
        /// Both version entries carry the tag PrVe, so LocalizeValueName, which returns the first
        /// option with a matching tag, maps that tag back to whichever of the two comes first in
        /// Options().
        /// </summary>
        internal EvaluateOption OptionProfileVersionFull = new EvaluateOption(new[] { Resources.Evaluate_Menu_00006_Profile, Resources.Evaluate_Menu_00063_ProfileVersion }, Resources.Evaluate_Menu_00631_ProfileVersionFull, "PrVe", EvaluateOption.TypingMode.Normal);
        internal EvaluateOption OptionProfileVersionGlobal = new EvaluateOption(new[] { Resources.Evaluate_Menu_00006_Profile, Resources.Evaluate_Menu_00063_ProfileVersion }, Resources.Evaluate_Menu_00632_ProfileVersionMajor, "PrVe", EvaluateOption.TypingMode.Normal);
        internal EvaluateOption OptionProfileCategory = new EvaluateOption(new[] { Resources.Evaluate_Menu_00007_Product }, Resources.Evaluate_Menu_00071_ProductCategory, "PrCa", EvaluateOption.TypingMode.Normal);

        /// <summary>
        /// A null normalized array is treated as empty, which gives an empty formula that evaluates
        /// to an empty string.
        /// </summary>
        internal EvaluateText(string[] normalized, Syntax syntax)
        {
            m_Formula = Formula(normalized ?? new string[0]);
            m_Syntax = syntax;
        }

        /// <summary>
        ///     appliquer des actions sur la liste des options à afficher.
        /// </summary>
        /// <param name="menuOptions">Liste des options standards de Create Installer.</param>
        internal EvaluateOption[] FinalizeMenu(EvaluateOption[] menuOptions, IDictionary<Guid,string> fields = null)
        {
            // Builds the menu in two passes: it first filters the options, then test-evaluates
            // every tagged entry, so a menu whose option yields null fails early with the menu
            // label in the message. Exceptions thrown by OptionValue itself propagate unchanged.
            List<EvaluateOption> finalList = new List<EvaluateOption>();

            foreach (EvaluateOption evaluateOption in menuOptions)
            {
                // Every option is kept except the level separator in Text syntax; the path
                // syntaxes keep it.
                if (Syntax.Text != m_Syntax || (OptionLevelSeparator != evaluateOption))
                    finalList.Add(evaluateOption);
            }

            foreach (EvaluateOption option in finalList)
            {
                if (!string.IsNullOrEmpty(option.Tag))
                {
                    // When an option has Parameters, they are passed as a second element, which
                    // matches the shape Formula gives a spec token.
                    string result = OptionValue(string.IsNullOrEmpty(option.Parameters) ?
                        new[] { option.Tag } :
                        new[] { option.Tag, option.Parameters },
                        OptionValueMode.Evaluate);

                    if (null == result)
                        throw new Exception("Evaluate menu '" + Label() + "': option '" + option.Tag + "' can't be evaluated.");
                }
            }

            return finalList.ToArray();
        }

        /// <summary>
        ///     Saves UserName and ComputerName for the standard standalone Evaluate menu used in Preview mode only.
        /// </summary>
        /// <param name="userName">User Name to be used by then Standard Evaluate Menu in Preview mode.</param>
        /// <param name="computerName">Computer Name to be used by then Standard Evaluate Menu in Preview mode.</param>
        public void SaveStandardPreviewSettings(string userName, string computerName)
        {
            // These two values feed the UsNa and CoNa tags of the base OptionValue.
            m_UserName = userName;
            m_ComputerName = computerName;
        }

        /// <summary>
        ///     Evaluate predefined formula.
        /// </summary>
        /// <returns>Result of the evaluation.</returns>
        internal string Evaluate()
        {
            // Evaluates the formula that was parsed once in the constructor.
            return Evaluate(m_Formula);
        }

        /// <summary>
        ///     Evaluate formula from its textual representation.
        /// </summary>
        /// <param name="text">Textual representation of the formula.</param>
        /// <returns>Result of the evaluation.</returns>
        internal string Evaluate(string text)
        {
            // Runs the text through Normalize, so the same validation and path tagging apply as
            // for stored formulas, then evaluates the new formula; m_Formula is left untouched.
            return Evaluate(Formula(Normalize(text)));
        }

        /// <summary>
        ///     Convert localized string into normalized array.
        /// </summary>
        /// <param name="localized">Localized string.</param>
        /// <returns>Normalized string array.</returns>
        internal string[] Normalize(string localized)
        {
            // Characters 0x01 and 0x02 are reserved as escape markers in the steps below, so input
            // containing them is rejected outright.
            if (-1 != localized.IndexOfAny(new[] { '\x01', '\x02' }))
                throw new Exception("Invalid character.");

            localized = localized.Replace("{{", DoubleCtrlA); // each "{{" is replaced with two 0x01

            if (localized.Contains("}}"))
            {
                // Find each "}}", starting from right, and replace it with two 0x02,
                // hence preventing the next step (Split) to treat
                // "{ oooo } }} { pp } qqqq" like "{ oooo }}{ pp } qqqq".

                StringBuilder replacement = new StringBuilder(localized);
                // Scanning from the right pairs the braces from the right end. For "{x}}}", the
                // pair at index 3 becomes 0x02 0x02 and the next search window ends at index 2, so
                // the overlapping pair at 2 is never found. The split then gives "", "x" and an
                // escaped "}", which reads as placeholder x followed by a literal brace.
                int index = localized.Length;
                // The 0 <= guard stops the loop after a match at index 0, so LastIndexOf is never
                // called with -1.
                while (0 <= (index = index - 1) && (-1 != (index = localized.LastIndexOf("}}", index, StringComparison.InvariantCulture))))
                {
                    replacement[index] = replacement[index + 1] = '\x02';
                }
                localized = replacement.ToString();
            }

            // Path tagging runs after escaping, so the single braces that TagPath inserts are
            // split as a placeholder.
            if (Syntax.WindowsPath == m_Syntax)
            {
                localized = TagPath(localized);
            }

            // Input with balanced braces splits into fixed, spec, fixed and so on, which is always
            // an odd count. For example, "a{ UsNa }b" gives "a", " UsNa ", "b", while "a{b" gives
            // two tokens and is rejected.
            string[] tokens = localized.Split(new char[] { '{', '}' });
            if (0 == tokens.Length % 2) throw new Exception("Invalid value.");
            EvaluateOption[] options = Options();
            List<string> normalized = new List<string>();
            bool isFixed = true;
            foreach (string token in tokens)
            {
                // Escape markers turn back into single literal braces only in fixed text; the
                // normalized form stores braces unescaped.
                if (isFixed) normalized.Add(token.Replace(DoubleCtrlA, "{").Replace(DoubleCtrlB, "}"));
                else
                {
                    // All spaces are removed from a spec, including those inside parameters,
                    // before it is split on commas, so " Name , 2 " becomes "Name" and "2".
                    string[] parameters = token.Replace(" ", "").Split(new[] { ',' }).ToArray();
                    // The localized option name is replaced by its tag first. The override then
                    // validates the parameters and may rewrite them in place before they are
                    // joined back with commas.
                    parameters[0] = NormalizeValueName(options, parameters[0]);
                    OptionValue(parameters, OptionValueMode.ValidateParameters);
                    normalized.Add(string.Join(",", parameters.ToArray()));
                }
                isFixed = !isFixed;
            }
            return normalized.ToArray();
        }

        /// <summary>
        ///     Convert windows path into tagged path.
        /// </summary>
        /// <param name="value">Windows path.</param>
        /// <returns>Tagged path.</returns>
        internal string TagPath(string value)
        {
            // Only these four folders are candidates. The first folder whose path is a
            // case-insensitive prefix of the value, and that has a path-typed option evaluating to
            // exactly that folder, wins. For example, with Program Files at C:\Program Files,
            // "C:\Program Files\App" becomes "{ Name }\App", where Name is that option's
            // ValueName.
            Environment.SpecialFolder[] specialFolders =
            {
                Environment.SpecialFolder.CommonApplicationData,
                Environment.SpecialFolder.DesktopDirectory,
                Environment.SpecialFolder.Personal,
                Environment.SpecialFolder.ProgramFiles,
            };
            foreach (Environment.SpecialFolder specialFolder in specialFolders)
            {
                string folderPath = Environment.GetFolderPath(specialFolder);
                // GetFolderPath returns an empty string for a folder that does not exist, and that
                // case is skipped because an empty prefix would match every value.
                if (0 < folderPath.Length && 0 == string.Compare(folderPath, 0, value, 0, folderPath.Length, true))
                {
                    foreach (EvaluateOption option in Options())
                    {
                        if (EvaluateOption.TypingMode.Path == option.Typing && !string.IsNullOrEmpty(option.Tag))
                            if (folderPath == OptionValue(string.IsNullOrEmpty(option.Parameters) ?
                                new[] { option.Tag } :
                                new[] { option.Tag, option.Parameters }, OptionValueMode.Evaluate))
                        {
                            // The option's display name, not its tag, goes inside the braces,
                            // because Normalize later maps the name back to the tag.
                            return "{ " + option.ValueName + " }" + value.Substring(folderPath.Length);
                        }
                    }
                }
            }
            return value;
        }

        /// <summary>
        ///     Convert tagged path into Windows path.
        /// </summary>
        /// <param name="taggedPath">Tagged path.</param>
        /// <returns>Windows path.</returns>
        internal string ExpandPathTag(string taggedPath)
        {
            // Only a value that starts with a brace is considered. The tag name is the text up to
            // the first closing brace, with spaces removed and lowercased, and it is compared with
            // the names of path-typed options.
            if (0 < taggedPath.Length && '{' == taggedPath[0])
            {
                int endIndex = taggedPath.IndexOf('}');
                if (-1 != endIndex)
                {
                    string tagName = taggedPath.Substring(1).Split('}')[0].Replace(" ", "").ToLower();
                    foreach (EvaluateOption option in Options())
                    {
                        if (EvaluateOption.TypingMode.Path == option.Typing &&
                            !string.IsNullOrEmpty(option.Tag) &&
                            0 == string.Compare(tagName, option.ValueNameLower, StringComparison.CurrentCultureIgnoreCase))
                        {
                            // The option's evaluated folder is rebuilt from the first special
                            // folder, in the order Enum.GetValues returns them, whose path
                            // prefixes it case-insensitively, followed by whatever comes after the
                            // tag. For example, a value "c:\program files" and folder path
                            // "C:\Program Files" yield the folder's own spelling plus the rest. If
                            // no option or folder matches, the input is returned unchanged.
                            string value = OptionValue(string.IsNullOrEmpty(option.Parameters) ?
                                new[] { option.Tag } :
                                new[] { option.Tag, option.Parameters }, OptionValueMode.Evaluate);

                            foreach (object value1 in Enum.GetValues(typeof(Environment.SpecialFolder)))
                            {
                                Environment.SpecialFolder specialFolder = (Environment.SpecialFolder)value1;
                                string path = Environment.GetFolderPath(specialFolder);
                                if (!string.IsNullOrEmpty(path) && 0 == string.Compare(path, 0, value, 0, path.Length, true))
                                {
                                    // path tag up to next }
                                    return path + value.Substring(path.Length) + taggedPath.Substring(endIndex + 1);
                                }
                            }
                        }
                    }
                }
            }
            return taggedPath;
        }

        /// <summary>
        ///     Convert localized value into its normalized form.
        /// </summary>
        /// <param name="options">Localized options.</param>
        /// <param name="localizedValueName">Localized value to convert,.</param>
        /// <returns>Normalized value</returns>
        private static string NormalizeValueName(IEnumerable<EvaluateOption> options, string localizedValueName)
        {
            // Lowercases the typed name and looks for an exact match with each option's lower-case
            // name. The first match's tag is returned; an unknown name throws with the name as it
            // was typed.
            string normalizedValueName = localizedValueName.ToLower();
            foreach (EvaluateOption option in options)
            {
                if (0 == string.Compare(option.ValueNameLower, normalizedValueName, StringComparison.CurrentCulture))
                {
                    return option.Tag;
                }
            }
            throw new Exception("Invalid value: " + localizedValueName);
        }

        /// <summary>
        ///     Convert formula into its localized text representation.
        /// </summary>
        /// <param name="normalized">Formula.</param>
        /// <returns>Localized representation of the formula.</returns>
        internal string Localize(IEnumerable<string> normalized)
        {
            // Inverse of Normalize: literal braces are doubled again, each spec's tag is replaced
            // by its display name, and specs are rebuilt with spaces after commas. For example,
            // "x{", "TAG,1", "" becomes "x{{{ Name, 1 }" once OptionValue accepts the spec.
            EvaluateOption[] options = Options();
            string result = string.Empty;

            bool isFixed = true;
            foreach (string token in normalized)
            {
                if (isFixed) result += token.Replace("{", "{{").Replace("}", "}}");
                else
                {
                    string[] parameters = token.Split(',');
                    // Called before the name is localized, so the override still sees the tag in
                    // parameters[0]; it may rewrite later parameters in place, as
                    // LocalizeParametersGuid does when it swaps a GUID for its display text.
                    OptionValue(parameters, OptionValueMode.LocalizeParameters);
                    parameters[0] = LocalizeValueName(options, parameters[0]);
                    result += "{ " + string.Join(", ", parameters) + " }";
                }

                isFixed = !isFixed;
            }

            // Runs on the whole localized string, so only a path tag at the very start is expanded
            // back into a Windows path.
            if (Syntax.WindowsPath == m_Syntax)
            {
                result = ExpandPathTag(result);
            }
            return result;
        }

        /// <summary>
        ///     Convert normalized into its localized text representation.
        /// </summary>
        /// <param name="options">Localized options.</param>
        /// <param name="normalizedValueName">Normalized value to convert.</param>
        /// <returns>Localized text representation of the value.</returns>
        private static string LocalizeValueName(IEnumerable<EvaluateOption> options, string normalizedValueName)
        {
            // Matches the tag case-sensitively; the first option with that tag supplies the
            // display name, and an unknown tag throws.
            foreach (EvaluateOption option in options)
            {
                if (normalizedValueName == option.Tag)
                {
                    return option.ValueName;
                }
            }
            throw new Exception("Invalid tag: " + normalizedValueName);
        }

        /// <summary>
        ///     Convert normalized array into formula.
        /// </summary>
        /// <param name="normalized">Normalized array.</param>
        /// <returns>Formula.</returns>
        public IEnumerable<string[]> Formula(string[] normalized)
        {
            // Fixed tokens are wrapped without splitting, so commas in literal text survive; spec
            // tokens are split on commas into tag and parameters. For example, "a", "PrVe,1"
            // becomes ["a"], ["PrVe","1"].
            List<string[]> formula = new List<string[]>();
            bool isFixed = true;
            foreach (string token in normalized)
            {
                formula.Add(isFixed ? new[] { token } : token.Split(','));
                isFixed = !isFixed;
            }
            return formula.ToArray();
        }

        /// <summary>
        ///     Evaluate formula.
        /// </summary>
        /// <param name="formula">Formula to evaluate.</param>
        /// <returns>Result of the evaluation.</returns>
        protected string Evaluate(IEnumerable<string[]> formula)
        {
            // Each piece is filtered on its own before joining, so a separator inside one value is
            // judged against that value's filter only.
            string text = string.Empty;
            bool isFixed = true;
            foreach (string[] token in formula)
            {
                string value = isFixed ? token[0] : OptionValue(token, OptionValueMode.Evaluate);
                // Fixed text, IxVa and the folder-path tags lose only characters that are invalid
                // anywhere in a path, so their backslashes survive. Every other value loses
                // characters that are invalid in a file name, so in a path syntax a value "A/B"
                // becomes "A_B". In Text syntax both filters return the value unchanged.
                text += (isFixed || "IxVa" == token[0] || "FPAD" == token[0] || "FPDt" == token[0] || "FPDC" == token[0] || "FPDc" == token[0] || "FPKB" == token[0] || "FPKD" == token[0] || "FPPF" == token[0]) ? FilterPathName( value) : FilterFileName(value);
                isFixed = !isFixed;
            }

            switch (m_Syntax)
            {
                case Syntax.WindowsPath:
                case Syntax.UnixPath:
                    // Separators are unified to the syntax's style, leading spaces are removed,
                    // and trailing spaces, dots and both kinds of slash are stripped. For example,
                    // " C:/Out/Dir/." in WindowsPath becomes "C:\Out\Dir".
                    return ValidateSyntax(text).TrimStart(new[] { ' ' }).TrimEnd(new [] { ' ', '.', '\\', '/' });
                default:
                    return text;
            }
        }

        /// <summary>
        /// Each invalid file-name character is replaced by an underscore in turn.
        /// </summary>
        private string FilterFileName(string value)
        {
            switch (m_Syntax)
            {
                case Syntax.WindowsPath:
                case Syntax.UnixPath:
                    return Path.GetInvalidFileNameChars().Aggregate(value, (current, ch) => current.Replace(ch, '_'));
                default:
                    return value;
            }
        }

        /// <summary>
        /// Same as FilterFileName, but it uses the smaller set of characters that are invalid in a
        /// path.
        /// </summary>
        private string FilterPathName(string value)
        {
            switch (m_Syntax)
            {
                case Syntax.WindowsPath:
                case Syntax.UnixPath:
                    return Path.GetInvalidPathChars().Aggregate(value, (current, ch) => current.Replace(ch, '_'));
                default:
                    return value;
            }
        }

        /// <summary>
        /// Looks only at spec positions and compares just the tag, ignoring case and parameters.
        /// For example, the tag "PrVe" is found in "a", "prve,1", "b", but a fixed text "PrVe"
        /// never matches.
        /// </summary>
        public static bool ContainsTag(string[] normalized, string tag)
        {
            bool isFixed = true;
            foreach (string token in normalized)
            {
                if (!isFixed)
                {
                    string[] parameters = token.Split(',');
                    if (0 == string.Compare(tag, parameters[0], StringComparison.CurrentCultureIgnoreCase))
                        return true;
                }
                isFixed = !isFixed;
            }
            return false;
        }

        public static bool ContainsTag(string[] normalized, string[] tags)
        {
            // True if any listed tag is present; an empty list gives false.
            return tags.Any(tag => ContainsTag(normalized, tag));
        }

        protected void LocalizeParametersDate(string[] parameters)
        {
        }

        protected void LocalizeParametersTime(string[] parameters)
        {
        }

        protected void LocalizeParametersTimeEx(string[] parameters)
        {
        }

        /// <summary>
        /// Replaces a stored GUID parameter with its dictionary text for display. A spec without
        /// exactly one parameter, a malformed GUID or an unknown key leaves the parameters
        /// unchanged, because every failure is caught and ignored.
        /// </summary>
        protected void LocalizeParametersGuid(string[] parameters, IDictionary<Guid, string> guids)
        {
            try
            {
                if (2 == parameters.Length)
                {
                    parameters[1] = guids[new Guid(parameters[1])];
                }
            }
            catch (Exception)
            {
            }
        }

        internal string ValidateSyntax(string text)
        {
            return ValidateSyntax(text, m_Syntax);
        }

        /// <summary>
        /// Only unifies separators: WindowsPath turns every / into \, UnixPath does the reverse,
        /// and Text returns the input as it is.
        /// </summary>
        internal static string ValidateSyntax(string text, Syntax syntax)
        {
            switch (syntax)
            {
                case Syntax.WindowsPath:
                    return text.Replace('/', '\\');
                case Syntax.UnixPath:
                    return text.Replace('\\', '/');
                default:
                    return text;
            }
        }

        protected void ValidateParametersNone(string[] parameters)
        {
            // parameters[0] is the tag, so the lengths checked here and below count it; a length
            // of 1 means no parameter.
            if (1 < parameters.Length)
                throw new Exception(parameters[0] + " has no parameter.");
        }

        protected void ValidateParameters0To2(string[] parameters)
        {
            // A length of up to 3 allows the tag plus at most two parameters.
            if (3 < parameters.Length)
                throw new Exception(parameters[0] + " requires only up to two parameters.");
        }

        protected void ValidateParameters0To1Int32(string[] parameters, int mini, int maxi)
        {
            if (2 < parameters.Length)
                throw new Exception(parameters[0] + " requires only up to one parameter.");
            // The optional numeric parameter is range-checked only when it is present.
            if (1 < parameters.Length)
                ValidateParameterInt32(parameters, 1, mini, maxi);
        }

        protected void ValidateParameters1Int32(string[] parameters, int mini, int maxi)
        {
            if (2 != parameters.Length)
                throw new Exception(parameters[0] + " requires one and only one parameter.");
            ValidateParameterInt32(parameters, 1, mini, maxi);
        }

        private void ValidateParameterInt32(string[] parameters, int parameterIndex, int mini, int maxi)
        {
            // Convert.ToInt32 throws for non-numeric text or for values outside Int32, before the
            // range check runs. The range is inclusive: with mini 1 and maxi 3, "3" passes and "4"
            // fails with a message naming parameter 1.
            int value = Convert.ToInt32(parameters[parameterIndex]);
            if (value < mini || maxi < value)
                throw new Exception(string.Format("{0}: Parameter {1} must be a number from {2} to {3}.", parameters[0], parameterIndex, mini, maxi));
        }

        protected void ValidateParametersDate(string[] parameters)
        {
            string[] validFormat =
            {
                "System",
                "DDMMYYYY",
                "MMDDYYYY",
                "YYYYMMDD",
                "JJJ",
                "YYJJJ",
                "DD",
                "DDD",
                "MM",
                "MMM",
                "YY",
                "YYYY",
            };
            // Requires exactly one parameter, and it must equal one of these codes including case;
            // ConvertDate handles the same list.
            if (2 != parameters.Length || !validFormat.Contains(parameters[1]))
                throw new Exception(parameters[0] + ": Missing or invalid parameter.");
        }

        protected string ConvertDate(string format, DateTime date, bool isUtc)
        {
            // When isUtc is set, the date is converted to local time first; otherwise it is
            // formatted as given.
            DateTime value = isUtc ? date.ToLocalTime() : date;
            switch (format)
            {
                case "System":
                    return value.ToShortDateString();
                case "DDMMYYYY":
                    return value.ToString("ddMMyyyy");
                case "MMDDYYYY":
                    return value.ToString("MMddyyyy");
                case "YYYYMMDD":
                    return value.ToString("yyyyMMdd");
                case "JJJ":
                    return String.Format("{0:D3}", value.DayOfYear);
                case "YYJJJ":
                    // YYJJJ puts the two-digit year before the three-digit day of year, so year %
                    // 100 = 7 and day 36 give "07036".
                    return String.Format("{1:D2}{0:D3}", value.DayOfYear, value.Year % 100);
                case "DD":
                    return value.ToString("dd");
                case "DDD":
                    // DDD and MMM give abbreviated day and month names in the current culture.
                    return value.ToString("ddd");
                case "MM":
                    return value.ToString("MM");
                case "MMM":
                    return value.ToString("MMM");
                case "YY":
                    return value.ToString("yy");
                case "YYYY":
                    return value.ToString("yyyy");
                default:
                    throw new Exception("Invalid date format: " + format);
            }
        }

        protected void ValidateParametersTime(string[] parameters)
        {
            string[] validFormat =
            {
                "System",
                "HHmmss",
                "hhmmsstt",
                "HH",
                "hh",
                "mm",
                "ss",
                "tt",
            };
            // Same rule as for dates: exactly one parameter from this list, matched with its case.
            if (2 != parameters.Length || !validFormat.Contains(parameters[1]))
                throw new Exception(parameters[0] + ": Missing or invalid parameter.");
        }

        protected void ValidateParametersTimeEx(string[] parameters)
        {
            string[] validFormat =
            {
                "System",
                "HHmmss",
                "hhmmsstt",
                "HH",
                "hh",
                "mm",
                "ss",
                "tt",
                "TZ"
            };
            // Adds TZ to the time formats; it is handled by ConvertTimeEx only.
            if (2 != parameters.Length || !validFormat.Contains(parameters[1]))
                throw new Exception(parameters[0] + ": Missing or invalid parameter.");
        }

        protected string ConvertTime(string format, DateTime date)
        {
            // The input always goes through ToLocalTime, which treats a value of unspecified kind
            // as UTC; ConvertTimeEx instead formats its value as passed.
            DateTime value = date.ToLocalTime();
            switch (format)
            {
                case "System":
                    return value.ToLongTimeString();
                case "HHmmss":
                    return value.ToString("HHmmss");
                case "hhmmsstt":
                    return value.ToString("hhmmsstt");
                case "HH":
                    return value.ToString("HH");
                case "hh":
                    return value.ToString("hh");
                case "mm":
                    return value.ToString("mm");
                case "ss":
                    return value.ToString("ss");
                case "tt":
                    return value.ToString("tt");
                default:
                    throw new Exception("Invalid time format: " + format);
            }
        }

        protected string ConvertTimeEx(string format, DateTime value, string timeZone)
        {
            switch (format)
            {
                case "System":
                    return value.ToLongTimeString();
                case "HHmmss":
                    return value.ToString("HHmmss");
                case "hhmmsstt":
                    return value.ToString("hhmmsstt");
                case "HH":
                    return value.ToString("HH");
                case "hh":
                    return value.ToString("hh");
                case "mm":
                    return value.ToString("mm");
                case "ss":
                    return value.ToString("ss");
                case "tt":
                    return value.ToString("tt");
                case "TZ":
                    // TZ returns the caller's time-zone text rather than anything derived from the
                    // value.
                    return timeZone;
                default:
                    throw new Exception("Invalid time format: " + format);
            }
        }

        /// <summary>
        /// Accepts either a parameter that parses as a GUID present in the dictionary, or text
        /// equal to a dictionary value with its spaces removed, since Normalize has already
        /// stripped spaces from the spec. In the second case the parameter is rewritten in place to
        /// the GUID string that Normalize then stores. Every failure, including the throw just
        /// below, ends in the outer catch's "invalid parameter" message.
        /// </summary>
        protected void ValidateParametersGuid(string[] parameters, IDictionary<Guid, string> guids)
        {
            try
            {
                if (2 == parameters.Length)
                {
                    try
                    {
                        // A parse failure is ignored here so that the lookup by display text can
                        // still run.
                        if (guids.Keys.Contains(new Guid(parameters[1])))
                        {
                            return;
                        }
                    }
                    catch (Exception)
                    {
                    }
                    foreach (KeyValuePair<Guid, string> pair in guids)
                    {
                        if (parameters[1] == pair.Value.Replace(" ", ""))
                        {
                            parameters[1] = pair.Key.ToString();
                            return;
                        }
                    }
                }
                throw new Exception(parameters[0] + ": Missing or invalid parameter.");
            }
            catch (Exception)
            {
                throw new Exception(parameters[0] + ": invalid parameter.");
            }
        }

        /// <summary>
        /// Format "0" returns the text as it is. Format "1" keeps only major.minor: non-digit,
        /// non-dot characters become dots, runs of dots collapse, and the ".0.0.0.0" padding
        /// guarantees two parts. For example, "v2.5-beta" gives "2.5" and "3" gives "3.0".
        /// </summary>
        protected string ConvertVersion(string format, string value)
        {
            switch (format)
            {
                case "0":
                    return value;
                case "1":
                    string[] split = Regex.Replace(Regex.Replace(value + ".0.0.0.0", "[^0-9.]", "."), "[.]{2,}", ".").Trim(new[] { '.' }).Split('.');
                    Array.Resize(ref split, 2);
                    return new Version(string.Join(".", split)).ToString();
                default:
                    throw new Exception("Invalid version format: " + format);
            }
        }
    }
}
