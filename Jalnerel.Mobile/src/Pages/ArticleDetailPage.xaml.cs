/*
 * Shows an article's details, bound to a new ArticleDetailViewModel that wraps the given model.
 * While the page is visible it listens for "DISPLAY_SHEET" messages carrying DisplayAlertParams.
 * For each one it shows an action sheet and passes the chosen button text to that message's
 * Action. The listener is removed when the page disappears.
 */
using System;
using Jalnerel.Mobile.MessageCenter;
using Jalnerel.Mobile.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Jalnerel.Mobile.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ArticleDetailPage : ArticleDetailPageXaml
    {
        private ArticleListViewModel _parentViewModel;

        public ArticleDetailPage(ExtendedProductDetailModel model, ArticleListViewModel parentViewModel)
        {
            _parentViewModel = parentViewModel;
            InitializeComponent();
            // The view model gets this page's Navigation, so any pages it pushes go onto this
            // page's stack.
            BindingContext = new ArticleDetailViewModel(Navigation){Item = model};
        }

        protected override void OnAppearing()
        {
            // The subscription is tied to this page as subscriber and exists only between
            // OnAppearing and OnDisappearing, so a hidden page does not answer sheet requests.
            MessagingCenter.Subscribe<DisplayAlertParams>(this, "DISPLAY_SHEET", async sender =>
            {
                if (sender == null) return;

                var parameters = sender;
                var result = await DisplayActionSheet(parameters.Title, parameters.Cancel, parameters.Destruction, parameters.Buttons);

                // A dismissed sheet (null) or the cancel button stops here, so Action runs only
                // for the destruction button or one of the other buttons.
                if (result == null || result.Equals(parameters.Cancel)) { return; }

                var action = parameters.Action;
                action?.Invoke(result);
            });
            base.OnAppearing();
        }

        protected override void OnDisappearing()
        {
            // The sender type and message name must match the Subscribe call, or the handler stays
            // registered.
            MessagingCenter.Unsubscribe<DisplayAlertParams>(this, "DISPLAY_SHEET");
            base.OnDisappearing();
        }
    }
}
