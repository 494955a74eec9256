/*
 * Abstract tabbed-page base, with no members of its own, that fixes the bound view model to
 * ShopsViewModel.
 */
using Jalnerel.Mobile.Pages.Base;
using Jalnerel.Mobile.ViewModels;
using Xamarin.Forms;

namespace Jalnerel.Mobile.Pages
{
	public abstract class ShopPageXaml : ModelBoundTabbedPage<ShopsViewModel>
	{	
	}
}
