/*
 * Abstract tabbed page base whose model type is fixed to the recipes view model. It declares no
 * members beyond a protected empty constructor.
 */
using Xamarin.Forms;
using Jalnerel.Mobile.ViewModels;
using Jalnerel.Mobile.ViewModels.Base;
using Jalnerel.Mobile.Pages.Base;
using Jalnerel.Mobile.Pages.New;
using Jalnerel.Mobile.Controls.Templates;
using FormsToolkit;
using Acr.UserDialogs;

namespace Jalnerel.Mobile {
	public abstract class MyPageTabGroupXaml : ModelBoundTabbedPage<RecipesVewModel>
	{
		protected MyPageTabGroupXaml ()
		{
		}
	}
}
