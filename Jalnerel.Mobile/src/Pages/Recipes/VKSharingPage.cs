/*
 * Page that keeps its constructor's message and image URL in static properties, which each new
 * instance overwrites for all instances.
 */
using Xamarin.Forms;

using FormsToolkit;

namespace Jalnerel.Mobile.Pages.Recipes
{
	public class VKSharingPage : ContentPage
    {
        public VKSharingPage(string message, string imageUrl)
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
