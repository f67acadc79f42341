using System;
using Galtarix.Eclipse.EclipseStorage.Metadata;

namespace Galtarix.Eclipse.Toolkit.Pages
{
    /// <summary>
    /// A barcode found on a page when it was scanned or imported.
    /// </summary>
    [Serializable]
    public class BarCodeResult
    {
        public BarCodeResult(string value, BarcodeTypeFlags barcodeType)
        {
            Value = value;
            BarcodeType = barcodeType;
        }

        public string Value { get; private set; }

        public BarcodeTypeFlags BarcodeType { get; private set; }
    }
}
