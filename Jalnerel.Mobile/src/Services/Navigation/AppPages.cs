/*
 * Identifies pages for navigation. None is 0 and the others count up from 1 in declaration order,
 * so inserting a member renumbers every member after it.
 */
using System.Resources;

namespace Jalnerel.Mobile.Services.Navigation
{
	public enum AppPages
	{
		None = 0,
		StocksPage,
		RegionPage,
		PurchasesPage,
		RecipesPage,
		ShopsPage,
		RateShopPage,
		FeedbackPage,
		RecipesDetailPage,
        StockDetailPage,
		CouponDetailPage,
		PurchaseDetailPage,
        ChequeDetailPage,
		ShopDetailPage,
		RecommendationDetailPage,
		NewPurchasePage,
        ArticleGroupsPage,
        ArticleListPage,
        ArticleDetailPage,
        FeedbackDetailPage

	}
}
