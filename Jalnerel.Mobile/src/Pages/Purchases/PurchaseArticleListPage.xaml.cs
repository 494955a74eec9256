/*
 * Shows the articles of one purchase by binding a PurchaseArticleListViewModel whose Item is the
 * given PurchaseDetailModel. Unlike the other purchase pages, this one gives its model no
 * navigation.
 */
using Jalnerel.Mobile.Constants;
using Jalnerel.Mobile.Pages.Base;
using Jalnerel.Mobile.Services;
using Jalnerel.Mobile.SharedServices.Models;
using Jalnerel.Mobile.ViewModels.Purchases;
using Xamarin.Forms;

namespace Jalnerel.Mobile.Pages.Purchases
{
    public abstract class PurchaseArticleListPageXaml : ModelBoundContentPage<PurchaseArticleListViewModel>
    {
    }

    public partial class PurchaseArticleListPage : PurchaseArticleListPageXaml
	{
		public PurchaseArticleListPage(PurchaseDetailModel model)
		{
			InitializeComponent();
			BindingContext = new PurchaseArticleListViewModel {Item = model};
		}
	}
}
