/*
 * Binds a MyOfficeViewModel and keeps its photo-tap command, user image and signed-in flag
 * current. While the page is visible, it listens for messages that show an action sheet or report
 * sign-in. On leaving, it resets the view model's loading flags.
 */
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using XamarinPageBase;
using Jalnerel.Mobile.ViewModels;

namespace Jalnerel.Mobile.Pages
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class MyOfficePage : MyOfficePageXaml
	{
		public MyOfficePage()
		{
			InitializeComponent();

			BindingContext = new MyOfficeViewModel(this.Navigation);

			ViewModel.TapPhoto = MenuPage.GetPhotoCommand(this);
			ViewModel.UserImage = MenuViewModel.GetPhoto();
		}

		protected override void OnAppearing()
		{
			MessagingCenter.Subscribe<MessageCenter.DisplayAlertParams>(this, "DISPLAY_SHEET", async (sender) =>
			{
				DisplayActionSheetAction(sender);
				// The open-chat request is removed before the delay, so it is handled only once.
				// The chat-opening message is then sent after one second.
				if (Application.Current.Properties.ContainsKey(MessageCenter.ConstMessages.OPEN_CHAT_REQUEST))
				{
				    Application.Current.Properties.Remove(MessageCenter.ConstMessages.OPEN_CHAT_REQUEST);
                    await Task.Delay(1000);
                    MessagingCenter.Send<string>(string.Empty, MessageCenter.ConstMessages.OPEN_CHAT_CHAT);
				}
			});
            
			// Sign-in state is read again on every appearance because it may have changed while
			// the page was hidden.
			ViewModel.IsRegUser = !App.AccountService.NeedToSignIn;
			ViewModel.IsInitialized = false;

			base.OnAppearing();

			ViewModel.TapPhoto = MenuPage.GetPhotoCommand(this);
			ViewModel.UserImage = MenuViewModel.GetPhoto();

			// When sign-in completes, the photo and registration flag are refreshed without
			// waiting for the next appearance.
			MessagingCenter.Subscribe<string>(this, "AUTHENTICATED", (sender) =>
			{
				ViewModel.UserImage = MenuViewModel.GetPhoto();
				ViewModel.IsRegUser = !App.AccountService.NeedToSignIn;
			});
		}

		protected override void OnDisappearing()
		{
			ViewModel.IsInitialized = false;
			ViewModel.IsBusy = false;
			ViewModel.IsRefreshing = false;
			// Only the action-sheet handler is removed here, so hidden instances stop showing
			// sheets.
			MessagingCenter.Unsubscribe<MessageCenter.DisplayAlertParams>(this, "DISPLAY_SHEET");

			base.OnDisappearing();
		}
	}
}
