/*
 * Lists the user's own coupons through a MyCouponsViewModel and opens a detail page for the tapped
 * one.
 */
using Jalnerel.Mobile.ViewModels.Base;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Jalnerel.Mobile
{
    public partial class MyCouponsPage
    {
        public MyCouponsPage()
        {
            InitializeComponent();
            // Set after InitializeComponent, so this title replaces any title the XAML sets.
            Title = "Мои купоны";
            BindingContext = new MyCouponsViewModel(Navigation);
        }
        void Handle_ItemTapped(object sender, Xamarin.Forms.ItemTappedEventArgs e)
        {
            // Clearing the selection lets the same coupon be tapped again after returning.
            this.listView.SelectedItem = null;
            // If the item is not a MyCouponModel, the as cast passes null to the new page.
            this.Navigation.PushAsync(new SelectedMyCoupons(e.Item as Jalnerel.Models.MyCouponModel));
        }
    }
}
