/*
 * Create ignores its argument: every network gets a new SocialNetworkManager.
 */
using Jalnerel.SocialLib.Enums;

namespace Jalnerel.SocialLib
{
    public static class Factory
    {
        public static IManager Create(Social social)
        {
            return new SocialNetworkManager();
        }
    }
}
