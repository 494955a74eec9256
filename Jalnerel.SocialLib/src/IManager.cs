/*
 * Declares a social login client: settable redirect URL, application ids, secrets and AuthInfo,
 * plus async calls that yield AuthInfo from a code, user data and a photo URL.
 */
using System.Threading.Tasks;
using Jalnerel.SocialLib.Enums;

namespace Jalnerel.SocialLib
{
    public interface IManager
    {
        string RedirectUrl { get; set; }
        string VkApplicationId { get; set; }
        string VkSecret { get; set; }
        string FacebookApplicationId { get; set; }
        string FacebookSecret { get; set; }
        AuthInfo AuthInfo { get; set; }

        string GetRedirectToVkAuthUri(string parameters = "");

        Task<AuthInfo> SetCode(string code, string parameters = "");

        Task<IUserData> GetUserData();

        /// <summary>
        /// userId is optional and defaults to null.
        /// </summary>
        Task<string> GetPhotoProfileUrlByUser(PictureSize size, int widht, int height, string userId = null);

    }
}
