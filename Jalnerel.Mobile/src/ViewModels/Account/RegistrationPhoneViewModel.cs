/*
 * Drives phone registration across two steps: one collects the number, the other takes the
 * confirmation code. Entering a number validates it, asks the account service for a confirmation
 * token and caches that token with a start time under a per-number key. Returning to the same
 * number before the wait is over reuses the cached token and the remaining time instead of sending
 * a new request. Two specific status codes send the user to the password-change flow or to an
 * error. The code step exchanges the code for a registration token and opens the questionnaire,
 * while resend asks for a new token and runs a countdown that updates DTTimer once per second.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Jalnerel.Data.Enums;
using Jalnerel.Mobile.Enums;
using Jalnerel.Mobile.Helpers;
using Jalnerel.Mobile.Localize;
using Jalnerel.Mobile.Pages;
using Jalnerel.Mobile.Pages.Account;
using Jalnerel.Mobile.Services;
using Jalnerel.Mobile.Validators;
using Xamarin.Forms;

namespace Jalnerel.Mobile.ViewModels.Account
{
    public class RegistrationPhoneViewModel : RegistrationCommonViewModel
    {
        #region Private Properties

        /// <summary>
        /// Countdown display value; only its minute and second parts change, one second per tick in
        /// BlockedResendCode.
        /// </summary>
        DateTime _dTTimer;
        bool _isTimerVisible;
        ICommand _resendCodeCommand;
        bool _isPhone;
        /// <summary>
        /// Kept in a field so the IsPhone setter can swap NextCommand between the number step and
        /// the code step.
        /// </summary>
        ICommand _phoneNextCommand;
        ICommand _codeNextCommand;
        ICommand _nextCommand;
        bool _isVisiblePhone;
        bool _isVisibleCode;
        string _codeConfirm;
        string _newPhone;

        #endregion

        #region Constructor

        /// <summary>
        /// Handler for Next on the number step; ConfirmPhone, with a capital P, handles the code
        /// step.
        /// </summary>
        async void Confirmphone()
        {
            // Empty and malformed numbers stop here with an error, before any service call or
            // cache access.
            if (string.IsNullOrEmpty(NewPhone))
            {
                DialogService.ShowError(AppResources.ErrorInputPhoneNumber);
                return;
            }
            if (!new PhoneValidator().IsValid(NewPhone))
            {
                DialogService.ShowError(AppResources.ErrorIncorrectPhoneNumber);
                return;
            }

            // The key joins a fixed prefix with the raw number, so each number keeps its own token
            // and start time; the Reg suffix keeps this entry apart from the password-change entry
            // used in ChangePassword.
            var savePhoneInformation =
                App.CacheService.Get<ModelTimer>("SaveTimerResendCodeReg" + NewPhone);

            if (savePhoneInformation != null)
            {
                var timeLeft = savePhoneInformation.GetTimeLeft(DateTime.Now);
                // A null time left sends a fresh registration request and restarts the cached
                // timer; any other value reuses the cached token.
                if (timeLeft == null)
                {
                    PhoneNumber = NewPhone;
                    string statusCode = null;
                    // StartRegisterWhithPhone returns the token and reports the outcome through
                    // statusCode; both AlreadyExists codes are checked before the token is used.
                    var token = App.AccountService.StartRegisterWhithPhone(NewPhone, out statusCode);
                    if (statusCode == "AlreadyExists101027")
                    {
                        // This status code hands the number to ChangePassword instead of
                        // continuing registration.
                        await ChangePassword(NewPhone);
                        return;
                    }

                    if (statusCode == "AlreadyExists100966")
                    {
                        DialogService.ShowError(AppResources.PhoneRegisterYet);
                        return;
                    }

                    TokenComfirmPhone = token;

                    // With no token, nothing is cached and the user stays on the number step.
                    if (TokenComfirmPhone == null)
                    {
                        DialogService.ShowError(AppResources.NotGetPodtverdytPhone);
                    }
                    else
                    {
                        App.CacheService.Put("SaveTimerResendCodeReg" + NewPhone,
                            new ModelTimer { TimeStart = DateTime.Now, Token = TokenComfirmPhone });
                        await Navigation.PushAsync(new RegistrationPhonePage(false));
                    }
                }
                else
                {
                    PhoneNumber = NewPhone;
                    TokenComfirmPhone = savePhoneInformation.Token;
                    await Navigation.PushAsync(new RegistrationPhonePage(false, null, timeLeft));
                }
            }
            else
            {
                // No cached entry, so the same request path runs as when the cached timer has no
                // time left.
                PhoneNumber = NewPhone;
                string statusCode = null;
                var status = App.AccountService.StartRegisterWhithPhone(NewPhone, out statusCode);
                if (statusCode == "AlreadyExists101027")
                {
                    await ChangePassword(NewPhone);
                    return;
                }

                if (statusCode == "AlreadyExists100966")
                {
                    DialogService.ShowError(AppResources.PhoneRegisterYet);
                    return;
                }

                TokenComfirmPhone = status;

                if (TokenComfirmPhone == null)
                {
                    DialogService.ShowError(AppResources.NotGetPodtverdytPhone);
                }
                else
                {
                    App.CacheService.Put("SaveTimerResendCodeReg" + NewPhone,
                        new ModelTimer { TimeStart = DateTime.Now, Token = TokenComfirmPhone });
                    await Navigation.PushAsync(new RegistrationPhonePage(false));
                }
            }
        }

        /// <summary>
        /// Resend handler for the code step; it reuses the PhoneNumber set by Confirmphone and
        /// overwrites the cached token and start time before the countdown starts.
        /// </summary>
        async void NextPhone()
        {
            string statusCode = null;
            string status = App.AccountService.StartRegisterWhithPhone(PhoneNumber, out statusCode);
            if (statusCode == "AlreadyExists101027")
            {
                await ChangePassword(PhoneNumber);
                return;
            }
            if (statusCode == "AlreadyExists100966")
            {
                DialogService.ShowError(AppResources.PhoneRegisterYet);
                return;
            }

            TokenComfirmPhone = status;

            App.CacheService.Put("SaveTimerResendCodeReg" + PhoneNumber, new ModelTimer { TimeStart = DateTime.Now, Token = TokenComfirmPhone });
            // No time left is passed, so the countdown runs from the full default of 300 seconds.
            await BlockedResendCode();
        }

        async void ConfirmPhone()
        {
            try
            {
                // Any exception from the service, including a rejected code, is reported as a
                // wrong code; on success the token is stored in TokenComfirmRegister before the
                // questionnaire page opens.
                string token = App.AccountService.ConfirmPhoneRegister(TokenComfirmPhone, CodeConfirm);
                TokenComfirmRegister = token;
                await Navigation.PushAsync(new RegistrationQuestionnairePage());
            }
            catch (Exception)
            {
                DialogService.ShowError(AppResources.NotWrightCode);
            }
        }

        /// <summary>
        /// NextCommand stays null until IsPhone is assigned, because that assignment picks the
        /// command for the current step.
        /// </summary>
        public RegistrationPhoneViewModel(INavigation navigation)
            : base(navigation)
        {
            IsTimerVisible = false;

            _phoneNextCommand = new Command(Confirmphone);
            ResendCodeCommand = new Command(NextPhone);
            _codeNextCommand = new Command(ConfirmPhone);
            
        }
        #endregion

        #region Public Properties

        public DateTime StartTimer { get; set; }

        public DateTime DTTimer 
        { 
            get { return _dTTimer; }
            set { SetObservableProperty(ref _dTTimer, value); }
        }

        public ICommand ResendCodeCommand
        {
            get { return _resendCodeCommand; }
            set { SetObservableProperty(ref _resendCodeCommand, value); }
        }

        public bool IsTimerVisible
        {
            get { return _isTimerVisible; }
            set { SetObservableProperty(ref _isTimerVisible, value); }
        }

        /// <summary>
        /// Setting this switches which step's controls are visible and which command Next runs;
        /// _isPhone itself is stored without a change notification.
        /// </summary>
        public bool IsPhone
        {
            get { return _isPhone; }
            set
            {
                IsVisiblePhone = value;
                IsVisibleCode = !value;
                if (value)
                    NextCommand = _phoneNextCommand;
                else
                    NextCommand = _codeNextCommand;
                _isPhone = value;
            }
        }

        public ICommand NextCommand
        {
            get { return _nextCommand; } 
            set { SetObservableProperty(ref _nextCommand, value); }
        }

        public bool IsVisiblePhone
        {
            get { return _isVisiblePhone; }
            set { SetObservableProperty(ref _isVisiblePhone, value); }
        }

        public bool IsVisibleCode
        {
            get { return _isVisibleCode; }
            set { SetObservableProperty(ref _isVisibleCode, value); }
        }

        public string CodeConfirm
        {
            get { return _codeConfirm; }
            set { SetObservableProperty(ref _codeConfirm, value); }
        }

        public string NewPhone
        {
            get { return _newPhone; }
            set
            {
                _newPhone = value;
                // Raises the notification on every assignment, even when the value is unchanged.
                OnPropertyChanged(nameof(NewPhone));
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Counts down on a fixed placeholder date whose minutes and seconds show the remaining
        /// wait. Without timeLeft it starts at 5:00 with 300 seconds. With 3 minutes 20 seconds
        /// left, it starts at 3:20 with 200 seconds. Hours in timeLeft are not read.
        /// </summary>
        public async Task BlockedResendCode(TimeSpan? timeLeft = null)
        {
            int statrtTimer = 300, index = 0;
            DTTimer = new DateTime(2, 2, 2, 2, 5, 0);
            if (timeLeft != null)
            {
                DTTimer = new DateTime(2, 2, 2, 2, timeLeft.Value.Minutes, timeLeft.Value.Seconds);
                statrtTimer = (timeLeft.Value.Minutes * 60) + timeLeft.Value.Seconds;
            }

            IsTimerVisible = true;
            StartTimer = DateTime.Now;
            // The loop runs one tick fewer than the total: from 300 it makes 299 one-second steps,
            // and the display stops at 0:01 before the timer hides.
            for (index = 0; index < statrtTimer - 1; index++)
            {
                await Task.Delay(1000);
                DTTimer = DTTimer.AddSeconds(-1);
            }

            IsTimerVisible = false;
        }

        /// <summary>
        /// Opens the code confirmation page for a password reset. A cached token is reused while
        /// its timer still has time left; otherwise a new token is requested.
        /// </summary>
        public async Task ChangePassword(string phone)
        {
            try
            {
                // The number is normalized before validation, so the cache key and the service
                // call both use the formatted form.
                var formattedNumber = Convertors.FormatPhone(phone);
                string token;
                var phoneValid  = new PhoneValidator().IsValid(formattedNumber);
                if (phoneValid)
                {
                    var savePhoneInformation =
                        App.CacheService.Get<ModelTimer>("SaveTimerResendCode" + formattedNumber);
                    if (savePhoneInformation != null)
                    {
                        var timeLeft = savePhoneInformation.GetTimeLeft(DateTime.Now);
                        if (timeLeft == null)
                        {
                            token = App.AccountService.RequestPasswordChange(formattedNumber);
                            if (phoneValid)
                            {
                                App.CacheService.Put("SaveTimerResendCode" + formattedNumber,
                                    new ModelTimer { TimeStart = DateTime.Now, Token = token });

                                await Navigation.PushAsync(PlatfromPageFactory.GetCodeConfirmPage(ConfimCode.ValidateTempPassword, token, null,
                                    formattedNumber));
                            }
                        }
                        else
                        {
                            await Navigation.PushAsync(PlatfromPageFactory.GetCodeConfirmPage(ConfimCode.ValidateTempPassword,
                                savePhoneInformation.Token,
                                null, formattedNumber,
                                timeLeft));
                        }
                    }
                    else
                    {
                        token = App.AccountService.RequestPasswordChange(formattedNumber);
                        if (phoneValid)
                        {
                            App.CacheService.Put("SaveTimerResendCode" + formattedNumber,
                                new ModelTimer {TimeStart = DateTime.Now, Token = token});

                            await Navigation.PushAsync(PlatfromPageFactory.GetCodeConfirmPage(ConfimCode.ValidateTempPassword, token, null,
                                formattedNumber));
                        }
                    }
                }
                else
                {
                    // The catch below turns this into the same user-not-found error that service
                    // failures produce.
                    throw new FormatException("Format mobile phone");
                }
            }
            catch (Exception)
            {
                // Every failure in the block, including navigation errors, ends in this one
                // message.
                DialogService.ShowError(AppResources.UserNotFound);
            }
        }

        /// <summary>
        /// No data is loaded; the override completes after a one-millisecond delay.
        /// </summary>
        public async override Task ExecuteLoadCommand(bool refresh)
        {
            await Task.Delay(1);
        }

        #endregion
    }
}
