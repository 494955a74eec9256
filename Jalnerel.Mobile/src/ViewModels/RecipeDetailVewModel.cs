using Jalnerel.Mobile.ViewModels.Base;
using Xamarin.Forms;

namespace Jalnerel.Mobile.ViewModels
{
    /// <summary>
    /// View model for one recipe; the page sets Item to the recipe it shows.
    /// </summary>
    public class RecipeDetailVewModel : BaseItemViewModel<RecipeSimple>
    {
        public RecipeDetailVewModel(INavigation navigation) : base(navigation)
        {
        }
    }
}
