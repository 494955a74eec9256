/*
 * Loading reads the list's products on a background task, from the cache or the purchase service
 * as the list's id decides, and replaces the whole collection. Each stepper change looks up its
 * row by product id and writes the row's new count the same way; the add command opens the product
 * list page for this list.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Jalnerel.Mobile.Helpers;
using Jalnerel.Mobile.Pages.Purchases;
using Jalnerel.Mobile.SharedServices.Models;
using Jalnerel.Mobile.ViewModels.Base;
using Jalnerel.MobileXF.Helpers;
using Xamarin.Forms;

namespace Jalnerel.Mobile.ViewModels
{
    /// <summary>
    /// A shopping list and its products; a list kept only in the local cache is read and changed
    /// there, any other list through the purchase service.
    /// </summary>
    public class PurchaseDetailViewModel : BaseItemViewModel<PurchaseDetailModel>
    {
        private ObservableCollection<ArticleUserDetailModel> _articleList;

        public PurchaseDetailViewModel(INavigation navigation) : base(navigation)
        {
            ArticleList = new ObservableCollection<ArticleUserDetailModel>();
            AddProductCommand = new Command(async () => await Navigation.PushAsync(new PurchaseArticleListPage(Item)));
            // The stepper has already changed the row's Count (two-way binding) and passes the
            // product id.
            CounterChangeCommand = new Command(productId =>
            {
                var article = ArticleList.FirstOrDefault(a => a.ProductId.Equals(productId));
                if (article == null) return;
                // The cache test runs on each change with the list's id; the count written is the
                // row's already changed Count, and the service call also takes the row's own id.
                if (AccountPurchareCache.IsCachePurchase(App.AccountService, Item.Id))
                    AccountPurchareCache.CacheUpdateArticle(App.AccountService, article, article.Count);
                else
                    App.PurchaseService.UpdateItemCount(Item.Id, article.Id, article.Count);
            });
        }

        public ObservableCollection<ArticleUserDetailModel> ArticleList
        {
            get { return _articleList; }
            set { SetObservableProperty(ref _articleList, value); }
        }

        public ICommand AddProductCommand { get; }

        public ICommand CounterChangeCommand { get; }

        public override async Task ExecuteLoadCommand(bool refresh)
        {
            await Task.Factory.StartNew(() =>
            {
                // Assigning a new collection, not filling the old one, makes the setter announce
                // the change so the list rebinds; the assignment happens on the worker thread.
                ArticleList = (AccountPurchareCache.IsCachePurchase(App.AccountService, Item.Id)
                    ? AccountPurchareCache.CacheGetArticleListByPurchareId(App.AccountService, Item.Id)
                    : App.PurchaseService.GetAllByPurchaseList(Item.Id)).ToObservableCollection();
            });
        }
    }
}
