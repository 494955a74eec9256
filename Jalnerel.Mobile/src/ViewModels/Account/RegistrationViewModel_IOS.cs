/*
 * Drives a two-step registration form: the first step takes a card number, with a toggle between
 * two card kinds, or skips it, and the second step is pushed as a separate page that shares this
 * view model. Most field setters recompute IsAllFieldFill through CheckAllFieldFill, while
 * FieldChecking fills per-field error texts and state flags. Social login opens a VK or FB modal
 * page, which hands its result to messageTarget; that posts it on "SOCIAL_DATA", and only after
 * ExecuteLoadCommand has subscribed UpdateSocialInfo does the data prefill the fields through
 * SocialInfo. IsFromCard, set by NextCommand, decides whether last name, gender and birthday are
 * required.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows.Input;
using FormsToolkit;
using Jalnerel.Mobile.Constants;
using Jalnerel.Mobile.Enums;
using Jalnerel.Mobile.Localize;
using Jalnerel.Mobile.Models;
using Jalnerel.Mobile.Pages.Account;
using Jalnerel.Mobile.Validators;
using Xamarin.Forms;
namespace Jalnerel.Mobile.ViewModels.Account
{
	public class RegistrationViewModel_IOS : RegistrationCommonViewModel
	{
		#region commands
		private ICommand _fbCommand;
		private ICommand _vkCommand;
		private ICommand _urlCommand;

		/// <summary>
		/// Built on first use and cached; asks the platform IShowUrl service to open the loyalty
		/// rules page.
		/// </summary>
		public ICommand UrlCommand =>
			_urlCommand ?? (_urlCommand = new Command(() =>
			{
				var service = DependencyService.Get<IShowUrl>();
				service.OpenUrl("http://www.retail-chain.example/loyalty_rules");
			}));

		#endregion
		/// <summary>
		/// Hides the base commands; both login pages get messageTarget, so their result returns
		/// through the "SOCIAL_DATA" message rather than a return value.
		/// </summary>
		public new ICommand VkCommand =>
			_vkCommand ?? (_vkCommand = new Command(r => { Navigation.PushModalAsync(new VkLoginPage(Navigation, messageTarget)); }));
		public new ICommand FbCommand =>
			_fbCommand ?? (_fbCommand = new Command(r => { Navigation.PushModalAsync(new FbLoginPage(Navigation, messageTarget)); }));
		public DateTime MaxDate { get; set; }

		/// <summary>
		/// Marks that a real birthday was chosen; the Birthday setter formats BirthdayText only
		/// while this is true, and the checks treat it as "birthday given".
		/// </summary>
		public bool DateWasChandge = false;

		#region binding props


		Color _buttonSexColor;
		public Color ButtonSexColor
		{
			get { return _buttonSexColor; }
			set { SetObservableProperty(ref _buttonSexColor, value); }
		}

		string _topCard;
		public string TopCard
		{
			get { return _topCard; }
			set { SetObservableProperty(ref _topCard, value); }
		}

		/// <summary>
		/// RealCardNumber is derived from NewCard and CardNumber and is kept in sync from both
		/// setters, e.g. NewCard true and CardNumber "1234" give "261234", false gives "1234".
		/// </summary>
		bool _newCard;
		public bool NewCard
		{
			get { return _newCard; }
			set
			{
				if (value)
				{
					RealCardNumber = "26" + CardNumber;
				}
				else
				{
					RealCardNumber = CardNumber;
				}
				SetObservableProperty(ref _newCard, value);
			}
		}

		string _bottomCard;
		public string BottomCard
		{
			get { return _bottomCard; }
			set { SetObservableProperty(ref _bottomCard, value); }
		}

		Color _buttonBirthdayColor;
		public Color ButtonBirthdayColor
		{
			get { return _buttonBirthdayColor; }
			set { SetObservableProperty(ref _buttonBirthdayColor, value); }
		}

		bool _typePassword;
		public bool TypePassword
		{
			get { return _typePassword; }
			set { SetObservableProperty(ref _typePassword, value); }
		}

		bool _isAllFieldFill;
		public bool IsAllFieldFill
		{
			get { return _isAllFieldFill; }
			set { SetObservableProperty(ref _isAllFieldFill, value); }
		}

		bool _isFirstStep;
		public bool IsFirstStep
		{
			get { return _isFirstStep; }
			set { SetObservableProperty(ref _isFirstStep, value); }
		}

		public ICommand NextCommand { get; set; }
		public ICommand BackCommand { get; }
		public ICommand CardChange { get; set; }

		public string SocialSegmentsItens { get; set; }
		int _socialSelectedItem;
		/// <summary>
		/// 0 opens the VK login and 1 the FB login; any other value, like the -1 set in the
		/// constructor, only stores the index.
		/// </summary>
		public int SocialSelectedItem
		{
			get { return _socialSelectedItem; }
			set
			{
				if (value == 0)
				{
					VkCommand.Execute(null);
				}
				else if (value == 1)
				{
					FbCommand.Execute(null);
				}

				SetObservableProperty(ref _socialSelectedItem, value);
			}
		}

		string _cardNumber;
		SocialData _socialInfo;
		string _realCardNumber;

		public SocialData SocialInfo
		{
			get { return _socialInfo; }
			// Assigning through the property setters means each prefilled field reruns
			// CheckAllFieldFill; a null value or null UserData only stores the reference.
			set
			{
				GenderCodes gender = GenderCodes.empty;
				if (value?.UserData != null)
				{
					Enum.TryParse(value.UserData.gender, out gender);
					LastName = value.UserData.last_name;
					AgreeToTerms = false;
					AllowNotification = true;
					Gender = (int)gender;
					// A birthday is taken only if it parses, has a year after 1900 and is more
					// than 18 years back; a failed parse gives DateTime.MinValue (year 1) and is
					// dropped, e.g. a 2010 date is ignored. DateWasChandge is set before Birthday
					// so that setter formats the text and colors the button.
					if (value.UserData.birthday != null)
					{
						DateTime birthday;
						DateTime.TryParse(value.UserData.birthday, out birthday);
						if (birthday.Year > 1900)
						{
							if (birthday < DateTime.Today.AddYears(-18))
							{
								DateWasChandge = true;
								Birthday = birthday;
							}
						}
					}
					Email = value.UserData.email;
					Phone = value.UserData.phone;
					FirstName = value.UserData.first_name;
				}
				_socialInfo = value;
			}
		}

		bool _isFromCard;
		public bool IsFromCard
		{
			get { return _isFromCard; }
			set { SetObservableProperty(ref _isFromCard, value); }
		}

		/// <summary>
		/// Recomputes RealCardNumber from the current NewCard before storing, so the card kind and
		/// the typed digits can be set in any order.
		/// </summary>
		public string CardNumber
		{
			get { return _cardNumber; }
			set
			{
				if (NewCard)
				{
					RealCardNumber = "26" + value;
				}
				else
				{
					RealCardNumber = value;
				}
				SetObservableProperty(ref _cardNumber, value);
			}
		}

		public string RealCardNumber
		{
			get { return _realCardNumber; }
			set { SetObservableProperty(ref _realCardNumber, value); }
		}


		string _firstName;
		public string FirstName
		{
			get { return _firstName; }
			set
			{
				SetObservableProperty(ref _firstName, value);
				CheckAllFieldFill();
			}
		}

		string _lastName;
		public string LastName
		{
			get { return _lastName; }
			set
			{
				SetObservableProperty(ref _lastName, value);
				CheckAllFieldFill();
			}
		}

		string _middleName;
		public string MiddleName
		{
			// Returns an empty string for null so the checks below never see null here.
			get { return _middleName ?? String.Empty; }
			set
			{
				SetObservableProperty(ref _middleName, value);
				CheckAllFieldFill();
			}
		}

		string _phone;
		public string Phone
		{
			get { return _phone; }
			set
			{
				SetObservableProperty(ref _phone, value);
				CheckAllFieldFill();
			}
		}

		string _email;
		public string Email
		{
			get { return _email; }
			set
			{
				SetObservableProperty(ref _email, value);
				CheckAllFieldFill();
			}
		}

		string _password;
		public string Password
		{
			get { return _password; }
			set
			{
				// Clears an error flag once a non-empty password is typed; it never raises the
				// flag, which only FieldChecking does.
				if (PasswordState)
				{
					PasswordState = String.IsNullOrEmpty(value);
				}
				SetObservableProperty(ref _password, value);
				CheckAllFieldFill();
			}
		}

		int _gender;
		public int Gender
		{
			get { return _gender; }
			set
			{
				SetObservableProperty(ref _gender, value);
				CheckAllFieldFill();
			}
		}

		/// <summary>
		/// 1900-01-01 is the "nothing chosen" value; the constructor sets it again directly,
		/// bypassing the setter.
		/// </summary>
		DateTime _birthday = new DateTime(1900, 1, 1);
		public DateTime Birthday
		{
			get { return _birthday; }
			set
			{
				// Without DateWasChandge the date is stored but BirthdayText and the button color
				// stay as they were.
				if (DateWasChandge)
				{
					BirthdayText = value.ToString("dd.MM.yyyy");
					ButtonBirthdayColor = Colors.LightGreen;
				}
				stateBirthday = true;
				SetObservableProperty(ref _birthday, value);
				CheckAllFieldFill();
			}
		}

		bool _agreeToTerms;
		public bool AgreeToTerms
		{
			get { return _agreeToTerms; }
			set
			{
				SetObservableProperty(ref _agreeToTerms, value);
				CheckAllFieldFill();
			}
		}

		bool _allowNotification;
		public bool AllowNotification
		{
			get { return _allowNotification; }
			set { SetObservableProperty(ref _allowNotification, value); }
		}


		bool stateBirthday = false;


		string _lastNameError;
		public string LastNameError
		{
			get { return _lastNameError; }
			set { SetObservableProperty(ref _lastNameError, value); }
		}

		string _firstNameError;
		public string FirstNameError
		{
			get { return _firstNameError; }
			set { SetObservableProperty(ref _firstNameError, value); }
		}

		string _middleNameError;
		public string MiddleNameError
		{
			get { return _middleNameError; }
			set { SetObservableProperty(ref _middleNameError, value); }
		}

		string _phoneError;
		public string PhoneError
		{
			get { return _phoneError; }
			set { SetObservableProperty(ref _phoneError, value); }
		}

		string _emailError;
		public string EmailError
		{
			get { return _emailError; }
			set { SetObservableProperty(ref _emailError, value); }
		}

		string _passwordError;
		public string PasswordError
		{
			get { return _passwordError; }
			set { SetObservableProperty(ref _passwordError, value); }
		}

		string _genderText;
		public string GenderText
		{
			get { return _genderText; }
			set { SetObservableProperty(ref _genderText, value); }
		}

		/// <summary>
		/// Maps the localized button titles to gender codes; if both resources held the same text,
		/// the initializer would throw on the duplicate key.
		/// </summary>
		readonly Dictionary<string, int> _sexDictionary = new Dictionary<string, int>
		{
			{ AppResources.EnumGenderFemale, 2 },
			{ AppResources.EnumGenderMale, 1 }
		};

		ICommand _genderCommand;

		public ICommand GenderCommand
		{
			get
			{
				// Sends the sheet request through Xamarin.Forms MessagingCenter on
				// "DISPLAY_SHEET"; the chosen title comes back in Action and is looked up in
				// _sexDictionary to set Gender, e.g. the male title gives 1.
				return _genderCommand ??(
				   _genderCommand = new Command( async u =>
				   {
                       var actionData = new MessageCenter.DisplayAlertParams
					   {
						   Title = AppResources.TextSelectGender,
						   Cancel = AppResources.TextCancel,
						   Destruction = null,
						   Buttons = _sexDictionary.Keys.ToArray(),
						   Action = async res =>
						   {
                               this.Gender = _sexDictionary[res];
							   GenderText = res;
                               ButtonSexColor = Colors.LightGreen;
						   }
					   };

                       Xamarin.Forms.MessagingCenter.Send(actionData, "DISPLAY_SHEET");
				   }));
			}
		}

		bool _firstNameState;
		public bool FirstNameState
		{
			get { return _firstNameState; }
			set { SetObservableProperty(ref _firstNameState, value); }
		}

		bool _lastNameState;
		public bool LastNameState
		{
			get { return _lastNameState; }
			set { SetObservableProperty(ref _lastNameState, value); }
		}

		bool _middleNameState;
		public bool MiddleNameState
		{
			get { return _middleNameState; }
			set { SetObservableProperty(ref _middleNameState, value); }
		}
		bool _phoneState;
		public bool PhoneState
		{
			get { return _phoneState; }
			set { SetObservableProperty(ref _phoneState, value); }
		}

		bool _emailState;
		public bool EmailState
		{
			get { return _emailState; }
			set { SetObservableProperty(ref _emailState, value); }
		}

		bool _passwordState;
		public bool PasswordState
		{
			get { return _passwordState; }
			set { SetObservableProperty(ref _passwordState, value); }
		}

		int _cardNumberState;
		public int CardNumberState
		{
			get { return _cardNumberState; }
			set { SetObservableProperty(ref _cardNumberState, value); }
		}

		bool _agreeToTermsState;
		public bool AgreeToTermsState
		{
			get { return _agreeToTermsState; }
			set { SetObservableProperty(ref _agreeToTermsState, value); }
		}

		bool _genderState;
		public bool GenderState
		{
			get { return _genderState; }
			set { SetObservableProperty(ref _genderState, value); }
		}

		bool _birthdayState;
		public bool BirthdayState
		{
			get { return _birthdayState; }
			set { SetObservableProperty(ref _birthdayState, value); }
		}

		public ICommand CommandPassword { get; set; }

		string _birthdayText;
		public string BirthdayText
		{
			get { return _birthdayText; }
			set { SetObservableProperty(ref _birthdayText, value); }
		}
		#endregion

		public ICommand Command =>
			new Command(async () =>
			{
				await Task.Delay(1);
			});






		/// <summary>
		/// Assignments go through setters, so notifications fire and CheckAllFieldFill runs several
		/// times while the fields are still empty.
		/// </summary>
		public RegistrationViewModel_IOS(INavigation navigation) : base(navigation)
		{
			_birthday = new DateTime(1900, 1, 1);
			// Runs while CardNumber is still null, so RealCardNumber starts as "26".
			NewCard = true;
			SocialSegmentsItens = $"{AppResources.TextVK};{AppResources.TextFB}";
			SocialSelectedItem = -1;
			IsAllFieldFill = false;
			// Latest selectable birthday, 18 years before today, matching the age check applied to
			// social data.
			MaxDate = DateTime.Now.Date.AddYears(-18);
			TypePassword = true;
			TopCard = "card_new.png";
			BottomCard = "card_old.png";
			// Swaps the two card images and flips NewCard, which rebuilds RealCardNumber from the
			// current CardNumber.
			CardChange = new Command(() =>
			{
				var swapCard = TopCard;
				TopCard = BottomCard;
				BottomCard = swapCard;
				NewCard = !NewCard;
			});
			CommandPassword = new Command(() => { TypePassword = !TypePassword; });
			ButtonSexColor = Color.Black;
			ButtonBirthdayColor = Color.Black;
			BirthdayText = AppResources.TextNoneChosen;
			Gender = (int)GenderCodes.empty;
			GenderText = AppResources.TextNotChosen;
			AgreeToTerms = false;
			IsFirstStep = true;
			AllowNotification = true;
			NextCommand = new Command(async o =>
			{
				// The command parameter must read "True" or "False"; other text makes bool.Parse
				// throw, and a null parameter fails on ToString.
				IsFromCard = bool.Parse(o.ToString());
				if (IsFromCard)
				{
					// The prefixed RealCardNumber is validated, not the typed digits; on failure
					// CardNumberState becomes 30 and the user stays on the first step.
					var validator = new CardNubmerValidator();
					if (!validator.IsValid(RealCardNumber))
					{

						CardNumberState = 30;
						return;
					}
					IsFirstStep = false;
				}
				else
				{
					IsFirstStep = false;
					// Going without a card clears the number, which also resets RealCardNumber
					// through the setter.
					CardNumber = string.Empty;
				}

				// Both second-step pages receive this same view model, so their bindings share all
				// state and errors set here.
				if (IsFromCard)
					await Navigation.PushAsync(new RegistrationStep2FullPage(this, SocialInfo));
				else
					await Navigation.PushAsync(new RegistrationStep2LightPage(this, SocialInfo));
			});
			// Only flips the step flag; it does not pop a page.
			BackCommand = new Command(() => { IsFirstStep = true; });
		}

		/// <summary>
		/// Runs on the login page's side: posts the social data, then closes the modal login page
		/// on the main thread.
		/// </summary>
		Action<SocialData, INavigation> messageTarget = (data, navigation) =>
		{
			MessagingService.Current.SendMessage("SOCIAL_DATA", data);
			Device.BeginInvokeOnMainThread(() => { navigation.PopModalAsync(); });
		};


		void UpdateSocialInfo(IMessagingService m, SocialData info)
		{
			SocialInfo = info;
		}

		/// <summary>
		/// Subscribing here is what lets social login results reach SocialInfo, so this must run
		/// before a login finishes.
		/// </summary>
		public override async Task ExecuteLoadCommand(bool refresh)
		{
			MessagingService.Current.Subscribe<SocialData>("SOCIAL_DATA", UpdateSocialInfo);
			await Task.Delay(1);

		}

		/// <summary>
		/// Gives true only when every field needed for the current mode is non-empty, without
		/// checking formats; the result is also stored in IsAllFieldFill for binding. It runs from
		/// field setters only, so changing IsFromCard alone does not refresh it.
		/// </summary>
		bool CheckAllFieldFill()
		{
			var b = true;
			if (String.IsNullOrEmpty(FirstName))
			{

				b = false;
			}
			// Last name, gender and birthday count only for card registration; first name, middle
			// name, phone, email, password and agreement are always required.
			if (String.IsNullOrEmpty(LastName))
				if (IsFromCard)
				{

					b = false;
				}

			if (String.IsNullOrEmpty(MiddleName))
			{

				b = false;
			}
			if (String.IsNullOrEmpty(Phone))
			{

				b = false;
			}
			if (String.IsNullOrEmpty(Email))
			{
				b = false;
			}
			if (String.IsNullOrEmpty(Password))
			{

				b = false;
			}
			if ((Gender != (int) GenderCodes.male) && (Gender != (int) GenderCodes.female))
			{
				if (IsFromCard)
					b = false;
			}

			if (!DateWasChandge)
			{
				if (IsFromCard)
					b = false;
			}

			if (!AgreeToTerms)
			{
				b = false;
			}

			IsAllFieldFill = b;
			return b;
		}

		/// <summary>
		/// Validates formats and sets each field's error text and state flag, returning true only
		/// when no flag is set and the terms are accepted.
		/// </summary>
		bool FieldChecking()
		{
			// A name must pass NameValidator and consist only of Cyrillic letters, so "Анна" can
			// pass while "Anna", a hyphen or a space fails.
			if (String.IsNullOrEmpty(FirstName) || !new NameValidator().IsValid(FirstName) ||
				!Regex.IsMatch( FirstName, @"^[А-Яа-яЁё]+$"))
			{
				FirstNameError = AppResources.ErrorNoLessThan2;
				FirstNameState = true;
			}
			else
			{
				FirstNameError = string.Empty;
				FirstNameState = false;
			}

			// Without a card the last name is never flagged, even when empty.
			if ((String.IsNullOrEmpty(LastName) || !new NameValidator().IsValid(LastName) || !Regex.IsMatch( LastName, @"^[А-Яа-яЁё]+$")) && IsFromCard)
			{
				LastNameError = AppResources.ErrorNoLessThan2;
				LastNameState = true;
			}
			else
			{
				LastNameError = String.Empty;
				LastNameState = false;
			}
			if (String.IsNullOrEmpty(MiddleName) || !new NameValidator().IsValid(MiddleName) || !Regex.IsMatch( MiddleName, @"^[А-Яа-яЁё]+$"))
			{
				MiddleNameError = AppResources.ErrorNoLessThan2;
				MiddleNameState = true;
			}
			else
			{
				MiddleNameError = string.Empty;
				MiddleNameState = false;
			}

			// The phone is checked after NormilizePhoneNumber, so the validator sees the
			// normalized form, not the raw input.
			if (String.IsNullOrEmpty(Phone))
			{
				PhoneError = AppResources.TextInputPhone;
				PhoneState = true;
			}
			else if (!new PhoneValidator().IsValid(NormilizePhoneNumber(Phone)))
			{
				PhoneError = AppResources.ErrorIncorrectPhone;
				PhoneState = true;
			}
			else
			{
				PhoneError = string.Empty;
				PhoneState = false;
			}
			if (String.IsNullOrEmpty(Email))
			{
				EmailError = AppResources.ErrorInputEmail;
				EmailState = true;
			}
			else if (!new EmailValidator().IsValid(Email))
			{
				EmailError = AppResources.ErrorIncorrectEmail;
				EmailState = true;
			}
			else
			{
				EmailError = string.Empty;
				EmailState = false;
			}

			// Only the length is checked: eight or more characters pass.
			if (String.IsNullOrEmpty(Password))
			{
				PasswordError = AppResources.TextInputPassword;
				PasswordState = true;
			}
			else if (Password.Length < 8)
			{
				PasswordError = AppResources.ErrorPwdNoLessThan8;
				PasswordState = true;
			}
			else
			{
				PasswordError = string.Empty;
				PasswordState = false;
			}
			// Red marks the gender and birthday buttons on error; on success the color is left as
			// it was and not reset here.
			if ((Gender != (int) GenderCodes.male) && (Gender != (int) GenderCodes.female) && IsFromCard)
			{
				ButtonSexColor = Colors.ColorErrorRed;
				GenderState = true;
			}
			else
			{
				GenderState = false;
			}
				

			if (!DateWasChandge && IsFromCard)
			{
				ButtonBirthdayColor = Colors.ColorErrorRed;
				BirthdayState = true;
			}
			else
			{
				BirthdayState = false;
			}

			// Terms acceptance has no error text, only the flag; the return also tests
			// AgreeToTerms directly.
			if (!AgreeToTerms)
			{
				AgreeToTermsState = true;
			}
			else
			{
				AgreeToTermsState = false;
			}

			return !FirstNameState && !LastNameState && !MiddleNameState && !PhoneState &&
				   !EmailState && !PasswordState && !GenderState && !BirthdayState &&AgreeToTerms;
		}
	}
}
