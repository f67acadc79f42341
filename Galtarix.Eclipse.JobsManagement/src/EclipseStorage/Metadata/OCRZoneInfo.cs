using System;
using System.Collections.Generic;
using System.Drawing;

namespace Galtarix.Eclipse.EclipseStorage.Metadata
{
    /// <summary>
    /// The zone of a page that an index value was read from, the image it was drawn on and the
    /// OCR languages used.
    /// </summary>
    [Serializable]
    public class OCRZoneInfo
    {
        public OCRZoneInfo(Guid zoneId, Rectangle zone, bool clip)
        {
            ZoneId = zoneId;
            Zone = zone;
            Clip = clip;
        }

        public Guid ZoneId { get; set; }

        public Rectangle Zone { get; set; }

        public bool Clip { get; set; }

        public bool Processed { get; set; }

        public string Image { get; set; }

        public DateTime CreationDateTime { get; set; }

        public List<string> Languages { get; set; } = new List<string>();

        /// <summary>
        /// True when the zone was drawn on another image than the one given.
        /// </summary>
        public bool IsImageModified(string outputFileName)
        {
            return !String.Equals(Image, outputFileName, StringComparison.OrdinalIgnoreCase);
        }

        public OCRZoneInfo Clone()
        {
            OCRZoneInfo clone = (OCRZoneInfo)MemberwiseClone();
            clone.Languages = new List<string>(Languages);
            return clone;
        }
    }
}
