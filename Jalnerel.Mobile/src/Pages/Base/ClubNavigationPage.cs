/*
 * Navigation page whose bar colour can be changed by "CHANGE_NAVIGATION_BAR_COLOR_CLUBS" messages
 * only while it is on screen: it subscribes when it appears and unsubscribes when it disappears.
 * Its constructors forward to BaseNavigationPage.
 */
using System;
using Jalnerel.Mobile.ViewModels;
using Xamarin.Forms;

namespace Jalnerel.Mobile.Pages.Base
{
    public class ClubNavigationPage : BaseNavigationPage
    {
        public ClubNavigationPage()
        {
        }

        public ClubNavigationPage(Page root) : base(root)
        {

        }

        public ClubNavigationPage(Page root, Color barBackgroundColor) : base(root, barBackgroundColor)
        {

        }

        public ClubNavigationPage(Color barBackgroundColor):base(barBackgroundColor)
        {

        }

        #region subscriptions
        protected override void OnAppearing()
        {
            base.OnAppearing();

            // The payload arrives as object and is cast to Color, so a payload of another type
            // throws InvalidCastException.
            MessagingCenter.Subscribe<object>(this, "CHANGE_NAVIGATION_BAR_COLOR_CLUBS", color =>
            {
                Init((Color)color);
            });
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();

            MessagingCenter.Unsubscribe<object>(this, "CHANGE_NAVIGATION_BAR_COLOR_CLUBS");
        }
        #endregion
    }
}
