/*
 * Profile page that builds its view model from its own Navigation and, while visible, shows each
 * string sent under "DISPLAY_ALERT" as an error alert.
 */
using System;
using Jalnerel.Mobile.Localize;
using Jalnerel.Mobile.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Jalnerel.Mobile.Pages
{
    public partial class MyProfilePage : Pages.MyProfilePageXaml
    {
        public MyProfilePage()
        {
            AnonymAccessEnable = false;
            InitializeComponent();
            BindingContext = new MyProfileViewModel(Navigation);
        }

        protected override void OnAppearing()
        {
            Xamarin.Forms.MessagingCenter.Subscribe<string>(this, "DISPLAY_ALERT", sender =>
            {
                // MessagingCenter runs handlers on the sending thread, so the alert is moved to
                // the UI thread.
                Device.BeginInvokeOnMainThread(async () =>
                {
                    await DisplayAlert(AppResources.TextError, sender, "OK");
                });
            });

            base.OnAppearing();
        }

        protected override void OnDisappearing()
        {
            // Pairs with the subscription in OnAppearing, so a hidden page raises no alerts and
            // handlers don't pile up.
            Xamarin.Forms.MessagingCenter.Unsubscribe<string>(this, "DISPLAY_ALERT");
            base.OnDisappearing();
        }
    }
}
