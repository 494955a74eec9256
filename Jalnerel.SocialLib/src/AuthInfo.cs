namespace Jalnerel.SocialLib
{
    /// <summary>
    /// What a social network hands back for an authorization code.
    /// </summary>
    public class AuthInfo
    {
    }
}
