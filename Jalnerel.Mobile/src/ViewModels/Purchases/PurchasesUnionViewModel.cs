/*
 * Backs a screen that shows the user's purchase lists, cheques and recommendations.
 * ExecuteLoadCommand fills the purchase and cheque lists on a background task. Each list setter
 * derives its matching empty flag before raising the change. The refresh commands each reload one
 * list, guarded by a busy flag that also drives CanExecute. UnionCommand asks for two purchase
 * lists through two chained sheet requests sent via MessagingCenter, merges them in the account
 * cache and then runs RefreshPurchaseListCommand.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Input;
using Jalnerel.Mobile.Controls;
using Jalnerel.MobileXF.Helpers;
using Jalnerel.Mobile.Helpers;
using Jalnerel.Mobile.Localize;
using Jalnerel.Mobile.MessageCenter;
using Jalnerel.Mobile.Models;
using Jalnerel.Mobile.Pages;
using Jalnerel.Mobile.SharedServices.Cheque;
using Jalnerel.Mobile.SharedServices.Models;
using Jalnerel.Mobile.ViewModels.Base;
using Xamarin.Forms;
using Page = Xamarin.Forms.Page;

namespace Jalnerel.Mobile.ViewModels.Purchases
{
    public class PurchasesUnionViewModel : BaseViewModel
    {
        private bool _purchaseListEmpty;
        private bool _chequeListEmpty;
        private bool _recommendationListEmpty;
        private ObservableCollection<PurchasesItemViewModel> _purchaseList;
        private ObservableCollection<ExChequeModel> _chequeList;
        private ObservableCollection<RecommendationDetailModel> _recommendationList;
        private bool _isUserReg;
        bool isRefreshPurchase = false;

        public PurchasesUnionViewModel(INavigation navigation) : base(navigation)
        {
            // Opens the page from PlatfromPageFactory for creating a purchase list; the returned
            // task is not awaited.
            ButtonCommand = new Command(() => Navigation.PushAsync(PlatfromPageFactory.GetNewPurchasePage()));
            // The list to keep is picked first, then the list merged into it.
            UnionCommand = new Command(() =>
            {
                // The lists are read when the command runs, so both sheets offer the lists shown
                // at that moment and the chosen titles are resolved against this snapshot.
                var lists = PurchaseList.Select(p => p.PurchaseDetailModel).ToList();
                // The first sheet offers every list title and hands the chosen one to Action as
                // parent; only then is the second sheet sent, offering all titles except parent.
                MessagingCenter.Send(new DisplayAlertParams { Title = AppResources.TextConsolidation, Cancel = AppResources.TextCancel, Buttons = lists.Select(l => l.Title).ToArray(), Action = parent =>
                    MessagingCenter.Send(new DisplayAlertParams { Title = AppResources.TextCombineOtherList, Cancel = AppResources.TextCancel, Buttons = lists.Where(l => l.Title != parent).Select(l => l.Title).ToArray(), Action = source =>
                    {
                        // Titles are mapped back to ids with First, so with duplicate titles the
                        // earliest list in PurchaseList order is used; two lists titled Home both
                        // resolve to the first one.
                        AccountPurchareCache.PurchaseMerge(App.AccountService, lists.First(l => l.Title == parent).Id, lists.First(l => l.Title == source).Id);
                        // Reloads PurchaseList so the screen reflects the cache after the merge.
                        RefreshPurchaseListCommand.Execute(null);
                    } }, "DISPLAY_SHEET") }, "DISPLAY_SHEET");
            });
        }

        public bool IsUserReg
        {
            get { return _isUserReg; }
            set { SetObservableProperty(ref _isUserReg, value); }
        }

        public bool PurchaseListEmpty
        {
            get { return _purchaseListEmpty; }
            set { SetObservableProperty(ref _purchaseListEmpty, value); }
        }

        public bool ChequeListEmpty
        {
            get { return _chequeListEmpty; }
            set { SetObservableProperty(ref _chequeListEmpty, value); }
        }

        public bool RecommendationListEmpty
        {
            get { return _recommendationListEmpty; }
            set { SetObservableProperty(ref _recommendationListEmpty, value); }
        }

        public ObservableCollection<PurchasesItemViewModel> PurchaseList
        {
            get { return _purchaseList; }
            set
            {
                // Null and an empty collection both count as empty; the flag is raised before the
                // list itself changes, so listeners of PurchaseList already see the matching
                // PurchaseListEmpty.
                if (value == null || value.Count == 0)
                {
                    PurchaseListEmpty = true;
                }
                else
                {
                    PurchaseListEmpty = false;
                }
                SetObservableProperty(ref _purchaseList, value);
            }
        }

        public ObservableCollection<ExChequeModel> ChequeList
        {
            get { return _chequeList; }
            set
            {
                // The empty flag follows the count only for a signed-in user; otherwise it stays
                // false even for an empty list. IsUserReg must be set before ChequeList for this
                // check to use the current state, as ExecuteLoadCommand does.
                if (IsUserReg)
                {
                    if (value == null || value.Count == 0)
                    {
                        ChequeListEmpty = true;
                    }
                    else
                    {
                        ChequeListEmpty = false;
                    }
                }
                else
                {
                    ChequeListEmpty = false;
                }
                SetObservableProperty(ref _chequeList, value);
            }
        }

        public ObservableCollection<RecommendationDetailModel> RecommendationList
        {
            get { return _recommendationList; }
            set
            {
                if (value == null || value.Count == 0)
                {
                    RecommendationListEmpty = true;
                }
                else
                {
                    RecommendationListEmpty = false;
                }
                SetObservableProperty(ref _recommendationList, value);
            }
        }

        public ICommand ButtonCommand { get; set; }

        public ICommand UnionCommand { get; set; }

        /// <summary>
        /// Инициализация коллекций (кеширование)
        /// </summary>
        /// <param name="refresh"></param>
        /// <returns></returns>
        public override async Task ExecuteLoadCommand(bool refresh)
        {
            // All loading runs in one task started with Task.Factory.StartNew, so setters and
            // change notifications fire on that task's thread; the awaited task completes once
            // every list has been assigned.
            await Task.Factory.StartNew(() =>
            {
                IsUserReg = !App.AccountService.NeedToSignIn;

                // Only a signed-in account gets its purchase cache created; the cached lists are
                // read below in either case.
                if (!App.AccountService.NeedToSignIn)
                {
                    AccountPurchareCache.CacheCreatePurchares(App.AccountService);
                }

                var rootList = App.PurchaseService.GetListByUserId(true);
                var cacheList = AccountPurchareCache.CacheGetPurchases(App.AccountService);

                // Service lists come first and cached ones after, then all are sorted newest first
                // by DateCreated; OrderByDescending is stable, so entries with equal DateCreated
                // keep that service-then-cache order.
                PurchaseList = rootList.Concat(cacheList)                    
                    .Select(s => new PurchasesItemViewModel(s))                    
                    .OrderByDescending(o => o.DateCreated).ToObservableCollection();

                // Each cheque is wrapped in ExChequeModel, whose constructor seeds Rating from
                // Score without sending a rating.
                ChequeList =
                    App.ChequeService.GetChequeListByUserId2()
                        .Select(p => new ExChequeModel(p))
                        .ToObservableCollection();

                IsInitialized = false;
            });
        }

        #region RefreshChequeListCommand

        /// <summary>
        /// Cleared at the end of RefreshChequeListCommand; the command never sets it to true
        /// itself.
        /// </summary>
        bool _isRefreshChequeList;

        public bool IsRefreshChequeList
        {
            get { return _isRefreshChequeList; }
            set { SetObservableProperty(ref _isRefreshChequeList, value); }
        }

        /// <summary>
        /// Guards against running the cheque refresh twice at once; CanExecute returns its
        /// negation.
        /// </summary>
        bool _isBusyRefreshChequeList = false;

        Command _refreshChequeListCommand;

        public Command RefreshChequeListCommand
        {
            get
            {
                // Created on first access and cached, so every caller gets the same Command and
                // ChangeCanExecute reaches the controls bound to it.
                return _refreshChequeListCommand ??
                       (_refreshChequeListCommand = new Command((ass) =>
                       {
                           // Execute can be called without checking CanExecute, so the busy flag
                           // is tested here as well.
                           if (_isBusyRefreshChequeList)
                               return;
                           _isBusyRefreshChequeList = true;
                           // Raised after the flag is set so bound controls disable while the list
                           // reloads, and again after clearing so they enable.
                           RefreshChequeListCommand.ChangeCanExecute();

                           // The reload runs synchronously on the thread that executed the
                           // command, with the same mapping as ExecuteLoadCommand.
                           ChequeList =
                               App.ChequeService.GetChequeListByUserId2()
                                   .Select(p => new ExChequeModel(p))
                                   .ToObservableCollection();

                           // The chained assignment clears the busy flag first, then sets
                           // IsRefreshChequeList to the same false value.
                           IsRefreshChequeList = _isBusyRefreshChequeList = false;
                           RefreshChequeListCommand.ChangeCanExecute();
                       }, (op) => !_isBusyRefreshChequeList));
            }
        }

        #endregion

        #region RefreshRecommendationListCommand

        bool _isRefresRecommendationList;

        public bool IsRefreshRecommendationList
        {
            get { return _isRefresRecommendationList; }
            set { SetObservableProperty(ref _isRefresRecommendationList, value); }
        }

        bool _isBusyRefreshRecommendationList = false;

        Command _refreshRecommendationListCommand;

        public Command RefreshRecommendationListCommand
        {
            get
            {
                return _refreshRecommendationListCommand ??
                       (_refreshRecommendationListCommand = new Command((ass) =>
                       {
                           if (_isBusyRefreshRecommendationList)
                               return;
                           _isBusyRefreshRecommendationList = true;
                           RefreshRecommendationListCommand.ChangeCanExecute();

                           IsRefreshRecommendationList = _isBusyRefreshRecommendationList = false;
                           RefreshRecommendationListCommand.ChangeCanExecute();
                       }, (io) => !_isBusyRefreshRecommendationList));
            }
        }

        #endregion

        #region RefreshPurchaseListCommand

        /// <summary>
        /// Same reentry guard as the cheque refresh, here for the purchase list.
        /// </summary>
        bool _isBusyRefreshPurchaseList = false;

        Command _refreshPurchaseListCommand;
        bool _isRefreshPurchaseList;

        public bool IsRefreshPurchaseList
        {
            get { return _isRefreshPurchaseList; }
            set { SetObservableProperty(ref _isRefreshPurchaseList, value); }
        }

        public Command RefreshPurchaseListCommand
        {
            get
            {
                return _refreshPurchaseListCommand ??
                       (_refreshPurchaseListCommand = new Command((asd) =>
                       {
                           if (_isBusyRefreshPurchaseList)
                               return;
                           _isBusyRefreshPurchaseList = true;
                           RefreshPurchaseListCommand.ChangeCanExecute();

                           // Rebuilds PurchaseList the same way as ExecuteLoadCommand but without
                           // recreating the account cache or updating IsUserReg, so it only picks
                           // up what the services and cache already hold.
                           var rootList = App.PurchaseService.GetListByUserId(true);
                           var cacheList = AccountPurchareCache.CacheGetPurchases(App.AccountService);

                           PurchaseList =
                               rootList.Concat(cacheList)                                   
                                   .Select(s => new PurchasesItemViewModel(s))                                   
                                   .OrderByDescending(o => o.DateCreated).ToObservableCollection();

                           // Clears the busy flag and then IsRefreshPurchaseList, after
                           // PurchaseList has been replaced.
                           IsRefreshPurchaseList = _isBusyRefreshPurchaseList = false;
                           RefreshPurchaseListCommand.ChangeCanExecute();
                       }, (uu) => !_isBusyRefreshPurchaseList));
            }
        }

        #endregion
    }
}
