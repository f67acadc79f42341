using System;
using System.Collections.Generic;
using Galtarix.Eclipse.EclipseTools;
using Galtarix.VRS.UI.Common.IOCR;

namespace Galtarix.Eclipse.EclipseStorage.Metadata
{
    /// <summary>
    /// How zonal OCR reads a job's or an index field's zones: the languages, the print type and
    /// its options, the confidence thresholds, and whether zones come from a template image or are
    /// remembered per document.
    /// </summary>
    [Serializable]
    public class ZonalOCRSettings
    {
        public List<string> Languages { get; set; } = new List<string>();

        public bool FastMode { get; set; }

        public OCRPrintType PrintType { get; set; }

        public FieldMarkingType ICRType { get; set; }

        public int CellCount { get; set; } = 1;

        public OCRContentType OCRContent { get; set; }

        public int IndexFieldConfidenceThreshold { get; set; }

        public double PageMatchingConfidenceThreshold { get; set; }

        public bool TemplateZones { get; set; }

        public bool MemorizeZones { get; set; }

        public ZonalOCRSettings Clone()
        {
            ZonalOCRSettings clone = (ZonalOCRSettings)MemberwiseClone();
            clone.Languages = new List<string>(Languages);
            return clone;
        }
    }
}
