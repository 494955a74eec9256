/*
 * Lets the holder of a master account restrict product groups on an additional card.
 * ExecuteLoadCommand re-reads the card and wraps each managed product group in
 * ManagedProductGroupEx, whose IsEnable switch is the inverse of Allowed. Save turns the edited
 * list back into plain groups and sends it with the card id.
 */
using System.Linq;
using System.Threading.Tasks;
using System.Collections.Generic;
using Jalnerel.Mobile.Views.PurchaseHistory;
using Xamarin.Forms;
using Jalnerel.Mobile.Services;
using Jalnerel.Mobile.Localize;
using System.Collections.ObjectModel;
using Jalnerel.Mobile.Pages.PromoCode;
using Contracts.Customer;
using Jalnerel.MobileXF.Helpers;
using Jalnerel.Mobile.Helpers;
using Jalnerel.Mobile.SharedServices.Models;
using Jalnerel.Mobile.ViewModels.Base;

namespace Jalnerel.Mobile.ViewModels
{
    public class ManagedProductGroupEx : ManagedProductGroup
    {
        /// <summary>
        /// Copies only Allowed, Name and Id from the given group.
        /// </summary>
        public ManagedProductGroupEx(ManagedProductGroup gr)
        {
            Allowed = gr.Allowed;
            Name = gr.Name;
            Id = gr.Id;
        }

        /// <summary>
        /// Inverted view of Allowed: a group with Allowed true shows IsEnable false, and switching
        /// IsEnable on stores Allowed false.
        /// </summary>
        public bool IsEnable
        {
            get
            {
                return !Allowed;
            }
            set
            {
                Allowed = !value;
            }
        }

    }
    public class MasterAccountLimitCardViewModel : BaseViewModel
    {
        private string _labelText;
        private bool _switchNoTobacco;
        private bool _switchNoAlco;
        private ObservableCollection<ManagedProductGroupEx> _itemList;
        public MasterAccountLimitCardViewModel(INavigation navigation, CardModel card)
            : base(navigation)
        {
            Card = card;
            LabelText = AppResources.DescrNoTobacco;
        }
        #region Public Properties
        public string LabelText
        {
            get { return _labelText; }
            set { _labelText = value; OnPropertyChanged(nameof(LabelText)); }
        }
        public bool SwitchNoTobacco
        {
            get { return _switchNoTobacco; }
            set { _switchNoTobacco = value; OnPropertyChanged(nameof(SwitchNoTobacco)); }
        }
        public bool SwitchNoAlco
        {
            get { return _switchNoAlco; }
            set { _switchNoAlco = value; OnPropertyChanged(nameof(SwitchNoAlco)); }
        }
        /// <summary>
        /// Карта
        /// </summary>
        public CardModel Card { get; set; }
        #endregion
        /// <summary>
        /// ItemList must be loaded first; while it is still null the loop throws a
        /// NullReferenceException.
        /// </summary>
        public void Save()
        {
            var list = new List<ManagedProductGroup>();
            foreach (var item in ItemList)
            {
                // Plain ManagedProductGroup copies are sent, so the service receives Allowed as
                // changed through IsEnable, without the wrapper type.
                list.Add(new ManagedProductGroup { Name = item.Name, Allowed = item.Allowed, Id = item.Id });
            }
            // The card id comes from Card, which the load may have replaced with the freshly read
            // copy.
            App.AccountService.UpdateProductAdditionalCard(Card.Id, list);
        }

        public ObservableCollection<ManagedProductGroupEx> ItemList
        {
            get { return _itemList; }
            set
            {
                _itemList = value;
                OnPropertyChanged(nameof(ItemList));
            }
        }

        public async override Task ExecuteLoadCommand(bool refresh)
        {
            if (!IsBusy)
            {
                IsBusy = true;
                // The card is re-read among the additional cards (MasterAccountCardType 1); the
                // owner's own card is not one of them and stays as it was given.
                Card = App.AccountService.GetAllAdditionalCards().FirstOrDefault(p => p.Id == Card.Id && p.MasterAccountCardType == 1) ?? Card;
                // The groups are fetched for the re-read card's id, which equals the id given at
                // construction because the lookup matches on it.
                ItemList = App.AccountService.GetListManagedProductGroup(Card.Id).Select(p => new ManagedProductGroupEx(p)).ToObservableCollection();
                IsBusy = false;
            }
        }
    }
}
