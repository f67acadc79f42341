using System;

namespace Galtarix.Eclipse.EclipseStorage.Metadata
{
    /// <summary>
    /// A barcode value read from a document's page, kept with the document.
    /// </summary>
    [Serializable]
    public class CachedBarCode
    {
        public CachedBarCode(int position, int onPage, string value, BarcodeTypeFlags type)
        {
            Position = position;
            OnPage = onPage;
            Value = value;
            Type = type;
        }

        public int Position { get; private set; }

        public int OnPage { get; private set; }

        public string Value { get; private set; }

        public BarcodeTypeFlags Type { get; private set; }
    }
}
