/*
 * Holds four OAuth values, the client id, scope, authorize URL and redirect URL, set once in the
 * constructor; private setters keep them read-only afterwards.
 */
namespace Jalnerel.Mobile.Models
{
	public class OAuthSettings
	{
		public OAuthSettings (string clientId, string scope, string authorizeUrl, string redirectUrl)
		{
			ClientId = clientId;
			Scope = scope;
			AuthorizeUrl = authorizeUrl;
			RedirectUrl = redirectUrl;
		}

		public string ClientId {
			get;
			private set;
		}

		public string Scope {
			get;
			private set;
		}

		public string AuthorizeUrl {
			get;
			private set;
		}

		public string RedirectUrl {
			get;
			private set;
		}
	}
}
