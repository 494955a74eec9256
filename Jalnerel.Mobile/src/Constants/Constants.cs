/*
 * Holds app-wide settings as constants and static fields: the OData base address, an anonymous
 * session key, OAuth endpoints and scopes for two social logins, barcode image size, GPS update
 * thresholds and a timer count. A static constructor fills the default purchase icon list once,
 * before the type is first used.
 */
using System;
using System.Collections.ObjectModel;
using Jalnerel.Mobile.Controls.Purchases;

namespace Jalnerel.Mobile.Constants
{
    public static class Constants
    {
        /// <summary>
        /// 
        /// BaseUrl for Odata Services
        /// 
        /// </summary>
        public const string OdataUrl =
            Jalnerel.Mobile.DataAccess.CustomerServiceContext.DefaultServiceReference;

        private const string AnonymMobileSessionKey = "00000000-0000-0000-0000-000000000000";
        /// <summary>
        /// Parsed once from the private string constant during type initialization.
        /// </summary>
        public static Guid AnonymSessionKey = new Guid(AnonymMobileSessionKey);

        // Facebook Credentials
        public const string FacebookClientId = "YOUR_FACEBOOK_CLIENT_ID";

        public const string FacebookScope = "publish_actions, publish_actions";
        public const string FacebookAuthorizeUrl = "https://m.facebook.com/dialog/oauth/";
        public const string FacebookRedirectUrl = "https://www.facebook.com/connect/login_success.html";
        public const string FacebookInfoUrl = "https://graph.facebook.com/me";

        // VK Credentials
        public const string VKClientId = "YOUR_VK_CLIENT_ID";

        public const string VKScope = "wall,email,photos";
        public const string VKAuthorizeUrl = "https://oauth.vk.com/authorize";
        public const string VKRedirectUrl = "https://oauth.vk.com/blank.html";
        /// <summary>
        /// The address ends with the token parameter name, so callers must append the access token
        /// string to complete the request.
        /// </summary>
        public const string VKInfoUrl = "https://api.vk.com/method/users.get?&access_token=";

        public const int BarCodeWidth = 1000;
        public const int BarCodeHeight = 1000;

        public const int GpsMinTimeChange = 2000; // msec
        public const int GpsMinDistanceChange = 50;

        public const int CountMinutesTimerCode = 5;

        /// <summary>
        /// A public static, non-readonly field, so every reader shares this one collection; adding
        /// or removing items changes it everywhere, and bound views get the collection change
        /// notifications.
        /// </summary>
        public static ObservableCollection<IconItem> DefaultPurchaseIconList;


        /// <summary>
        /// Runs once before first access to any static member, building six items that each pair a
        /// default image name with a selected image name ending in d.
        /// </summary>
        static Constants()
        {
            var itemsArray = new ObservableCollection<IconItem>();

            itemsArray.Add(new IconItem { DefaultImage = "icon1.jpg", SelectedImage = "icon1d.jpg" });
            itemsArray.Add(new IconItem { DefaultImage = "icon2.jpg", SelectedImage = "icon2d.jpg" });
            itemsArray.Add(new IconItem { DefaultImage = "icon3.jpg", SelectedImage = "icon3d.jpg" });
            itemsArray.Add(new IconItem { DefaultImage = "icon4.jpg", SelectedImage = "icon4d.jpg" });
            itemsArray.Add(new IconItem { DefaultImage = "icon5.jpg", SelectedImage = "icon5d.jpg" });
            itemsArray.Add(new IconItem { DefaultImage = "icon6.jpg", SelectedImage = "icon6d.jpg" });

            DefaultPurchaseIconList = itemsArray;
        }
    }
}
