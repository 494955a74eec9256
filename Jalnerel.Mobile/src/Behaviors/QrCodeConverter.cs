/*
 * Turns a bound card code into a PNG QR code image source; a value that is not a non-empty string
 * gives null, and converting back throws.
 */
using System;
using System.Globalization;
using Acr.BarCodes;
using Xamarin.Forms;

namespace Jalnerel.Mobile.Behaviors
{
    /// <summary>
    /// Turns a card's code into the image of its QR code; an empty code gives no image.
    /// </summary>
    public class QrCodeConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var code = value as string;
            if (string.IsNullOrEmpty(code))
                return null;

            // FromStream keeps the factory, so the code is drawn when Xamarin.Forms reads the
            // stream, not during Convert.
            return ImageSource.FromStream(() => BarCodes.Instance.Create(new BarCodeCreateConfiguration
            {
                Format = BarCodeFormat.QR_CODE,
                BarCode = code,
                Width = 1000,
                Height = 1000,
                Margin = 2,
                ImageType = ImageType.Png
            }));
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
