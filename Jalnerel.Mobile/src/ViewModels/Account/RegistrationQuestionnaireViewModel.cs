/*
 * Backs the registration questionnaire form. It holds name, birthday, password and its repeat,
 * card number, codeword and consent fields, and each field has an IsError flag and error text that
 * CheckField fills. ExecuteLoadCommand copies the inherited phone number, splits a stored social
 * profile name into first and last name, and fetches partner data. RegisterCommand validates
 * through CheckField and sends the fields plus the inherited token to EndRegisterWhithPhone. When
 * an id comes back, it broadcasts AUTHENTICATED, tries to bind the social account and closes the
 * modal page. Phone and userSocialData are filled only by the load, so it must run before
 * registering.
 */
using System;
using System.Windows.Input;
using Plugin.Media;
using Plugin.Media.Abstractions;
using Xamarin.Forms;
using System.Threading.Tasks;
using Acr.UserDialogs;
using Acr.BarCodes;
using Contracts.Shared.Parameters;
using GalaSoft.MvvmLight.Messaging;
using ImageCircle.Forms.Plugin.Abstractions;
using Jalnerel.Mobile.Localize;
using Jalnerel.Mobile.Models;
using Jalnerel.Mobile.Pages;
using Jalnerel.Mobile.SharedServices.Enums;
using Jalnerel.Mobile.SharedServices.Models;
using Jalnerel.Mobile.Utils;
using Jalnerel.Mobile.ViewModels.Base;
using Jalnerel.Mobile.Services;
using Jalnerel.Mobile.Validators;

namespace Jalnerel.Mobile.ViewModels.Account
{
    /// <summary>
    /// PhoneNumber, TokenComfirmRegister, GetSocialType and IsBusy are not declared here, and there
    /// is no using static, so they come from the inherited RegistrationCommonViewModel chain.
    /// </summary>
    public class RegistrationQuestionnaireViewModel : RegistrationCommonViewModel
    {
        private PartnerDataModel _partnerData;
        private string _firstName;
        private string _lastName;
        private string _middleName;
        private string _phone;
        private string _password;
        private string _passwordDouble;
        private DateTime _birthday;
        private bool _agreeToTerms;
        private bool _allowNotification;
        private string _cardNumber;
        private string _codeword;

        /// <summary>
        /// The initializer runs once per instance, so the picker's upper bound is the day the view
        /// model was created.
        /// </summary>
        public DateTime MaxDate { get; set; } = DateTime.Today;

        public RegistrationQuestionnaireViewModel(INavigation navigation) : base(navigation)
        {
            // The date picker starts exactly 18 years before today, with the time at midnight.
            Birthday = DateTime.Today.AddYears(-18);
            // All flags start false and all texts start empty rather than null, so the form first
            // appears with no error shown.
            FirstNameIsError = false;
            LastNameIsError = false;
            MiddleNameIsError = false;
            BirthdayIsError = false;
            PasswordIsError = false;
            PasswordDoubleIsError = false;
            CardNumberIsError = false;
            CodewordIsError = false;

            FirstNameTextError = string.Empty;
            LastNameTextError = string.Empty;
            MiddleNameTextError = string.Empty;
            BirthdayTextError = string.Empty;
            PasswordTextError = string.Empty;
            PasswordDoubleTextError = string.Empty;
            CardNumberTextError = string.Empty;
            CodewordTextError = string.Empty;

            // An empty model gives bindings and UrlCommand a non-null object until
            // ExecuteLoadCommand replaces it.
            PartnerData = new PartnerDataModel();

            // An async delegate wrapped in a Command, so the caller does not await it. Any
            // exception thrown inside the try block is shown as a dialog instead of escaping.
            RegisterCommand = new Command(async () =>
            {
                // This stays null unless the account service returns an id. A null result ends the
                // command with no message and the page still open.
                Guid? guid = null;
                // CheckField runs every field check before answering, so all invalid fields are
                // marked at once, not just the first one.
                if (!CheckField())
                {
                    return;
                }
                try
                {
                    PhoneEmailRegisterInputParameter Input = new PhoneEmailRegisterInputParameter();
                    Input.FirstName = FirstName;
                    Input.LastName = LastName;
                    Input.MiddleName = MiddleName;
                    // This rebuilds the date at midnight, so any time of day carried by Birthday
                    // is dropped. For example, 14:30 on a given day becomes 00:00 of that day. The
                    // DateTime constructor used here gives DateTimeKind.Unspecified.
                    Input.BirthDate = new DateTime(Birthday.Year, Birthday.Month, Birthday.Day, 0, 0, 0);
                    Input.Password = Password;
                    Input.AgreeToTerms = AgreeToTerms;
                    Input.AllowNotification = AllowNotification;
                    Input.MobilePhone = Phone;
                    Input.Token = TokenComfirmRegister;

                    Input.CardNumber = CardNumber;
                    Input.CodeWord = Codeword;

                    // This is a synchronous call made inside the command. Only a Guid with a value
                    // counts as a completed registration.
                    guid = App.AccountService.EndRegisterWhithPhone(Input);

                    if (guid.HasValue)
                    {
                        // The sender is an empty string, so TSender is inferred as string. Only
                        // subscribers registered with string as the sender type receive this
                        // message.
                        MessagingCenter.Send("", "AUTHENTICATED");

                        // userSocialData is set only by ExecuteLoadCommand, and only when
                        // SocialInfo was present at load time.
                        if (userSocialData != null)
                        {
                            try
                            {
                                // If GetSocialType returns no value, reading .Value throws. That
                                // exception, and any failure from BindSocialAccount, is swallowed
                                // by the empty catch, so registration still finishes and the page
                                // closes.
                                var socType = GetSocialType(userSocialData);
                                App.AccountService.BindSocialAccount(userSocialData.UserData.id.ToString(), (SocialType)socType.Value, userSocialData.AccessToken);
                            }
                            catch { }
                        }

                        // Runs only after a returned id. An exception from closing the page falls
                        // to the outer catch and is shown like a service error.
                        await Navigation.PopModalAsync();
                    }
                }
                catch (Exception ex)
                {
                    // Only the exception message reaches the user. Validation failures never get
                    // here, because CheckField returns before the try.
                    DialogService.ShowError(ex.Message);
                }
            });
        }

        /// <summary>
        /// Static, so a value set once is seen by every later instance until it is reassigned.
        /// ExecuteLoadCommand reads it and snapshots it into userSocialData.
        /// </summary>
        public static SocialData SocialInfo { get; set; }

        public PartnerDataModel PartnerData
        {
            get { return _partnerData; }
            set { SetObservableProperty(ref _partnerData, value); }
        }

        public string FirstName
        {
            get { return _firstName; }
            set { SetObservableProperty(ref _firstName, value); }
        }

        public string LastName
        {
            get { return _lastName; }
            set { SetObservableProperty(ref _lastName, value); }
        }

        public string MiddleName
        {
            // Null is reported as an empty string, so CheckField's empty check and the request
            // never receive null for the middle name.
            get { return _middleName ?? string.Empty; }
            set { SetObservableProperty(ref _middleName, value); }
        }

        public string Phone
        {
            get { return _phone; }
            set { SetObservableProperty(ref _phone, value); }
        }

        /// <summary>
        /// Computed on each read. Android gets no margin, and every other platform gets a 10-unit
        /// left margin.
        /// </summary>
        public Thickness DPMargin
        {
            get
            {
                if (Device.OS == TargetPlatform.Android)
                {
                    return new Thickness(0, 0, 0, 0);
                }

                return new Thickness(10, 0, 0, 0);
            }
        }

        public string Password
        {
            get { return _password; }
            set { SetObservableProperty(ref _password, value); }
        }

        public string PasswordDouble
        {
            get { return _passwordDouble; }
            set { SetObservableProperty(ref _passwordDouble, value); }
        }

        public string CardNumber
        {
            get { return _cardNumber; }
            set { SetObservableProperty(ref _cardNumber, value); }
        }

        public string Codeword
        {
            get { return _codeword; }
            set { SetObservableProperty(ref _codeword, value); }
        }


        public DateTime Birthday
        {
            get { return _birthday; }
            set { SetObservableProperty(ref _birthday, value); }
        }

        public bool AgreeToTerms
        {
            get { return _agreeToTerms; }
            set { SetObservableProperty(ref _agreeToTerms, value); }
        }
        public bool AllowNotification
        {
            get { return _allowNotification; }
            set { SetObservableProperty(ref _allowNotification, value); }
        }

        /// <summary>
        /// A snapshot of SocialInfo taken during load. RegisterCommand reads this field rather than
        /// the static property.
        /// </summary>
        private SocialData userSocialData;

        /// <summary>
        /// CheckField sets each flag to true or false on every run, so a corrected field loses its
        /// highlight on the next attempt.
        /// </summary>
        private bool _firstNameIsError;
        private bool _lastNameIsError;
        private bool _middleNameIsError;
        private bool _passwordIsError;
        private bool _passwordDoubleIsError;
        private bool _birthdayIsError;
        private bool _cardNumberIsError;
        private bool _codewordIsError;
        /// <summary>
        /// указывает есть ли ошибка в FirstName
        /// </summary>
        public bool FirstNameIsError
        {
            get { return _firstNameIsError; }
            set
            {
                SetObservableProperty(ref _firstNameIsError, value);
            }
        }
        /// <summary>
        /// указывает есть ли ошибка в LastName
        /// </summary>
        public bool LastNameIsError
        {
            get { return _lastNameIsError; }
            set
            {
                SetObservableProperty(ref _lastNameIsError, value);
            }
        }

        /// <summary>
        /// указывает есть ли ошибка в MiddleName
        /// </summary>
        public bool MiddleNameIsError
        {
            get { return _middleNameIsError; }
            set
            {
                SetObservableProperty(ref _middleNameIsError, value);
            }
        }
        /// <summary>
        /// указывает есть ли ошибка в Password
        /// </summary>
        public bool PasswordIsError
        {
            get { return _passwordIsError; }
            set
            {
                SetObservableProperty(ref _passwordIsError, value);
            }
        }
        /// <summary>
        /// указывает есть ли ошибка в PasswordDouble
        /// </summary>
        public bool PasswordDoubleIsError
        {
            get { return _passwordDoubleIsError; }
            set
            {
                SetObservableProperty(ref _passwordDoubleIsError, value);
            }
        }
        /// <summary>
        /// указывает есть ли ошибка в Birthday
        /// </summary>
        public bool BirthdayIsError
        {
            get { return _birthdayIsError; }
            set
            {
                SetObservableProperty(ref _birthdayIsError, value);
            }
        }


        /// <summary>
        /// указывает есть ли ошибка в CardNumber
        /// </summary>
        public bool CardNumberIsError
        {
            get { return _cardNumberIsError; }
            set
            {
                SetObservableProperty(ref _cardNumberIsError, value);
            }
        }
        /// <summary>
        /// указывает есть ли ошибка в Codeword
        /// </summary>
        public bool CodewordIsError
        {
            get { return _codewordIsError; }
            set
            {
                SetObservableProperty(ref _codewordIsError, value);
            }
        }

        #region текст ошибки для определенного поля

        /// <summary>
        /// Each field holds the localized message for its matching input. CheckField empties it
        /// again when that input passes.
        /// </summary>
        private string _firstNameTextError;
        private string _lastNameTextError;
        private string _middleNameTextError;
        private string _passwordTextError;
        private string _passwordDoubleTextError;
        private string _birthdayTextError;

        private string _cardNumberTextError;
        private string _codewordTextError;


        /// <summary>
        /// текст ошибки для FirstName
        /// </summary>
        public string FirstNameTextError
        {
            get { return _firstNameTextError; }
            set
            {
                SetObservableProperty(ref _firstNameTextError, value);
            }
        }

        /// <summary>
        /// текст ошибки для LastName
        /// </summary>
        public string LastNameTextError
        {
            get { return _lastNameTextError; }
            set
            {
                SetObservableProperty(ref _lastNameTextError, value);
            }
        }

        /// <summary>
        /// текст ошибки для MiddleName
        /// </summary>
        public string MiddleNameTextError
        {
            get { return _middleNameTextError; }
            set
            {
                SetObservableProperty(ref _middleNameTextError, value);
            }
        }

        /// <summary>
        /// текст ошибки для Password
        /// </summary>
        public string PasswordTextError
        {
            get { return _passwordTextError; }
            set
            {
                SetObservableProperty(ref _passwordTextError, value);
            }
        }
        /// <summary>
        /// текст ошибки для PasswordDouble
        /// </summary>
        public string PasswordDoubleTextError
        {
            get { return _passwordDoubleTextError; }
            set
            {
                SetObservableProperty(ref _passwordDoubleTextError, value);
            }
        }

        /// <summary>
        /// текст ошибки для Birthday
        /// </summary>
        public string BirthdayTextError
        {
            get { return _birthdayTextError; }
            set
            {
                SetObservableProperty(ref _birthdayTextError, value);
            }
        }

        public string CardNumberTextError
        {
            get { return _cardNumberTextError; }
            set
            {
                SetObservableProperty(ref _cardNumberTextError, value);
            }
        }

        public string CodewordTextError
        {
            get { return _codewordTextError; }
            set
            {
                SetObservableProperty(ref _codewordTextError, value);
            }
        }

        #endregion

		/// <summary>
		/// Assigned once in the constructor. The setter still raises a change notification if it is
		/// replaced later.
		/// </summary>
		private ICommand _registerCommand;
        public ICommand RegisterCommand
        {
            get { return _registerCommand; }
            set { SetObservableProperty(ref _registerCommand, value); }
        }

        private ICommand _urlCommand;
        public ICommand UrlCommand
        {
            // Returns _urlCommand when it is set. Otherwise it builds a new Command on each read,
            // which opens the contract link through the IShowUrl implementation resolved from
            // DependencyService when the command executes.
            get => _urlCommand ?? new Command(() =>
            {
                // ContractUrl is read at execution time, so it reflects the partner data loaded by
                // ExecuteLoadCommand. Before the load, it is whatever the empty model holds.
                DependencyService.Get<IShowUrl>().OpenUrl(PartnerData.ContractUrl);
            });
        }


        /// <summary>
        /// Checks fields in a fixed order and returns true only if all of them pass, never stopping
        /// early. Names go through NameValidator and the password through PasswordValidator. The
        /// repeat must equal Password exactly, since string != is an ordinal comparison. Card
        /// number and codeword only need to be non-empty.
        /// </summary>
        private bool CheckField()
        {
            bool result = true;

            if (string.IsNullOrEmpty(FirstName))
            {
                FirstNameIsError = true;
                FirstNameTextError = AppResources.ErrorNameNotFilled;
                result = false;
            }
            else
            {
                // A new validator instance is created for each check, so no validator state
                // carries over between fields or runs.
                if (new Validators.NameValidator().IsValid(FirstName) == false)
                {
                    FirstNameIsError = true;
                    FirstNameTextError = AppResources.ErrorIncorrectName;
                    result = false;
                }
                else
                {
                    FirstNameIsError = false;
                    FirstNameTextError = string.Empty;
                }
            }

            if (string.IsNullOrEmpty(LastName))
            {
                LastNameIsError = true;
                LastNameTextError = AppResources.ErrorLastNameNotFilled;
                result = false;
            }
            else
            {
                if (new NameValidator().IsValid(LastName) == false)
                {
                    LastNameIsError = true;
                    LastNameTextError = AppResources.ErrorIncorrectLastNameInput;
                    result = false;
                }
                else
                {
                    LastNameIsError = false;
                    LastNameTextError = string.Empty;
                }
            }

            // The middle name is required like the other names. Because the getter maps null to
            // empty, an untouched field lands in this branch.
            if (string.IsNullOrEmpty(MiddleName))
            {
                MiddleNameIsError = true;
                MiddleNameTextError = AppResources.ErrorMiddleNameNotFilled;
                result = false;
            }
            else
            {
                if (new NameValidator().IsValid(MiddleName) == false)
                {
                    MiddleNameIsError = true;
                    MiddleNameTextError = AppResources.ErrorIncorrectMiddleName;
                    result = false;
                }
                else
                {
                    MiddleNameIsError = false;
                    MiddleNameTextError = string.Empty;
                }
            }

            if (string.IsNullOrEmpty(Password))
            {
                PasswordIsError = true;
                PasswordTextError = AppResources.ErrorPwNotFilled;
                result = false;
            }
            else
            {
                // Any rejection by PasswordValidator shows the same ErrorPwdNoLessThan8 text,
                // whatever the validator's reason.
                if (new PasswordValidator().IsValid(Password) == false)
                {
                    PasswordIsError = true;
                    PasswordTextError = AppResources.ErrorPwdNoLessThan8;
                    result = false;
                }
                else
                {
                    PasswordIsError = false;
                    PasswordTextError = string.Empty;
                }
            }

            if (string.IsNullOrEmpty(PasswordDouble))
            {
                PasswordDoubleIsError = true;
                PasswordDoubleTextError = AppResources.ErrorRepeatPwNotFilled;
                result = false;
            }
            else
            {
                // The repeat is compared even when Password itself failed. For example, if both
                // are "abc", the repeat field passes while the password field is flagged.
                if (Password != PasswordDouble)
                {
                    PasswordDoubleIsError = true;
                    PasswordDoubleTextError = AppResources.ErrorPasswordsNotMatching;
                    result = false;
                }
                else
                {
                    PasswordDoubleIsError = false;
                    PasswordDoubleTextError = string.Empty;
                }
            }

            // The terms dialog appears only when every earlier check passed, so it does not pile
            // onto field errors. The result becomes false either way. The later card and codeword
            // checks still run, so valid names and passwords with terms unchecked and an empty
            // card number show the dialog and also mark the card field.
            if (AgreeToTerms == false)
            {
                if (result)
                {
                    DialogService.ShowError(AppResources.ErrorRejectPolicy);
                }
                result = false;
            }

            // The card number is checked only for emptiness; no format rule is applied here.
            if (string.IsNullOrEmpty(CardNumber))
            {
                CardNumberIsError = true;
                CardNumberTextError = AppResources.ErrorCardNumberNotFilled;
                result = false;
            }
            else
            {
                CardNumberIsError = false;
                CardNumberTextError = string.Empty;
            }

            if (string.IsNullOrEmpty(Codeword))
            {
                CodewordIsError = true;
                CodewordTextError = AppResources.ErrorCodewordNotFilled;
                result = false;
            }
            else
            {
                CodewordIsError = false;
                CodewordTextError = string.Empty;
            }
            return result;
        }
		
		/// <summary>
		/// The IsBusy guard makes a second call return at once while a load is still running. The
		/// work runs inside a task started with Task.Factory.StartNew, which this method awaits.
		/// </summary>
		public override async Task ExecuteLoadCommand(bool refresh)
		{
			if (IsBusy)
			{
				return;
			}

			IsBusy = true;
            try
            {
            await Task.Factory.StartNew(() =>
            {
                Phone = PhoneNumber;
                // The split keeps only the first two words. For example, "First Second Third"
                // gives FirstName First and LastName Second, and later words are dropped.
                if (RegistrationQuestionnaireViewModel.SocialInfo != null)
                {
                    var info = RegistrationQuestionnaireViewModel.SocialInfo.UserData.name;
                    // A null name, or one with no space, leaves FirstName and LastName untouched.
                    // userSocialData is still captured below.
                    if (info != null && info.Contains(" "))
                    {
                        var buff = info.Split(' ');
                        this.FirstName = buff[0];
                        this.LastName = buff[1];
                    }
                    userSocialData = SocialInfo;
                }

                // If this call throws, PartnerData keeps its previous value, the exception
                // propagates to the caller, and the fields set above stay filled.
                this.PartnerData = App.AccountService.GetPartnerData();
            });
            }
            finally
            {
                // IsBusy is cleared after the partner data has been fetched, or when loading fails.
                IsBusy = false;
            }
		}
	}
}
