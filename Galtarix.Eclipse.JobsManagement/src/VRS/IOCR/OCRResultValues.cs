namespace Galtarix.VRS.UI.Common.IOCR
{
    /// <summary>
    /// The text read from each zone of one OCR call and its confidence (0 to 100), both in the
    /// order the zones were given. The empty result has no entries.
    /// </summary>
    public class OCRResultValues
    {
        public OCRResultValues()
            : this(new string[0], new int[0])
        {
        }

        public OCRResultValues(string[] textValues, int[] confidenceValues)
        {
            TextValues = textValues;
            ConfidenceValues = confidenceValues;
        }

        public string[] TextValues { get; private set; }

        public int[] ConfidenceValues { get; private set; }
    }
}
