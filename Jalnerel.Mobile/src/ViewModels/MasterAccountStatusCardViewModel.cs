/*
 * Shows and changes what an additional card may do with bonuses: accrual, reduction and a
 * currency-both flag. When a switch value changes and no load is running, its setter sends all
 * three current flags to UpdateAllowAdditionalCard. The load therefore sets IsBusy first, so the
 * switches it writes are only stored locally. Accrual and reduction cannot both be off: a setter
 * that would turn off the last one shows an error and puts the switch back on.
 */
using System.Linq;
using System.Threading.Tasks;
using Jalnerel.Mobile.Views.PurchaseHistory;
using Xamarin.Forms;
using Jalnerel.Mobile.Services;
using Jalnerel.Mobile.Localize;
using Jalnerel.Mobile.ViewModels.Base;
using Jalnerel.Mobile.SharedServices.Models;
namespace Jalnerel.Mobile.ViewModels
{
    public class MasterAccountStatusCardViewModel : BaseViewModel
    {
        private string _labelText;
        private bool _switchOnlyBonusAccrual;
        private bool _switchOnlyBonusReduction;
        private bool _switchCurrencyBoth;
        public MasterAccountStatusCardViewModel(INavigation navigation, CardModel card)
            : base(navigation)
        {
            Card = card;
        }
        #region Public Properties
        /// <summary>
        /// Карта
        /// </summary>
        public CardModel Card { get; set; }
        public string LabelText
        {
            get { return _labelText; }
            set { _labelText = value; OnPropertyChanged(nameof(LabelText)); }
        }
        public bool SwitchOnlyBonusAccrual
        {
            get { return _switchOnlyBonusAccrual; }
            set
            {
                // Example: with reduction already off, setting accrual to false shows the error
                // and stores true, and the notification flips the bound switch back on; this check
                // runs even while IsBusy is set.
                if (!value && !SwitchOnlyBonusReduction)
                {
                    DialogService.ShowError(AppResources.ErrorOneMustRemain);
                    _switchOnlyBonusAccrual = !value; OnPropertyChanged(nameof(SwitchOnlyBonusAccrual));
                    return;
                }
                // Arguments go as card id, currency-both, reduction, accrual; the new value takes
                // the accrual place and the other two come from their current properties.
                if (!IsBusy && _switchOnlyBonusAccrual != value)
                {
                    App.AccountService.UpdateAllowAdditionalCard(Card.Id, SwitchCurrencyBoth, SwitchOnlyBonusReduction, value);
                }
                _switchOnlyBonusAccrual = value; OnPropertyChanged(nameof(SwitchOnlyBonusAccrual));
            }
        }
        public bool SwitchOnlyBonusReduction
        {
            get { return _switchOnlyBonusReduction; }
            set
            {
                if (!value && !SwitchOnlyBonusAccrual)
                {
                    DialogService.ShowError(AppResources.ErrorOneMustRemain);
                    _switchOnlyBonusReduction = !value; OnPropertyChanged(nameof(SwitchOnlyBonusReduction));
                    return;
                }
                // Same rule as for accrual, with the new value in the reduction place.
                if (!IsBusy && _switchOnlyBonusReduction != value)
                {
                    App.AccountService.UpdateAllowAdditionalCard(Card.Id, SwitchCurrencyBoth, value, SwitchOnlyBonusAccrual);
                }
                _switchOnlyBonusReduction = value; OnPropertyChanged(nameof(SwitchOnlyBonusReduction));
            }
        }
        public bool SwitchCurrencyBoth
        {
            get { return _switchCurrencyBoth; }
            set
            {
                if (!IsBusy && _switchCurrencyBoth != value)
                {
                    // The currency flag has no at-least-one rule and is sent with both bonus
                    // switches as they currently stand.
                    App.AccountService.UpdateAllowAdditionalCard(Card.Id, value, SwitchOnlyBonusReduction, SwitchOnlyBonusAccrual);
                }
                _switchCurrencyBoth = value; OnPropertyChanged(nameof(SwitchCurrencyBoth));
            }
        }
        #endregion
        public async override Task ExecuteLoadCommand(bool refresh)
        {
            if (!IsBusy)
            {
                IsBusy = true;
                Card = App.AccountService.GetAllAdditionalCards().FirstOrDefault(p => p.Id == Card.Id && p.MasterAccountCardType == 1) ?? Card;
                // CollaborationType maps onto the switches: Both turns both on, Reduction turns
                // accrual on and reduction off, and Accrual does the reverse; any other value
                // leaves the switches as they were.
                if (Card.CollaborationType == (int)AllowedAdditionalCardTypes.Both)
                {
                    SwitchOnlyBonusAccrual = true;
                    SwitchOnlyBonusReduction = true;
                }
                else if (Card.CollaborationType == (int)AllowedAdditionalCardTypes.Reduction)
                {
                    SwitchOnlyBonusAccrual = true;
                    SwitchOnlyBonusReduction = false;
                }
                else if (Card.CollaborationType == (int)AllowedAdditionalCardTypes.Accrual)
                {
                    // Reduction goes on first, so turning accrual off leaves one switch on.
                    SwitchOnlyBonusReduction = true;
                    SwitchOnlyBonusAccrual = false;
                }
                // AllowMoneyWriteOff must hold a value here; reading Value on a null one throws an
                // InvalidOperationException.
                SwitchCurrencyBoth = Card.AllowMoneyWriteOff.Value;
                LabelText = AppResources.TextLoyaltyProgramStatus;
                // IsBusy is cleared only after all switches are set, so none of the writes made
                // during the load reached the service.
                IsBusy = false;
            }
        }
    }
}
