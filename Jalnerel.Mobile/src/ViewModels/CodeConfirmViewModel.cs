/*
 * A view model drives one confirmation screen that the constructor sets up in one of four modes,
 * chosen by the ConfimCode value: phone entry, SMS code check, new password, or end of
 * registration. Each Settings method fills the display texts and assigns Command, and some also
 * assign ResendCodeCommand. In password recovery, the phone step asks for a token and pushes a
 * ValidateTempPassword page. That page trades the entered code for a new token and pushes a
 * ChangePassword page, which sets the password and pops to root. The phone step and the resend
 * command share a cache entry keyed "SaveTimerResendCode" plus the phone, holding a start time and
 * token, so a resend cooldown outlives the page that started it.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Contracts.Shared.Parameters;
using Jalnerel.Mobile.Enums;
using Jalnerel.Mobile.Helpers;
using Jalnerel.Mobile.Localize;
using Jalnerel.Mobile.Pages;
using Jalnerel.Mobile.Services;
using Jalnerel.Mobile.Validators;
using Jalnerel.Mobile.ViewModels.Base;
using Xamarin.Forms;

namespace Jalnerel.Mobile.ViewModels
{
    public class CodeConfirmViewModel : BaseViewModel
    {
        #region Fields

        /// <summary>
        /// Kept in step with Code by the Code setter: true whenever Code holds any text.
        /// </summary>
        private bool _notEmptyPassword;

        /// <summary>
        /// Only its minute and second parts serve as the countdown shown while resending is
        /// blocked; the date parts are never read.
        /// </summary>
        private DateTime _dTTimer;

        private bool _isTimerVisible = false;

        /// <summary>
        /// Token given to the account service; starts as the constructor argument and is replaced
        /// when ValidateTempPassword mode resends a code.
        /// </summary>
        private string _token;

        private readonly ConfimCode _confimCode;

        private ICommand _resendCodeCommand;

        private string _code;

        private string _code1;

        /// <summary>
        /// A plain field, so it raises no change notification; ValidateTempPassword mode passes it
        /// on to the next page.
        /// </summary>
        public AdvancedPhoneEmailRegistrationInputParameter RegistaerData;

        #endregion

        #region Properties

        /// <summary>
        /// These auto-properties raise no change notification themselves; the Settings methods
        /// assign them during construction.
        /// </summary>
        public string TitleMessage { get; set; }

        public string Message { get; set; }

        public string InfoMessage { get; set; }

        public bool InfoVisible { get; set; }

        public bool TimerOrResendCideVisible { get; set; }

        public string PlaceholderText { get; set; }

        public string ButtonText { get; set; }

        public string Placeholder { get; set; }

        public bool IsVisiblePassword { get; set; }

        public bool HasMask { get; set; }

        public string Token { get; set; }

        /// <summary>
        /// Read as the phone number when ValidateTempPassword mode resends a code; nothing in this
        /// class assigns it.
        /// </summary>
        public string Login { get; set; }

        public string Code
        {
            get { return _code; }
            set
            {
                // Computed from the incoming value before it is stored, so clearing the entry to
                // "" sets it to false.
                NotEmptyPassword = !string.IsNullOrEmpty(value);
                SetObservableProperty(
                    ref _code,
                    value);
            }
        }

        /// <summary>
        /// Second password entry; ChangePassword mode requires it to equal Code.
        /// </summary>
        public string Code1
        {
            get { return _code1; }
            set
            {
                SetObservableProperty(
                    ref _code1,
                    value);
            }

        }

        public bool NotEmptyPassword
        {
            get { return _notEmptyPassword; }
            set
            {
                SetObservableProperty(
                    ref _notEmptyPassword,
                    value);
            }
        }

        /// <summary>
        /// Set when a countdown starts; nothing in this class reads it.
        /// </summary>
        public DateTime StartTimer { get; set; }

        public DateTime DTTimer
        {
            get { return _dTTimer; }
            set
            {
                SetObservableProperty(
                    ref _dTTimer,
                    value);
            }
        }

        public ICommand ResendCodeCommand
        {
            get { return _resendCodeCommand; }
            set
            {
                SetObservableProperty(
                    ref _resendCodeCommand,
                    value);
            }
        }

        public bool IsTimerVisible
        {
            get { return _isTimerVisible; }
            set
            {
                SetObservableProperty(
                    ref _isTimerVisible,
                    value);
            }
        }

        public ICommand Command { get; set; }

        #endregion

        #region Ctors

        public CodeConfirmViewModel(ConfimCode confimCode,
                                    string token,
                                    INavigation navigation) : base(navigation)
        {
            IsTimerVisible = false;
            InfoVisible = false;
            _token = token;
            _confimCode = confimCode;
            // Any value not listed leaves Command and ResendCodeCommand unassigned.
            switch(_confimCode)
            {
                case ConfimCode.EndRegister:
                    SettingsEndRegister(token);
                    break;
                case ConfimCode.ValidateTempPassword:
                    SettingsValidateTempPassword(token);
                    break;
                case ConfimCode.ChangePassword:
                    SettingsChangePassword(token);
                    break;
                case ConfimCode.InputLogin:
                    SettingsInputLogin();
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Counts DTTimer down once per second and keeps IsTimerVisible true until the count ends.
        /// With no timeLeft it runs 300 seconds. Only the Minutes and Seconds parts of timeLeft are
        /// used, so any hours are dropped. For 1:30 left, min is 90 and the loop runs 89 times, so
        /// the display goes from 01:30 down to 00:01 before hiding.
        /// </summary>
        public async Task BlockedResendCode(TimeSpan? timeLeft)
        {
           
            var min = 300;
            DTTimer = new DateTime(2, 2, 2, 2, 5, 0);
            if(timeLeft != null)
            {
                DTTimer = new DateTime(2, 2, 2, 2, timeLeft.Value.Minutes, timeLeft.Value.Seconds);
                min = timeLeft.Value.Minutes * 60 + timeLeft.Value.Seconds;
            }
            IsTimerVisible = true;
            StartTimer = DateTime.Now;
            // The loop runs one time fewer than min, so the final 00:00 is never shown.
            for(int i = 0; i < min - 1; i++ )
            {
                // Awaiting here means a caller that awaits this method stays suspended for the
                // whole countdown.
                await Task.Delay(1000);
                DTTimer = DTTimer.AddSeconds(-1);
            }
            IsTimerVisible = false;
        }

        #endregion

        #region Method

        private void SettingsEndRegister(string token)
        {
            Title = AppResources.TextConfirmation;
            TitleMessage = AppResources.TextConfirmation;
            Message = AppResources.TextInputSMScode;
            TimerOrResendCideVisible = true;
            InfoVisible = false;
            PlaceholderText = AppResources.TextCode;
            ButtonText = AppResources.TextRegister;
            Placeholder = AppResources.TextCode;
            Command = new Command(async o =>
            {
                // Ignores taps while an earlier run of the command is still in progress.
                if(IsBusy)
                    return;
                IsBusy = true;
                DialogService.ShowLoading();
                try
                {
                    await Task.Delay(1);

                    DialogService.HideLoading();
                }
                catch
                {
                    // Hides the loading indicator on the failure path as well, so it never stays
                    // on screen.
                    DialogService.HideLoading();
                }
                IsBusy = false;
            });
            ResendCodeCommand = new Command(async () =>
            {
                if(RegistaerData != null)
                {
                    await Task.Delay(1);
                }
            });
        }

        private void SettingsValidateTempPassword(string token)
        {
            Title = AppResources.TextRestorePassword;
            TitleMessage = AppResources.TextRestorePassword;
            Message = AppResources.TextInputSMScode;
            TimerOrResendCideVisible = true;
            InfoVisible = false;
            PlaceholderText = AppResources.TextCode;
            ButtonText = AppResources.TextContinue;
            // The constructor already stored this token; this line sets it again.
            _token = token;
            Placeholder = AppResources.TextCode;
            Command = new Command(async () =>
            {
                if(IsBusy)
                    return;
                IsBusy = true;
                try
                {
                    // Trades the entered code and the current token for a new token. An exception
                    // here or during the push shows the wrong-code error and stays on this page.
                    var tempToken = App.AccountService.ValidateTempPassword(Code, _token);
                    // Opens the new-password step with the new token; the phone and time-left
                    // arguments are null.
                    await PushAsync(PlatfromPageFactory.GetCodeConfirmPage(ConfimCode.ChangePassword,
                                                                           tempToken,
                                                                           RegistaerData,
                                                                           null,
                                                                           null));
                }
                catch
                {
                    DialogService.ShowError(AppResources.ErrorWrongCode);
                }
                IsBusy = false;
            });
            // Asks for a fresh token for Login, caches it with the current time, then awaits the
            // full countdown.
            ResendCodeCommand = new Command(async () =>
            {
                await Task.Delay(1);
                _token = App.AccountService.RequestPasswordChange(Login);
                // The key must match the one the phone step reads, so going back and re-entering
                // the phone finds this cooldown.
                App.CacheService.Put("SaveTimerResendCode" + Login, new ModelTimer
                {
                    TimeStart = DateTime.Now,
                    Token = _token
                });
                await BlockedResendCode(null);
            });
        }

        private void SettingsChangePassword(string token)
        {
            Title = AppResources.TextNewPassword;
            TitleMessage = AppResources.TextNewPassword;
            Message = AppResources.InputNewPassword;
            TimerOrResendCideVisible = false;
            InfoVisible = false;
            PlaceholderText = AppResources.InputNewPassword;
            ButtonText = AppResources.TextDone;
            Placeholder = AppResources.TextPassword;
            IsVisiblePassword = true;
            Command = new Command(async() =>
            {
                if(IsBusy)
                    return;
                IsBusy = true;

                // Checks run in order: empty or invalid password first, then a mismatch with
                // Code1. Each failure resets IsBusy itself, because the shared reset at the end is
                // only on the success branch.
                if(string.IsNullOrEmpty(Code)
                   || !(new PasswordValidator()).IsValid(Code))
                {
                    DialogService.ShowError(AppResources.ErrorNoLessThan8);
                    IsBusy = false;
                }
                else
                {
                    if(Code1 != Code)
                    {
                        DialogService.ShowError(AppResources.ErrorPasswordsNotMatching);
                        IsBusy = false;
                    }
                    else
                    {
                        try
                        {
                            // Uses the token parameter captured by this lambda, not _token.
                            App.AccountService.ChangePassword(Code, token);
                            // Returns to the root page, leaving the whole recovery flow.
                            await Navigation.PopToRootAsync();
                        }
                        catch(Exception)
                        {
                            DialogService.ShowError(AppResources.ErrorCouldNotChangePw);
                        }
                        IsBusy = false;
                    }
                }
            });
        }

        private void SettingsInputLogin()
        {
            Title = AppResources.TextRestorePassword;
            TitleMessage = AppResources.TextRestorePassword;
            Message = AppResources.InputPhoneRegister;
            InfoMessage = AppResources.TextRestorationInfo;
            TimerOrResendCideVisible = false;
            InfoVisible = true;
            PlaceholderText = AppResources.PlaceholderPhone;
            Placeholder = AppResources.PlaceholderPhone;
            ButtonText = AppResources.TextContinue;
            HasMask = true;
            Command = new Command(async o =>
            {
                // An invalid phone returns early, so model is always 1 below, and both model == 1
                // branches always run.
                var phone = Convertors.FormatPhone(Code);
                int model = 0;
                if((new PhoneValidator()).IsValid(phone))
                {
                    model = 1; // phone
                }
                else
                {
                    DialogService.ShowError(AppResources.UserNotFound);
                    return;
                }
                try
                {
                    // A cached entry means a code was requested for this phone earlier.
                    var timer = App.CacheService.Get<ModelTimer>("SaveTimerResendCode" + phone);
                    if(timer != null)
                    {
                        // No value is treated as a finished cooldown, so a fresh token is
                        // requested and cached.
                        var timeLeft = timer.GetTimeLeft(DateTime.Now);
                        if(!timeLeft.HasValue)
                        {
                            var tokenPhoneEmail = App.AccountService.RequestPasswordChange(phone);
                            if(model == 1)
                            {
                                App.CacheService.Put("SaveTimerResendCode" + phone, new ModelTimer
                                {
                                    TimeStart = DateTime.Now,
                                    Token = tokenPhoneEmail
                                });
                                await Navigation.PushAsync(PlatfromPageFactory.GetCodeConfirmPage(ConfimCode.ValidateTempPassword,
                                                                                             tokenPhoneEmail,
                                                                                             null,
                                                                                             phone,
                                                                                             null));
                            }
                        }
                        else
                        {
                            // The cooldown is still running, so this reuses the cached token
                            // instead of requesting a new one, and passes the remaining time on to
                            // the next page.
                            await Navigation.PushAsync(PlatfromPageFactory.GetCodeConfirmPage(ConfimCode.ValidateTempPassword,
                                                                                              timer.Token,
                                                                                              null,
                                                                                              phone,
                                                                                              timeLeft));
                        }
                    }
                    else
                    {
                        // No earlier request is cached: request a token, then cache it with the
                        // current time before moving on.
                        var tokenPhoneEmail = App.AccountService.RequestPasswordChange(phone);

                        if(model == 1)
                        {
                            App.CacheService.Put("SaveTimerResendCode" + phone, new ModelTimer
                            {
                                TimeStart = DateTime.Now,
                                Token = tokenPhoneEmail
                            });
                            await Navigation.PushAsync(PlatfromPageFactory.GetCodeConfirmPage(ConfimCode.ValidateTempPassword,
                                                                                             tokenPhoneEmail,
                                                                                             null,
                                                                                             phone,
                                                                                             null));
                        }
                    }
                }
                catch
                {
                    // Any exception from the service, the cache or navigation gets the same
                    // user-not-found message.
                    DialogService.ShowError(AppResources.UserNotFound);
                }
            });
        }

        /// <summary>
        /// Does nothing on load; the awaited zero delay only lets the method be async.
        /// </summary>
        public override async Task ExecuteLoadCommand(bool refresh)
        {
            await Task.Delay(0);
        }

        #endregion
    }
}
