/*
 * Static helpers that build Xamarin.Forms pages, picking the concrete type by
 * Device.RuntimePlatform and often setting Title and Icon before returning. Two styles are mixed.
 * Switch statements leave the page null on any platform they don't list. Device.OnPlatform runs
 * only the iOS or the Android lambda, which assigns the captured page variable. Methods that check
 * for null before setting Title return null on unlisted platforms, so their callers must handle a
 * null page.
 */
using System;
using Jalnerel.Mobile.Enums;
using Jalnerel.Mobile.Pages.New;
using Xamarin.Forms;
using Jalnerel.Mobile.ViewModels;
using Jalnerel.Mobile.Pages.Account;
using Contracts.Shared.Parameters;

namespace Jalnerel.Mobile.Pages
{
	public static class PlatfromPageFactory
	{
		/// <summary>
		/// Builds a NewPurchasePage from an existing view model. It returns null on platforms other
		/// than iOS and Android.
		/// </summary>
		public static Page GetNewPurchasePage (NewPurchaseViewModel arg)
		{
			Page page = null;

			switch (Device.RuntimePlatform)
			{
				case Device.iOS:
				case Device.Android:
					page = new NewPurchasePage(arg);
					break;
			}

			return page;
		}

		/// <summary>
		/// Overload keyed by purchase id, with the same iOS/Android-only rule.
		/// </summary>
		public static Page GetNewPurchasePage(Guid purchaseId)
		{
			Page page = null;

			switch (Device.RuntimePlatform)
			{
				case Device.iOS:
				case Device.Android:
					page = new NewPurchasePage(purchaseId);
					break;
			}

			return page;
		}

		/// <summary>
		/// iOS gets RecommendationPage_iOS and Android gets RecommendationDetailPage. The result is
		/// whatever the lambda that OnPlatform runs for the current platform assigns.
		/// </summary>
		public static Page GetRecommendationPage (SharedServices.Models.RecommendationDetailModel model)
		{
			Page page = null;

			Device.OnPlatform
			(
				iOS: () => page = new RecommendationPage_iOS (model),
				Android: () => page = new RecommendationDetailPage (model)
			);

			return page;
		}


		/// <summary>
		/// Both branches build the same page type. The title comes from the caller.
		/// </summary>
		public static Page GetMyProfilePage (string title)
		{
			Page page = null;

			Device.OnPlatform
			(
				iOS: () => page = new MyProfilePage (),
				Android: () => page = new MyProfilePage ()
			);

			page.Title = title;

			return page;
		}

		public static Page GetNewFeedbackPage()
		{
			Page page = null;

			switch (Device.RuntimePlatform)
			{
				case Device.iOS:
				case Device.Android:
					page = new FeedBacks.NewFeedbackPage ();
					break;
			}

			return page;
		}

		/// <summary>
		/// The title goes both to the ChangeCardPage constructor and to the page's Title property.
		/// </summary>
		public static Page GetChangeCardPage (bool isChangeCard, bool answer, string title)
		{
			Page page = null;

			Device.OnPlatform
			(
				iOS: () => page = new ChangeCardPage(isChangeCard, answer, title),
				Android: () => page = new ChangeCardPage(isChangeCard, answer, title)
			);

			page.Title = title;

			return page;
		}

		/// <summary>
		/// The item index goes to PurchasesPage. The title is a fixed localized string and the icon
		/// is purchases.png.
		/// </summary>
		public static Page GetPurchasesPage (int item)
		{
			Page page = null;

			Device.OnPlatform
			(
				iOS: () => page = new PurchasesPage (item),
				Android: () => page = new PurchasesPage (item)
			);

			page.Title = Localize.AppResources.TextPurchasesNCheques;
			page.Icon = new FileImageSource { File = "purchases.png" };

			return page;
		}

		public static Page GetPurchaseDetailPage (SharedServices.Models.PurchaseDetailModel item)
		{
			Page page = null;

			Device.OnPlatform (
				iOS: () => page = new PurchaseDetailPage (item),
				Android: () => page = new PurchaseDetailPage (item)
			);

			// The title comes from running PurchaseTitleValueConverter directly on the model, with
			// null target type, parameter and culture. A non-string result leaves Title null.
			page.Title = new ValueConverters.PurchaseTitleValueConverter ().Convert (item, null, null, null) as string;
			page.Icon = new FileImageSource { File = "purchases.png" };

			return page;
		}



		/// <summary>
		/// The cast below requires ChequeDetailPage to set a ChequeDetailViewModel as its
		/// BindingContext.
		/// </summary>
		public static Page GetChequeDetailPage(ViewModels.ExChequeModel item)
		{
			Page page = null;

			Device.OnPlatform (
				iOS: () => page = new ChequeDetailPage(item),
				Android: () => page = new ChequeDetailPage(item)
			);

			// With format arguments "12" and "01.02", the title reads "<TextChequeNo> 12
			// <TextFrom> 01.02". item must be non-null. Set on the view model: the page's title follows
			// it, and the new-list command reads it as the list name.
			((ChequeDetailViewModel)page.BindingContext).Title = string.Format (Localize.AppResources.TextChequeNo + " {0} " + Localize.AppResources.TextFrom + " {1}", item.Number, item.DateString);

			return page;	
		}



		/// <summary>
		/// No platform check. LoginPage_IOS is always built, with an empty title and the shops.png
		/// icon, and isReg is passed through.
		/// </summary>
		public static Page GetLoginPage (bool isReg = false)
		{
			Page page = null;

			page = new LoginPage_IOS(isReg) { Title = string.Empty };
			page.Icon = new FileImageSource { File = "shops.png" };

			return page;
		}

		/// <summary>
		/// No platform check. The caller supplies both the title and the icon file name.
		/// </summary>
		public static Page GetRecipesPage (string title, string iconFile)
		{
			Page page = new Pages.New.RecipesGroupPage ();
			page.Title = title;
			page.Icon = new FileImageSource { File = iconFile };
			return page;
		}

		/// <summary>
		/// iOS gets RecipeDetailPage_IOS, while Android and UWP get RecipeDetailPage. Any other
		/// platform yields null.
		/// </summary>
		public static Page GetRecipeDetailPage (RecipeSimple recipe)
		{
			Page page = null;

			switch (Device.RuntimePlatform)
			{
				case Device.iOS:
					page = new RecipeDetailPage_IOS (recipe);
					break;
				case Device.Android:
				case Device.UWP:
					page = new RecipeDetailPage (recipe);
					break;
			}

			return page;
		}

		/// <summary>
		/// Internal and platform-independent. It always builds MyOfficePage with the shops.png
		/// icon.
		/// </summary>
		static internal Page GetMyOfficePage (string title)
		{
			Page page = new MyOfficePage ();
			page.Title = title;
			page.Icon = new FileImageSource { File = "shops.png" };
			return page;
		}

	

		/// <summary>
		/// Always builds CodeConfirmPage_IOS. When omitted, login and timerTimeLeft reach the
		/// constructor as null.
		/// </summary>
		public static Page GetCodeConfirmPage (Jalnerel.Mobile.Enums.ConfimCode confimCode, string token, AdvancedPhoneEmailRegistrationInputParameter registaerData, string login = null, TimeSpan? timerTimeLeft = null)
		{
			Page page = null;

			page = new CodeConfirmPage_IOS (confimCode, token, registaerData, login, timerTimeLeft);

			return page;
		}


		/// <summary>
		/// The default "Menu" title is applied only when a page was built. Any other platform
		/// yields null.
		/// </summary>
		public static Page GetMenuPage (RootPage rootPage, string title = "Menu")
		{
			Page page = null;

			switch (Device.RuntimePlatform)
			{
				case Device.iOS:
				case Device.Android:
				case Device.UWP:
					page = new MenuPage (rootPage);
					break;
			}

			if (page != null) page.Title = title;

			return page;
		}

		/// <summary>
		/// Same pattern as GetMenuPage, with a RegistrationPage and the default "Registration".
		/// </summary>
		public static Page GetRegisterPage (string title = "Registration")
		{
			Page page = null;

			switch (Device.RuntimePlatform)
			{
				case Device.iOS:
				case Device.Android:
				case Device.UWP:
					page = new RegistrationPage ();
					break;
			}

			if (page != null) page.Title = title;

			return page;
		}

		/// <summary>
		/// PurchasesUnionPage_iOS serves both iOS and Android.
		/// </summary>
		static internal Page GetPurchasesUnionPage()
		{
			Page page = null;

			switch (Device.RuntimePlatform)
			{
				case Device.iOS:
				case Device.Android:
					page = new Purchases.PurchasesUnionPage_iOS();
					break;
			}

			return page;
		}

		/// <summary>
		/// iOS gets ShopsPageiOS and Android/UWP get ShopsPage, both with the same filter
		/// arguments. The title defaults to an empty string.
		/// </summary>
		public static Page GetShopsPage (string title = "", bool showFavorite = false, bool isChooseShop = false, Guid? regionId = null)
		{
			Page page = null;

			switch (Device.RuntimePlatform)
			{
				case Device.iOS:
					page = new Shops.ShopsPageiOS (showFavorite, isChooseShop, regionId);
					break;
				case Device.Android:
				case Device.UWP:
					page = new ShopsPage (showFavorite, isChooseShop, regionId);
					break;
			}

			if (page != null) page.Title = title;

			return page;
		}

		/// <summary>
		/// Returns a ShopsFilterPage on iOS, Android and UWP, and null elsewhere.
		/// </summary>
		public static Page GetShopsFilterPage ()
		{
			Page page = null;

			switch (Device.RuntimePlatform)
			{
				case Device.iOS:
				case Device.Android:
				case Device.UWP:
					page = new ShopsFilterPage ();
					break;
			}

			return page;
		}

		/// <summary>
		/// Passes the catalog model to ArticleGroupsPage on the three listed platforms.
		/// </summary>
		public static Page GetArticleGroupsPage(SharedServices.ArticleGroup.ProductCatalogModel item)
		{
			Page page = null;

			switch (Device.RuntimePlatform)
			{
				case Device.iOS:
				case Device.Android:
				case Device.UWP:
					page = new ArticleGroupsPage(item);
					break;
			}

			return page;
		}

		/// <summary>
		/// Returns a BindCardPage on the three listed platforms, and null elsewhere.
		/// </summary>
		public static Page GetBindCardPage()
		{
			Page page = null;

			switch (Device.RuntimePlatform)
			{
				case Device.iOS:
				case Device.Android:
				case Device.UWP:
					page = new BindCardPage ();
					break;
			}

			return page;
		}

		/// <summary>
		/// FeedbackPage_IOS is used on all three listed platforms.
		/// </summary>
		public static Page GetFeedbackPage()
		{
			Page page = null;

			switch (Device.RuntimePlatform)
			{
				case Device.iOS:
				case Device.Android:
				case Device.UWP:
					page = new FeedbackPage_IOS ();
					break;
			}

			return page;
		}

		/// <summary>
		/// iOS gets StockDetalPage_IOS and Android/UWP get StockDetalPage, both built from the same
		/// model.
		/// </summary>
		public static Page GetStockDetalPage(SharedServices.Models.NewModel model)
		{
			Page page = null;

			switch (Device.RuntimePlatform)
			{
				case Device.iOS:
					page = new StockDetalPage_IOS(model);
					break;
				case Device.Android:
				case Device.UWP:
					page = new StockDetalPage(model);
					break;
			}

			return page;
		}
		/// <summary>
		/// Hands the product sequence to ArticleListPage on the three listed platforms.
		/// </summary>
		public static Page GetArticleListPage(System.Collections.Generic.IEnumerable<Data.Models.Product> list)
		{
			Page page = null;

			switch (Device.RuntimePlatform)
			{
				case Device.iOS:
				case Device.Android:
				case Device.UWP:
					page = new ArticleListPage(list);
					break;
			}

			return page;
		}

		/// <summary>
		/// Every parameter is optional, so a call to GetNewPurchasePage with no arguments resolves
		/// to this overload.
		/// </summary>
		public static Page GetNewPurchasePage(System.Collections.ObjectModel.ObservableCollection<SharedServices.Models.ChequeItemModel> chequeItemList = null, string titleCheque = null, Guid? shopIdCheque = null)
		{
			Page page = null;

			switch (Device.RuntimePlatform)
			{
				case Device.iOS:
				case Device.Android:
				case Device.UWP:
					page = new NewPurchasePage(chequeItemList, titleCheque, shopIdCheque);
					break;
			}

			return page;
		}

		/// <summary>
		/// ShopDetailDroidPage is built for every listed platform, keyed by regionId, and then
		/// given the title.
		/// </summary>
		public static Page GetShopDetailPage(string title, Guid regionId)
		{
			Page page = null;

			switch (Device.RuntimePlatform)
			{
				case Device.iOS:
				case Device.Android:
				case Device.UWP:
					page = new Shops.ShopDetailDroidPage (regionId);
					break;
			}

			if (page != null) page.Title = title;

			return page;
		}

		/// <summary>
		/// iOS gets FavoritePage_IOS and Android/UWP get FavoritePage. The title is set only when a
		/// page exists.
		/// </summary>
		public static Page GetFavoritePage(string title)
		{
			Page page = null;

			switch (Device.RuntimePlatform)
			{
				case Device.iOS:
					page = new Jalnerel.Mobile.Pages.FavoritePage_IOS();
					break;
				case Device.Android:
				case Device.UWP:
					page = new Jalnerel.Mobile.Pages.FavoritePage();
					break;
			}

			if (page != null) page.Title = title;

			return page;
		}

		/// <summary>
		/// Placeholder page for iOS and Android, titled by the caller.
		/// </summary>
		public static Page GetInDevelopmentStub(string title)
		{
			Page page = null;

			switch (Device.RuntimePlatform)
			{
				case Device.iOS:
				case Device.Android:
					page = new Pages.InDevelopmentStub();
					break;
			}

			page.Title = title;

			return page;
		}
	}
}
