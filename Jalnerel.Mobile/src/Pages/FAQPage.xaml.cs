/*
 * Tabbed FAQ page whose tabs all bind to one FAQViewModel; the constructor picks the tab shown
 * first, and every appearance clears the view model's IsInitialized flag before the base handler
 * runs.
 */
using Xamarin.Forms;
using Jalnerel.Mobile.Pages.Base;
using Jalnerel.Mobile.ViewModels;
namespace Jalnerel.Mobile.Pages
{
	public partial class FAQPage : FAQPageXaml
	{
        FAQViewModel viewModel;

		public FAQPage(int indexPage = 0)
		{
            InitializeComponent();
            viewModel = new FAQViewModel(Navigation);
            this.BindingContext = viewModel;
            // indexPage counts from zero into the tab children, so FAQPage(1) opens on the second
            // tab; a value outside that range makes the indexer throw an
            // ArgumentOutOfRangeException.
            CurrentPage = Children[indexPage];
		}
        protected override void OnAppearing()
        {
            ViewModel.IsInitialized = false;
            base.OnAppearing();
        }
	}

    public abstract class FAQPageXaml : ModelBoundTabbedPage<FAQViewModel>
    {

    }
}
