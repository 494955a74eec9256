/*
 * Code-behind for the light variant of registration step two. It binds the supplied view model
 * without any null fallback and sets up the phone entry mask. Social-login data given to the
 * constructor, or received as SOCIAL_LOGIN messages, is recorded on the view model.
 */
using Xamarin.Forms;
using FormsToolkit;
using Jalnerel.Mobile.Controls;
using Jalnerel.Mobile.Helpers;
using Jalnerel.Mobile.Models;
using Jalnerel.Mobile.Pages.Base;
using Xamarin.Forms.Xaml;
using Plugin.Media.Abstractions;
using Jalnerel.Mobile.Plugins.Files;
using Acr.UserDialogs;
using Jalnerel.Mobile.Localize;
using Jalnerel.Mobile.ViewModels.Account;
using Jalnerel.Mobile.Constants;
using Jalnerel.Mobile.MessageCenter;

namespace Jalnerel.Mobile.Pages.Account
{
    public partial class RegistrationStep2LightPage : RegistrationStep2LightPageXaml
    {
        private readonly RegistrationViewModel_IOS _viewModel;

        public RegistrationStep2LightPage(RegistrationViewModel_IOS viewModel, SocialData data = null)
        {
            InitializeComponent();
            BindingContext = _viewModel = viewModel;
            PhoneEntry2.Keyboard = Keyboard.Numeric;
            PhoneEntry2.FormatCharacters = Definitions.PhoneKeyBoardFormatCharacters;
            PhoneEntry2.Mask = Definitions.PhoneMaskRule;

            // Supplied social data moves the view model past the first step.
            if (data != null)
            {
                _viewModel.SocialInfo = data;
                _viewModel.IsFirstStep = false;
            }

            // Each SOCIAL_LOGIN message overwrites the social data and clears IsInitialized.
            FormsToolkit.MessagingService.Current.Subscribe<SocialData>("SOCIAL_LOGIN", (m, info) =>
            {
                ViewModel.SocialInfo = info;
                ViewModel.IsInitialized = false;
            });
        }

        protected override bool OnBackButtonPressed()
        {
            // Back closes the confirmation panel first instead of leaving the page.
            if (_viewModel.IsConfirmationVisible)
            {
                _viewModel.IsConfirmationVisible = false;
                return true;
            }
            return base.OnBackButtonPressed();
        }
    }

    public abstract class RegistrationStep2LightPageXaml : ModelBoundContentPage<RegistrationViewModel_IOS>
    {
    }
}
