/*
 * Navigation page that recolors its bar only while shown. On appearing it subscribes to the
 * CHANGE_NAVIGATION_BAR_COLOR_RECIPE message, and on disappearing it unsubscribes.
 */
using System;

using Xamarin.Forms;

using Jalnerel;

namespace Jalnerel.Mobile.Pages.Base
{
    public class RecipeNavigationPage_Ios : BaseNavigationPage
    {
        public RecipeNavigationPage_Ios() : base() { }

        public RecipeNavigationPage_Ios(Page root) : base(root) { }

        public RecipeNavigationPage_Ios(Page root, Color barBackgroundColor) : base(root, barBackgroundColor) { }

        public RecipeNavigationPage_Ios(Color barBackgroundColor) : base(barBackgroundColor) { }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            MessagingCenter.Subscribe<object>(this, "CHANGE_NAVIGATION_BAR_COLOR_RECIPE",
                (color) => {
                    // The message argument must be a Color, because anything else fails this cast.
                    // It is passed to the base Init.
                    Init((Color)color);
                });
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();

            MessagingCenter.Unsubscribe<Object>(this, "CHANGE_NAVIGATION_BAR_COLOR_RECIPE");
        }
    }
}
