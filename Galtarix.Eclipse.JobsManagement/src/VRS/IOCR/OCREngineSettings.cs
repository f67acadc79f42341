using System.Collections.Generic;

namespace Galtarix.VRS.UI.Common.IOCR
{
    /// <summary>
    /// The settings an OCR engine reads zones with. The engine is shared, so settings stay as the
    /// last caller left them.
    /// </summary>
    public class OCREngineSettings
    {
        public OCREngineSettings()
        {
            Languages = new List<OCRLanguage>();
            PrintType = PrintTypeEnum.Machine;
            ICRFieldMarkingTypeEnum = FieldMarkingType.Unknown;
            ICRCellCount = 1;
            OCRContent = OCRContentType.Any;
        }

        /// <summary>
        /// The languages to read; none means the engine's default language.
        /// </summary>
        public List<OCRLanguage> Languages { get; private set; }

        public bool DoingZonalOCR { get; set; }

        public int UseDefaultsOfFRVersion { get; set; }

        public int JpegQualityForExportPDF { get; set; }

        public PrintTypeEnum PrintType { get; set; }

        public bool FastMode { get; set; }

        /// <summary>
        /// Hand print: the zone holds ICRCellCount characters written in the way
        /// ICRFieldMarkingTypeEnum names.
        /// </summary>
        public bool ICR { get; set; }

        public FieldMarkingType ICRFieldMarkingTypeEnum { get; set; }

        public int ICRCellCount { get; set; }

        public bool OCRAutoDetect { get; set; }

        /// <summary>
        /// Magnetic ink (cheque) fonts; either one limits the zone to digits.
        /// </summary>
        public bool MICR_CMC7 { get; set; }

        public bool MICR_E13B { get; set; }

        public OCRContentType OCRContent { get; set; }

        public int IndexFieldThresholdSetting { get; set; }
    }
}
