/*
 * String keys that a message sender and its subscribers must share exactly to be matched, each
 * value equal to its own constant name. Because these are const, their values are copied into any
 * calling assembly at compile time, so changing a value takes effect there only after that code is
 * rebuilt.
 */
namespace Jalnerel.Mobile.Helpers
{
	public static class MessagingServiceConstants
	{
		public const string PHOTO_UPDATE = "PHOTO_UPDATE";
		public const string DISPLAY_ALERT = "DISPLAY_ALERT";
		public const string DISPLAY_SHEET = "DISPLAY_SHEET";
		public const string RECIPE_UPDATE = "RECIPE_UPDATE";
		public const string AUTHENTICATED = "AUTHENTICATED";
		public const string LOGOUT = "LOGOUT";
		public const string REGION_CHANGED = "REGION_CHANGED";
		public const string SAVE_ACCOUNT = "SAVE_ACCOUNT";
		public const string ACCOUNT = "ACCOUNT";
        /// <summary>
        /// FINISH_REGISTERED and FINISH_CONFIRM_REGISTERED are distinct keys, so a subscriber to
        /// one never receives the other.
        /// </summary>
        public const string FINISH_REGISTERED = "FINISH_REGISTERED";
        public const string FINISH_CONFIRM_REGISTERED = "FINISH_CONFIRM_REGISTERED";
		public const string SOCIAL_LOGIN = "SOCIAL_LOGIN";
		public const string GO_REGISTR = "GO_REGISTR";
		public const string SOCIAL_DATA = "SOCIAL_DATA";
        public const string MESSAGE = "MESSAGE";
		public const string SHOP_FILTER = "SHOP_FILTER";
		/// <summary>
		/// Recipe and club navigation bar colour changes use separate keys.
		/// </summary>
		public const string CHANGE_NAVIGATION_BAR_COLOR_RECIPE = "CHANGE_NAVIGATION_BAR_COLOR_RECIPE";
		public const string CHANGE_NAVIGATION_BAR_COLOR_CLUBS = "CHANGE_NAVIGATION_BAR_COLOR_CLUBS";
		public const string REFRESH_PURCHASE = "REFRESH_PURCHASE";
		public const string DELETE_PURSHARES = "DELETE_PURSHARES";
		public const string CLUB_COLOR_TO_INIT = "CLUB_COLOR_TO_INIT";
		/// <summary>
		/// FOCUS and UNFOCUS are two separate keys rather than one key with a flag.
		/// </summary>
		public const string FOCUS = "FOCUS";
        public const string UNFOCUS = "UNFOCUS";
	}
}
