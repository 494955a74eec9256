/*
 * Loading reads the source list's products from the cache or the purchase service, as its id
 * decides. The copy button shows the titles of the user's other lists, plus an add-new entry, in a
 * sheet sent through MessagingCenter, and the sheet's answer is run through the select command as
 * a list id. That command makes the target list if needed, writes every product to it on a
 * background task, then reports success and pops the page.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Jalnerel.Mobile.Helpers;
using Jalnerel.Mobile.Localize;
using Jalnerel.Mobile.MessageCenter;
using Jalnerel.Mobile.Services;
using Jalnerel.Mobile.SharedServices.Models;
using Jalnerel.Mobile.ViewModels.Base;
using Jalnerel.MobileXF.Helpers;
using Xamarin.Forms;

namespace Jalnerel.Mobile.ViewModels.Purchases
{
    /// <summary>
    /// Copies the products of a shopping list into another list, or into a new local list.
    /// </summary>
    public class PurchaseCopyProductViewModel : BaseItemViewModel<PurchaseDetailModel>
    {
        private ObservableCollection<ArticleUserDetailModel> _articleList;

        public PurchaseCopyProductViewModel(INavigation navigation) : base(navigation)
        {
            ArticleList = new ObservableCollection<ArticleUserDetailModel>();
            CopyButtonCommand = new Command(() =>
            {
                // The service lists and the cached lists are merged and the source list is left
                // out, so it is never offered as its own target.
                var items = App.PurchaseService.GetListByUserId(true)
                    .Concat(AccountPurchareCache.CacheGetPurchases(App.AccountService))
                    .Where(w => !w.Id.Equals(Item.Id))
                    .OrderByDescending(o => o.DateCreated)
                    .ToDictionary(k => k.Id, v => v.Title);
                // The sheet shows titles only; the tapped title is mapped back to its list.
                MessagingCenter.Send(new DisplayAlertParams
                {
                    Title = AppResources.TextChooseList,
                    Cancel = AppResources.TextCancel,
                    Destruction = null,
                    Buttons = items.Values.Concat(new[] { AppResources.TextAddNew }).ToArray(),
                    Action = res => PurshaseSelectedCommand.Execute(res == AppResources.TextAddNew ? Guid.Empty : items.FirstOrDefault(p => p.Value == res).Key)
                }, "DISPLAY_SHEET");
            });
            // Guid.Empty stands for a new list, created in the local cache like the other new lists.
            PurshaseSelectedCommand = new Command(async selectedPushareId =>
            {
                IsBusy = true;
                // The cast unboxes the parameter, so it must be a boxed Guid; null or another type
                // throws here.
                var id = (Guid)selectedPushareId;
                if (id == Guid.Empty)
                {
                    // The new cached list starts with no products, takes the source's icon and
                    // OrgUnitId and a title such as "Milk Copy" for "Milk", and its returned id is
                    // the target for the writes below.
                    id = AccountPurchareCache.CacheAddPurchase(App.AccountService, new PurchaseDetailModel
                    {
                        DateCreated = DateTime.Now,
                        DateModified = DateTime.Now,
                        IconUrl = Item.IconUrl,
                        Title = string.Format("{0} Copy", Item.Title),
                        OrgUnitId = Item.OrgUnitId,
                        PurchaseCount = 0
                    });
                }
                await Task.Factory.StartNew(() =>
                {
                    // Cached targets get all rows in one call, each a new row pointing at the
                    // target and copying count, discount, price and title; service targets get one
                    // AddItem per product with its number, count and discounted price.
                    if (AccountPurchareCache.IsCachePurchase(App.AccountService, id))
                    {
                        AccountPurchareCache.CacheAddArticles(App.AccountService, ArticleList.Select(s => new ArticleUserDetailModel
                        {
                            Count = s.Count,
                            ProductId = s.ProductId,
                            PurchaseListId = id,
                            Discount = s.Discount,
                            PriceDiscounted = s.PriceDiscounted,
                            Title = s.Title
                        }));
                    }
                    else
                    {
                        foreach (var article in ArticleList)
                            App.PurchaseService.AddItem(article.ProductId, id, article.Number, article.Count, article.PriceDiscounted);
                    }
                });
                // Busy clears only after every write has finished; success is shown before the
                // page is popped.
                IsBusy = false;
                DialogService.ShowSuccess(AppResources.TextProductAdded);
                await Navigation.PopAsync();
            });
        }

        public ObservableCollection<ArticleUserDetailModel> ArticleList
        {
            get { return _articleList; }
            set { SetObservableProperty(ref _articleList, value); }
        }

        public ICommand CopyButtonCommand { get; }

        public ICommand PurshaseSelectedCommand { get; }

        public override async Task ExecuteLoadCommand(bool refresh)
        {
            // These rows, loaded when the page appears, are what the select command copies.
            await Task.Factory.StartNew(() =>
            {
                ArticleList = (AccountPurchareCache.IsCachePurchase(App.AccountService, Item.Id)
                    ? AccountPurchareCache.CacheGetArticleListByPurchareId(App.AccountService, Item.Id)
                    : App.PurchaseService.GetAllByPurchaseList(Item.Id)).ToObservableCollection();
            });
        }
    }
}
