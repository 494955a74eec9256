/*
 * Searches products by keyword within the current purchase's org unit and lists them with an add
 * button. Search cancels any pending search task and runs GetArticles only for text of four or
 * more characters. GetArticles reads ArticleName rather than the text it was passed. ButtonCommand
 * adds the chosen product either to the account's cached purchase or through the purchase service.
 * Item must be set before either command runs, and IsBusy is the guard shared by searching and
 * adding.
 */
using Jalnerel.Mobile.Helpers;
using Jalnerel.Mobile.Localize;
using Jalnerel.Mobile.Services;
using Jalnerel.Mobile.SharedServices.Models;
using Jalnerel.Mobile.ViewModels.Base;
using Jalnerel.MobileXF.Helpers;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;

namespace Jalnerel.Mobile.ViewModels.Purchases
{
	public class PurchaseArticleListViewModel : BaseViewModel
	{
		#region Fields

		private string _articleName;
		private ObservableCollection<ArticleModelExt> _articleList;
		private PurchaseDetailModel _item;
		private CancellationTokenSource _searchCancel = null;
		private bool IsBusyArticles;

		#endregion

		#region Properties

		public PurchaseDetailModel Item
		{
			get { return _item; }
			set { SetObservableProperty(ref _item, value); }
		}

		public ObservableCollection<ArticleModelExt> ArticleList
		{
			get { return _articleList; }
			set { SetObservableProperty(ref _articleList, value); }
		}

		public string ArticleName
		{
			get { return _articleName; }
			set { SetObservableProperty(ref _articleName, value); }
		}
		#endregion

		#region Commands

		public ICommand SearchCommand { get; private set; }
		public ICommand ButtonCommand { get; private set; }
		#endregion

		public PurchaseArticleListViewModel() : base(null)
		{
			SearchCommand = new Command(async () => { await GetArticles(); });
			// The command parameter must be a boxed Guid product id, because it is cast directly.
			ButtonCommand = new Command(async (id) =>
			{
				IsBusy = true;

				await Task.Factory.StartNew(() =>
				{
					// Cached purchases are edited locally using the article's price data. All
					// other purchases go to the purchase service.
					if (Helpers.AccountPurchareCache.IsCachePurchase(App.AccountService, Item.Id))
					{
						// The article is looked up in the current results; if the list changed
						// meanwhile this can be null and nothing is added.
						var article = ArticleList?.FirstOrDefault(w => w.Id.Equals(id));
						if (article == null) { return; }

						AccountPurchareCache.CacheAddArticle(App.AccountService, new ArticleUserDetailModel()
						{
							Count = 1,
							ProductId = (Guid)id,
							PurchaseListId = Item.Id,
							Discount = article.Discount,
							PriceDiscounted = article.PriceDiscounted,
							Title = article.Name
						});

						DialogService.ShowSuccess(AppResources.TextProductAdded);
					}
					else
					{
						App.PurchaseService.AddItem((Guid)id, Item.Id, 1);
						DialogService.ShowSuccess(AppResources.TextProductAdded);
					}
				});

				IsBusy = false;
			});
		}

		private Task GetArticles()
		{
			return Task.Factory.StartNew(() =>
			{
				// A search that starts while another search or an add is in progress is dropped,
				// not queued.
				if (IsBusy) { return; }

				IsBusy = true;

				if (!string.IsNullOrEmpty(ArticleName))
				{
					// Old results are cleared before the query, so they never stay on screen
					// beside a new keyword.
					ArticleList = new ObservableCollection<ArticleModelExt>();

					try
					{
						var articleList = App.ArticleService.GetAllByKeywordAndOrgUnit(ArticleName, Item.OrgUnitId);

                        if (articleList != null && articleList.Count() > 0)
						{
							// Each item receives ButtonCommand so its add button passes the item's
							// Id. A discount of 15 shows as "-15%", and a price of 99.5 shows as
							// "99.5 Р". Zero values show nothing.
							ArticleList = articleList.Select(o => new ArticleModelExt(ButtonCommand)
							{
								Name = o.Name,
								Description = o.Description,
								DiscountString = (o.Discount == 0) ? string.Empty : string.Format("-{0:0}%", o.Discount),
								IsDiscount = (o.Discount != 0),
								SumString = (o.Price == 0) ? string.Empty : string.Format("{0:0.0} Р", o.Price),
								IconUrl = o.IconUrl,
								Id = o.Id,
								PriceDiscounted = o.PriceDiscounted
							}).ToObservableCollection();
						}
					}
					catch (Exception error)
					{
						// On a lookup failure the list is emptied instead of keeping partial
						// results.
						ArticleList.Clear();
					}
				}
				else
				{
					ArticleList?.Clear();
				}

				IsBusy = false;

				return;
			});
		}

		/// <summary>
		/// Nothing loads up front; results arrive only through searching.
		/// </summary>
		public override Task ExecuteLoadCommand(bool refresh)
		{
			return new Func<Task>(async () =>
			{

			})();
		}

		public void Search(string text)
		{
			// Если смена текста, отменяем таск
			if (_searchCancel != null)
			{
				// Cancelling only stops a queued task from starting. A GetArticles call that is
				// already running completes anyway.
				_searchCancel.Cancel();
			}

			_searchCancel = new CancellationTokenSource();

			Task.Run(() =>
			{
				if (text == null) return;

				// Text must be longer than three characters. "milk" searches, but "tea" does not.
				if (text.Length > 3)
				{
					try
					{
						GetArticles().Wait();
					}
					catch (Exception ex)
					{
						// A failed search resets IsBusy so later searches are not blocked.
						IsBusy = false;
					}

				}


			}, _searchCancel.Token);
		}
	}
}
