/*
 * The second step of adding a card. Token must be set before CodeCommand runs, because it sends
 * Token with the entered Code to AddAdditionalCardEnd. On a non-null account it shows success,
 * refreshes account data, removes the page under the current one and pops the current one,
 * returning two pages back. An empty code or any exception shows an error. DTTimer and
 * IsTimerVisible are only stored for bindings, and nothing in this class changes them.
 */
using System;
using System.Windows.Input;
using Jalnerel.Mobile.Localize;
using Jalnerel.Mobile.Services;
using Jalnerel.Mobile.SharedServices;
using Jalnerel.Mobile.ViewModels.Base;
using Xamarin.Forms;

namespace Jalnerel.Mobile.ViewModels
{
    public class MasterAccountCardConfirmViewModel : BaseViewModel
    {
        private string _buttonText;
        private string _labelText;
        private string _code;

        /// <summary>
        /// The token from the start step. NumberCard is kept alongside it, but CodeCommand does not
        /// read it.
        /// </summary>
        public string Token { get; set; }
        public string NumberCard { get; set; }

        private DateTime _dTTimer;
        private bool _isTimerVisible;

        public DateTime DTTimer
        {
            get { return _dTTimer; }
            set
            {
                SetObservableProperty(ref _dTTimer, value);
            }
        }

        public bool IsTimerVisible
        {
            get { return _isTimerVisible; }
            set
            {
                SetObservableProperty(ref _isTimerVisible, value);
            }
        }

        public MasterAccountCardConfirmViewModel(INavigation navigation) : base(navigation)
        {
            Code = string.Empty;
            LabelText = AppResources.TextInputConsolidateCode;
            ButtonText = AppResources.TextAdd;

            CodeCommand = new Command(() =>
            {
                // An empty code is rejected before any service call.
                if (string.IsNullOrEmpty(Code))
                {
                    DialogService.ShowError(AppResources.ErrorInputConfCode);
                    return;
                }
                try
                {
                    // A null account returns right after this, with no message and no navigation.
                    var account = App.AccountService.AddAdditionalCardEnd(Token, Code);
                    if (account != null)
                    {
                        DialogService.ShowSuccess(AppResources.TextCardAddedAsSecondary);
                    }
                    else return;
                    
                    // This takes the page just below the current one. For example, with a stack of
                    // Main, AddCard and Confirm, it picks AddCard; removing AddCard and then
                    // popping Confirm leaves Main on top.
                    var previousPage = Navigation.NavigationStack[Navigation.NavigationStack.Count - 2];
                    // This runs synchronously before the stack changes, so the destination page
                    // can read refreshed account data.
                    App.AccountService.Refresh();

                    Navigation.RemovePage(previousPage);
                    // Not awaited, so the command finishes before the pop animation completes.
                    Navigation.PopAsync();
                }
                catch (Exception ex)
                {
                    // Any exception, including one from the refresh or navigation steps, shows the
                    // same could-not-bind message.
                    DialogService.ShowError(AppResources.ErrorCouldNotBindCard);
                }
            });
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
        public string Code
        {
            get => _code;
            set
            {
                _code = value;
                OnPropertyChanged("Code");
            }
        }

        private ICommand _codeCommand;
        public ICommand CodeCommand
        {
            get => _codeCommand;
            set
            {
                _codeCommand = value;
                OnPropertyChanged("CodeCommand");
            }
        }
    }
}
