/*
 * Static colour palette and a string-to-colour helper for the mobile app. Several fields are read
 * from Application.Current.Resources when the type is initialized, so the class must not be
 * touched before the application's resource dictionary holds every key named here. The other
 * fields are parsed from fixed hex strings.
 */
using System;
using Xamarin.Forms;

namespace Jalnerel.Mobile.Constants
{
	public static class Colors
	{
		/// <summary>
		/// Falls back to RecipeDefaultColorString only for null or empty input; any other string,
		/// including whitespace, goes straight to Color.FromHex. For example, null gives the same
		/// colour as RecipeDefaultColor.
		/// </summary>
		public static Color ToColorFromHexOrDefault(this string color)
		{
			return Color.FromHex(!string.IsNullOrEmpty(color)
					   ? color
					   : RecipeDefaultColorString);
		}

		/// <summary>
		/// Resource-backed fields are filled once, at type initialization, so later changes to the
		/// resource dictionary are not reflected here.
		/// </summary>
		public static Color MenuDescriptionColor = (Color)Application.Current.Resources["MenuDescriptionColor"];
		public static Color Red = (Color)Application.Current.Resources["ColorRed"];

		/// <summary>
		/// For validator message
		/// </summary>
		public static Color ColorErrorRed = (Color)Application.Current.Resources["ColorErrorRed"];

		public static Color FontColor = Color.FromHex("3d3d3d");
		public static Color LightGreen = (Color)Application.Current.Resources["AppSecondaryColor"];
		public static Color Yellow = Color.FromHex("faac01");
		public static Color Blue = Color.Blue;

		[Obsolete("USe LightGreen")]
		public static Color GreenLight = (Color)Application.Current.Resources["AppSecondaryColor"];

		public static Color BlueSocial = Color.FromHex("35669D");
		public static Color Grey = Color.FromHex("F1F1F1");
		/// <summary>
		/// Color is a struct, so this copies Grey's value at initialization; assigning Grey later
		/// leaves Gray unchanged.
		/// </summary>
		public static Color Gray = Grey;
		public static Color GrayLight = Color.FromHex("f8f8f8");
		/// <summary>
		/// An opacity factor between 0 and 1, not a colour.
		/// </summary>
		public static double OpacityLevel = 0.75;
		public static Color DarktGreenIOS = (Color)Application.Current.Resources["ColorDarktGreenIOS"];
		public static Color ColorClubParentsBack = (Color)Application.Current.Resources["ColorClubParentsBack"];
		public static Color ColorDarkGreenIOS = (Color)Application.Current.Resources["ColorDarkGreenIOS"];
		public static Color ColorClubParentsDark = Color.FromHex("005151");
		public static Color ColorClubParentsMedium = Color.FromHex("487a7b");
		public static Color ColorClubParentsLight = Color.FromHex("86c8bc");


		public static Color ColorClubHealthDark = Color.FromHex("612141");
		public static Color ColorClubHealthMedium = Color.FromHex("994878");
		public static Color ColorClubHealthLight = Color.FromHex("f57eb6");


		public static Color ColorClubFoodieDark = Color.FromHex("4e3629");
		public static Color ColorClubFoodieMedium = Color.FromHex("816040");
		public static Color ColorClubFoodieLight = Color.FromHex("f8ad6d");

		public static Color ColorClubYellow = Color.FromHex("f6eb61");

		/// <summary>
		/// Declared before RecipeDefaultColor, which relies on textual static initialization order
		/// to see it already assigned.
		/// </summary>
		public static string RecipeDefaultColorString = "faac01";
		public static Color RecipeDefaultColor = Color.FromHex(RecipeDefaultColorString);
	}
}
