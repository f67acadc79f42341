using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Galtarix.VRS.UI.Common.IOCR;
using Galtarix.VRS.UI.Common.IOCR.Exceptions;

namespace Galtarix.VRS.UI.Common.OCR
{
    /// <summary>
    /// Loads the OCR engine once per process (Debian's tesseract) and knows its languages.
    /// </summary>
    public class OCREngineLoader
    {
        private static readonly object s_Lock = new object();
        private static OCREngineLoader s_Instance;

        private TesseractOCREngine m_Engine;
        private List<OCRLanguage> m_Languages;

        private OCREngineLoader()
        {
        }

        public static OCREngineLoader GetInstance()
        {
            lock (s_Lock)
            {
                if (s_Instance == null)
                {
                    s_Instance = new OCREngineLoader();
                }
                return s_Instance;
            }
        }

        /// <summary>
        /// Throws LoadEngineException when the engine is not installed or has no language.
        /// </summary>
        public IOCREngine GetOCREngine()
        {
            lock (s_Lock)
            {
                if (m_Engine == null)
                {
                    List<OCRLanguage> languages = GetLanguages();
                    if (languages.Count == 0)
                    {
                        throw new LoadEngineException("The OCR engine (tesseract) has no recognition language installed.");
                    }
                    OCRLanguage english = languages.FirstOrDefault(l => l.Name == "eng");
                    m_Engine = new TesseractOCREngine(new OCREngineCapabilities(english ?? languages[0]));
                }
                return m_Engine;
            }
        }

        /// <summary>
        /// Lets the engine go when the application ends; the next GetOCREngine loads it again.
        /// </summary>
        public void Unload()
        {
            lock (s_Lock)
            {
                m_Engine = null;
                m_Languages = null;
            }
        }

        /// <summary>
        /// Finds an installed language by the engine's name for it ("eng") or by its display name
        /// ("English"), ignoring case; null when none matches.
        /// </summary>
        public OCRLanguage GetLanguage(string language)
        {
            if (string.IsNullOrEmpty(language))
            {
                return null;
            }
            lock (s_Lock)
            {
                return GetLanguages().FirstOrDefault(l =>
                    string.Equals(l.Name, language, StringComparison.OrdinalIgnoreCase) ||
                    string.Equals(l.DisplayName, language, StringComparison.OrdinalIgnoreCase));
            }
        }

        private List<OCRLanguage> GetLanguages()
        {
            if (m_Languages == null)
            {
                string output;
                try
                {
                    output = TesseractOCREngine.Run("--list-langs");
                }
                catch (Exception ex)
                {
                    throw new LoadEngineException("The OCR engine (tesseract) cannot be started: " + ex.Message);
                }

                // The first line names the data folder; each further line is a language, "osd"
                // being the page orientation data rather than a language.
                m_Languages = output.Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries)
                    .Skip(1)
                    .Select(l => l.Trim())
                    .Where(l => l.Length > 0 && l != "osd")
                    .Select(l => new OCRLanguage(l, GetDisplayName(l)))
                    .ToList();
            }
            return m_Languages;
        }

        /// <summary>
        /// Tesseract names languages by their ISO 639-2 code, optionally followed by a script
        /// ("chi_sim"); the English name of the matching culture is shown, or the code itself.
        /// </summary>
        private static string GetDisplayName(string name)
        {
            string code = name.Split('_')[0];
            CultureInfo culture = CultureInfo.GetCultures(CultureTypes.NeutralCultures)
                .FirstOrDefault(c => c.ThreeLetterISOLanguageName == code);
            if (culture == null)
            {
                return name;
            }
            return code == name ? culture.EnglishName : string.Format("{0} ({1})", culture.EnglishName, name.Substring(code.Length + 1));
        }
    }
}
