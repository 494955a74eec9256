/*
 * Abstract content page base whose model type is fixed to the purchases union view model. It
 * declares nothing else.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Jalnerel.Mobile.Pages.Base;
using Jalnerel.Mobile.ViewModels.Purchases;

namespace Jalnerel.Mobile.Pages.Purchases
{
	public abstract class PurchasesUnionPage_iOSXaml : ModelBoundContentPage<PurchasesUnionViewModel>
	{
		protected PurchasesUnionPage_iOSXaml()
		{
		}
	}
}
