/*
 * Code-behind for the full variant of registration step two. The constructor accepts or creates a
 * RegistrationViewModel_IOS, binds it and sets up the phone entry mask. Social data given to the
 * constructor, or later received as a SOCIAL_LOGIN message, is stored on the view model. While the
 * page is visible, DISPLAY_SHEET messages show an action sheet, and the chosen button is passed
 * back to the sender's callback.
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
    public partial class RegistrationStep2FullPage : RegistrationStep2FullPageXaml
    {
        private readonly RegistrationViewModel_IOS _viewModel;

        public RegistrationStep2FullPage(RegistrationViewModel_IOS viewModel, SocialData data = null, bool isBack = false)
        {
            if (isBack)
            {
                ToolbarItems.Add(new ToolbarItem("back", "close.png", () => Navigation.PopModalAsync()));
            }

            // A caller may pass null, and the page then creates its own view model tied to its own
            // navigation.
            if (viewModel == null)
            {
                viewModel = new RegistrationViewModel_IOS(Navigation);
            }

            InitializeComponent();
            BindingContext = _viewModel = viewModel;

            PhoneEntryBig.Mask = Definitions.PhoneMaskRule;
            PhoneEntryBig.Keyboard = Keyboard.Numeric;
            PhoneEntryBig.FormatCharacters = Definitions.PhoneKeyBoardFormatCharacters;

            // Supplied social data moves the view model past the first step.
            if (data != null)
            {
                _viewModel.SocialInfo = data;
                _viewModel.IsFirstStep = false;
            }

            // Each later social login replaces the stored data and clears IsInitialized.
            FormsToolkit.MessagingService.Current.Subscribe<SocialData>("SOCIAL_LOGIN", (m, info) =>
            {
                ViewModel.SocialInfo = info;
                ViewModel.IsInitialized = false;
            });
        }

        protected override bool OnBackButtonPressed()
        {
            // Back first closes the confirmation panel if it is shown. Only a second press
            // navigates back.
            if (_viewModel.IsConfirmationVisible)
            {
                _viewModel.IsConfirmationVisible = false;
                return true;
            }
            return base.OnBackButtonPressed();
        }

        void ClickDateButton(object sender, System.EventArgs e)
        {
            DatePickerChange.Focus();
            _viewModel.DateWasChandge = true;
        }

        protected override void OnAppearing()
        {
            MessagingCenter.Subscribe<DisplayAlertParams>(this, "DISPLAY_SHEET", async (sender) =>
            {
                if (sender == null)
                    return;
                var displayAlertParams = sender;
                var result = await DisplayActionSheet(displayAlertParams.Title, displayAlertParams.Cancel, displayAlertParams.Destruction, displayAlertParams.Buttons);
                // A dismissed sheet (null) or the Cancel button triggers no action.
                if (result != null && !result.Equals(displayAlertParams.Cancel))
                    displayAlertParams.Action?.Invoke(result);
            });
            base.OnAppearing();
        }

        protected override void OnDisappearing()
        {
            // Unsubscribing here pairs with OnAppearing, so each appearance registers just one
            // handler.
            MessagingCenter.Unsubscribe<DisplayAlertParams>(this, "DISPLAY_SHEET");
            base.OnDisappearing();
        }
    }

    public abstract class RegistrationStep2FullPageXaml : ModelBoundContentPage<RegistrationViewModel_IOS>
    {
    }
}
