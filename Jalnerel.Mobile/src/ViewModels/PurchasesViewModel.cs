/*
 * Drives a purchases screen whose segments show shopping lists and receipts, alongside bonus and
 * recommendation lists, and routes list taps to detail pages. ExecuteLoadCommand fills the lists
 * on a background task from the App services and a local purchase cache. The paging commands
 * append further pages of ten, and the refresh commands reload a list behind a busy flag. The list
 * property setters derive the empty flags and grid row heights that the page binds to. Cheques
 * come from the member or from one card, depending on the cardId passed to the constructor, and
 * ExChequeModel wraps each cheque so that a rating change is sent to the cheque service.
 */
using System;
using System.Linq;
using System.Windows.Input;
using GalaSoft.MvvmLight.Messaging;
using Jalnerel.Mobile.Localize;
using Jalnerel.Mobile.Pages;
using Jalnerel.MobileXF.Helpers;
using CommonServiceLocator;
using Plugin.Connectivity;
using Xamarin.Forms;
using Jalnerel.Mobile;
using Jalnerel.Mobile.Helpers;
using Jalnerel.Mobile.SharedServices;
using Jalnerel.Mobile.SharedServices.Cheque;
using Jalnerel.Mobile.SharedServices.Models;
using Jalnerel.Mobile.ViewModels;
using PurchasesItemViewModel = Jalnerel.Mobile.ViewModels.Purchases.PurchasesItemViewModel;

namespace Jalnerel.Mobile.ViewModels
{
    /// <summary>
    /// Page state is held in observable properties set through SetObservableProperty from the base
    /// class, so each change is announced to bound views.
    /// </summary>
    public class PurchasesViewModel : Base.BaseViewModel
    {
        /// <summary>
        /// Backing fields for the two grid row heights and three flags; the heights are rewritten
        /// by the PurchaseList setter whenever that list is replaced.
        /// </summary>
        private Xamarin.Forms.GridLength _gridRowOneHeigth;
        private Xamarin.Forms.GridLength _gridRowTwoHeigth;
        private bool _isRegUser;
        private bool _isNotRated;
        private bool _tooManyCheques;
        // Set when the page shows one card's cheques (a master account card), not the member's.
        private readonly Guid? _cardId;

        /// <summary>
        /// cardId is optional. When it is null, every cheque query reads the member's cheques;
        /// otherwise it reads that card's cheques (see Cheques).
        /// </summary>
        public PurchasesViewModel(INavigation navigation, Guid? cardId = null) : base(navigation)
        {
            _cardId = cardId;
            PagingAmount = 0;
            PagingAmountBonus = 0;

            // Starts with the layout used for an empty purchase list: row one sized to its content
            // and row two taking all remaining space, the same values the PurchaseList setter
            // picks for a null or empty list.
            GridRowOneHeigth = GridLength.Auto;


            GridRowTwoHeigth = new GridLength(1, GridUnitType.Star);

            IsRegUser = false;

            // IsCard is read here once and read again on every load.
            IsCard = App.AccountService.ActiveCard != null;

            // The two segment titles are joined into one string with a semicolon, in the order
            // lists, then receipts.
            SegmentList = AppResources.TextMyLists + ";" + AppResources.TextMyReceipts;

            // The lists start as empty collections rather than null. Going through the setters
            // sets RecommendationListEmpty to true, while ChequeListEmpty stays false because
            // IsUserReg is still false at this point.
            RecommendationList = Enumerable.Empty<RecommendationDetailModel>().ToObservableCollection();
            ChequeList = Enumerable.Empty<ExChequeModel>().ToObservableCollection();
            BonusList = Enumerable.Empty<BonusModel>().ToObservableCollection();

            ButtonCommand = new Command(() =>
            {
                // IsInitialized is cleared before navigating away, as it is in the item-selected
                // handler and at the end of a load.
                IsInitialized = false;
                Navigation.PushAsync(PlatfromPageFactory.GetNewPurchasePage());
            });

            // Each tap moves one page on and asks for ten cheques after those already shown. The
            // first tap after a load has PagingAmount 1, giving take 10, skip 10; the next tap
            // gives take 10, skip 20.
            AddPagingCommand = new Command(() =>
            {
                PagingAmount++;
                var newCheques = Cheques(10, PagingAmount*10).Select(p => new ExChequeModel(p));
                // TooManyCheques stays true only when a full page of ten arrived. A page of seven
                // sets it false, and a final page of exactly ten leaves it true until a later page
                // comes back short.
                if (newCheques.Count() < 10)
                {
                    TooManyCheques = false;
                }
                else
                {
                    TooManyCheques = true;
                }
                // The page is appended by building a new collection, so the ChequeList setter runs
                // and raises one change for the whole list.
                ChequeList = ChequeList.Concat(newCheques).ToObservableCollection();
            });

            // Uses the same paging scheme for bonuses, which are taken directly as BonusModel
            // without a wrapper and tracked by PagingAmountBonus and TooManyBonus.
            AddPagingBonusCommand = new Command(() =>
            {
                PagingAmountBonus++;
                var newBonuses = App.ChequeService.GetAllBonusByContact(10, PagingAmountBonus * 10);
                if (newBonuses.Count() < 10)
                {
                    TooManyBonus = false;
                }
                else
                {
                    TooManyBonus = true;
                }
                BonusList = BonusList.Concat(newBonuses).ToObservableCollection();
            });

            CommandTest = new Command(() => { });
        }

        public bool IsNotRated
        {
            get { return _isNotRated; }
            set { SetObservableProperty(ref _isNotRated, value); }
        }

        public bool TooManyCheques
        {
            get { return _tooManyCheques; }
            set { SetObservableProperty(ref _tooManyCheques, value); }
        }

        public bool IsRegUser
        {
            get { return _isRegUser; }
            set { SetObservableProperty(ref _isRegUser, value); }
        }
        public Xamarin.Forms.GridLength GridRowOneHeigth
        {
            get { return _gridRowOneHeigth; }
            set { SetObservableProperty(ref _gridRowOneHeigth, value); }
        }

        public Xamarin.Forms.GridLength GridRowTwoHeigth
        {
            get { return _gridRowTwoHeigth; }
            set { SetObservableProperty(ref _gridRowTwoHeigth, value); }
        }

        /// <summary>
        /// Handles a tap in any of the page's lists by checking the runtime type of the selected
        /// item and pushing the matching detail page. Items of any other type only have their
        /// selection cleared.
        /// </summary>
        public void CrossListView_OnItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            var listView = sender as ListView;
            if (listView.SelectedItem != null)
            {
                IsInitialized = false;
                if (listView.SelectedItem is PurchasesItemViewModel)
                {
                    var purchase = listView.SelectedItem as PurchasesItemViewModel;
                    Navigation.PushAsync(PlatfromPageFactory.GetPurchaseDetailPage(purchase.PurchaseDetailModel));
                }

                else if (listView.SelectedItem is ExChequeModel)
                {
                    var cheque = listView.SelectedItem as ExChequeModel;
                    Navigation.PushAsync(PlatfromPageFactory.GetChequeDetailPage(cheque));
                }
                else if (listView.SelectedItem is RecommendationDetailModel)
                {
                    Navigation.PushAsync(PlatfromPageFactory.GetRecommendationPage(listView.SelectedItem as RecommendationDetailModel));
                }
                else if (listView.SelectedItem is BonusModel)
                {
                    var bonus = listView.SelectedItem as BonusModel;
                    // A bonus without a ChequeItemId opens no page; the tap only clears the
                    // selection.
                    if (bonus.ChequeItemId != null)
                    {
                        Navigation.PushAsync(new Pages.BonusDetailPage(bonus));
                    }
                }
                // Clearing the selection lets the same row be tapped again. It raises this handler
                // once more with a null item, which the check above skips.
                listView.SelectedItem = null;
            }          
        }

        /// <summary>
        /// Optional hook that receives each new segment index from the SegmentItem setter.
        /// </summary>
        public Action<int> SwitchPage { get; set; }

        private bool _isCard;
        public bool IsCard
        {
            get { return _isCard; }
            set { SetObservableProperty(ref _isCard, value); }
        }
        private int _segmentItem;
        public int SegmentItem
        {
            get { return _segmentItem; }
            set
            {
                // SwitchPage gets the new index before the value is stored, so while it runs,
                // SegmentItem still returns the previous index.
                if (SwitchPage != null)
                {
                    SwitchPage(value);
                }
                
                SetObservableProperty(ref _segmentItem, value);
            }
        }

        private string _segmentList;
        public string SegmentList
        {
            get { return _segmentList; }
            set { SetObservableProperty(ref _segmentList, value); }
        }

        /// <summary>
        /// This is the flag the ChequeList setter reads. IsRegUser is a separate property that
        /// holds the same sign-in state.
        /// </summary>
        private bool _isUserReg;
        public bool IsUserReg
        {
            get { return _isUserReg; }
            set { SetObservableProperty(ref _isUserReg, value); }
        }

        /// <summary>
        /// Counts the extra cheque pages loaded past the first; each load resets it to 0.
        /// </summary>
        private int _pagingAmount;
        public int PagingAmount
        {
            get { return _pagingAmount; }
            set { SetObservableProperty(ref _pagingAmount, value); }
        }

        private bool _purchaseListEmpty;
        public bool PurchaseListEmpty
        {
            get { return _purchaseListEmpty; }
            set { SetObservableProperty(ref _purchaseListEmpty, value); }
        }

        private bool _chequeListEmpty;
        public bool ChequeListEmpty
        {
            get { return _chequeListEmpty; }
            set { SetObservableProperty(ref _chequeListEmpty, value); }
        }

        private bool _recommendationListEmpty;
        public bool RecommendationListEmpty
        {
            get { return _recommendationListEmpty; }
            set { SetObservableProperty(ref _recommendationListEmpty, value); }
        }

        private System.Collections.ObjectModel.ObservableCollection<PurchasesItemViewModel> _purchaseList;
        public System.Collections.ObjectModel.ObservableCollection<PurchasesItemViewModel> PurchaseList
        {
            get { return _purchaseList; }
            set {
                // A null or empty list gives row one its natural height and row two the rest.
                // Otherwise the rows split the star space 55 to 45, so 800 units of space become
                // 440 and 360.
                if (value == null || value.Count == 0)
                {
                    PurchaseListEmpty = true;
                    GridRowOneHeigth = GridLength.Auto;
                    GridRowTwoHeigth = new GridLength(1, GridUnitType.Star);
                }
                else
                {
                    PurchaseListEmpty = false;
                    GridRowOneHeigth = new GridLength(55, GridUnitType.Star);
                    GridRowTwoHeigth = new GridLength(45, GridUnitType.Star);
                }

                // The flags and heights are set before the list itself, so their bindings have
                // already changed when the list change is raised.
                SetObservableProperty(ref _purchaseList, value); }
        }

        private System.Collections.ObjectModel.ObservableCollection<ExChequeModel> _chequeList;
        public System.Collections.ObjectModel.ObservableCollection<ExChequeModel> ChequeList
        {
            get { return _chequeList; }
            set
            {
                // ChequeListEmpty is raised only for a signed-in user; for a guest, a null or
                // empty list leaves it false. This is why ExecuteLoadCommand sets IsUserReg before
                // it assigns ChequeList.
                if (IsUserReg && (value == null || value.Count == 0))
                {
                    ChequeListEmpty = true;
                }
                else
                {
                    ChequeListEmpty = false;
                }
                  
                SetObservableProperty(ref _chequeList, value); }
        }

        private System.Collections.ObjectModel.ObservableCollection<RecommendationDetailModel> _recommendationList;
        public System.Collections.ObjectModel.ObservableCollection<RecommendationDetailModel> RecommendationList
        {
            get { return _recommendationList; }
            set
            {
                // RecommendationListEmpty follows the new value: true for null or an empty
                // collection, otherwise false.
                if (value == null || value.Count == 0)
                {
                    RecommendationListEmpty = true;
                }
                else
                {
                    RecommendationListEmpty = false;
                }

                SetObservableProperty(ref _recommendationList, value); }
        }

        public System.Windows.Input.ICommand ButtonCommand { set; get; }

        public System.Windows.Input.ICommand AddPagingCommand { set; get; }

        public System.Windows.Input.ICommand CommandTest { set; get; }

        /// <summary>
        /// The whole method is skipped while IsBusy is set, so a second call during a load does
        /// nothing and returns at once.
        /// </summary>
        public override async System.Threading.Tasks.Task ExecuteLoadCommand(bool refresh)
        {
            if (!IsBusy)
            {
                // Paging restarts from the first page for both cheques and bonuses.
                PagingAmount = 0;
                PagingAmountBonus = 0;

                // The message carries a purchase id as a string. A null payload is ignored, and
                // new Guid throws FormatException for text that is not a GUID.
                MessagingCenter.Subscribe<string>(this, "DELETE_PURSHARES", sender =>
                {
                    if (sender == null) return;

                    var purchaseId = new Guid(sender);
                    // Purchases held in the local account cache are removed there, and any other
                    // id is removed through the purchase service. The list is then rebuilt by the
                    // refresh command, which returns without work if a purchase refresh is already
                    // running.
                    if (AccountPurchareCache.IsCachePurchase(App.AccountService, purchaseId))
                    {
                        AccountPurchareCache.CacheRemovePurchase(App.AccountService, purchaseId);
                    }
                    else
                    {
                        App.PurchaseService.RemoveList(purchaseId);
                    }

                    RefreshPurchaseListCommand.Execute(string.Empty);
                });

                // IsRegUser is set on the calling thread before IsBusy is raised and the worker
                // task starts.
                IsRegUser = !App.AccountService.NeedToSignIn;
                IsBusy = true;

                // The loading steps run on a worker task that the caller awaits. IsBusy is cleared
                // as the last step inside it, so it is reset only when every earlier step
                // completes.
                await System.Threading.Tasks.Task.Factory.StartNew(() =>
                {
                    var access = (App.AccountService.ActiveCard != null);
                    IsCard = access;

                    IsUserReg = !App.AccountService.NeedToSignIn;

                    // The purchase cache is created only for signed-in users, before it is read
                    // below.
                    if (!App.AccountService.NeedToSignIn)
                    {
                        AccountPurchareCache.CacheCreatePurchares(App.AccountService);
                    }

                    var loyaltyPurchases = App.PurchaseService.GetListByUserId(true);
                    var cachePurchases =  AccountPurchareCache.CacheGetPurchases(App.AccountService);

                    // Loyalty purchases from the service and cached purchases are merged into one
                    // list, wrapped, and ordered newest first by DateCreated. Assigning the list
                    // also updates the grid rows through its setter.
                    PurchaseList = loyaltyPurchases.Concat(cachePurchases).Select(s => new PurchasesItemViewModel(s)).OrderByDescending(o => o.DateCreated).ToObservableCollection();
                  
                    // PagingAmount is 0 here, so the first page is take 10, skip 0.
                    ChequeList = Cheques(10, PagingAmount * 10).Select(p => new ExChequeModel(p)).ToObservableCollection();
                    if (ChequeList.Count() < 10)
                    {
                        TooManyCheques = false;
                    }
                    else
                    {
                        TooManyCheques = true;
                    }

                    // The first bonus page is likewise take 10, skip 0, and it sets TooManyBonus
                    // by the same full-page rule.
                    BonusList = App.ChequeService.GetAllBonusByContact(10, PagingAmountBonus * 10).ToObservableCollection();
                    if (BonusList.Count() < 10)
                    {
                        TooManyBonus = false;
                    }
                    else
                    {
                        TooManyBonus = true;
                    }

                    IsInitialized = false;

                    IsBusy = false;
                });
            }
        }

        /// <summary>
        /// Single source for cheque pages: a null _cardId reads the member's cheques, otherwise the
        /// cheques of that card. take and skip are passed straight through.
        /// </summary>
        private System.Collections.Generic.IEnumerable<ChequeModel> Cheques(int take, int skip) => _cardId == null
            ? App.ChequeService.GetChequeListByUserId2(take, skip) : App.ChequeService.GetChequeListByCard(_cardId.Value, take, skip);

        public System.Windows.Input.ICommand AddPagingBonusCommand { set; get; }

        private int _pagingAmountBonus;
        public int PagingAmountBonus
        {
            get { return _pagingAmountBonus; }
            set { SetObservableProperty(ref _pagingAmountBonus, value); }
        }
        private bool _tooManyBonus;
        public bool TooManyBonus
        {
            get { return _tooManyBonus; }
            set { SetObservableProperty(ref _tooManyBonus, value); }
        }

        /// <summary>
        /// Guard for RefreshBonusListCommand; it blocks re-entry and drives canExecute.
        /// </summary>
        private bool _isBusyRefreshBonusList;

        private bool _isRefreshBonusList;
        public bool IsRefreshBonusList
        {
            get { return _isRefreshBonusList; }
            set { SetObservableProperty(ref _isRefreshBonusList, value); }
        }

        private System.Collections.ObjectModel.ObservableCollection<BonusModel> _bonusList;
        public System.Collections.ObjectModel.ObservableCollection<BonusModel> BonusList
        {
            get { return _bonusList; }
            set { SetObservableProperty(ref _bonusList, value); }
        }

        private Command _refreshBonusListCommand;
        public Command RefreshBonusListCommand
        {
            get
            {
                // The command is created on first read and reused after that. The busy flag blocks
                // re-entry in execute and also feeds canExecute, and ChangeCanExecute is raised on
                // entry and on exit so bound controls see the change.
                return _refreshBonusListCommand ?? (_refreshBonusListCommand = new Command(
                    execute: ass =>
                    {
                        if (_isBusyRefreshBonusList) return;
                        _isBusyRefreshBonusList = true;
                        RefreshBonusListCommand.ChangeCanExecute();
                        // Reloads by calling the service with take 0 and skip 0, replacing the
                        // list rather than appending to it.
                        BonusList = App.ChequeService.GetAllBonusByContact(0, 0).
                            ToObservableCollection();
                        if (BonusList.Count() < 10)
                        {
                            TooManyBonus = false;
                        }
                        else
                        {
                            TooManyBonus = true;
                        }

                        // One assignment clears both the busy guard and IsRefreshBonusList.
                        IsRefreshBonusList = _isBusyRefreshBonusList = false;
                        RefreshBonusListCommand.ChangeCanExecute();
                    },
                    canExecute: op => _isBusyRefreshBonusList == false));
            }
        }

        private bool _isRefreshChequeList;
        public bool IsRefreshChequeList
        {
            get { return _isRefreshChequeList; }
            set { SetObservableProperty(ref _isRefreshChequeList, value); }
        }

        private bool _isBusyRefreshChequeList;

        private Command _refreshChequeListCommand;
        public Command RefreshChequeListCommand
        {
            get
            {
                // Same lazily created, guarded pattern as the bonus refresh, but it goes through
                // Cheques, so the member or card source chosen at construction still applies.
                return _refreshChequeListCommand ?? (_refreshChequeListCommand = new Command(
                    execute: ass =>
                    {
                        if (_isBusyRefreshChequeList) return;
                        _isBusyRefreshChequeList = true;
                        RefreshChequeListCommand.ChangeCanExecute();
                        // The list is replaced with Cheques(0, 0), wrapped as ExChequeModel, and
                        // its empty flag follows the rules in the ChequeList setter.
                        ChequeList = Cheques(0, 0).Select(p => new ExChequeModel(p)).ToObservableCollection();
                        if (ChequeList.Count() < 10)
                        {
                            TooManyCheques = false;
                        }
                        else
                        {
                            TooManyCheques = true;
                        }
                        IsRefreshChequeList = _isBusyRefreshChequeList = false;
                        RefreshChequeListCommand.ChangeCanExecute();
                    },
                    canExecute: op => _isBusyRefreshChequeList == false));
            }
        }        

        private bool _isRefresRecommendationList;
        public bool IsRefreshRecommendationList
        {
            get { return _isRefresRecommendationList; }
            set { SetObservableProperty(ref _isRefresRecommendationList, value); }
        }

        private bool _isBusyRefreshRecommendationList;

        private Command _refreshRecommendationListCommand;

        public Command RefreshRecommendationListCommand
        {
            get
            {
                // Lazily created with the same busy guard and canExecute pairing as the other
                // refresh commands.
                return _refreshRecommendationListCommand ?? (_refreshRecommendationListCommand = new Command(
                    execute: ass =>
                    {
                        if (_isBusyRefreshRecommendationList) return;
                        _isBusyRefreshRecommendationList = true;
                        RefreshRecommendationListCommand.ChangeCanExecute();
                        IsRefreshRecommendationList = _isBusyRefreshRecommendationList = false;
                        RefreshRecommendationListCommand.ChangeCanExecute();
                    },
                    canExecute: io => _isBusyRefreshRecommendationList == false));
            }
        }

        private bool _isRefreshPurchaseList;
        public bool IsRefreshPurchaseList
        {
            get { return _isRefreshPurchaseList; }
            set { SetObservableProperty(ref _isRefreshPurchaseList, value); }
        }

        private bool _isBusyRefreshPurchaseList;
        private Command _refreshPurchaseListCommand;
        public Command RefreshPurchaseListCommand
        {
            get
            {
                return _refreshPurchaseListCommand ?? (_refreshPurchaseListCommand = new Command(
                    execute: asd =>
                    {
                        if (_isBusyRefreshPurchaseList) return;
                        _isBusyRefreshPurchaseList = true;

                        RefreshPurchaseListCommand.ChangeCanExecute();

                        // Rebuilds the list with the same merge and ordering as
                        // ExecuteLoadCommand, but it does not create the cache first.
                        var loyaltyPurchases = App.PurchaseService.GetListByUserId(true);
                        var cachePurchases = AccountPurchareCache.CacheGetPurchases(App.AccountService);

                        PurchaseList = loyaltyPurchases.Concat(cachePurchases).Select(s => new PurchasesItemViewModel(s)).OrderByDescending(o => o.DateCreated).ToObservableCollection();

                        IsRefreshPurchaseList = _isBusyRefreshPurchaseList = false;

                        RefreshPurchaseListCommand.ChangeCanExecute();
                    },
                    canExecute: uu => _isBusyRefreshPurchaseList == false));
            }
        }
    }
    /// <summary>
    /// ChequeModel subclass whose Rating property writes rating changes through to the cheque
    /// service.
    /// </summary>
    public class ExChequeModel : ChequeModel
    {
        public ExChequeModel()
        {

        }

        /// <summary>
        /// Copies each listed property from the given cheque. Score is assigned before Rating, and
        /// Rating is set from Score, so the Rating setter sees equal values and sends nothing to
        /// the service while copying.
        /// </summary>
        public ExChequeModel(ChequeModel cheque)
        {
            Id = cheque.Id;
            Title = cheque.Title;
            Date = cheque.Date;
            DateString = cheque.DateString;
            Sum = cheque.Sum;
            SumString = cheque.SumString;
            AddressString = cheque.AddressString;
            ShopId = cheque.ShopId;
            Number = cheque.Number;
            PositionsCount = cheque.PositionsCount;
            DiscountSum = cheque.DiscountSum;
            DiscountSumString = cheque.DiscountSumString;
            Discount = cheque.Discount;
            DiscountString = cheque.DiscountString;
            SumWithDiscount = cheque.SumWithDiscount;
            SumWithDiscountString = cheque.SumWithDiscountString;
            Score = cheque.Score;
            Rating = cheque.Score;
            Bonus = cheque.Bonus;
            CardId = cheque.CardId;
            CardNumber = cheque.CardNumber;
            ContactId = cheque.ContactId;
            FullName = cheque.FullName;
            LowerBound = cheque.LowerBound;
            OperationTypeCode = cheque.OperationTypeCode;
            OperationTypeName = cheque.OperationTypeName;
            OrgUnitFullName = cheque.OrgUnitFullName;
            PaidByBonus = cheque.PaidByBonus;
            PaidFromMoneyAccount = cheque.PaidFromMoneyAccount;
            PartnerId = cheque.PartnerId;
            PartnerName = cheque.PartnerName;
            UpperBound = cheque.UpperBound;
        }

        private int _rating;
        public int Rating
        {
            get { return _rating; }
            set
            {
                // A rating is sent only when it differs from Score. For example, with Score 3,
                // setting 5 calls RateCheque(Id, 5, ShopId) and makes Score 5; setting 5 again
                // sends nothing.
                if (value != Score)
                {
                    App.ChequeService.RateCheque(Id, value, ShopId);
                    Score = value;
                }
                // _rating is stored on every assignment, whether or not a rating was sent.
                _rating = value;
            }
        }
    }
}
