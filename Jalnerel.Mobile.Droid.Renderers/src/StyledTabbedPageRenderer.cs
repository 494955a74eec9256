/*
 * Android tab-bar renderer for TabbedPage. When a RecipesGroupPage switches tabs, it sets both the
 * bar and the selected RecipesPage's group color to white, then broadcasts that color through
 * MessagingCenter. When the Renderer property changes, it resets the bar to the app's AppMainColor
 * resource. A helper picks one of three tab layout resources by page type.
 */
using System.ComponentModel;
using Android.Content;
using Jalnerel.Mobile.Droid.Renderers;
using Jalnerel.Mobile.Pages;
using Jalnerel.Mobile.Pages.New;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Xamarin.Forms.Platform.Android.AppCompat;
using Element = Xamarin.Forms.Element;

namespace Jalnerel.Mobile.Droid.Renderers
{
    public class StyledTabbedPageRenderer : TabbedPageRenderer
    {
        public StyledTabbedPageRenderer() { }

        private bool first;
        protected override void OnElementChanged(ElementChangedEventArgs<TabbedPage> e)
        {
            base.OnElementChanged(e);
        }

        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);

            // Only these two property names are handled; every other change goes only to the base
            // renderer.
            if (e.PropertyName == "CurrentPage")
            {
                if (sender is RecipesGroupPage)
                {
                    RecipesGroupPage x = (RecipesGroupPage)sender;

                    // Each tab of a RecipesGroupPage must be a RecipesPage, or this cast throws
                    // InvalidCastException.
                    RecipesPage rp = (RecipesPage)x.CurrentPage;
                    Element.BarBackgroundColor = rp.GroupColor = Color.White;

                    // The color is passed as the sender with no payload, so subscribers must
                    // register on object with this exact message name.
                    MessagingCenter.Send<object>(rp.GroupColor, "CHANGE_NAVIGATION_BAR_COLOR_RECIPE");

                }
            }
            else if (e.PropertyName == "Renderer")
            {
                Element.BarBackgroundColor = (Color)Application.Current.Resources["AppMainColor"];
            }
        }
        void SetTheme(object e)
        {
            // The layout is stored on a static activity property, so the choice is shared app-wide
            // rather than held by this renderer.
            if (e is PersonalDiscountPageXaml)
            {
                FormsAppCompatActivity.TabLayoutResource = Resource.Layout.TabLayoutWhiteTheme;
            }
            else if (e is RecipesGroupPage)
            {
                FormsAppCompatActivity.TabLayoutResource = Resource.Layout.TabLayoutRedTheme;
            }
            else
            {
                FormsAppCompatActivity.TabLayoutResource = Resource.Layout.TabLayoutPinkTheme;
            }
        }
    }
}
