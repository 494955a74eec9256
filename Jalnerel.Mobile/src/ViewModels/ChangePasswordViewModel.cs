/*
 * Holds the old, new and repeated password for binding, and each setter raises PropertyChanged.
 * The ResetPassword command checks, in order, that the two new entries match and that the new
 * password is non-empty and passes PasswordValidator. Only after both checks does it call
 * App.AccountService.UpdatePassword; each failed check shows its own error dialog. Loading has no
 * work to do.
 */
using Jalnerel.Mobile.Validators;
using System;
using System.Windows.Input;
using Xamarin.Forms;
using Jalnerel.Mobile.Services;
using Jalnerel.Mobile.Exceptions;
using Jalnerel.Mobile.Localize;

using Jalnerel.Mobile.ViewModels.Base;
using System.Threading.Tasks;
namespace Jalnerel.Mobile.ViewModels
{
    public class ChangePasswordViewModel : BaseViewModel
    {
        
        string _oldPassword;
        string _newPassword;
        string _repeatPassword;
        ICommand _resetPassword;

        public ChangePasswordViewModel (INavigation navigation)
            : base (navigation)
        {

            // All three fields start as empty strings, so running the command straight away
            // matches "" to "" and then fails the non-empty check with ErrorNoLessThan8.
            NewPassword = string.Empty;
            OldPassword = string.Empty;
            RepeatPassword = string.Empty;
            ResetPassword = new Command(() =>
            {
                // The match check comes first, so "abc" against "abd" reports
                // ErrorPasswordsNotMatching even though both are too short.
                if (NewPassword == RepeatPassword)
                {
                    PasswordValidator pv = new PasswordValidator();

                    // An empty password and one rejected by PasswordValidator get the same
                    // ErrorNoLessThan8 message.
                    if (!string.IsNullOrEmpty(NewPassword) && pv.IsValid(this.NewPassword))
                    {
                        try
                        {
                            // A success message appears only if UpdatePassword reports success; a
                            // failed request has already shown its error. Any exception is caught
                            // here, and no message is shown.
                            if (App.AccountService.UpdatePassword(this.OldPassword, this.NewPassword))
                                DialogService.ShowSuccess(AppResources.TextPasswordChanged);
                        }
                        catch (Exception)
                        {
                        }
                    }
                    else
                        DialogService.ShowError(AppResources.ErrorNoLessThan8);
                }
                else
                    DialogService.ShowError(AppResources.ErrorPasswordsNotMatching);
            });




        }

        #region Getters and Setters

        public string OldPassword {
            get {
                return _oldPassword;
            }
            set {
                _oldPassword = value;
                OnPropertyChanged ("OldPassword");
            }
        }

        public string NewPassword {
            get {
                return _newPassword;
            }
            set {
                _newPassword = value;
                OnPropertyChanged ("NewPassword");
            }
        }

        public string RepeatPassword {
            get {
                return _repeatPassword;
            }
            set {
                _repeatPassword = value;
                OnPropertyChanged ("RepeatPassword");
            }
        }

        public ICommand ResetPassword {
            get {
                return _resetPassword;
            }
            set {
                _resetPassword = value;
                OnPropertyChanged ("ResetPassword");
            }
        }




        #endregion
       
        /// <summary>
        /// Finishes straight away; there is nothing to fetch.
        /// </summary>
        public async override Task ExecuteLoadCommand(bool refresh)
        {
            await Task.Factory.StartNew(() =>
            {

            });
        }
    }
}
