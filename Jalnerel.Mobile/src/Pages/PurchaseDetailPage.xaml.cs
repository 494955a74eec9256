/*
 * Shows the details of one purchase and keeps its PurchaseDetailViewModel in a field for the
 * toolbar. Both constructors build the model with the page's Navigation after InitializeComponent.
 * Only the second seeds Item with the given model. Both then add a PurchaseDetail toolbar item.
 */
using Jalnerel.Mobile.Pages.Base;
using Jalnerel.Mobile.SharedServices.Models;
using Jalnerel.Mobile.ToolbarItems;
using Jalnerel.Mobile.ViewModels;

namespace Jalnerel.Mobile.Pages
{
	public abstract class PurchaseDetailPageXaml : Jalnerel.Mobile.Pages.Base.ModelBoundContentPage<Jalnerel.Mobile.ViewModels.PurchaseDetailViewModel>
	{	
	}


	public partial class PurchaseDetailPage : PurchaseDetailPageXaml
	{
		readonly PurchaseDetailViewModel _viewModel;

		public PurchaseDetailPage()
		{
			InitializeComponent();
			_viewModel = new PurchaseDetailViewModel(Navigation);
			BindingContext = _viewModel;
			FillToolbar();
		}

		public PurchaseDetailPage(PurchaseDetailModel model)
		{	
			InitializeComponent();
			_viewModel = new PurchaseDetailViewModel(Navigation){Item = model};
			BindingContext = _viewModel;
			FillToolbar();

		}

		/// <summary>
		/// This must run after _viewModel is assigned, because the toolbar item receives it along
		/// with the navigation and the page.
		/// </summary>
		void FillToolbar()
		{
			ToolbarItems.Add(new PurchaseDetail(_viewModel, Navigation, this));
		}
	}
}
