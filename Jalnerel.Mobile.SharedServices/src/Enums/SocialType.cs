/*
 * Social network kinds, numbered from 1, so the default value 0 matches no member.
 */
namespace Jalnerel.Mobile.SharedServices.Enums
{
    public enum SocialType
    {
        Facebook = 1,
        Vkonakte = 2
    }
}
