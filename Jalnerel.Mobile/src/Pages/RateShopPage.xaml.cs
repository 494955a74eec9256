/*
 * Binds the rate-shop page to VM and resets ViewModel.IsInitialized to false each time the page
 * appears, before the base OnAppearing runs.
 */
using Jalnerel.Mobile.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Jalnerel.Mobile.Pages 
{
	public partial class RateShopPage : PageXaml
	{
        public RateShopPage ()
		{
            AnonymAccessEnable = false;
            InitializeComponent ();
            this.BindingContext = VM;
		}

        protected override void OnAppearing()
        {
            ViewModel.IsInitialized = false;
            base.OnAppearing();
        }
    }
}
