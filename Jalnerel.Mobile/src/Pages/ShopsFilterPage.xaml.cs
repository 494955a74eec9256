/*
 * Creates the filter view model, gives the picker this page, and calls Clear on the view model
 * each time the page disappears.
 */
using Jalnerel.Mobile.ViewModels;
using Xamarin.Forms;
namespace Jalnerel.Mobile.Pages
{
	public partial class ShopsFilterPage : ShopsFilterPageXaml
	{
		private ShopsFilterViewModel _viewModel;
		public ShopsFilterPage()
		{
			InitializeComponent();
			
			_viewModel = new ShopsFilterViewModel(Navigation);
			BindingContext = _viewModel;
			choiseReg.CurrentPage = this;
		}

		protected override void OnDisappearing()
		{
			ViewModel.Clear();
			base.OnDisappearing();
		}
	}
}
