/*
 * Shows a Xamarin.Forms page bound to a ChangeCardViewModel built from the constructor's two flags
 * and title, and hands the view model the page's Navigation.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Jalnerel.Mobile.ViewModels.Account;

namespace Jalnerel.Mobile.Pages.Account
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ChangeCardPage : ChangeCardPageXaml
    {
        public ChangeCardPage(bool isChangeCard, bool isBlockedCard, string title)
        {
            InitializeComponent();

            BindingContext = new ChangeCardViewModel(isChangeCard, isBlockedCard, title) { Navigation = Navigation };
        }

        protected async override void OnAppearing()
        {
            // Both flags are reset before base.OnAppearing runs, so each appearance, including a
            // return to this page, starts uninitialized and not busy.
            ViewModel.IsInitialized = false;
            ViewModel.IsBusy = false;

           base.OnAppearing();
        }
    }
}
