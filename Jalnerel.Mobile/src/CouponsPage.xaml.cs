/*
 * Binds the coupon list page to a CouponsViewModel and opens a SelectedCouponPage for the tapped
 * coupon.
 */
using Jalnerel.Mobile.ViewModels.Base;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Jalnerel.Mobile
{
    public partial class CouponsPage
    {
        public CouponsPage()
        {
            InitializeComponent();
            BindingContext = new CouponsViewModel(Navigation);
        }
        void Handle_ItemTapped(object sender, Xamarin.Forms.ItemTappedEventArgs e)
        {
            // Clearing the selection removes the highlight and lets the same row be tapped again.
            this.listView.SelectedItem = null;
            this.Navigation.PushAsync(new SelectedCouponPage(e.Item as Jalnerel.Models.PurchasableCouponModel));
        }
        
    }
}
