/*
 * Font names: the first pair are family names, and the Droid pair are the matching .ttf file
 * names.
 */
namespace Jalnerel.Mobile.Constants
{
	public static class Fonts
	{
		public const string DaxLineProFamilycPro = "Roboto-Regular";
		public const string DaxLineProFamilycProBold = "Roboto-Bold";
		public const string Droid_DaxLineProFamilycProBold = "Roboto-Regular.ttf";
		public const string Droid_DaxLineProFamilycProExtraBold = "Roboto-Bold.ttf";
	}
}
