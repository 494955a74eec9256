/*
 * Abstract page type bound to StockDetailViewModel through ModelBoundContentPage; its protected
 * constructor adds no behaviour, so only derived classes can be created.
 */
using Jalnerel.Mobile.Pages.Base;
using Jalnerel.Mobile.ViewModels;
using Jalnerel.Mobile.FormsControls;
using Jalnerel.Mobile.Resources;
using Xamarin.Forms;
using Jalnerel.Mobile.Controls;
using Jalnerel.Mobile.Extensions;
using Jalnerel.Mobile.Helper;

namespace Jalnerel.Mobile.Pages
{
    public abstract class StockDetalPage_IOSXaml : ModelBoundContentPage<StockDetailViewModel>
    {
        protected StockDetalPage_IOSXaml()
		{
		
		}
    }
}
