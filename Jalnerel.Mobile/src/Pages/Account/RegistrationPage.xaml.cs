/*
 * Hosts registration over a RegistrationViewModel. The second constructor can add a close item
 * that pops the modal and can skip straight to the full form. Social data arriving as a
 * SOCIAL_LOGIN message is stored on the view model, and IsInitialized is cleared so the next
 * appearance reloads. While on screen, the page shows action sheets requested through
 * DISPLAY_SHEET messages. The back button first steps back through the registration states and
 * only then leaves the page.
 */
namespace Jalnerel.Mobile.Pages.Account
{
    using Controls.Account;
    using FormsToolkit;
    using Xamarin.Forms;
    using ViewModels.Account;
	using MessageCenter;
	using Mobile.Models;

    public partial class RegistrationPage : RegistrationPageXaml
    {     
		private readonly RegistrationViewModel _viewModel;

        public RegistrationPage()
        {
            InitializeComponent(); 
          
            BindingContext = _viewModel = new RegistrationViewModel(Navigation);

			// choiseSex is created by InitializeComponent, so it can only receive this page after
			// that call.
			choiseSex.CurrentPage = this;

			MessagingService.Current.Subscribe<SocialData>("SOCIAL_LOGIN", (m, info) =>
			{
				ViewModel.SocialInfo = info;
				ViewModel.IsInitialized = false;
			});
        }

        public RegistrationPage(bool isOnlyFullForm, bool isBack=false)
        {
			if (isBack)
			{
				// The close item is added before InitializeComponent and pops a modal, so this
				// form is meant for a page that was pushed modally.
				ToolbarItems.Add(new ToolbarItem("back", "close.png", () =>
				{
					Navigation.PopModalAsync();
				}));
			}
			
            InitializeComponent();

            BindingContext = _viewModel = new RegistrationViewModel(Navigation);

			choiseSex.CurrentPage = this;

            if (isOnlyFullForm)
            {
                ViewModel.IsFromCard = true;
                // Starting from a card goes straight to the full form by skipping the first step.
                ViewModel.IsFirstStep = false;
            }

			MessagingService.Current.Subscribe<SocialData>("SOCIAL_LOGIN", (m, info) =>
			{
				ViewModel.SocialInfo = info;
				ViewModel.IsInitialized = false;
			});
        }

		protected override void OnAppearing()
		{
			MessagingCenter.Subscribe<DisplayAlertParams>(this, "DISPLAY_SHEET", async (sender) => 
			{
				if(sender != null)
				{
					var selected = await DisplayActionSheet(sender.Title, sender.Cancel, sender.Destruction, sender.Buttons);
					// Dismissing the sheet yields null and choosing Cancel yields its text; in
					// neither case is the action invoked.
					if (selected != null && !selected.Equals(sender.Cancel))
						sender.Action?.Invoke(selected);
				}
			});

			base.OnAppearing();
		}

		protected override void OnDisappearing()
		{
			// Pairs with the subscription in OnAppearing, so action sheets are only shown while
			// this page is on screen.
			MessagingCenter.Unsubscribe<DisplayAlertParams>(this, "DISPLAY_SHEET");

			base.OnDisappearing();
		}

        protected override bool OnBackButtonPressed()
        {            
            // Back first returns from the full form to the first step, then hides the
            // confirmation, and only then falls through to the default; returning true cancels the
            // default navigation.
            if (!_viewModel.IsFirstStep)
            {
				_viewModel.IsFirstStep = true;
				return true;
            }

            if (_viewModel.IsConfirmationVisible)
            {
                _viewModel.IsConfirmationVisible = false;
                return true;
            }

            return base.OnBackButtonPressed();
        }
    }
}
