/*
 * Image file names for the checked and unchecked favourite icons and for the shops page.
 */
namespace Jalnerel.Mobile.Constants
{
	public static class Images
	{
		internal const string FavorIconChecked = "ic_heart_white.png";
		internal const string FavorIconUnChecked = "ic_heart_outline_white.png";
		internal const string ImageShopsPage = "shops.png";
	}
}
