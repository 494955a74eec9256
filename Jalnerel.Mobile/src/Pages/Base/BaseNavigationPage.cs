/*
 * Provides a navigation page whose bar gets white text and a background color, either one that is
 * passed in or the app's AppMainColor resource. It also clears the back-button title of the root
 * page and of each page that becomes current. While it is visible, it listens for messages that
 * change the bar color or apply the last stored color again, and it drops these listeners when it
 * disappears.
 */
using Xamarin.Forms;

namespace Jalnerel.Mobile.Pages.Base
{
    public class BaseNavigationPage : NavigationPage
    {
        /// <summary>
        /// Holds the color most recently passed to Init, so a recolor message replaces the color
        /// from construction.
        /// </summary>
        private Color _initBarColor;

        public BaseNavigationPage(Page root)
            : base(root)
        {
            SetBackButtonTitle(root, string.Empty);
            Init();
        }

        public BaseNavigationPage(Page root, Color barBackgroundColor)
            : base(root)
        {
            SetBackButtonTitle(root, string.Empty);
            Init(barBackgroundColor);
        }

        public BaseNavigationPage(Color barBackgroundColor)
        {
            Init(barBackgroundColor);
        }

        public BaseNavigationPage()
        {
            Init();
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
        }

        protected override void OnPropertyChanging(string propertyName = null)
        {
            base.OnPropertyChanging(propertyName);
        }

        private void Init()
        {
			// The lookup fails if the resource is missing, and the cast fails if it does not hold
			// a Color.
			Init ((Color)Application.Current.Resources["AppMainColor"]);
        }

        protected void Init(Color barBackgroundColor)
        {
            _initBarColor = barBackgroundColor;
            BarBackgroundColor = barBackgroundColor;
            BarTextColor = Color.White;
        }

        protected override void OnPropertyChanged(string propertyName)
        {
            // Clearing the title here covers pages pushed after construction as well as the root
            // page.
            if (propertyName == "CurrentPage")
            {
                SetBackButtonTitle(CurrentPage, string.Empty);
            }

            base.OnPropertyChanged(propertyName);
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            // The message payload is cast to Color, so a payload of any other type throws here.
            MessagingCenter.Subscribe<object>(this, "CHANGE_NAVIGATION_BAR_COLOR_RECIPE", (color) => Init((Color)color));

            MessagingCenter.Subscribe<string>(this, "CLUB_COLOR_TO_INIT", (str) => Init(_initBarColor));
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();

            // Removing the handlers here means that the next OnAppearing does not add a second
            // handler for each message.
            MessagingCenter.Unsubscribe<object>(this, "CHANGE_NAVIGATION_BAR_COLOR_RECIPE");

            MessagingCenter.Unsubscribe<string>(this, "CLUB_COLOR_TO_INIT");
        }
    }
}
