/*
 * Shows one coupon's details and a buy button. The purchase is delegated to a
 * SelectedCouponViewModel that holds the coupon.
 */
using System;
using Jalnerel.Models;
using Jalnerel.Mobile.ViewModels.Base;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Jalnerel.Mobile
{
    public partial class SelectedCouponPage
    {
        public SelectedCouponPage(PurchasableCouponModel purchaseCoupon)
        {
            InitializeComponent();
           
            // Coupon is assigned by the initializer after the view model's constructor runs.
            // BuyCommand reads it only when executed, so it is set in time.
            BindingContext = new SelectedCouponViewModel(Navigation){ Coupon = purchaseCoupon };

            Title =  purchaseCoupon.Name;
            lableDescription.Text = purchaseCoupon.Description;
            // The end value is taken as .Date, but both values are formatted as dd.MM.yyyy, so
            // only the date shows.
            lableDate.Text = String.Format("С {0} по {1}", purchaseCoupon.ActualStart.ToString("dd.MM.yyyy"), purchaseCoupon.ActualEnd.Date.ToString("dd.MM.yyyy"));
            // With "0.##", a price of 10 shows as "10", 12.5 as "12.5" and 3.456 as "3.46".
            lablePerice.Text = String.Format("{0} {1}", purchaseCoupon.Price.ToString("0.##"), "бал.");
            buyButton.IsEnabled = purchaseCoupon.EnableBuyButton;
            // The disabled button also gets a light grey background.
            if (!purchaseCoupon.EnableBuyButton)
            {
                buyButton.BackgroundColor = Color.LightGray;
            }
        }
    }
}
