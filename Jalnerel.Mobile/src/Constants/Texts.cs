/*
 * Reads two localized strings from AppResources once, when the class first loads.
 */
using Jalnerel.Mobile.Localize;

namespace Jalnerel.Mobile.Constants
{
    public static class Texts
    {
        public static readonly string RecipeSharedSuccess = AppResources.TextSharedRecipe;
        public static readonly string ErrorText = AppResources.ErrorSomethingWrong;
    }
}
