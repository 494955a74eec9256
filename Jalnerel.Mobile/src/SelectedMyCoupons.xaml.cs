/*
 * Shows one owned coupon: its name, its start–end label, and a barcode image generated from the
 * coupon number.
 */
using System.IO;
using Acr.BarCodes;
using Jalnerel.Models;
using Xamarin.Forms;

namespace Jalnerel.Mobile
{
    public partial class SelectedMyCoupons : ContentPage
    {
        public SelectedMyCoupons(MyCouponModel coupon)
        {
            InitializeComponent();

            Title = "Купон";
            nameLable.Text = coupon.Name;
            dateLable.Text = coupon.StartAndEndDate;
            // FromStream takes a factory, so the barcode is built when the image asks for its
            // stream, not while the constructor runs, and each call to the factory builds a new
            // stream.
            barCodeImage.Source = ImageSource.FromStream(() =>
            {
                // Code 128 is the starting value, so code 1 (NONE), code 3 and any unknown value
                // all render as Code 128. For example, code 2 gives EAN-13 and code 4 gives QR.
                var type = BarCodeFormat.CODE_128;
                switch (coupon.BarcodeVisualizationTypeCode)
                {
                    case (int)BarCodeType.EAN13:
                        type = BarCodeFormat.EAN_13;
                        break;
                    case (int)BarCodeType.CODE128:
                        type = BarCodeFormat.CODE_128;
                        break;
                    case (int)BarCodeType.QRCODE:
                        type = BarCodeFormat.QR_CODE;
                        break;
                }
                var barcodeStream = BarCodes.Instance.Create(new BarCodeCreateConfiguration
                {
                    Format = type,
                    BarCode = coupon.Number,
                    Width = 1000,
                    Height = 1000,
                    Margin = 2,
                    ImageType = ImageType.Png
                });
                return barcodeStream;
            });
        }

        /// <summary>
        /// These numbers are compared against BarcodeVisualizationTypeCode, so changing them
        /// changes which format a coupon is drawn in.
        /// </summary>
        enum BarCodeType
        {
            NONE = 1,
            EAN13 = 2,
            CODE128 = 3,
            QRCODE = 4
        }
    }
}
