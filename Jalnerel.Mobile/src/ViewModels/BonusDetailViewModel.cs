/*
 * Backs the detail page for one bonus. The constructor fetches that bonus's cheque synchronously
 * through ChequeService.GetOne and builds the page title from its number and date. The load
 * command then runs Initialize on a pool thread. Initialize fetches every bonus of the same
 * cheque, keeps those with a positive Debet, numbers them from 1 and replaces ChequeItemList with
 * the result.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Jalnerel.Mobile.Routes;
using Jalnerel.Mobile.ViewModels.Base;
using Jalnerel.Mobile.SharedServices;

using Xamarin.Forms;
using Jalnerel.Mobile.Localize;
using Jalnerel.MobileXF.Helpers;
using Contracts.Customer.Responses.PrivateCabinet;
using FormsToolkit;
using Contracts.Shared.Results;

namespace Jalnerel.Mobile.ViewModels
{
    public class BonusDetailViewModel : BaseViewModel
    {
        private ExChequeModel _cheque;

          private Jalnerel.Mobile.SharedServices.BonusModel _item;

        private ObservableCollection<BonusModel> _chequeItemList;

        public BonusDetailViewModel(INavigation navigation, BonusModel _bonus)
            : base(navigation)
        {
            Item = _bonus;

            _chequeItemList = new ObservableCollection<BonusModel>();

            _cheque = new ExChequeModel();
            // Item.ChequeId.Value throws if the id is null, so this constructor needs a bonus that
            // has a cheque id.
            Cheque = new ExChequeModel(App.ChequeService.GetOne(Item.ChequeId.Value));
            // Produces the cheque-number text, the number, the from text and the date, separated
            // by spaces.
            Title = String.Format(AppResources.TextChequeNo + " {0} " + AppResources.TextFrom + " {1}", 
                Cheque.Number, Cheque.DateString);
        }


        public ExChequeModel Cheque
        {
            get { return _cheque; }
            set { SetObservableProperty(ref _cheque, value); }
        }

        public BonusModel Item
        {
            get { return _item; }
            set { SetObservableProperty(ref _item, value); }
        }

        public ObservableCollection<BonusModel> ChequeItemList
        {
            get { return _chequeItemList; }
            set { SetObservableProperty(ref _chequeItemList, value); }
        }

        public override async Task ExecuteLoadCommand(bool refresh)
        {
            // Initialize runs on a pool thread, so the ChequeItemList change notification is
            // raised from that thread.
            await Task.Factory.StartNew(() =>
            {
                Initialize();
            });
        }

        public override void Clear()
        {
            // Empties the current list in place before the base class clears its own state.
            ChequeItemList.Clear();
            base.Clear();
        }

        private void Initialize()
        {
            if (Item.ChequeId.HasValue)
            {
                var index = 1;
                // Bonuses with Debet 5, 0 and 3 become two items, 5 and 3, with NumberInCheque 1
                // and 2. Any Debet of zero or below is dropped.
                var list = App.ChequeService.GetAllBonusByCheque(Item.ChequeId.Value).Where(p => p.Debet > 0).ToObservableCollection();
                foreach (var c in list)
                    c.NumberInCheque = index++;
                // Assigning a new collection, rather than filling the existing one, raises the
                // property change for the whole list.
                ChequeItemList = list;
            }
        }
    }
}
