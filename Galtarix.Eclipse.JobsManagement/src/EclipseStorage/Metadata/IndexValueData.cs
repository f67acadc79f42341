using System;

namespace Galtarix.Eclipse.EclipseStorage.Metadata
{
    /// <summary>
    /// The value a document holds for one index field, with its OCR confidence, zone and error.
    /// </summary>
    [Serializable]
    public class IndexValueData
    {
        public IndexValueData(Guid guid)
        {
            Id = guid;
        }

        public Guid Id { get; private set; }

        public string Value { get; set; }

        public int Confidence { get; set; }

        public bool IsOdbc { get; set; }

        public bool AutoIndexed { get; set; }

        public string ErrorMessage { get; set; }

        public OCRZoneInfo ZoneInfo { get; set; } = new OCRZoneInfo(Guid.Empty, System.Drawing.Rectangle.Empty, false);

        public IndexValueData Clone()
        {
            IndexValueData clone = (IndexValueData)MemberwiseClone();
            clone.ZoneInfo = ZoneInfo == null ? null : ZoneInfo.Clone();
            return clone;
        }
    }
}
