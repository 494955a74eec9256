/*
 * Takes a card model, copies its holder name, number and two balances into bindable string
 * properties, and builds three commands that push the status, limits and purchases pages for that
 * card. The string and command properties share one pattern: the setter stores the field and then
 * raises a change notification. Card itself is a plain auto-property that raises nothing, so a
 * binding to Card will not see a reassignment, while the commands still read it when they run.
 */
using Xamarin.Forms;
using Jalnerel.Mobile.Pages;
using Jalnerel.Mobile.Services;
using System.Windows.Input;
using Jalnerel.Mobile.Localize;
using Jalnerel.Mobile.Pages.Account;
using Jalnerel.Mobile.SharedServices.Models;
using Jalnerel.Mobile.Pages.Base;
using Jalnerel.Mobile.Pages.Purchase;
using Jalnerel.Mobile.ViewModels.Base;
namespace Jalnerel.Mobile.ViewModels
{
    /// <summary>
    /// Shows the main account card. Owner, number and balances are copied from the card once, in
    /// the constructor.
    /// </summary>
    public class MasterAccountDetailViewModel : BaseViewModel
    {
        private string _ownerName;
        private string _accBalance;
        private string _bonusBalance;
        private string _cardNumber;
        private ICommand _cardStatusMgmtCommand;
        private ICommand _purchLimitCommand;
        private ICommand _chequesCommand;
        /// <summary>
        /// The card must not be null; reading card.FullName on null throws before any command is
        /// built.
        /// </summary>
        public MasterAccountDetailViewModel(INavigation navigation, CardModel card)
            : base(navigation)
        {
            Card = card;
            OwnerName = card.FullName;
            CardNumber = card.Number;
            // Balances are turned into strings here only. Assigning Card later does not refresh
            // these four properties.
            AccBalance = card.MoneyBalance.ToString();
            BonusBalance = card.ActiveBalance.ToString();
            // Each tap pushes a new page built from the Card held at the time of the tap.
            CardStatusMgmtCommand = new Command(() => Navigation.PushAsync(new MasterAccountStatusCardPage(Card) { Title = AppResources.TextCardStatus }));
            // Like the line above, the lambda becomes an Action, so the Task from PushAsync is
            // dropped and a failed push is not awaited here.
            PurchLimitCommand = new Command(() => Navigation.PushAsync(new MasterAccountLimitCardPage(Card) { Title = AppResources.TextLimitations }));
            ChequesCommand = new Command(() => Navigation.PushAsync(new PurchasesPage(0, Card.Id) { Title = AppResources.TextPurchasesNCheques }));
        }
        #region Public Properties
        public string OwnerName
        {
            get { return _ownerName; }
            // The change event fires on every assignment, even when the new value equals the old
            // one.
            set { _ownerName = value; OnPropertyChanged(nameof(OwnerName)); }
        }
        public string AccBalance
        {
            get { return _accBalance; }
            set { _accBalance = value; OnPropertyChanged(nameof(AccBalance)); }
        }
        public string BonusBalance
        {
            get { return _bonusBalance; }
            set { _bonusBalance = value; OnPropertyChanged(nameof(BonusBalance)); }
        }
        public string CardNumber
        {
            get { return _cardNumber; }
            set { _cardNumber = value; OnPropertyChanged(nameof(CardNumber)); }
        }
        /// <summary>
        /// The setter is public, so a command can be swapped later; raising the change lets a bound
        /// button pick up the new command.
        /// </summary>
        public ICommand CardStatusMgmtCommand
        {
            get { return _cardStatusMgmtCommand; }
            set { _cardStatusMgmtCommand = value; OnPropertyChanged(nameof(CardStatusMgmtCommand)); }
        }
        public ICommand PurchLimitCommand
        {
            get { return _purchLimitCommand; }
            set { _purchLimitCommand = value; OnPropertyChanged(nameof(PurchLimitCommand)); }
        }
        public ICommand ChequesCommand
        {
            get { return _chequesCommand; }
            set { _chequesCommand = value; OnPropertyChanged(nameof(ChequesCommand)); }
        }
        /// <summary>
        /// Карта
        /// </summary>
        public CardModel Card { get; set; }
        #endregion
    }
}
