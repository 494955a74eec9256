/*
 * Starts a Facebook OAuth2 login in a Xamarin.Auth activity as soon as the FbLoginPage is
 * attached, then reports the outcome through SocialLoginPage<FacebookData>'s static actions. On
 * success it calls the Graph "me" endpoint with the granted account, deserialises the reply into
 * UserData and packages it with the token fields. On cancel it reports null and goes back; on an
 * authenticator error it only goes back.
 */
using Android.Content;
using Android.OS;
using Jalnerel.Mobile.Droid.Renderers;
using Jalnerel.Mobile.Models;
using Jalnerel.Mobile.Pages.Account;
using System;
using Xamarin.Auth;
using Xamarin.Forms.Platform.Android;

[assembly: Xamarin.Forms.ExportRenderer(typeof(FbLoginPage), typeof(FbLoginPageRenderer))]
namespace Jalnerel.Mobile.Droid.Renderers
{
	public class FbLoginPageRenderer : PageRenderer
	{
		/// <summary>
		/// Lets the user back out of the login screen, which raises Completed with IsAuthenticated
		/// false.
		/// </summary>
		const bool AllowCancel = true;

		protected override void OnElementChanged(
			global::Xamarin.Forms.Platform.Android.ElementChangedEventArgs<global::Xamarin.Forms.Page> e)
		{
			base.OnElementChanged(e);
			// Nothing to start when the page is being detached.
			if (e.NewElement == null)
				return;
            // The handlers below use this activity for back navigation, and GetUI needs it to
            // build the login intent.
            var activity = Context as Android.App.Activity;
			var auth = new OAuth2Authenticator(
				clientId: "YOUR_FACEBOOK_APP_ID",
				scope: "publish_actions, publish_actions",
				authorizeUrl: new Uri(@"https://m.facebook.com/dialog/oauth/"),
				redirectUrl: new Uri(@"https://www.facebook.com/connect/login_success.html"))
			{
				AllowCancel = AllowCancel
			};
            auth.Completed += async (s, ee) =>
            {
                if (ee.IsAuthenticated)
                {
                    try
                    {
                        // The signed request carries the account's access token to the Graph API.
                        var request = new OAuth2Request("GET", new Uri("https://graph.facebook.com/me"), null, ee.Account);
                        var response = await request.GetResponseAsync();
                        var userData = Newtonsoft.Json.JsonConvert.DeserializeObject<UserData>(response.GetResponseText());
                        // Reads access_token, expires_in and state from the account properties; a
                        // missing key or a non-numeric expires_in throws and is reported through
                        // FaultLoginAction.
                        SocialLoginPage<FacebookData>.SuccessfulLoginAction(new FacebookData
                        {
                            AccessToken = ee.Account.Properties["access_token"],
                            ExpiresIn = long.Parse(ee.Account.Properties["expires_in"]),
                            State = ee.Account.Properties["state"],
                            UserData = userData
                        });

                    }
                    catch (Exception ex)
                    {
                        // Network, JSON and property errors all end here; unlike the cancel path,
                        // no back navigation follows.
                        SocialLoginPage<FacebookData>.FaultLoginAction(ex.Message);
                    }
                }
                else
                {
                    // A non-authenticated result is passed on as a null payload before returning
                    // to the previous page.
                    SocialLoginPage<FacebookData>.SuccessfulLoginAction(null);
                    activity.OnBackPressed();
                }
            };
            auth.Error += (s, ee) =>
            {
                activity.OnBackPressed();
            };

            var intent = auth.GetUI(activity);
            // Opens the login UI as a separate activity; results arrive later through the handlers
            // above.
            Context.StartActivity(intent);
        }
    }
};
