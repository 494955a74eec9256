/*
 * On load it fills the card list on a background task: with no master account, the active card
 * alone (none if there is no active card); otherwise every additional card the account service
 * returns. Row selections are undone at once, and the add command pushes the add-card page titled
 * as the master account.
 */
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using System.Windows.Input;
using Jalnerel.Mobile.Localize;
using Jalnerel.Mobile.Pages;
using Jalnerel.Mobile.SharedServices.Models;
using Jalnerel.Mobile.ViewModels.Base;
using Xamarin.Forms;

namespace Jalnerel.Mobile.ViewModels
{
    /// <summary>
    /// Master account: the cards of the active card's master account (or the active card alone),
    /// and adding another card to it.
    /// </summary>
    public class MasterAccountViewModel : BaseViewModel
    {
        private ObservableCollection<CardModel> _cardList;

        public MasterAccountViewModel(INavigation navigation) : base(navigation)
        {
            AddCardCommand = new Command(() => Navigation.PushAsync(new MasterAccountAddCardPage { Title = AppResources.TextMasterAccount }));
        }

        public ObservableCollection<CardModel> CardList
        {
            get { return _cardList; }
            set { SetObservableProperty(ref _cardList, value); }
        }

        public ICommand AddCardCommand { get; }

        public void CrossListView_OnItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            var listView = sender as ListView;
            // Setting null raises the event again with a null item, which this check passes over,
            // so the handler doesn't loop.
            if (listView.SelectedItem != null)
                listView.SelectedItem = null;
        }

        public override async Task ExecuteLoadCommand(bool refresh)
        {
            // A load already running makes another return at once; the flag is cleared inside the
            // task once the list is set.
            if (IsBusy) return;
            IsBusy = true;
            await Task.Factory.StartNew(() =>
            {
                var card = App.AccountService.ActiveCard;
                CardList = card?.MasterAccountId == null
                    ? new ObservableCollection<CardModel>(card == null ? new CardModel[0] : new[] { card })
                    : new ObservableCollection<CardModel>(App.AccountService.GetAllAdditionalCards());
                IsBusy = false;
            });
        }
    }
}
