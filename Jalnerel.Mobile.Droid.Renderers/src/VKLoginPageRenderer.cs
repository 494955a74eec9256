/*
 * Android page renderer that starts VK OAuth2 sign-in through Xamarin.Auth as soon as it is
 * attached to a page. On success, it calls VK users.get synchronously with the access token and
 * deserializes the JSON into the nested types. It then passes the token and the user's id and
 * names to SocialLoginPage<VKData>.SuccessfulLoginAction. Any exception along that path goes to
 * FaultLoginAction as its message.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using Jalnerel.Mobile.Droid.Renderers;
using Jalnerel.Mobile.Models;
using Jalnerel.Mobile.Pages.Account;
using Newtonsoft.Json;
using Xamarin.Auth;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

namespace Jalnerel.Mobile.Droid.Renderers
{
    public class VKLoginPageRenderer : PageRenderer
    {
        const bool AllowCancel = true;
        private static EventHandler ba;

        public VKLoginPageRenderer()
        { }

        protected override void OnElementChanged(ElementChangedEventArgs<Page> e)
        {
            base.OnElementChanged(e);
            // On detach there is no new element, so login is launched only when a page is
            // attached.
            if (e.NewElement == null)
                return;
            var activity = this.Context as Android.App.Activity;
            var auth = new OAuth2Authenticator("YOUR_VK_APP_ID", "wall,email,photos", new Uri("https://oauth.vk.com/authorize"), new Uri("https://oauth.vk.com/blank.html")) { AllowCancel = true };

            auth.Completed += (s, ee) =>
            {
                if (ee.IsAuthenticated)
                {
                    try
                    {
                        var access_token = ee.Account.Properties["access_token"].ToString();


                        // The token is appended to the query string unencoded, and the request
                        // blocks the Completed handler until the body is read.
                        var webRequest = WebRequest.Create($"{"https://api.vk.com/method/users.get?&access_token="}{access_token}");

                        using (var response = webRequest.GetResponse())

                            using (var responseStream = response.GetResponseStream())

                                using (var sr = new StreamReader(responseStream))

                                {

                                    var content = sr.ReadToEnd();

                                    var vkRespone = JsonConvert.DeserializeObject<VKResponse>(content);

                                    // Single() needs exactly one user in the array; zero or
                                    // several users, or a missing response field, throw and land
                                    // in the catch.
                                    SocialLoginPage<VKData>.SuccessfulLoginAction(new VKData()
                                    {
                                        AccessToken = access_token,
                                        UserData = vkRespone.response.Select(o => new UserData()
                                        {
                                            id = o.uid,
                                            first_name = o.first_name,
                                            last_name = o.last_name
                                        }).Single()
                                    });
                                }

                    }
                    catch (Exception ex)
                    {
                        SocialLoginPage<VKData>.FaultLoginAction(ex.Message);
                    }
                }
                else { SocialLoginPage<VKData>.SuccessfulLoginAction(null); 
                    // A cancelled authentication reports null to the success action, then leaves
                    // the page.
                    activity.OnBackPressed();
                }
            };


            auth.Error += (s, ee) =>
            {
                // Errors do not notify SocialLoginPage; they only navigate back.
                activity.OnBackPressed();
            };


            auth.BrowsingCompleted += (object sender, EventArgs args) => { };

            var intent = auth.GetUI(activity);

            Context.StartActivity(intent);

        }
        /// <summary>
        /// Mirrors the users.get JSON; the property names match its keys, so Json.NET maps them
        /// without attributes.
        /// </summary>
        class VKResponse
        {
            public prVKData[] response { get; set; }
        }
        class prVKData
        {
            public long uid { get; set; }
            public string first_name { get; set; }
            public string last_name { get; set; }
        }
    }
}
