namespace Galtarix.VRS.UI.Common.IOCR
{
    /// <summary>
    /// A recognition language of the OCR engine: the engine's own name for it and the name shown
    /// to the user.
    /// </summary>
    public class OCRLanguage
    {
        public OCRLanguage(string name, string displayName)
        {
            Name = name;
            DisplayName = displayName;
        }

        public string Name { get; private set; }

        public string DisplayName { get; private set; }

        public override string ToString()
        {
            return DisplayName;
        }
    }
}
