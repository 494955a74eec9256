/*
 * Drives the page for creating or editing a shopping list. The first constructor builds a save
 * command with three paths: add a new list to the account cache, update a list already in that
 * cache, or update it through the purchase service. The second constructor chains to the first and
 * swaps in a command that copies a recommendation and its articles into a new cached list.
 * ExecuteLoadCommand runs once and fills the shop dictionary, applies any cheque shop, then either
 * sets defaults or loads the list named by PurchaseId. Shop picking waits on a
 * TaskCompletionSource shared through ShopsViewModel.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using FormsToolkit;
using Jalnerel.Mobile.Constants;
using Jalnerel.Mobile.Controls.Purchases;
using Jalnerel.Mobile.Helpers;
using Jalnerel.Mobile.Localize;
using Jalnerel.Mobile.Services;
using Jalnerel.Mobile.ViewModels.Base;
using Jalnerel.Mobile.SharedServices.Models;
using Jalnerel.Mobile.SharedServices.Shop;
using Xamarin.Forms;
using CommonServiceLocator;
using Jalnerel.Mobile.Pages;

namespace Jalnerel.Mobile.ViewModels
{
	/// <summary>
	/// New purchase view model.
	/// </summary>
	public class NewPurchaseViewModel : BaseViewModel
	{
		#region private fields
		private Guid _selectedShop;
		private Command _buttonCommand;
		private Command _chooseShopCommand;

		private string _buttonText;
		private string _nameErrorMessage;
		private string _addressShop;

		private ObservableCollection<IconItem> _iconList;
		private Dictionary < string, Guid> _shopList;

		private string _name;
		private string _selectedIcon;
		#endregion

		#region constructors
		/// <summary>
		/// Init the new page for new purchase.
		/// </summary>
		/// <param name="navigation">Navigation.</param>
		public NewPurchaseViewModel(INavigation navigation) : base(navigation)
		{
			// Runs first so the address placeholder and the picker command exist before any load
			// or cheque logic can overwrite them.
			SettingChooseShop();
			ShopList = new Dictionary<string, Guid>();
			ButtonText = AppResources.TextCreate;
			IconList = Constants.Constants.DefaultPurchaseIconList;
			// When validation fails the command returns before IsBusy is set and without leaving
			// the page.
			ButtonCommand = new Command(async (asd) =>
			{
				await Task.Delay(1);
				if (!ValidateData())
					return;

				IsBusy = true;

				// An empty PurchaseId means create mode: the new list goes only into the account
				// cache, with a zero count and the current time.
				if (PurchaseId == Guid.Empty)
				{
					var cachedSavedId = AccountPurchareCache.CacheAddPurchase(App.AccountService, new PurchaseDetailModel()
					{
						DateCreated = DateTime.Now,
						DateModified = DateTime.Now,
						IconUrl = SelectedIcon,
						PurchaseCount = 0,
						Title = Name,
						OrgUnitId = SelectedShop
					});

					// Cheque items are attached to the id the cache just returned, so the list
					// must exist before its articles.
					if (IsFromCheque)
					{
						AddProductFromCheque(cachedSavedId);
					}
				}
				else
				{
					// Edit mode relies on _purchase, which ExecuteLoadCommand loads. A cached list
					// is changed in place and written back. Otherwise the service update keeps the
					// original creation date and stamps the current time as modified.
					if(AccountPurchareCache.IsCachePurchase(App.AccountService, PurchaseId))
					{
						_purchase.IconUrl = SelectedIcon;
						_purchase.Title = Name;
						_purchase.OrgUnitId = SelectedShop;

						AccountPurchareCache.CacheUpdatePurchase(App.AccountService, PurchaseId, _purchase);
					}
					else
					{

						App.PurchaseService.UpdateList(PurchaseId,
												Name,
												SelectedIcon,
												App.AccountService.CurrentContact.Id,
												_purchase.DateCreated.Value,
												DateTime.Now,
												1,
												SelectedShop);
					}
				}
				await Navigation.PopAsync();
			});
		}

		/// <summary>
		/// Keeps later reloads from resetting the fields after the user has started editing.
		/// </summary>
		private bool isFirstLoad = true;

		/// <summary>
		/// Init the new page for new purchase with data.
		/// </summary>
		/// <param name="navigation">Navigation.</param>
		/// <param name="item">Recommendation.</param>
		/// <param name="articleList">Article list.</param>
		public NewPurchaseViewModel(INavigation navigation, RecommendationDetailModel item, IEnumerable<ArticleUserDetailModel> articleList) : this(navigation)
		{
			// The chained constructor has already set up the picker and ShopList. This constructor
			// replaces its ButtonCommand with the one below.
			SettingChooseShop();
			ButtonText = AppResources.TextCreateFromList;
			Name = item.Title;
			var purchase = new PurchaseDetailModel()
			{
				DateCreated = DateTime.Now,
				DateModified = DateTime.Now,
				IconUrl = item.IconUrl,
				PurchaseCount = item.PurchaseCount,
				Title = item.Title
			};
			// Works on copies, so stamping PurchaseListId below leaves the caller's articles
			// unchanged.
			var articleUserList = articleList.Select(p =>
				new ArticleUserDetailModel
				{
					Count = p.Count,
					Discount = p.Discount,
					Number = p.Number,
					ProductId = p.ProductId,
					PriceDiscounted = p.PriceDiscounted,
					Title = p.Title
				}).ToList();
			// Shop, icon and name are read at click time, so edits made after construction are
			// saved.
			ButtonCommand = new Command(asd =>
			{
				Device.BeginInvokeOnMainThread(async () =>
				{
					if (!ValidateData())
						return;

					IsBusy = true;
					purchase.OrgUnitId = SelectedShop;
					purchase.IconUrl = SelectedIcon;
					purchase.Title = Name;
					// Each article copy gets the id returned here before it is cached.
					var idPurchase = AccountPurchareCache.CacheAddPurchase(App.AccountService, purchase);
					foreach (var item1 in articleUserList)
					{
						item1.PurchaseListId = idPurchase;
						AccountPurchareCache.CacheAddArticle(App.AccountService, item1);
					}

					// Broadcasts REFRESH_PURCHASE with an empty sender, then returns to the root
					// page without animation.
					MessagingCenter.Send<string>(string.Empty, "REFRESH_PURCHASE");
					await Navigation.PopToRootAsync(false);
				});
			});
		}
		#endregion
		#region private methods
		private void SettingChooseShop()
		{
			AddressShop = AppResources.TextChooseShop;
			ChooseShopCommand =  new Command(async () =>
			{
				await Task.Delay(1);
				// A fresh source on each pick means the await below resumes only when the shops
				// page completes it with the chosen id.
				ShopsViewModel.TaskAwait = new TaskCompletionSource<Guid>();
				await Navigation.PushAsync(PlatfromPageFactory.GetShopsPage(AppResources.TextShopChoice, false, true));
				SelectedShop = await ShopsViewModel.TaskAwait.Task;
				// AddressShop becomes null if no shop matches the id.
				AddressShop = App.ShopsService.GetOne(SelectedShop, true)?.AddressString;
			});
		}

		/// <summary>
		/// Loads shops and the edited purchase on first load.
		/// </summary>
		public override async Task ExecuteLoadCommand(bool refresh)
		{
			// The work is only posted to the main thread, and isFirstLoad is cleared straight
			// away. The method returns before that posted work runs.
			if (isFirstLoad)
			{
				Device.BeginInvokeOnMainThread(() =>
				{
					ShopList = Jalnerel.Mobile.Helpers.ShopsServiceShare.GetAllDictionary(App.ShopsService);
					// Runs after the shop list is loaded. For a new list, a favourite shop set
					// below replaces the cheque shop.
					SelectedShopCheque();
					if (PurchaseId == Guid.Empty)
					{
						// A new list defaults to the first icon, and to the favourite shop when
						// the account has one.
						SelectedIcon = IconList.FirstOrDefault().DefaultImage;

						if (App.AccountService.FavoriteShop != null)
						{
							SelectedShop = App.AccountService.FavoriteShop.Id;
							AddressShop = App.ShopsService.GetOne(SelectedShop, true)?.AddressString;
						}
						IsInitialized = false;
					}
					else
					{
						ButtonText = AppResources.TextSave;

						var items = App.PurchaseService.GetListByUserId(true);
						var cachedItems = AccountPurchareCache.CacheGetPurchases(App.AccountService);
						// Merges service lists with cached lists. The id must be in one of them,
						// since First throws InvalidOperationException when nothing matches.
						_purchase = items.Concat(cachedItems).First(w => w.Id.Equals(PurchaseId));

						try
						{
							// Picks the icon whose DefaultImage contains the stored URL and falls
							// back to the first icon. Any exception is ignored.
							var searchingIcon = IconList.FirstOrDefault(f => f.DefaultImage.Contains(_purchase.IconUrl));
							SelectedIcon = searchingIcon == null ? IconList.FirstOrDefault().DefaultImage : searchingIcon.DefaultImage;
						}
						catch (Exception ex)
						{
						}

						Name = _purchase.Title;
						// Assumes the stored list has a shop, because Value throws on a null
						// OrgUnitId.
						SelectedShop = _purchase.OrgUnitId.Value;
						AddressShop = App.ShopsService.GetOne(SelectedShop, true)?.AddressString;
					}
				});

				isFirstLoad = false;
			}

			return;
		}
		private bool ValidateData()
		{
			// Device.OnPlatform runs its first action on iOS, which shows a dialog, and its second
			// on Android, which shows the message inline and sets NameState to 30.
			if (string.IsNullOrEmpty(Name))
			{
				Device.OnPlatform(() =>
				{
					DialogService.ShowError(AppResources.ErrorNoListName);
				}, () =>
				{
					NameErrorMessage = AppResources.ErrorNoListName;
					NameState = 30;
				});
				return false;
			}
			// Guid.Empty stands for no shop chosen.
			if (SelectedShop.Equals(Guid.Empty))
			{
				DialogService.ShowError(AppResources.ErrorNoShopChosen);
				return false;
			}

			return true;
		}

		public string TitleCheque { get; set; }
		#endregion
		#region public properties
		public override void Clear()
		{
			ShopList.Clear();
			base.Clear();
		}

		public bool IsFromCheque { get; set; }
		public ObservableCollection<ChequeItemModel> ChequeItemList { get; set; }


		Guid? _shopIdCheque = null;
		/// <summary>
		/// Setting this applies the cheque shop at once, and ExecuteLoadCommand applies it again on
		/// first load.
		/// </summary>
		public Guid? ShopIdCheque { 
			get { return _shopIdCheque; }
			set {
				_shopIdCheque = value;
				SelectedShopCheque();
			}
		}
		/// <summary>
		/// The shop is applied only if the lookup finds it and it has a non-empty address. In that
		/// case ChooseShopCommand becomes a no-op, which locks the choice. Exceptions are
		/// swallowed, and since nothing is awaited the method runs to completion synchronously.
		/// </summary>
		public async void SelectedShopCheque()
		{
			try
			{

				if (_shopIdCheque != null && ShopIdCheque != null)
				{
					var shop = Jalnerel.Mobile.App.ShopsService.GetItemById(_shopIdCheque.Value, true);
					if (shop != null) 
					{
						if (!string.IsNullOrEmpty(shop.AddressString))
						{
							SelectedShop = shop.Id;
							AddressShop = shop.AddressString;
							ChooseShopCommand =  new Command(() =>
							{
							});
						}
					}
				}
			}
			catch (Exception ex) 
			{
				
			}
		}
		/// <summary>
		/// For each cheque item, the article goes to the cache when the list is cached. Otherwise
		/// the purchase service resolved from the service locator adds it with its product, count
		/// and price.
		/// </summary>
		public void AddProductFromCheque(Guid idPurchase)
		{
			
			foreach (var item in ChequeItemList)
			{
				// The check runs per item, so every item of one call takes the same branch.
				if (AccountPurchareCache.IsCachePurchase(App.AccountService, idPurchase))
				{
					AccountPurchareCache.CacheAddArticle(App.AccountService, new ArticleUserDetailModel()
					{
						Count = item.Count,
						ProductId = item.ProductId,
						PurchaseListId = idPurchase,
						Discount = item.Discount,
						PriceDiscounted = item.Price,
						Title = item.Title
					});
				}
				else
				{
					var analyzeService = ServiceLocator.Current.GetInstance<Jalnerel.Mobile.SharedServices.Purchase.IPurchaseService>();
					analyzeService.AddItem(item.ProductId, idPurchase, item.Count, item.Price);
				}
			}
		}
		#endregion
		#region public properties
		public string NameErrorMessage
		{
			get { return _nameErrorMessage; }
			set { SetObservableProperty(ref _nameErrorMessage, value); }
		}
		public int NameState
		{
			get { return _nameState; }
			set { SetObservableProperty(ref _nameState, value); }
		}
		public Guid PurchaseId { get; set; }

		public Guid SelectedShop
		{
			get { return _selectedShop; }
			set
			{
				SetObservableProperty(ref _selectedShop, value);
			}
		}

		public ObservableCollection<IconItem> IconList
		{
			get { return _iconList; }
			set { SetObservableProperty(ref _iconList, value); }
		}

		public Dictionary<string, Guid> ShopList
		{
			get { return _shopList; }
			set { SetObservableProperty(ref _shopList, value); }
		}

		public string Name
		{
			get { return _name; }
			set { SetObservableProperty(ref _name, value); }
		}

		public string SelectedIcon
		{
			get { return _selectedIcon; }
			set { SetObservableProperty(ref _selectedIcon, value); }
		}
		/// <summary>
		/// Set only by the edit-mode load and read by the edit save paths.
		/// </summary>
		PurchaseDetailModel _purchase;
		public string ButtonText
		{
			get { return _buttonText; }
			set
			{
				SetObservableProperty(ref _buttonText, value);
			}
		}
		private int _nameState;
		public Command ButtonCommand
		{
			get { return _buttonCommand; }
			set
			{
				SetObservableProperty(ref _buttonCommand, value);
			}
		}
		public string AddressShop
		{
			get { return _addressShop; }
			set
			{
				SetObservableProperty(ref _addressShop, value);
			}
		}

		public Command ChooseShopCommand
		{
			get { return _chooseShopCommand; }
			set
			{
				SetObservableProperty(ref _chooseShopCommand, value);
			}
		}

		#endregion
	}
}
