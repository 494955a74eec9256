/*
 * Creates a StockDetailViewModel from the given model and the page's navigation, and binds the
 * page to it. It then adds a StockDetail toolbar item built from the page's ViewModel property,
 * its navigation and the page itself.
 */
using Xamarin.Forms;
using Jalnerel.Mobile.SharedServices.Models;
using Jalnerel.Mobile.ViewModels;
using Jalnerel.Mobile.ToolbarItems;

namespace Jalnerel.Mobile.Pages
{
    public partial class StockDetalPage_IOS : StockDetalPage_IOSXaml
	{
		StockDetailViewModel viewModel;

		public StockDetalPage_IOS (NewModel model)
		{
			InitializeComponent ();

			viewModel = new StockDetailViewModel (model, this.Navigation);
			this.BindingContext = viewModel;

            this.ToolbarItems.Add(new StockDetail(this.ViewModel, Navigation, this));
		}
	}
}
