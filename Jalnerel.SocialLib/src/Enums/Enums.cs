/*
 * Shared enumerations; Sex and Social set explicit numeric values, PictureSize does not.
 */
namespace Jalnerel.SocialLib.Enums
{
    public enum PictureSize
    {
        Small, Normal
    }

    public enum Sex
    {
        Unknown = 0, Female = 1, Male = 2
    }

    public enum Social
    {
        Vk = 1, Facebook = 2
    }
}
