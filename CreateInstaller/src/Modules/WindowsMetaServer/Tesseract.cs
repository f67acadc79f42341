using System;
using System.Globalization;
using System.IO;
using System.Linq;

namespace CreateInstaller.Modules.WindowsMetaServer
{
    /// <summary>
    /// The OCR languages installed with the Searchable PDF program.
    /// </summary>
    internal static class Tesseract
    {
        /// <summary>
        /// One {id, name} pair for each language file in the tessdata folder the build copies
        /// from, for example {"eng", "English"} for eng.traineddata. osd.traineddata is not a
        /// language; an id no culture knows is its own name.
        /// </summary>
        internal static string[][] Languages()
        {
            // Made absolute: Mono has no Program Files folder, and lists a relative folder with
            // backslashes as missing.
            var tessdataFolder = Path.GetFullPath(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles), @"DorreNia\Programs\SearchablePdf\tessdata"));
            var cultures = CultureInfo.GetCultures(CultureTypes.NeutralCultures);
            return Directory.GetFiles(tessdataFolder, "*.traineddata", SearchOption.TopDirectoryOnly)
                .Select(Path.GetFileNameWithoutExtension)
                .Where(id => "osd" != id)
                .OrderBy(id => id)
                .Select(id => new[] { id, cultures.FirstOrDefault(culture => culture.ThreeLetterISOLanguageName == id.Split('_')[0])?.EnglishName ?? id })
                .ToArray();
        }
    }
}
