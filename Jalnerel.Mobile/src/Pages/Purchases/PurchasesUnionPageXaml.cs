/*
 * Empty abstract class that closes ModelBoundContentPage over PurchasesUnionViewModel, so a page
 * can derive from a non-generic type.
 */
using Xamarin.Forms;
using Jalnerel.Mobile.Enums;
using Jalnerel.Mobile.Localize;
using Jalnerel.Mobile.Pages.Base;
using Jalnerel.Mobile.ViewModels.Purchases;
using static Jalnerel.Mobile.Constants.Styles;

namespace Jalnerel.Mobile.Pages.Purchases
{
	public abstract class PurchasesUnionPageXaml : ModelBoundContentPage<PurchasesUnionViewModel>
	{
		
	}
}
