/*
 * Drives a two-step phone change through the single ResetPhone command. The first successful press
 * requests a code for NewPhone and keeps the returned token. Once CodeSent is true, later presses
 * confirm ConfirmCode against that token. ButtonText and LabelText switch from request wording to
 * confirmation wording when the code has been sent. Both steps require NewPhone to be at least 12
 * characters.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;
using Jalnerel.Mobile.Localize;
using Jalnerel.Mobile.Models;
using Jalnerel.Mobile.Pages;
using Jalnerel.Mobile.SharedServices.Exceptions;
using Jalnerel.Mobile.SharedServices.Models;
using Jalnerel.Mobile.Utils;
using Jalnerel.Mobile.ViewModels.Base;
using Jalnerel.Mobile.Services;
using Jalnerel.Mobile.SharedServices;
using Plugin.Connectivity;

namespace Jalnerel.Mobile.ViewModels
{
    public class ChangePhoneViewModel : BaseViewModel
    {
        private string _newPhone;
        private string _confirmCode;
        /// <summary>
        /// Set only by a successful code request, and held between the request press and the
        /// confirm presses.
        /// </summary>
        private string _token;
        private string _buttonText;
        private string _labelText;
		
		private bool _codeSent;
        public bool CodeSent
        {
            get => _codeSent;
            set { SetObservableProperty(ref _codeSent, value); }
        }

        public ChangePhoneViewModel(INavigation navigation) : base(navigation)
        {
            NewPhone = string.Empty;
            LabelText = AppResources.TextInputNewPhone;
            ButtonText = AppResources.TextRequestCode;

            ResetPhone = new Command(() =>
            {
				// Checked on every press, including the confirm step. An 11-character value shows
				// ErrorNoLessThan12, and the service is not called.
				if (NewPhone.Length >= 12)
                {
                    if (!CodeSent)
                    {
                        // Request failures show the error message. CodeSent stays false, so
                        // the next press requests a code again.
                        try
                        {
                            _token = App.AccountService.RequestMobilePhoneUpdate(NewPhone);
                            DialogService.ShowSuccess(AppResources.PromptInputReceivedCode);
                            // The labels change only after the request succeeds, so a failure
                            // keeps the request wording.
                            ButtonText = AppResources.TextConfirm;
                            LabelText = AppResources.PromptInputCode;
                            CodeSent = true;
                        }
                        catch (Exception ex)
                        {
                            Helpers.BaseViewModelShare.HandleError(ex, true);
                        }
                    }
                    else
                    {
                        try
                        {
                            // Any confirmation failure is swallowed with no message. After a
                            // success, CodeSent stays true, so another press confirms again with
                            // the same token and code.
                            App.AccountService.ConfirmMobilePhone(_token, ConfirmCode);
                            DialogService.ShowSuccess(AppResources.TextPhoneChanged);
                        }
                        catch { }
                    }
                }
				else
				{
                    DialogService.ShowError(AppResources.ErrorNoLessThan12);
                }
            });
        }

        public string NewPhone
        {
            get => _newPhone;
            set
            {
                _newPhone = value;
                OnPropertyChanged("NewPhone");
            }
        }

        public string ConfirmCode
        {
            get => _confirmCode;
            set
            {
                _confirmCode = value;
                OnPropertyChanged("ConfirmCode");
            }
        }

        public string ButtonText
        {
            get => _buttonText;
            set
            {
                _buttonText = value;
                OnPropertyChanged("ButtonText");
            }
        }

        public string LabelText
        {
            get => _labelText;
            set
            {
                _labelText = value;
                OnPropertyChanged("LabelText");
            }
        }

		private ICommand _resetPhone;
        public ICommand ResetPhone
        {
            get => _resetPhone;
            set
            {
                _resetPhone = value;
                OnPropertyChanged("ResetPhone");
            }
        }

        /// <summary>
        /// Awaits an empty task, so loading this view model does no work.
        /// </summary>
        public override async Task ExecuteLoadCommand(bool refresh)
        {
            await Task.Run(() =>
            {

            });
        }
    }
}
