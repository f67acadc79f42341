using System;
using System.Collections.Generic;
using Galtarix.Eclipse.Base;

namespace Galtarix.Eclipse.EclipseStorage.Metadata
{
    /// <summary>
    /// The stored data of a document of a batch: its number, its pages and its index values, with
    /// the values worked out from them (auto-indexed values, barcodes, ODBC rows) and the errors
    /// its validation found.
    /// </summary>
    [Serializable]
    public class DocumentInfo : ICloneable
    {
        public int Number { get; set; }

        public int DocumentID { get; set; }

        public bool Selected { get; set; }

        public DateTime CreationDateTime { get; set; }

        public List<PageInfo> Pages { get; set; } = new List<PageInfo>();

        public SortedList<Guid, IndexValueData> IndexValues { get; set; } = new SortedList<Guid, IndexValueData>();

        public Dictionary<Guid, string> AutoIndexedValues { get; set; } = new Dictionary<Guid, string>();

        public Dictionary<PositionOnPage, CachedBarCode> CachedBarCodes { get; set; } = new Dictionary<PositionOnPage, CachedBarCode>();

        public SimplifiedDictionary<string, string> OdbcIndexValues { get; set; } = new SimplifiedDictionary<string, string>();

        public int SelectedOdbcIndex { get; set; }

        public Dictionary<Guid, int> IndexFieldUpdatedOCROnPage { get; set; } = new Dictionary<Guid, int>();

        public Dictionary<Guid, string> InvalidIndexFields { get; set; } = new Dictionary<Guid, string>();

        public Guid LastIndexedField { get; set; }

        public string ErrorMessage { get; set; }

        public Guid InvalidIndexFieldId { get; set; }

        /// <summary>
        /// A copy whose collections are copies; the values in them are shared.
        /// </summary>
        public object Clone()
        {
            DocumentInfo clone = (DocumentInfo)MemberwiseClone();
            clone.Pages = new List<PageInfo>(Pages);
            clone.IndexValues = new SortedList<Guid, IndexValueData>(IndexValues);
            clone.AutoIndexedValues = new Dictionary<Guid, string>(AutoIndexedValues);
            clone.CachedBarCodes = new Dictionary<PositionOnPage, CachedBarCode>(CachedBarCodes);
            clone.OdbcIndexValues = new SimplifiedDictionary<string, string>();
            foreach (KeyValuePair<string, string> value in OdbcIndexValues)
                clone.OdbcIndexValues.Add(value.Key, value.Value);
            clone.IndexFieldUpdatedOCROnPage = new Dictionary<Guid, int>(IndexFieldUpdatedOCROnPage);
            clone.InvalidIndexFields = new Dictionary<Guid, string>(InvalidIndexFields);
            return clone;
        }
    }
}
