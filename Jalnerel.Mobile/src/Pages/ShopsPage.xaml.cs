/*
 * Shows a shop list whose view model receives the constructor flags; without favorites the third
 * child is removed, and each list selection is cleared at once.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Jalnerel.Mobile.Constants;
using Jalnerel.Mobile.ViewModels;

namespace Jalnerel.Mobile.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ShopsPage : ShopPageXaml
    {
        public ShopsPage(bool showFavorite, bool isChooseShop, Guid? RegionId = null)
        {
            InitializeComponent();

            if (isChooseShop)
            {
                // Choosing a shop overrides the caller, so the third child is always dropped
                // below.
                showFavorite = false;
            }

            BindingContext = new ShopsViewModel(showFavorite, Navigation, isChooseShop);
            ViewModel.RegionId = RegionId;

            if (!showFavorite)
            {
                Children.RemoveAt(2);
            }

            ShopListView.ItemSelected += HandleEventHandler;
        }

        void HandleEventHandler(object sender, SelectedItemChangedEventArgs e)
        {
            // Clearing the selection lets a tap on the same row raise ItemSelected again.
            ShopListView.SelectedItem = null;
        }
    }
}
