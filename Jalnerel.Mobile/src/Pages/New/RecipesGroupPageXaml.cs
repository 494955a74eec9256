/*
 * Abstract tabbed page base with its model type fixed to the recipe-group view model and no
 * members of its own.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Jalnerel.Mobile.Pages.Base;
using Jalnerel.Mobile.ViewModels.New;

namespace Jalnerel.Mobile.Pages.New
{
	public abstract class RecipesGroupPageXaml : ModelBoundTabbedPage<RecipesGroupVewModel>
	{
		protected RecipesGroupPageXaml()
		{
		}
	}
}
