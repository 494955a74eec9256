/*
 * Creates the tab group page and binds it to a recipes view model that is given this page's
 * Navigation.
 */
using Jalnerel.Mobile.ViewModels;
using Xamarin.Forms;

namespace Jalnerel.Mobile
{
	public partial class MyPageTabGroup : MyPageTabGroupXaml
	{
		public MyPageTabGroup()
		{
			InitializeComponent();
			BindingContext = new RecipesVewModel(Navigation);
		}
	}
}
