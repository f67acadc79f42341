using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace Galtarix.Eclipse.EclipseStorage
{
    /// <summary>
    /// The elements an index field's default value may hold, written in brackets among plain
    /// text: [Date], [Time], [DocumentNumber], [PageCount], [Barcode n Page p],
    /// [BarcodeType n Page p], [Imprinted Page p] and [ODBC column]. The element mask is the list
    /// of elements offered for the current field.
    /// </summary>
    [Serializable]
    public class DefaultIndexValue
    {
        public const string Date = "Date";
        public const string Time = "Time";
        public const string DocumentNumber = "DocumentNumber";
        public const string PageCount = "PageCount";
        public const string Barcode = "Barcode";
        public const string BarcodeType = "BarcodeType";
        public const string Imprinted = "Imprinted";

        private static readonly Regex ElementPattern = new Regex(@"\[(?<name>\w+)(\s+(?<n>\d+))?(\s+Page\s+(?<page>\d+))?(\s+(?<column>[^\]]+))?\]");

        private List<string> _elementMask = new List<string>();

        /// <summary>
        /// The name of the database element; a default value that refers to it depends on the
        /// field's lookup row.
        /// </summary>
        public string Odbc { get; private set; } = "ODBC";

        public IList<string> ElementMask { get { return _elementMask; } }

        public void SetElementMask(IList<string> elementMask)
        {
            _elementMask = elementMask == null ? new List<string>() : new List<string>(elementMask);
        }

        /// <summary>
        /// Drops the database columns from the offered elements.
        /// </summary>
        public void ResetOdbc()
        {
            _elementMask.RemoveAll(element => element.StartsWith(Odbc, StringComparison.Ordinal));
        }

        public bool ContainsBarcode(string defaultValue)
        {
            foreach (Match match in Elements(defaultValue))
            {
                string name = match.Groups["name"].Value;
                if (name == Barcode || name == BarcodeType)
                    return true;
            }
            return false;
        }

        internal static MatchCollection Elements(string defaultValue)
        {
            return ElementPattern.Matches(defaultValue ?? String.Empty);
        }
    }
}
