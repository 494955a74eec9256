/*
 * Binds a RegionViewModel built from the page's Navigation, and keeps CrossGeolocator listening
 * only while the page is on screen.
 */
namespace Jalnerel.Mobile.Pages
{
    using System;
    using Jalnerel.Mobile.Localize;
    using Jalnerel.Mobile.ViewModels;
    using Xamarin.Forms;
    using Plugin.Geolocator;
    using Jalnerel.Mobile.Helpers;

    public partial class RegionPage : RegionPageXaml
    {
        public RegionPage()
        {
            this.InitializeComponent();
            this.BindingContext = new RegionViewModel(this.Navigation);
        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();

            // The IsListening guard stops a repeated appearance from starting a second session;
            // arguments are minimum time 2000, distance 50, no heading.
            if (!CrossGeolocator.Current.IsListening)
                await CrossGeolocator.Current.StartListeningAsync(2000, 50, false);
        }

        protected override async void OnDisappearing()
        {
            base.OnDisappearing();

            if (CrossGeolocator.Current.IsListening)
                await CrossGeolocator.Current.StopListeningAsync();
        }
    }
}
