using Jalnerel.Mobile.Localize;
using Jalnerel.SocialLib.Enums;

namespace Jalnerel.Mobile.ViewModels.Clubs.Models
{
    public static class SexExtensions
    {
        /// <summary>
        /// The gender as the app shows it; Unknown gives an empty text.
        /// </summary>
        public static string ConvertToString(this Sex sex)
        {
            switch (sex)
            {
                case Sex.Female:
                    return AppResources.EnumGenderFemale;
                case Sex.Male:
                    return AppResources.EnumGenderMale;
                default:
                    return string.Empty;
            }
        }
    }
}
