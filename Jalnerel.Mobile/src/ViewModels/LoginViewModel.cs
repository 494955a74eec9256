/*
 * Backs the login screen: it holds the entered login and password, runs phone-number credential
 * sign-in and social sign-in, and opens the registration, password-reset and partner-rules pages.
 * Both sign-in paths call the App's account service. On success they refresh the service on a
 * separate task and broadcast "AUTHENTICATED" through MessagingCenter. IsBusy is shared by the
 * load and command handlers to stop overlapping runs. ExecuteLoadCommand clears leftover social
 * registration state and loads partner data, which UrlCommand later uses to open the program rules
 * link.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Forms.Maps;
using Jalnerel.Mobile.Pages.Account;
using Jalnerel.Mobile.Services;
using Acr.UserDialogs;
using Jalnerel.Mobile.Pages.QuestionPages;
using Jalnerel.Mobile.ViewModels.Question;
using Contracts.Shared.Models;
using Jalnerel.Mobile.Localize;
using Jalnerel.Mobile.SharedServices.Data.Models;
using Jalnerel.Mobile.SharedServices.Options;
using Jalnerel.Mobile.SharedServices.QuestionServices;
using Plugin.Geolocator;
using Plugin.Geolocator.Abstractions;
using Newtonsoft.Json;
using Jalnerel.Mobile.Helpers;
using GalaSoft.MvvmLight.Views;
using Jalnerel.Mobile.SharedServices.Models;
using Jalnerel.Mobile.ViewModels.Services;
using Jalnerel.Mobile.Validators;
using Jalnerel.Mobile.Models;
using Jalnerel.Mobile.Pages;
using Jalnerel.Mobile.Enums;
using Simple.OData.Client;
using global::Xamarin.Forms;
using global::Xamarin.Forms.Maps;
using Jalnerel.Mobile;

namespace Jalnerel.Mobile.ViewModels
{
    using Jalnerel.Mobile.Pages.Account;
    using Jalnerel.Mobile.SharedServices.Account;
    using Jalnerel.Mobile.ViewModels.Account;

	public class LoginViewModel : RegistrationCommonViewModel
    {
        private ICommand _fbCommand;
        private ICommand _vkCommand;
        
        private string _loginName;
        private string _password;
        private string _loginErrorMessage;
        private int _loginState;
        private int _passwordState;
        private ICommand _loginCommand;
        private ICommand _registerCommand;
		/// <summary>
		/// Instance reference to the static social handler. It is handed to the Facebook and VK
		/// login pages so they can call back with the social data and their navigation.
		/// </summary>
		private Action<SocialData, INavigation> messageTarget = socialSignInHandler;
        private string token;
	    private PartnerDataModel _partnerData;

		public string LoginName
        {
            get { return this._loginName; }
            set
            {
                this._loginName = value;
                this.OnPropertyChanged("LoginName");
            }
        }

        public string Password
        {
            get { return this._password; }
            set
            {
                this._password = value;
                this.OnPropertyChanged("Password");
            }
        }

        public string LoginErrorMessage
        {
            get { return this._loginErrorMessage; }
            set
            {
                base.SetObservableProperty(ref this._loginErrorMessage, value, "LoginErrorMessage");
            }
        }

        public int LoginState
        {
            get { return this._loginState; }
            set { base.SetObservableProperty(ref this._loginState, value, "LoginState"); }
        }

        public int PasswordState
        {
            get { return this._passwordState; }
            set { base.SetObservableProperty(ref this._passwordState, value, "PasswordState"); }
        }

        public ICommand BackCommand { get; set; }

        public ICommand LoginCommand
        {
            get
            {
                // The command is built on first read and cached in the field, so later reads
                // return the same instance.
                return this._loginCommand ??
                       (this._loginCommand = new Command(async () =>
                       {
                           if (!App.IsConnected)
                           {
                               DialogService.ShowError(AppResources.ErrorNoInternet);
                               return;
                           }

                           // The loading dialog is shown before the busy check, so the busy branch
                           // must hide it again before returning.
                           DialogService.ShowLoading(AppResources.TextAuth);

                           if (IsBusy) { DialogService.HideLoading(); return; }
                           IsBusy = true;

                           // Each validation failure below hides the dialog, clears IsBusy and
                           // shows the same wrong-login-or-password message, whichever field
                           // failed.
                           if (string.IsNullOrEmpty(LoginName))
                           {
                               DialogService.HideLoading();
                               DialogService.ShowError(AppResources.ErrorIncorrectLoginOrPwd);
                               IsBusy = false;
                               return;
                           }

                           string formatedString = this.LoginName;

                           // The login must be accepted by PhoneValidator before the password is
                           // even checked.
                           var phoneValidator = new PhoneValidator();
                           if (!phoneValidator.IsValid(formatedString))
                           {
                               DialogService.HideLoading();
                               DialogService.ShowError(AppResources.ErrorIncorrectLoginOrPwd);
                               IsBusy = false;
                               return;
                           }

		                   if (string.IsNullOrEmpty(Password)) { DialogService.HideLoading(); DialogService.ShowError(AppResources.ErrorIncorrectLoginOrPwd); IsBusy = false; return; }

		                   SignInResult result = null;

                           try
                            {
                               // SignIn is called synchronously. A null result means the
                               // credentials were rejected, while thrown exceptions go to the
                               // catch below.
                               result = App.AccountService.SignIn(formatedString, Password);

                               if (result != null)
                               {
                                   // On success IsBusy stays true here.
                                   // AuthenticatedNotifyAndOthers clears it on the separate task,
                                   // while this handler closes the modal page.
                                   new Task(this.AuthenticatedNotifyAndOthers).Start();
		                           await Navigation.PopModalAsync();
		                       }
                               else
                               {
                                   IsBusy = false;
                                   DialogService.ShowError(AppResources.ErrorIncorrectLoginOrPwd);
                               }
                           }
                           catch (Exception ex)
                           {
                               // Any exception is shown to the user with the same generic
                               // credentials message.
                               IsBusy = false;
                                DialogService.HideLoading();
                                string msg = string.Empty;
                                msg = BaseViewModelShare.HandleError(ex);
                               DialogService.ShowError(AppResources.ErrorIncorrectLoginOrPwd);
                           }

                           // Reached after success, after a null result, or after an exception; in
                           // the exception case the dialog was already hidden once.
                           DialogService.HideLoading();
                       }));
            }
        }
        
        public ICommand RegisterCommand
        {
            get
            {
                // Opens phone registration on the navigation stack. IsBusy blocks repeat taps
                // until the push completes.
                return this._registerCommand ?? (this._registerCommand = new Command(async () =>
                {
                    if (!App.IsConnected)
                    {
                        DialogService.ShowError(AppResources.ErrorNoInternet);
                        return;
                    }

                    if (this.IsBusy) { return; }
                    this.IsBusy = true;

                    await PushAsync(new RegistrationPhonePage(true));
                    IsBusy = false;
                }));
            }
        }

        #region Social commands

        public ICommand FbCommand
        {
            get {
                // Pushes the Facebook login page modally, handing it messageTarget to call back
                // with the social sign-in data.
                return this._fbCommand ?? new Command((r) => Navigation.PushModalAsync(new FbLoginPage(Navigation, this.messageTarget)));
            }
        }
        public ICommand VkCommand
        {
            get
            {
                // Same as FbCommand, but for the VK login page.
                return this._vkCommand ?? new Command((r) => Navigation.PushModalAsync(new VkLoginPage(Navigation, messageTarget)));
            }
        }

        #endregion

        #region Reset Password

        public ICommand RequestPasswordCommand
        {
            get
            {
                return new Command(async (o) =>
                {
                    // Password reset starts on the code-confirmation page in its login-input mode,
                    // with no further arguments.
                    await this.Navigation.PushAsync(PlatfromPageFactory.GetCodeConfirmPage(ConfimCode.InputLogin, null, null));
                });
            }
        }

        #endregion

	    public PartnerDataModel PartnerData
	    {
	        get { return this._partnerData; }
	        set { base.SetObservableProperty(ref this._partnerData, value, "PartnerData"); }
	    }

        private ICommand _urlCommand;
        public ICommand UrlCommand
        {
            get
            {
                return _urlCommand ?? new Command(() =>
                {
                    // Only a loaded partner record with a non-empty rules URL opens the link;
                    // otherwise the tap does nothing.
                    if (PartnerData != null && !string.IsNullOrEmpty(PartnerData.ProgramRulesUrl))
                    {                        
                        DependencyService.Get<IShowUrl>().OpenUrl(PartnerData.ProgramRulesUrl);
                    }
                });
            }
        }

        #region Life cycle

        public override async Task ExecuteLoadCommand(bool refresh)
        {
            // Returns at once if another operation holds IsBusy.
            if (this.IsBusy) return;

            this.IsBusy = true;
            await Task.Factory.StartNew(() =>
            {
                // Clears social data and the registration notification left from any earlier flow
                // before partner data is loaded.
                RegistrationQuestionnaireViewModel.SocialInfo = null;

                Jalnerel.Mobile.App.AccountService.AddNotificationByRegistration = null;
                try
                {
                    this.PartnerData = Jalnerel.Mobile.App.AccountService.GetPartnerData();
                }
                finally
                {
                    // IsBusy is cleared even if GetPartnerData throws.
                    this.IsBusy = false;
                }
            }).ConfigureAwait(false);
        }

        #endregion

		/// <summary>
		/// Static so it can initialise the messageTarget field, which is why it takes navigation
		/// from the caller rather than from an instance. Being an async lambda stored as an Action,
		/// callers cannot await it, so its own catch blocks handle every error.
		/// </summary>
		private static Action<SocialData, INavigation> socialSignInHandler = async (data, navigation) =>
		{
			try
			{
				// Closes the social login page on the UI thread before the network work begins.
				Device.BeginInvokeOnMainThread(() => { navigation.PopModalAsync(); });

				DialogService.ShowLoading();

				var socialType = RegistrationCommonViewModel.GetSocialType(data);

				// The profile photo URL is fetched first, and PHOTO_UPDATE is broadcast so
				// listeners can pick up the image before sign-in finishes.
				App.AccountService.UserImage = await data.GetPhotoProfileUrlByUser();

		        MessagingCenter.Send<string>(string.Empty, "PHOTO_UPDATE");

                try
                {
                    // Sends the social user id, the social type cast to int, and the provider's
                    // access token.
                    var result = Jalnerel.Mobile.App.AccountService.SignInBySocial(data.UserData.id.ToString(), (int)socialType, data.AccessToken);
                    if (result != null)
                    {
		                new Task(() =>
		                {
		                    Jalnerel.Mobile.App.AccountService.Refresh();
		                    MessagingCenter.Send(string.Empty, "AUTHENTICATED");
		                }).Start();
		            }

                    // Pops a second modal whether or not a result came back; skipped when
                    // SignInBySocial throws.
                    Device.BeginInvokeOnMainThread(() => { navigation.PopModalAsync(); });
		        }
                catch (WebRequestException ex)
                {  
		            var e = ex.GetODataError();
                    // These two OData error codes send the user to phone registration carrying the
                    // social data, which is also stored in SocialInfo for the questionnaire. Any
                    // other code goes to the global handler.
                    if (e.Error.Code == "100021" || e.Error.Code == "102012")
		            {
                        RegistrationQuestionnaireViewModel.SocialInfo = data;
		                await navigation.PushAsync(new RegistrationPhonePage(true, data));
		            }
			        else
			        {
		                App.GlobalExceptionHandler(ex);
                    }
		        }
	            catch (Exception ex) 
                {
                    App.GlobalExceptionHandler(ex);
                }
                
                DialogService.HideLoading();
            }
			catch(Exception ex) {
                // Covers failures before sign-in, such as the photo lookup, and still hides the
                // dialog.
                DialogService.HideLoading();
                App.GlobalExceptionHandler(ex);
            }
		};

		/// <summary>
		/// Runs on a separate task after credential sign-in. IsBusy is cleared only after the
		/// refresh and the message, so the screen stays busy until both finish.
		/// </summary>
		private void AuthenticatedNotifyAndOthers()
		{
		    App.AccountService.Refresh();

		    MessagingCenter.Send(string.Empty, "AUTHENTICATED");

            IsBusy = false;
		}
    }
}
