/*
 * The first step of attaching an additional card. ConsolidateCard sends CardNumber to
 * AddAdditionalCardStart. On a non-null token, it pushes MasterAccountCardConfirmPage with that
 * token and the number so the confirmation step can finish the binding. An empty number shows an
 * input error, and any exception from the start call or page setup shows a generic could-not-bind
 * error.
 */
using System;
using System.Windows.Input;
using Jalnerel.Mobile.Localize;
using Jalnerel.Mobile.Pages;
using Jalnerel.Mobile.Services;
using Jalnerel.Mobile.SharedServices;
using Jalnerel.Mobile.ViewModels.Base;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Jalnerel.Mobile.ViewModels
{
	public class MasterAccountAddCardViewModel : BaseViewModel
	{
        private string _buttonText;
        private string _labelText;
        private string _cardNumber;

        public MasterAccountAddCardViewModel(INavigation navigation) : base(navigation)
        {
            CardNumber = string.Empty;
            LabelText = AppResources.TextInputCoonsolidatedCardNo;
            ButtonText = AppResources.TextAdd;

            ConsolidateCard = new Command(() =>
            {
                // Only emptiness is checked here; any format checking is left to the service call.
                if (!string.IsNullOrEmpty(CardNumber))
                {
                    try
                    {
                        var token = App.AccountService.AddAdditionalCardStart(CardNumber);
                        // A null token ends the command silently, and the user stays on this page.
                        if (token != null)
                        {
                            var page = new MasterAccountCardConfirmPage(token, CardNumber);
                            page.Title = AppResources.TextCardConfirmation;
                            // PushAsync is not awaited, so the command returns before navigation
                            // completes, and failures raised later in that task do not reach the
                            // catch below.
                            Navigation.PushAsync(page);
                        }
                    }
                    catch (Exception ex)
                    {
                        // The exception's details are dropped, and every failure shows the same
                        // message.
                        DialogService.ShowError(AppResources.ErrorCouldNotBindCard);
                    }
                }
                else
                {
                    DialogService.ShowError(AppResources.ErrorInputCardNumber);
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


        private ICommand _consolidateCard;
        public ICommand ConsolidateCard
        {
            get => _consolidateCard;
            set
            {
                _consolidateCard = value;
                OnPropertyChanged("ConsolidateCard");
            }
        }

        public string CardNumber
        {
            get => _cardNumber;
            set
            {
                _cardNumber = value;
                OnPropertyChanged("CardNumber");
            }
        }
    }
}
