/*
 * Shows details for one news model by loading the XAML layout, keeping a view model built from the
 * model and this page's navigation as the binding context, then adding a toolbar item.
 */
using Jalnerel.Mobile.Pages.Menu;
using Jalnerel.Mobile.SharedServices;
using Jalnerel.Mobile.SharedServices.Models;
using Jalnerel.Mobile.SharedServices.News;
using Jalnerel.Mobile.ToolbarItems;
using Jalnerel.Mobile.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Jalnerel.Mobile.Pages
{
	public partial class StockDetalPage : StockDetalPageXaml
	{
        StockDetailViewModel viewModel;
        public StockDetalPage (NewModel model)
        {
            InitializeComponent ();

            viewModel = new StockDetailViewModel(model, Navigation);
            BindingContext = viewModel;

            // The toolbar item is given both this page's navigation and the page itself.
            ToolbarItems.Add(new StockDetail(ViewModel, this.Navigation, this));
        }
    }
}
