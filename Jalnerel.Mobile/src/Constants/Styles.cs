/*
 * Pulls two iOS button styles from the application resources on first use, so those keys must
 * already be loaded.
 */
using Xamarin.Forms;

namespace Jalnerel.Mobile.Constants
{
    public static class Styles
    {
        public static Style ButtonDarkGreeniOSDisabled = (Style)Application.Current.Resources["ButtonDarkGreeniOSDisabled"];
        public static Style ButtonDarkGreeniOS = (Style)Application.Current.Resources["ButtonDarkGreeniOS"];
    }
}
