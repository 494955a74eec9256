// Stand-in for the social networks' sign-in APIs (VK, Facebook), which are outside services not rebuilt here:
// compiled into Jalnerel.SocialLib, it answers every call with nothing.
using System.Threading.Tasks;
using Jalnerel.SocialLib.Enums;

namespace Jalnerel.SocialLib
{
    public class SocialNetworkManager : IManager
    {
        public string RedirectUrl { get; set; }
        public string VkApplicationId { get; set; }
        public string VkSecret { get; set; }
        public string FacebookApplicationId { get; set; }
        public string FacebookSecret { get; set; }
        public AuthInfo AuthInfo { get; set; }

        public string GetRedirectToVkAuthUri(string parameters = "") => null;

        public Task<AuthInfo> SetCode(string code, string parameters = "") => Task.FromResult(AuthInfo = new AuthInfo());

        public Task<IUserData> GetUserData() => Task.FromResult<IUserData>(null);

        public Task<string> GetPhotoProfileUrlByUser(PictureSize size, int widht, int height, string userId = null) => Task.FromResult<string>(null);
    }
}
