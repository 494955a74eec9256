/*
 * Looks up a profile photo URL for a social-network user. SocialData holds the token, expiry,
 * state and UserData that each network shares. Each subclass builds a network-specific request
 * from UserData.id, fetches it with HttpClient and deserializes the JSON body with Json.NET into a
 * small response class. Failures inside the request or the parse come back as an empty string
 * instead of an exception.
 */
using System;
using System.Net;
using System.Net.Http;

using Newtonsoft.Json;

using System.Threading.Tasks;

namespace Jalnerel.Mobile.Models
{
	public abstract class SocialData
	{
		public string AccessToken { get; set; }
		public long ExpiresIn { get; set; }
		public string State { get; set; }
		public UserData UserData { get; set; }
		/// <summary>
		/// Subclasses resolve to a photo URL, or to an empty string when the lookup fails.
		/// </summary>
		public abstract Task<string> GetPhotoProfileUrlByUser ();

	}

	public class VKData : SocialData
	{
		public VKData ()
		{
		}

		public override async Task<string> GetPhotoProfileUrlByUser ()
		{
			FacebookData.PictureSize sizeType = FacebookData.PictureSize.Small;
			// UserData must be set before the call because it is read outside the try blocks, so a
			// null here throws instead of yielding an empty string.
			string photoSearchUrl = String.Format ("https://api.vk.com/method/photos.get?uid={0}&album_id=profile&rev=0&count=1&offset=0&v=5.33", UserData.id);

			try {
				var request = WebRequest.Create (photoSearchUrl);
				var client = new HttpClient ();
				var response = await client.GetAsync (request.RequestUri);
				string jsonString = await response.Content.ReadAsStringAsync ();

				try {
					ResponsePhotos photoData = JsonConvert.DeserializeObject<ResponsePhotos> (jsonString);

					// If the response array is missing, reading Length throws, and the inner catch
					// turns that into an empty string as well.
					if (photoData == null || photoData.Data.Length == 0) {
						return String.Empty;
					}

					// sizeType is fixed at Small above, so this returns the first photo's
					// src_small URL.
					return sizeType == FacebookData.PictureSize.Normal ? photoData.Data [0].UrlBig : photoData.Data [0].UrlSmall;
				} catch (Exception) {
					return String.Empty;
				}
			} catch (Exception) {
				return String.Empty;
			}
		}
	}

	class ResponsePhotos
	{
		public ResponsePhotos ()
		{
		}

		[JsonProperty (PropertyName = "response")]
		public PhotoData[] Data { get; set; }

		public class PhotoData
		{
			public PhotoData ()
			{
			}

			[JsonProperty (PropertyName = "src_small")]
			public string UrlSmall { get; set; }
			[JsonProperty (PropertyName = "src_big")]
			public string UrlBig { get; set; }
		}
	}

	public class FacebookData : SocialData
	{
		public FacebookData ()
		{
		}

		public override async Task<string> GetPhotoProfileUrlByUser ()
		{
			PictureSize sizeType = PictureSize.Small;
			int width = 320;
			int height = 320;
			string defaultPhotoSizeDimension = "type={0}&height={1}&width={2}";
			string defaultPhotoSizeType = sizeType == PictureSize.Normal ? "normal" : "small";
			string profileImageURL = "http://graph.facebook.com/{0}/picture?" + String.Format (defaultPhotoSizeDimension, defaultPhotoSizeType, height, width);
			string photoGetUrl = String.Format (profileImageURL, UserData.id.ToString ());

			try {
				var client = new HttpClient ();
				var response = await client.GetAsync (photoGetUrl);
				var photoDataJson = await response.Content.ReadAsStringAsync ();

				try {
					ResponsePicture pictureData = JsonConvert.DeserializeObject<ResponsePicture> (photoDataJson);
					// A body without a data object throws here and is caught below, which returns
					// an empty string.
					return pictureData.Data.Url;
				} catch (Exception) {
					return String.Empty;
				}
			} catch (Exception) {
				return String.Empty;
			}
		}

		public class ResponsePicture
		{
			public ResponsePicture ()
			{
			}

			[JsonProperty (PropertyName = "data")]
			public PictureData Data { get; set; }
			public class PictureData
			{
				public PictureData ()
				{
				}

				[JsonProperty (PropertyName = "url")]
				public string Url { get; set; }
			}
		}

		public enum PictureSize
		{
			Small,
			Normal
		}
	}
}
