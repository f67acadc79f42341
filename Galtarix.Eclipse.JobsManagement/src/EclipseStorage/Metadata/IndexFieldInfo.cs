using System;
using System.Collections.Generic;
using System.Drawing;
using Galtarix.VRS.UI.Common.DatabaseLookup.Entities.Data;

namespace Galtarix.Eclipse.EclipseStorage.Metadata
{
    /// <summary>
    /// The stored definition of an index field: what it holds, how its value is checked and
    /// defaulted, and where on which page it is read.
    /// </summary>
    [Serializable]
    public class IndexFieldInfo
    {
        public enum Type { StringValue, ChoiceList, DbLookup, ODBC, REGEX, Database }

        public Guid Id { get; set; } = Guid.NewGuid();

        public int FieldID { get; set; } = -1;

        public string Label { get; set; }

        public Type FieldType { get; set; }

        public string Format { get; set; } = String.Empty;

        public string Default { get; set; } = String.Empty;

        public bool Required { get; set; }

        public bool ReadOnly { get; set; }

        public bool Sticky { get; set; }

        public int MinimumLength { get; set; }

        public bool ShowInDocTitle { get; set; }

        public int OnPage { get; set; } = 1;

        public Point Offset { get; set; }

        public int ZoomScale { get; set; } = 100;

        public List<string> AvailableValues { get; set; } = new List<string>();

        public bool ChoiceListDbLookUp { get; set; }

        public LoadTableType LoadType { get; set; }

        /// <summary>
        /// Where a lookup field's values are looked up.
        /// </summary>
        public DataSourceObject DataSource { get; set; }

        public bool RequiredUpdateOCR { get; set; }

        public OCRZoneInfo ZoneInfo { get; set; } = new OCRZoneInfo(Guid.Empty, Rectangle.Empty, false);

        public ZonalOCRSettings OCRSetting { get; set; }
    }
}
