// Stands in for Acr.BarCodes: draws a barcode with ZXing.Net and hands it back as a PNG stream.
using System;
using System.IO;
using ZXing;
using ZXing.Common;

namespace Acr.BarCodes
{
    public enum BarCodeFormat
    {
        CODE_128,
        EAN_13,
        QR_CODE
    }

    public enum ImageType
    {
        Png
    }

    public class BarCodeCreateConfiguration
    {
        public BarCodeFormat Format { get; set; }
        public string BarCode { get; set; }
        public int Width { get; set; }
        public int Height { get; set; }
        public int Margin { get; set; }
        public ImageType ImageType { get; set; }
    }

    public class BarCodes
    {
        public static BarCodes Instance { get; } = new BarCodes();

        /// <summary>Throws ArgumentException when BarCode is not valid for Format.</summary>
        public Stream Create(BarCodeCreateConfiguration config)
        {
            var writer = new BarcodeWriterPixelData
            {
                Format = ToZXing(config.Format),
                Options = new EncodingOptions { Width = config.Width, Height = config.Height, Margin = config.Margin }
            };
            var pixels = writer.Write(config.BarCode);
            return new MemoryStream(PngEncoder.EncodeBgra(pixels.Width, pixels.Height, pixels.Pixels));
        }

        private static BarcodeFormat ToZXing(BarCodeFormat format)
        {
            switch (format)
            {
                case BarCodeFormat.EAN_13: return BarcodeFormat.EAN_13;
                case BarCodeFormat.QR_CODE: return BarcodeFormat.QR_CODE;
                default: return BarcodeFormat.CODE_128;
            }
        }
    }
}
