/*
 * Shows one NewModel promotion item on a details view, with the title taken from the promo
 * resource text; the constructor assigns the item through Item, which raises a change
 * notification.
 */
using Xamarin.Forms;

using Jalnerel.Mobile.ViewModels.Base;
using Jalnerel.Mobile.SharedServices.Models;
using Jalnerel.Mobile.Localize;

namespace Jalnerel.Mobile.ViewModels
{
	public class StockDetailViewModel : BaseViewModel
	{
        private NewModel _item;

	    public StockDetailViewModel (NewModel item, INavigation navigation)
            :base(navigation)
		{
            Item = item;
            Title = AppResources.TextPromo;   
		}


        public NewModel Item
        {
            get { return _item; }
            set { SetObservableProperty (ref _item, value, "Item"); }
        }
	}
}
