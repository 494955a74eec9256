/*
 * Backs the change-email page: NewPhone holds the address the user types, and the ResetPhone
 * command validates it, asks the account service to update it and reports the outcome through
 * dialogs. The string returned by UpdateEmailAddress decides which dialog appears and whether the
 * page is popped.
 */
using GalaSoft.MvvmLight;
using System.Threading.Tasks;
using System.Windows.Input;
using Contracts.Customer;
using Jalnerel.Mobile.Services;
using Xamarin.Forms;
using Jalnerel.Mobile.Localize;
using Jalnerel.Mobile.Validators;
using Jalnerel.Mobile.ViewModels.Base;

namespace Jalnerel.Mobile.ViewModels
{
    public class ChangeEmailViewModel : BaseViewModel
	{
		private string _newPhone;
		private string _confirmCode;
        private string _token;
        private string _buttonText;
        private string _labelText;
        private bool _codeSent;
        private ICommand _resetPhone;


        public ChangeEmailViewModel(INavigation navigation)
            : base(navigation)
		{
            // Starting from an empty string rather than null keeps the bound entry blank; the
            // command still rejects it on the empty check.
            NewPhone = string.Empty;
            LabelText = AppResources.InputEmail;
            ButtonText = AppResources.Zamenite;
            ResetPhone = new Command(() =>
			{
                // An empty or badly formed address stops here with an error, before any service
                // call is made.
                if (string.IsNullOrEmpty(NewPhone) || !new EmailValidator().IsValid(NewPhone))
                {
                    DialogService.ShowError(AppResources.EmailNotCorrect);
                    return;
                }
                string token = App.AccountService.UpdateEmailAddress(NewPhone);
                // This exact reply gets its own error message, and it is checked before the
                // general non-empty test that would otherwise treat it as success.
                if (token == "101080")
                {
                    DialogService.ShowError(AppResources.ErrorContactEmail);
                }
                    
                else if (!string.IsNullOrEmpty(token))
				{
                    DialogService.ShowSuccess(AppResources.TextMailChangeSent);
                    // Only a non-empty reply other than the special one leaves the page.
                    Navigation.PopAsync();
				}
				else
				{
                    // A null or empty reply counts as failure.
                    DialogService.ShowError(AppResources.ErrorZamenitEmail);
				}
			});
		}

		public string NewPhone
		{
			get { return _newPhone; }
			set { _newPhone = value; OnPropertyChanged(nameof(NewPhone)); }
		}

		public string ConfirmCode
		{
			get { return _confirmCode; }
			set { _confirmCode = value; OnPropertyChanged(nameof(ConfirmCode)); }
        }
		
		public string ButtonText
		{
			get { return _buttonText; }
            set { _buttonText = value; OnPropertyChanged(nameof(ButtonText)); }
        }

        public string LabelText
		{
			get { return _labelText; }
			set
			{
				_labelText = value; OnPropertyChanged(nameof(LabelText));
			}
		}

		public bool CodeSent
		{
			get { return _codeSent; }
			set
			{
                SetObservableProperty(ref _codeSent, value, nameof(CodeSent));
			}
		}

		public ICommand ResetPhone
		{
			get { return _resetPhone; }
			set { _resetPhone = value; OnPropertyChanged(nameof(ResetPhone)); }
		}

        /// <summary>
        /// Nothing needs loading, so the task completes without doing any work.
        /// </summary>
        public override Task ExecuteLoadCommand(bool refresh)
        {
            return Task.Run(()=>{});
        }

	}
}
