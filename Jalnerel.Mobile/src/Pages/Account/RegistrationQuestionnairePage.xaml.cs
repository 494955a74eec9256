/*
 * Builds the registration questionnaire screen by loading its XAML layout, setting a localized
 * title and binding the view to a questionnaire view model.
 */
using Acr.UserDialogs;
using Jalnerel.Data;
using Jalnerel.Mobile.Localize;
using Jalnerel.Mobile.Models;
using Jalnerel.Mobile.SharedServices;
using Jalnerel.Mobile.ViewModels.Account;
using Jalnerel.Mobile.ViewModels.Wallets;
using Xamarin.Forms;

namespace Jalnerel.Mobile.Pages.Account
{
    public partial class RegistrationQuestionnairePage : RegistrationQuestionnairePageXaml
    {
        readonly RegistrationPhoneViewModel _viewModel;

        public
            RegistrationQuestionnairePage(SocialData data = null)
        {
            // This runs first so that the Title and BindingContext set below replace any values
            // assigned in the XAML markup.
            InitializeComponent();

            Title = AppResources.TextRegistration;
            // Bindings in the XAML resolve against this view model, which receives this page's
            // Navigation instance.
            BindingContext = new RegistrationQuestionnaireViewModel(Navigation);
        }
    }
}
