using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Galtarix.Eclipse.EclipseStorage.Metadata;
using ZXing;
using ZXing.Common;

namespace Galtarix.Eclipse.Toolkit
{
    /// <summary>
    /// A barcode found on a page: its type, its value and where it lies on the page (in pixels).
    /// A new instance is the "no barcode" value: no type, no value.
    /// </summary>
    [Serializable]
    public class BarcodeDetected
    {
        private static readonly Dictionary<BarcodeFormat, BarcodeTypeFlags> s_Types = new Dictionary<BarcodeFormat, BarcodeTypeFlags>
        {
            { BarcodeFormat.CODE_128, BarcodeTypeFlags.Code128_GS1128 },
            { BarcodeFormat.CODE_39, BarcodeTypeFlags.Code39 },
            { BarcodeFormat.EAN_13, BarcodeTypeFlags.EAN13 },
            { BarcodeFormat.EAN_8, BarcodeTypeFlags.EAN8 },
            { BarcodeFormat.ITF, BarcodeTypeFlags.I2OF5 },
            { BarcodeFormat.MAXICODE, BarcodeTypeFlags.MaxiCode },
            { BarcodeFormat.PDF_417, BarcodeTypeFlags.PDF417 },
            { BarcodeFormat.QR_CODE, BarcodeTypeFlags.QRCode },
            { BarcodeFormat.UPC_A, BarcodeTypeFlags.UPCA },
            { BarcodeFormat.UPC_E, BarcodeTypeFlags.UPCE },
        };

        public BarcodeTypeFlags BarcodeType { get; set; }

        public string Value { get; set; }

        public int X { get; set; }

        public int Y { get; set; }

        public int Width { get; set; }

        public int Height { get; set; }

        /// <summary>
        /// Reads the barcodes of the first page of an image file (ZXing.Net). A linear barcode's
        /// area is the line it was read along, one pixel high.
        /// </summary>
        internal static List<BarcodeDetected> Read(string imageFile)
        {
            List<BarcodeDetected> barcodes = new List<BarcodeDetected>();
            BarcodeReader reader = new BarcodeReader();
            reader.AutoRotate = true;
            reader.Options = new DecodingOptions { TryHarder = true };
            Result[] results;
            using (Bitmap bitmap = new Bitmap(imageFile))
            {
                results = reader.DecodeMultiple(bitmap);
            }
            if (results == null)
            {
                return barcodes;
            }
            foreach (Result result in results)
            {
                BarcodeDetected barcode = new BarcodeDetected();
                BarcodeTypeFlags type;
                barcode.BarcodeType = s_Types.TryGetValue(result.BarcodeFormat, out type) ? type : BarcodeTypeFlags.None;
                barcode.Value = result.Text;
                if (result.ResultPoints != null && result.ResultPoints.Length > 0)
                {
                    float left = result.ResultPoints.Min(point => point.X);
                    float top = result.ResultPoints.Min(point => point.Y);
                    barcode.X = (int)left;
                    barcode.Y = (int)top;
                    barcode.Width = Math.Max(1, (int)Math.Ceiling(result.ResultPoints.Max(point => point.X) - left));
                    barcode.Height = Math.Max(1, (int)Math.Ceiling(result.ResultPoints.Max(point => point.Y) - top));
                }
                barcodes.Add(barcode);
            }
            return barcodes;
        }
    }
}
