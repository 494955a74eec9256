/*
 * Drives a two-step account registration screen. The first step chooses whether sign-up starts
 * from an existing card, whose number must be valid, or not. The second step collects personal
 * data, which FieldChecking validates before Command sends it as one registration request. Profile
 * data from the VK or Facebook login pages returns as a "SOCIAL_DATA" message, which the
 * subscription made in ExecuteLoadCommand feeds into SocialInfo and on into the form fields.
 * IsFromCard, set by NextCommand, decides whether last name, gender and birthday are mandatory, so
 * step one must run before validation. Each field has a bound value, an error text and an
 * InputErrorState code, and the register button's text, color and size report how many fields
 * failed.
 */
using Acr.UserDialogs;
using Contracts.Shared.Parameters;
using FormsToolkit;
using Jalnerel.Mobile.Constants;
using Jalnerel.Mobile.Enums;
using Jalnerel.Mobile.Interfaces;
using Jalnerel.Mobile.Localize;
using Jalnerel.Mobile.MessageCenter;
using Jalnerel.Mobile.Models;
using Jalnerel.Mobile.Pages.Account;
using Jalnerel.Mobile.Services;
using Jalnerel.Mobile.SharedServices;
using Jalnerel.Mobile.Validators;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;

namespace Jalnerel.Mobile.ViewModels.Account
{
    /// <summary>
    /// View model for both registration steps: IsFirstStep switches between them, and the inherited
    /// IsConfirmationVisible is raised once a registration request comes back without an error
    /// code.
    /// </summary>
    public class RegistrationViewModel : RegistrationCommonViewModel
    {
        #region Properties

        private ICommand _fbCommand;
        private ICommand _vkCommand;
        private ICommand _urlCommand;
        private bool _isFirstStep;
        private string _regButtonText;
        private Color _regButtonColor;
        private int _regButtonSize;
        private int _regButtonHeight;

        private string _cardNumber;
        private SocialData _socialInfo;
        private string _firstName;
        private string _lastName;
        private string _middleName;
        private string _phone;
        private string _email;
        private string _password;
        private int _gender;
        private DateTime _birthday;
        private bool _agreeToTerms;
        private bool _allowNotification;
        private bool _isFromCard;
        /// <summary>
        /// Becomes true the first time the Birthday setter runs. It decides whether a birth date is
        /// sent at all and, for card sign-up, whether the birthday counts as given.
        /// </summary>
        private bool stateBirthday = false;

        private string _genderText;
        /// <summary>
        /// Maps the localized gender captions to the numeric codes stored in Gender: female is 2
        /// and male is 1. Its keys are also the button labels of the gender sheet, and SelectGender
        /// looks the picked caption up here.
        /// </summary>
        private readonly Dictionary<string, int> _sexDictionary;
        private ICommand _genderCommand;
        private string _birthdayText;
        private ICommand _command;
        /// <summary>
        /// The int *State fields hold InputErrorState values cast to int; FieldChecking sets each
        /// one to Error or Disabled.
        /// </summary>
        private int _firstNameState;
        private int _lastNameState;
        private int _middleNameState;
        private int _phoneState;
        private int _emailState;
        private int _passwordState;
        private int _cardNumberState;
        private bool _agreeToTermsState;
        private int _genderState;
        private int _birthdayState;
        private string _lastNameError;
        private string _firstNameError;
        private string _middleNameError;
        private string _phoneError;
        private string _emailError;
        private string _passwordError;
        private string _genderError;
        private string _birthdayError;
        /// <summary>
        /// Handed to the VK and Facebook login pages. It broadcasts the received profile under
        /// "SOCIAL_DATA", where the subscription made in ExecuteLoadCommand assigns it to
        /// SocialInfo, and then closes the login modal on the UI thread.
        /// </summary>
        Action<SocialData, INavigation> messageTarget = (data, navigation) =>
        {

            MessagingService.Current.SendMessage("SOCIAL_DATA", data);
            Device.BeginInvokeOnMainThread(() =>
            {
                navigation.PopModalAsync();
            });
        };

        #endregion
        public RegistrationViewModel(INavigation navigation) : base(navigation)
        {
            _sexDictionary = new Dictionary<string, int>
            {
                {AppResources.EnumGenderFemale, 2},
                {AppResources.EnumGenderMale, 1}
            };
            // Written to the field rather than the property, so BirthdayText stays unset and
            // stateBirthday stays false until a user or social profile supplies a date.
            _birthday = new DateTime(1900, 1, 1);
            GenderText = AppResources.TextNoneSpecified;
            RegButtonText = AppResources.TextRegister;
            // 18 and 45 are the normal button size and height; FieldChecking switches to 14 and 55
            // while it shows an error count.
            RegButtonSize = 18;
            RegButtonHeight = 45;
            RegButtonColor = Colors.LightGreen;
            AgreeToTerms = false;
            IsFirstStep = true;

            AllowNotification = true;
            IsConfirmationVisible = false;
            // NextClick reads its parameter as a bool that says whether sign-up starts from a
            // card.
            NextCommand = new Command(NextClick);

            BackCommand = new Command(BackClick);
            CancelCommand = new Command(Cancel);
            CodeCommand = new Command(CorrectCode);

        }

        #region UICommandRealization

        [System.Diagnostics.CodeAnalysis.SuppressMessage("ReSharper", "PossibleNullReferenceException")]
        public ICommand UrlCommand => _urlCommand ?? new Command(() =>
         {
             DependencyService.Get<IShowUrl>().OpenUrl("http://www.loyalty-rules.example/program_rules");
         });

        public ICommand NextCommand { get; set; }

        public ICommand CodeCommand { get; }

        public ICommand BackCommand { get; }

        public ICommand CancelCommand { get; }

        /// <summary>
        /// Opens the VK login page modally; the result comes back through messageTarget. FbCommand
        /// below works the same way with the Facebook page.
        /// </summary>
        public ICommand VkCommand => _vkCommand ?? new Command(r => Navigation.PushModalAsync(new VkLoginPage(Navigation, messageTarget)));

        public ICommand FbCommand => _fbCommand ?? new Command(r => Navigation.PushModalAsync(new FbLoginPage(Navigation, messageTarget)));

        /// <summary>
        /// Установка данных из соц сети в поля регистрации
        /// </summary>
        public SocialData SocialInfo
        {
            get { return _socialInfo; }
            // Copies social profile fields into the form before storing the value. A null value,
            // or one without UserData, only replaces the stored value. AgreeToTerms is cleared so
            // that the user must still accept the terms themselves.
            set
            {
                var gender = GenderCodes.empty;
                if (value?.UserData != null)
                {
                    // Enum.TryParse always writes its out value, and a null or unknown gender
                    // string leaves the enum's zero value. Gender can therefore hold a code other
                    // than 1 or 2, which FieldChecking rejects for card sign-up.
                    Enum.TryParse(value.UserData.gender, out gender);
                    LastName = value.UserData.last_name;
                    AgreeToTerms = false;
                    AllowNotification = true;
                    Gender = (int)gender;
                    if (value.UserData.birthday != null)
                    {
                        DateTime dt;
                        // An unparsable string leaves dt as DateTime.MinValue, year 1, so the year
                        // test drops it. Parsing uses the current culture. A 1985 date passes both
                        // tests and sets Birthday, which also fills BirthdayText and
                        // stateBirthday.
                        DateTime.TryParse(value.UserData.birthday, out dt);
                        if (dt.Year > 1900)
                        {
                            //проверка на не менее 18ти лет
                            if (dt < DateTime.Today.AddYears(-18)) Birthday = dt;
                        }
                    }
                    Email = value.UserData.email;
                    Phone = value.UserData.phone;
                    FirstName = value.UserData.first_name;
                }
                _socialInfo = value;
            }
        }

        public bool IsFirstStep
        {
            get { return _isFirstStep; }
            set { SetObservableProperty(ref _isFirstStep, value); }
        }

        public string RegButtonText
        {
            get { return _regButtonText; }
            set { SetObservableProperty(ref _regButtonText, value); }
        }

        public Color RegButtonColor
        {
            get { return _regButtonColor; }
            set { SetObservableProperty(ref _regButtonColor, value); }
        }

        public int RegButtonSize
        {
            get { return _regButtonSize; }
            set { SetObservableProperty(ref _regButtonSize, value); }
        }

        public int RegButtonHeight
        {
            get { return _regButtonHeight; }
            set { SetObservableProperty(ref _regButtonHeight, value); }
        }

        public bool IsFromCard
        {
            get { return _isFromCard; }
            set { SetObservableProperty(ref _isFromCard, value); }
        }

        public string CardNumber
        {
            get { return _cardNumber; }
            set { SetObservableProperty(ref _cardNumber, value); }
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
            // Null reads as empty, so FieldChecking's empty test covers both cases and the request
            // never carries a null middle name.
            get { return _middleName ?? string.Empty; }
            set { SetObservableProperty(ref _middleName, value); }
        }

        public string Phone
        {
            get { return _phone; }
            set { SetObservableProperty(ref _phone, value); }
        }

        public string Email
        {
            get { return _email; }
            set { SetObservableProperty(ref _email, value); }
        }

        public string Password
        {
            get { return _password; }
            set { SetObservableProperty(ref _password, value); }
        }

        public int Gender
        {
            get { return _gender; }
            set { SetObservableProperty(ref _gender, value); }
        }

        public DateTime Birthday
        {
            get { return _birthday; }
            // The text is formatted before the value is stored, for example 5 March 1990 becomes
            // "05.03.1990". Any assignment marks the birthday as given, even one that repeats the
            // current value.
            set
            {
                BirthdayText = value.ToString("dd.MM.yyyy");
                stateBirthday = true;
                SetObservableProperty(ref _birthday, value);
            }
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

        public string GenderText
        {
            get { return _genderText; }
            set { SetObservableProperty(ref _genderText, value); }
        }

        /// <summary>
        /// Asks a page listening for "DISPLAY_SHEET" to show an action sheet whose buttons are the
        /// _sexDictionary captions. The chosen caption, or the cancel text, comes back through
        /// SelectGender.
        /// </summary>
        public ICommand GenderCommand => _genderCommand ?? new Command(async u =>
        {
            MessagingCenter.Send(new DisplayAlertParams
            {
                Title = AppResources.TextSelectGender,
                Cancel = AppResources.TextCancel,
                Destruction = null,
                Buttons = _sexDictionary.Keys.ToArray(),
                Action = SelectGender
            }, "DISPLAY_SHEET");
        });

        public string BirthdayText
        {
            get { return _birthdayText; }
            set { SetObservableProperty(ref _birthdayText, value); }
        }

        public ICommand Command
        {
            get
            {
                // Registers the user. IsBusy blocks a second tap while a run is in progress, and
                // it is cleared on every path out.
                return _command ?? new Command(o =>
                {
                    if (IsBusy) return;
                    IsBusy = true;
                    DialogService.ShowLoading();
                    // A failed validation resets the busy flag and hides the loader before
                    // returning, so nothing is sent.
                    if (!FieldChecking())
                    {
                        IsBusy = false;
                        DialogService.HideLoading();
                        return;
                    }

                    // The phone is normalized exactly as FieldChecking validated it. BirthDate is
                    // null unless a date was actually set, so the 1900 default is never sent.
                    var error = RegistrationSequenceSteRequestToken(new AdvancedPhoneEmailRegistrationInputParameter
                    {
                        CardNumber = CardNumber,
                        FirstName = FirstName,
                        LastName = LastName,
                        MiddleName = MiddleName,
                        MobilePhone = NormilizePhoneNumber(Phone),
                        EmailAddress = Email,
                        Password = Password,
                        GenderCode = Gender,
                        BirthDate = stateBirthday ? Birthday : (DateTime?)null,
                        AgreeToTerms = AgreeToTerms,
                        AllowNotification = AllowNotification
                    });

                    // An error object with a Code marks a failure, while a null result or a null
                    // Code counts as success. Known codes are shown on the matching input; other
                    // codes fall back to the server message.
                    if (error?.Code != null)
                    {
                        if (error.Code == "101027")//Телефонный номер уже зарегистрирован для другой карты
                        {
                            PhoneError = AppResources.ErrorPhoneAlreadyRegistered;
                            PhoneState = (int)InputErrorState.Error;
                        }
                        else if (error.Code == "101061")//Текущий адрес электронной почты уже зарегистрирован для другой карты
                        {
                            EmailError = AppResources.ErrorMailAlreadyRegistered;
                            EmailState = (int)InputErrorState.Error;
                        }
                        else if (error.Code == "300001")
                        {
                            // This code marks both the phone and the email field as already
                            // registered.
                            PhoneError = AppResources.ErrorPhoneAlreadyRegistered;
                            PhoneState = (int)InputErrorState.Error;

                            EmailError = AppResources.ErrorMailAlreadyRegistered;
                            EmailState = (int)InputErrorState.Error;
                        }
                        else
                        {
                            // For other codes, the server's message text is shown in a dialog only
                            // when it is non-empty.
                            if (!string.IsNullOrEmpty(error.Message.Value))
                                DialogService.ShowError(error.Message.Value);
                        }
                    }
                    else
                    {
                        IsConfirmationVisible = true;
                    }
                    IsBusy = false;
                });
            }
        }

        public int FirstNameState
        {
            get { return _firstNameState; }
            set { SetObservableProperty(ref _firstNameState, value); }
        }

        public int LastNameState
        {
            get { return _lastNameState; }
            set { SetObservableProperty(ref _lastNameState, value); }
        }

        public int MiddleNameState
        {
            get { return _middleNameState; }
            set { SetObservableProperty(ref _middleNameState, value); }
        }

        public int PhoneState
        {
            get { return _phoneState; }
            set { SetObservableProperty(ref _phoneState, value); }
        }

        public int EmailState
        {
            get { return _emailState; }
            set { SetObservableProperty(ref _emailState, value); }
        }

        public int PasswordState
        {
            get { return _passwordState; }
            set { SetObservableProperty(ref _passwordState, value); }
        }

        public int CardNumberState
        {
            get { return _cardNumberState; }
            set { SetObservableProperty(ref _cardNumberState, value); }
        }

        public int GenderState
        {
            get { return _genderState; }
            set { SetObservableProperty(ref _genderState, value); }
        }

        public int BirthdayState
        {
            get { return _birthdayState; }
            set { SetObservableProperty(ref _birthdayState, value); }
        }

        /// <summary>
        /// A bool rather than an InputErrorState: true flags the terms checkbox as not accepted.
        /// </summary>
        public bool AgreeToTermsState
        {
            get { return _agreeToTermsState; }
            set { SetObservableProperty(ref _agreeToTermsState, value); }
        }

        public string LastNameError
        {
            get { return _lastNameError; }
            set { SetObservableProperty(ref _lastNameError, value); }
        }

        public string FirstNameError
        {
            get { return _firstNameError; }
            set { SetObservableProperty(ref _firstNameError, value); }
        }

        public string MiddleNameError
        {
            get { return _middleNameError; }
            set { SetObservableProperty(ref _middleNameError, value); }
        }

        public string PhoneError
        {
            get { return _phoneError; }
            set { SetObservableProperty(ref _phoneError, value); }
        }

        public string EmailError
        {
            get { return _emailError; }
            set { SetObservableProperty(ref _emailError, value); }
        }

        public string PasswordError
        {
            get { return _passwordError; }
            set { SetObservableProperty(ref _passwordError, value); }
        }

        public string GenderError
        {
            get { return _genderError; }
            set { SetObservableProperty(ref _genderError, value); }
        }

        public string BirthdayError
        {
            get { return _birthdayError; }
            set { SetObservableProperty(ref _birthdayError, value); }
        }

        /// <summary>
        /// Validates every field, sets each one's error text and state, and counts the failures; it
        /// returns true only when the count is zero. No check stops the others, so all bad fields
        /// are marked at once. Card sign-up (IsFromCard) also makes last name, gender and birthday
        /// mandatory.
        /// </summary>
        private bool FieldChecking()
        {

            var counter = 0;

            // First name is always required; an empty value and an invalid one get the same
            // message.
            if (string.IsNullOrEmpty(FirstName))
            {
                FirstNameError = AppResources.ErrorNoLessThan2;
                FirstNameState = (int)InputErrorState.Error;
                counter++;
            }
            else if (!new NameValidator().IsValid(FirstName) || !Regex.IsMatch(FirstName, "^[А-Яа-яЁё]+$"))
            {
                FirstNameError = AppResources.ErrorNoLessThan2;
                FirstNameState = (int)InputErrorState.Error;
                counter++;
            }
            else
            {
                FirstNameError = string.Empty;
                FirstNameState = (int)InputErrorState.Disabled;
            }

            // Last name is only required for card sign-up; otherwise it is cleared of errors
            // whatever it holds.
            if (string.IsNullOrEmpty(LastName) && IsFromCard)
            {
                LastNameError = AppResources.ErrorNoLessThan2;
                LastNameState = (int)InputErrorState.Error;
                counter++;
            }
            else
            {
                // Both NameValidator and the pattern must pass. The pattern accepts only Cyrillic
                // letters, А to я and Ё/ё. Spaces and hyphens fall outside it, so names containing
                // them are rejected.
                if ((!new NameValidator().IsValid(LastName) || !Regex.IsMatch(LastName, "^[А-Яа-яЁё]+$")) && IsFromCard)
                {
                    LastNameError = AppResources.ErrorNoLessThan2;
                    LastNameState = (int)InputErrorState.Error;
                    counter++;
                }
                else
                {
                    LastNameError = string.Empty;
                    LastNameState = (int)InputErrorState.Disabled;
                }
            }

            // Middle name is always required and uses the same validator and Cyrillic pattern as
            // the other names.
            if (string.IsNullOrEmpty(MiddleName))
            {
                MiddleNameError = AppResources.ErrorNoLessThan2;
                MiddleNameState = (int)InputErrorState.Error;
                counter++;
            }
            else
            {
                if (!new NameValidator().IsValid(MiddleName) || !Regex.IsMatch(MiddleName, "^[А-Яа-яЁё]+$"))
                {
                    MiddleNameError = AppResources.ErrorNoLessThan2;
                    MiddleNameState = (int)InputErrorState.Error;
                    counter++;
                }
                else
                {
                    MiddleNameError = string.Empty;
                    MiddleNameState = (int)InputErrorState.Disabled;
                }
            }

            if (string.IsNullOrEmpty(Phone))
            {
                PhoneError = AppResources.TextMandatoryField;
                PhoneState = (int)InputErrorState.Error;
                counter++;
            }
            else
            {
                // The validator sees the normalized number, not the raw text. An empty phone gets
                // the mandatory-field message and a rejected one gets the incorrect-phone message.
                if (!new PhoneValidator().IsValid(NormilizePhoneNumber(Phone)))
                {
                    PhoneError = AppResources.ErrorIncorrectPhone;
                    PhoneState = (int)InputErrorState.Error;
                    counter++;
                }
                else
                {
                    PhoneError = string.Empty;
                    PhoneState = (int)InputErrorState.Disabled;
                }
            }

            if (string.IsNullOrEmpty(Email))
            {
                EmailError = AppResources.TextMandatoryField;
                EmailState = (int)InputErrorState.Error;
                counter++;

            }
            else
            {
                // An empty email gets the mandatory-field message, and one EmailValidator rejects
                // gets the incorrect-email message.
                if (!new EmailValidator().IsValid(Email))
                {
                    EmailError = AppResources.ErrorIncorrectEmail;
                    EmailState = (int)InputErrorState.Error;
                    counter++;
                }
                else
                {
                    EmailError = string.Empty;
                    EmailState = (int)InputErrorState.Disabled;
                }
            }

            // The password only has to be non-empty; no length or strength rule is applied here.
            if (string.IsNullOrEmpty(Password))
            {
                PasswordError = AppResources.TextMandatoryField;
                PasswordState = (int)InputErrorState.Error;
                counter++;

            }
            else
            {
                PasswordError = string.Empty;
                PasswordState = (int)InputErrorState.Disabled;
            }

            // Accepting the terms is required on both sign-up paths.
            if (!AgreeToTerms)
            {
                AgreeToTermsState = true;
                counter++;
            }
            else
            {
                AgreeToTermsState = false;
            }

            // Only the codes 1 and 2 from _sexDictionary are accepted, and only card sign-up
            // checks this.
            if ((Gender != 1 && Gender != 2) && IsFromCard)
            {
                GenderError = AppResources.TextMandatoryField;
                GenderState = (int)InputErrorState.Error;
                counter++;
            }
            else
            {
                GenderError = string.Empty;
                GenderState = (int)InputErrorState.Disabled;
            }

            // The check uses stateBirthday, not the date value, so any date that went through the
            // Birthday setter satisfies it.
            if (!stateBirthday && IsFromCard)
            {
                BirthdayError = AppResources.TextMandatoryField;
                BirthdayState = (int)InputErrorState.Error;
                counter++;
            }
            else
            {
                BirthdayError = string.Empty;
                BirthdayState = (int)InputErrorState.Disabled;
            }

            // There are nine checks, so the count runs from 1 to 9 here. The button turns red and
            // grows taller to fit the message.
            if (counter != 0)
            {
                RegButtonColor = Colors.Red;
                RegButtonSize = 14;
                RegButtonHeight = 55;
                // The wording depends on the count: 1 uses the single-field text, 2 to 4 the
                // several-fields text and 5 or more the many-fields text. A count of 3, for
                // example, gives "3 " plus ErrSevFieldsIncorrect.
                if (counter == 1)
                {
                    RegButtonText = $"{counter} " + AppResources.Err1fieldIncorrect;

                }
                else if (counter > 1 && counter < 5)
                {
                    RegButtonText = $"{counter} " + AppResources.ErrSevFieldsIncorrect;

                }
                else if (counter > 4)
                {
                    RegButtonText = $"{counter} " + AppResources.ErrLotsFieldsIncorrect;
                }

                // Returning false makes the timer fire once, restoring the normal color and text 3
                // seconds after the failed attempt.
                Device.StartTimer(TimeSpan.FromSeconds(3), () =>
                {
                    RegButtonColor = Colors.LightGreen;
                    RegButtonText = AppResources.TextRegister;
                    return false;
                });
            }
            else
            {
                // A clean pass puts the normal color and text back at once.
                RegButtonColor = Colors.LightGreen;
                RegButtonText = AppResources.TextRegister;
            }
            if (counter != 0) return false;
            return true;
        }

        /// <summary>
        /// Subscribes to "SOCIAL_DATA" so that profiles sent by messageTarget reach SocialInfo. It
        /// then fills the form from a SocialInfo that was already set, using the same mapping and
        /// 18-year check as the SocialInfo setter.
        /// </summary>
        public override async Task ExecuteLoadCommand(bool refresh)
        {
            MessagingService.Current.Subscribe<SocialData>("SOCIAL_DATA",
                (m, info) => { SocialInfo = info; });
            //ждем выполнения работы со страницы для открытия диалога - без задержки крашит из-за 
            //вида открывающейся страницы и места открывающейся страницы класса регистрации 
            await Task.Delay(1);

            // As in the setter, TryParse overwrites gender and an unparsable birthday string is
            // dropped by the year test.
            var gender = GenderCodes.empty;
            if (SocialInfo?.UserData != null)
            {
                Enum.TryParse(SocialInfo.UserData.gender, out gender);
                LastName = SocialInfo.UserData.last_name;
                AgreeToTerms = false;
                AllowNotification = true;
                Gender = (int)gender;
                if (SocialInfo.UserData.birthday != null)
                {
                    DateTime dt;
                    DateTime.TryParse(SocialInfo.UserData.birthday, out dt);
                    if (dt.Year > 1900)
                    {
                        //проверка на не менее 18ти лет
                        if (dt < DateTime.Today.AddYears(-18)) Birthday = dt;
                    }
                }
                Email = SocialInfo.UserData.email;
                Phone = SocialInfo.UserData.phone;
                FirstName = SocialInfo.UserData.first_name;
            }
        }

        #endregion

        [System.Diagnostics.CodeAnalysis.SuppressMessage("ReSharper", "PossibleNullReferenceException")]
        private void NextClick(object o)
        {
            // bool.Parse ignores case but throws on any text other than true or false, so the
            // bound command parameter must be one of those.
            IsFromCard = bool.Parse(o.ToString());
            if (IsFromCard)
            {
                // An invalid card number flags the card field and keeps the user on step one. A
                // valid number, or sign-up without a card, moves on to step two.
                if (!new CardNubmerValidator().IsValid(CardNumber))
                {
                    CardNumberState = (int)InputErrorState.Error;
                }
                else
                {
                    IsFirstStep = false;
                }
            }
            else
            {
                IsFirstStep = false;
            }
        }

        private void BackClick()
        {
            // Only the step changes; entered values, and IsFromCard from the last NextClick, are
            // kept.
            IsFirstStep = true;
        }

        private void Cancel()
        {
            // Hides the confirmation view opened after a successful request.
            IsConfirmationVisible = false;
        }

        private static async void CorrectCode(object code)
        {
            await Task.Delay(1);
        }

        private async void SelectGender(string res)
        {
            // Picking the cancel caption leaves Gender unchanged. Any other text must be a key of
            // _sexDictionary, or the indexer throws.
            if (res == AppResources.TextCancel) return;
            Gender = _sexDictionary[res];
            GenderText = res;
        }
    }
}
