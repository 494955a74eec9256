/*
 * Shows one shop's details by loading the XAML layout, then binding the page to a view model built
 * from the shop id and this page's navigation.
 */
using System;
using Jalnerel.Mobile.Pages.Menu;
using Jalnerel.Mobile.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Jalnerel.Mobile.Pages.Shops
{
    public partial class ShopDetailDroidPage : ShopDetailDroidPageXaml
    {
        public ShopDetailDroidPage(Guid id)
        {
            InitializeComponent();
            BindingContext = new ShopDetailViewModel(id, Navigation);
        }
    }
}
