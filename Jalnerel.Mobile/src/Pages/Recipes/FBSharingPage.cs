/*
 * Page that stores its constructor's message and image URL in static properties, so every instance
 * sees the most recently constructed values.
 */
using Xamarin.Forms;

using FormsToolkit;

namespace Jalnerel.Mobile.Pages.Recipes
{
	public class FBSharingPage : ContentPage
    {
        public FBSharingPage(string message, string imageUrl)
	    {
	        Message = message;
            ImageUrl = imageUrl;
        }

        #region Properties

        public static string Message { get; set; }

        public static string ImageUrl { get; set; }
        #endregion

    }
}
