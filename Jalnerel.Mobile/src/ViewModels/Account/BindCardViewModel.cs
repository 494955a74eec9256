/*
 * Backs a form that binds a card to the user's account. It holds the entered card number, code
 * word, surname, gender and birthday, along with integer field-state codes and button colours that
 * the view binds to. Gender is chosen by sending an action-sheet request through MessagingCenter,
 * and the picked label is mapped back to a gender code. BindCommand runs DoBindCard, which checks
 * the code word and then the card number. It then calls the account service on the main thread
 * and, on success, refreshes the account and pops the page.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Jalnerel.Mobile.Constants;
using Jalnerel.Mobile.MessageCenter;
using Jalnerel.Mobile.Services;
using Jalnerel.Mobile.ViewModels.Base;
using Xamarin.Forms;
using Jalnerel.Mobile.Localize;
using Jalnerel.Mobile.Helpers;
using Jalnerel.Mobile.Helpers.Enums;

namespace Jalnerel.Mobile.ViewModels.Account
{
	public class BindCardViewModel : BaseViewModel
	{
	    private string _cardNumber;
	    private string _codeWord;
	    private int _entryState;
        private string _lastName;
        private int _lastNameState;
        private int _codeWordState;
        private int _gender;
        private DateTime _birthday;
        private Color _buttonSexColor;
        private Color _buttonBirthdayColor;
        private string _birthdayText;
        private string _genderText;
        /// <summary>
        /// While this is false, assigning Birthday only stores the value and leaves BirthdayText
        /// and the birthday button colour untouched.
        /// </summary>
        public bool DateWasChandge = false;

        /// <summary>
        /// The keys are the localised labels shown as action-sheet buttons, and each maps to its
        /// gender code. The labels must therefore be distinct for the dictionary to build.
        /// </summary>
        private readonly Dictionary<string,int> _sexDictionary = new Dictionary<string, int>
				{
					{ AppResources.EnumGenderFemale, (int)Enums.GenderCodes.female },
					{ AppResources.EnumGenderMale, (int)Enums.GenderCodes.male }
				};

        public BindCardViewModel() : base(null)
		{
            // This is the latest selectable birthday: today's date minus 18 years. It is computed
            // once, when the view model is created.
            MaxDate = DateTime.Now.Date.AddYears(-18);
            ButtonSexColor = Color.Black;
            ButtonBirthdayColor = Color.Black;
            BirthdayText= AppResources.TextNoneChosen;
            GenderText = AppResources.TextNotChosen;
            // EntryState starts as None. DoBindCard only proceeds to binding while it is not
            // Error.
            EntryState = (int)IdentificationFieldState.None;
			BindCommand = new Command(b => DoBindCard(b));
		}

        public DateTime MaxDate { get; set; }

        private bool _isFocus;
        public bool IsFocus
        {
            get { return _isFocus; }
            set
            {
                // A FOCUS or UNFOCUS message with an empty-string sender goes out on every
                // assignment, before the value is stored.
                if(value)
                    MessagingCenter.Send(string.Empty, "FOCUS");
                else
                    MessagingCenter.Send(string.Empty, "UNFOCUS");
                SetObservableProperty(ref _isFocus, value);
            }
        }

        public string GenderText
        {
            get { return _genderText; }
            set { SetObservableProperty(ref _genderText, value); }
        }

        public string BirthdayText
        {
            get { return _birthdayText; }
            set { SetObservableProperty(ref _birthdayText, value); }
        }

        public Color ButtonSexColor
        {
            get { return _buttonSexColor; }
            set { SetObservableProperty(ref _buttonSexColor, value); }
        }

        public Color ButtonBirthdayColor
        {
            get { return _buttonBirthdayColor; }
            set { SetObservableProperty(ref _buttonBirthdayColor, value); }
        }

        public string CardNumber
	    {
            get { return _cardNumber; }
            set { SetObservableProperty(ref _cardNumber, value); }
	    }	    

        public string CodeWord
        {
            get { return _codeWord; }
            set
            {
                // Stores the value and raises the change notification directly, without going
                // through SetObservableProperty.
                _codeWord = value; OnPropertyChanged(nameof(CodeWord));
            }
        }

        public int EntryState
        {
            get { return _entryState; }
            set { SetObservableProperty(ref _entryState, value); }
        }

        public string LastName
        {
            get { return _lastName; }
            set { SetObservableProperty(ref _lastName, value); }
        }

	    public int Gender
	    {
	        get { return _gender; }
	        set { SetObservableProperty(ref _gender, value); }
	    }

	    
        private bool stateBirthday;
	    public DateTime Birthday
	    {
	        get { return _birthday; }
	        set
	        {
	            if (DateWasChandge)
	            {
	                BirthdayText = value.ToString("dd.MM.yyyy");
	                ButtonBirthdayColor = Jalnerel.Mobile.Constants.Colors.LightGreen;
	            }
	            stateBirthday = true;
	            SetObservableProperty(ref _birthday, value);
	        }
	    }

        public int LastNameState
        {
            get { return _lastNameState; }
            set { SetObservableProperty(ref _lastNameState, value); }
        }

        public int CodeWordState
        {
            get { return _codeWordState; }
            set { SetObservableProperty(ref _codeWordState, value); }
        }
        public ICommand BindCommand { get; private set; }

	    private ICommand _genderCommand;

        public ICommand GenderCommand
        {
            get
            {
                // Sends a DISPLAY_SHEET request whose buttons are the dictionary's labels.
                // OnActionSheet is the callback that receives the chosen label.
                return _genderCommand ?? new Command(async u =>
                {                    
                    MessagingCenter.Send(new DisplayAlertParams{ Title = AppResources.TextSelectGender,Cancel=AppResources.TextCancel, Destruction=null, Buttons=_sexDictionary.Keys.ToArray(), Action=OnActionSheet}, "DISPLAY_SHEET");
                });
            }
        }

 

	    private async void OnActionSheet(string res)
	    {
	        // The dictionary indexer throws KeyNotFoundException if the label passed in is not one
	        // of its keys.
	        Gender = _sexDictionary[res];
	        GenderText = res;
	        ButtonSexColor = Colors.LightGreen;
        }

	    public override async Task ExecuteLoadCommand(bool refresh)
	    {
            // There is nothing to load here. The task simply completes after a 1 ms delay.
            await Task.Delay(1);
        }

	    private async void DoBindCard(object b)
	    {
	        // Each field needs at least two characters, and the code word is checked before the
	        // card number. A failing field has its state set to Error, an error dialog is shown on
	        // iOS only, and the method returns.
	        if (CodeWord == null || CodeWord.Length < 2)
	        {
	            CodeWordState = (int) IdentificationFieldState.Error;
	            if (Device.OS == TargetPlatform.iOS)
	                DialogService.ShowError(AppResources.ErrorInputPin);
	            return;
	        }
	        if (CardNumber == null || CardNumber.Length < 2)
	        {
	            EntryState = (int) IdentificationFieldState.Error;
                if (Device.OS == TargetPlatform.iOS)
                    DialogService.ShowError(AppResources.ErrorInputCardNumber);
	            return;
	        }

	        // The card number has already passed the length check. Reaching the else branch means
	        // EntryState was Error beforehand, so a card-number alert is sent instead of binding.
	        if (EntryState != (int) IdentificationFieldState.Error)
	        {
                // The IsBusy check stops a second tap from starting another bind while this one is
                // being set up.
                if (IsBusy)
                    return;
                IsBusy = true;
	            try
	            {
	                // The bind is queued on the main thread, so the outer catch only covers the
	                // queueing step. Failures during the bind are handled by the inner catch,
	                // which also hides the loading dialog.
	                Device.BeginInvokeOnMainThread(async () =>
	                {
	                  try
	                  {
                        DialogService.ShowLoading(AppResources.TextBinding);
	                    
						var	result = Jalnerel.Mobile.App.AccountService.BindCard(CardNumber, CodeWord);

						// There are three outcomes. A null result just hides the loading dialog.
						// Guid.Empty counts as a failed bind and sends an alert. Any other Guid
						// shows success, refreshes the account, hides the loading dialog and pops
						// the page.
						if (result != null)
	                    {
	                        if (!result.Equals(Guid.Empty))
	                        {
	                            DialogService.ShowSuccess(AppResources.TextBindCard);
	                            Jalnerel.Mobile.App.AccountService.Refresh();
                                DialogService.HideLoading();
                                await Navigation.PopAsync();
	                        }
	                        else
	                        {
	                            DialogService.HideLoading();
	                            MessagingCenter.Send(AppResources.ErrorCouldNotBindCard, "DISPLAY_ALERT");
	                        }
	                        
	                    }
                        else
	                    {
                            DialogService.HideLoading();
	                    }
	                  }
	                  catch (Exception ex)
	                  {
	                      DialogService.HideLoading();
	                      BaseViewModelShare.HandleError(ex, true);
	                  }
	                });
	            }
	            catch (Exception e)
	            {
	                BaseViewModelShare.HandleError(e, true);
	            }
	            // This runs as soon as the main-thread work has been queued.
	            IsBusy = false;
	        }
	        else
	        {
	            MessagingCenter.Send(AppResources.ErrorInputCardNumber, "DISPLAY_ALERT");
	        }
	    }
	}
}
